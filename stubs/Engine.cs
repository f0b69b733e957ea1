// Stand-in for the game engine's object model (not the engine itself): objects and their components,
// scripts and their Invokes, the scene, and the engine's own part that the scripts never call: the
// frame step and the filling of serialized fields as a scene file does when it loads.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;
		public virtual string name { get; set; }
		public static implicit operator bool(Object obj) => obj is not null && !obj.destroyed;

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
			var source = (GameObject)(Object)original;
			var copy = new GameObject(source.name) { tag = source.tag };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return (T)(Object)copy;
		}
		public static void Destroy(Object obj) {
			if (obj is GameObject gameObject) {
				GameObject.scene.Remove(gameObject);
				foreach (var component in gameObject.components) component.destroyed = true;
			}
			else if (obj is Component component) component.gameObject.components.Remove(component);
			obj.destroyed = true;
		}
	}

	public class GameObject : Object {
		internal static readonly List<GameObject> scene = new();
		internal readonly List<Component> components = new();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject(string name = "GameObject") {
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}
		public void SetActive(bool value) => activeSelf = value;
		public T AddComponent<T>() where T : Component, new() {
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public static GameObject FindGameObjectWithTag(string tag) => scene.Find(g => g.activeSelf && g.tag == tag);
		public void SendMessage(string methodName, object value) {
			foreach (var script in components.OfType<MonoBehaviour>().ToList()) Engine.Call(script, methodName, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 forward => rotation * Vector3.forward;
	}

	public class Behaviour : Component {
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;
		public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Engine.clock + time));
		public void CancelInvoke() => Engine.invokes.RemoveAll(i => ReferenceEquals(i.script, this));
		public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(i => ReferenceEquals(i.script, this) && i.method == methodName);
	}

	/// <summary>The engine's own part: what it does to the scripts, not what they call.</summary>
	public static class Engine {
		internal static readonly List<(MonoBehaviour script, string method, float due)> invokes = new();
		internal static float clock;
		const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		/// <summary>Sets a field, serialized or public, as the scene file does when it loads.</summary>
		public static void SetSerialized(object target, string field, object value) =>
			target.GetType().GetField(field, Members).SetValue(target, value);

		/// <summary>One frame: Awake once, Start once before the first Update, Update, then the due Invokes.</summary>
		public static void Step(float seconds = 0.02f) {
			Time.deltaTime = seconds * Time.timeScale;
			foreach (var script in Scripts()) if (!script.awoken) { script.awoken = true; Call(script, "Awake"); }
			foreach (var script in Scripts()) if (script.enabled && !script.started) { script.started = true; Call(script, "Start"); }
			foreach (var script in Scripts()) if (script.enabled && script.started) Call(script, "Update");
			clock += Time.deltaTime;
			foreach (var due in invokes.Where(i => i.due <= clock).OrderBy(i => i.due).ToList()) {
				invokes.Remove(due);
				if (due.script) Call(due.script, due.method);
			}
		}
		/// <summary>Runs frames for the given seconds of unscaled time.</summary>
		public static void Run(float seconds, float step = 0.02f) {
			for (float t = 0; t < seconds; t += step) Step(step);
		}

		static IEnumerable<MonoBehaviour> Scripts() =>
			GameObject.scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList().Where(s => s && s.gameObject.activeSelf);

		internal static void Call(object target, string method, params object[] args) =>
			target.GetType().GetMethod(method, Members)?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
	}
}
