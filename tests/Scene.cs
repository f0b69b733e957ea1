// Starts a fresh level scene for each test and keeps what the integration logs. Tests share the
// engine's static state, so they run one at a time.
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Scene {
	public static StringWriter log;

	/// <summary>A new level scene after its first frame, with no stored settings.</summary>
	public static LevelScene Start() {
		PlayerPrefs.DeleteAll();
		SceneManager.LoadScene(0);
		Time.timeScale = 1;
		System.Console.SetOut(log = new StringWriter());
		var scene = new LevelScene();
		Engine.Step();
		return scene;
	}

	public static void Touch(Component target, Collider other) => target.gameObject.SendMessage("OnTriggerEnter", other);

	/// <summary>An enemy with no AI and no task: its damage, animator, map marker and web mask.</summary>
	public static GameObject Enemy() {
		var enemy = new GameObject("Enemy");
		enemy.AddComponent<Animator>();
		enemy.AddComponent<MapMarker>();
		Engine.SetSerialized(enemy.AddComponent<EnmyDamage>(), "webMask", new GameObject("WebMask"));
		return enemy;
	}
}
