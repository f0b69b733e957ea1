// Stand-in for the game engine's physics, animation, audio, camera, UI, navigation, scene loading and
// stored settings: each keeps the state that the scripts set and read, and does no rendering or simulation.
using System.Collections.Generic;
using System.Linq;
using N = System.Numerics;

namespace UnityEngine {
	[System.AttributeUsage(System.AttributeTargets.Field)]
	public class SerializeField : System.Attribute { }

	[System.AttributeUsage(System.AttributeTargets.Class)]
	public class RequireComponent : System.Attribute {
		public RequireComponent(System.Type requiredComponent) { }
	}

	/// <summary>Its extent is an axis-aligned box of this size around its transform's position.</summary>
	public class Collider : Behaviour {
		public Vector3 size = new(1, 1, 1);
	}

	public class Collision {
		public Collider collider;
		public Transform transform => collider.transform;
	}

	public struct RaycastHit {
		public Collider collider;
		public Vector3 point;
	}

	public static class Physics {
		/// <summary>The nearest box of an enabled collider on an active object that the ray enters within maxDistance.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = default;
			var start = origin.numerics;
			var unit = N.Vector3.Normalize(direction.numerics);
			var inverse = N.Vector3.One / unit;
			foreach (var collider in GameObject.scene.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled)) {
				var half = collider.size.numerics / 2;
				var near = (collider.transform.position.numerics - half - start) * inverse;
				var far = (collider.transform.position.numerics + half - start) * inverse;
				var enter = N.Vector3.Min(near, far);
				var exit = N.Vector3.Max(near, far);
				float t = System.Math.Max(enter.X, System.Math.Max(enter.Y, enter.Z));
				if (t >= 0 && t <= System.Math.Min(exit.X, System.Math.Min(exit.Y, exit.Z)) && t <= maxDistance) {
					maxDistance = t;
					hitInfo = new RaycastHit { collider = collider, point = new Vector3(start + unit * t) };
				}
			}
			return hitInfo.collider;
		}
	}

	public struct AnimatorStateInfo {
		readonly string tag;
		internal AnimatorStateInfo(string tag) => this.tag = tag;
		public bool IsTag(string tag) => this.tag == tag;
	}

	public class Animator : Behaviour {
		readonly Dictionary<string, object> parameters = new();
		/// <summary>The tag of the current state, which the engine's animation controller sets.</summary>
		public string stateTag;
		public void SetBool(string name, bool value) => parameters[name] = value;
		public bool GetBool(string name) => parameters.TryGetValue(name, out var value) && (bool)value;
		public void SetInteger(string name, int value) => parameters[name] = value;
		public int GetInteger(string name) => parameters.TryGetValue(name, out var value) ? (int)value : 0;
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new(stateTag);
	}

	public class AudioSource : Behaviour {
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public class Camera : Behaviour {
		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
	}

	public class CanvasGroup : Behaviour {
		public float alpha = 1;
		public bool interactable = true, blocksRaycasts = true;
	}

	/// <summary>Settings kept in memory for the run.</summary>
	public static class PlayerPrefs {
		static readonly Dictionary<string, object> prefs = new();
		public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out var value) ? (int)value : defaultValue;
		public static void SetInt(string key, int value) => prefs[key] = value;
		public static float GetFloat(string key, float defaultValue = 0) => prefs.TryGetValue(key, out var value) ? (float)value : defaultValue;
		public static void SetFloat(string key, float value) => prefs[key] = value;
		public static void DeleteAll() => prefs.Clear();
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour { public string text; }
	public class Image : Behaviour { public float fillAmount = 1; }
	public class Slider : Behaviour { public float value; }
}

namespace UnityEngine.AI {
	public class NavMeshAgent : Behaviour {
		public Vector3 destination;
		public bool SetDestination(Vector3 target) {
			destination = target;
			return true;
		}
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		/// <summary>The index that the last LoadScene asked for.</summary>
		public static int loadedSceneIndex { get; private set; }
		/// <summary>The current scene's objects are destroyed; the scene of that index is the engine's to load.</summary>
		public static void LoadScene(int sceneBuildIndex) {
			foreach (var gameObject in GameObject.scene.ToList()) Object.Destroy(gameObject);
			loadedSceneIndex = sceneBuildIndex;
		}
	}
}
