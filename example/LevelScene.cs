// The first level's scene, built in code as its scene file holds it: its objects, their components,
// and the serialized fields that the engine fills when the scene loads. The first frame wakes it.
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public class LevelScene {
	/// <summary>
	/// Hidden creates these objects inactive. Until a script shows them, they stay out of the frame
	/// loop, tag searches and raycasts. As field initializers they are made, and later awoken,
	/// before anything in the constructor.
	/// </summary>
	public readonly GameObject levelClear = Hidden("LevelClear"), levelFail = Hidden("LevelFail"), pauseScreen = Hidden("PauseScreen"), loading = Hidden("Loading");
	public readonly LevelManager levelManager;
	public readonly Text soundButton = Add<Text>("SoundButtonText"), failText = Add<Text>("LevelFailText");
	public readonly CanvasGroup joystick = Add<CanvasGroup>("Joystick");
	public readonly ObjectiveBox objectiveBox = Hidden("ObjectiveBox").AddComponent<ObjectiveBox>();
	public readonly GameObject player = new GameObject("Player") { tag = "Player" }, child = Hidden("Child");
	public readonly Collider playerCollider;
	public readonly Image powerBar = Add<Image>("StatusBar");
	public readonly LevelController level = Hidden("Level1").AddComponent<LevelController>();
	public readonly Pickups[] pickups = { Add<Pickups>("Pickup1"), Add<Pickups>("Pickup2") };
	public readonly GameObject enemy = new GameObject("Informer") { tag = "Enmy" }, webMask = Hidden("WebMask");
	public readonly Animator enemyAnimator;
	public readonly NavMeshAgent enemyAgent;
	public readonly EnmyDamage enemyDamage;
	public readonly EnmyAI enemyAI;
	/// <summary>
	/// Each limb's object name doubles as the EnmyAI field it fills in the loop below. A renamed
	/// limb makes SetSerialized throw, since GetField then gives null.
	/// </summary>
	public readonly Collider[] limbs = { Add<Collider>("L_Foot"), Add<Collider>("R_Foot"), Add<Collider>("L_Hand"), Add<Collider>("R_Hand") };
	public readonly RayShoot rayShoot;

	public LevelScene() {
		var manager = new GameObject("LevelManager");
		manager.AddComponent<AudioSource>();
		levelManager = manager.AddComponent<LevelManager>();
		// SetSerialized finds fields by name through reflection, so each string must match a
		// LevelManager field exactly. Levels takes an array even with a single level.
		Engine.SetSerialized(levelManager, "Levels", new[] { level });
		Engine.SetSerialized(levelManager, "LevelClear", levelClear);
		Engine.SetSerialized(levelManager, "LevelFail", levelFail);
		Engine.SetSerialized(levelManager, "PauseScreen", pauseScreen);
		Engine.SetSerialized(levelManager, "levelFail_text", failText);
		// NextLevel sits on the inactive loading object, so its Awake, Start and Update do not run
		// until a script shows that object.
		loading.AddComponent<NextLevel>();
		levelManager.objectiveBox = objectiveBox;
		levelManager.SettingSoundBtn = soundButton;
		levelManager.Player = player;
		levelManager.Joystick = joystick;
		levelManager.Loading = loading;
		// The joystick starts invisible and ignores input. The first objective's ActiveJoyStick
		// action brings it back, which the tests check as alpha 1 with both flags true.
		joystick.alpha = 0;
		joystick.interactable = joystick.blocksRaycasts = false;
		objectiveBox.headingText = Add<Text>("Heading");
		objectiveBox.instructionText = Add<Text>("Instruction");

		// The player's collider is the default 1×1×1 box. With the player at the respawn point
		// (0,0,-5), its near face is at z = -5.5, 2.5 units in front of the camera placed below.
		playerCollider = player.AddComponent<Collider>();
		player.AddComponent<PlayerAttack>().Child = child;
		Engine.SetSerialized(powerBar.gameObject.AddComponent<StatusBar>(), "img", powerBar);

		level.RespawnPosition = new GameObject("RespawnPosition").transform;
		// The tests find the player placed here once the level starts.
		level.RespawnPosition.position = new Vector3(0, 0, -5);
		level.WebCount = 10;
		level.LevelInformation = "Collect the two power-ups, then stop the informer.";
		// Only pickups carrying TaskCompelete count toward objectives; a bare Pickups only raises
		// power.
		foreach (var pickup in pickups) pickup.gameObject.AddComponent<TaskCompelete>();
		pickups[0].transform.position = new Vector3(3, 0, 0);
		pickups[1].transform.position = new Vector3(-3, 0, 0);
		// The first objective needs two tasks, the two pickups, and then shows the joystick. The
		// second is met by one task, the informer's death, and its details appear once the first
		// is done.
		level.objectives = new[] {
			new LevelController.Objectives { obj = new GameObject("Power-ups"), Task = 2, DoAction = LevelController.Actions.ActiveJoyStick },
			new LevelController.Objectives { obj = enemy, Task = 1, TaskDetails = "Stop the informer before he escapes." },
		};

		// This puts the enemy fifteen units from the respawned player; the AI's follow and attack
		// choices depend on that distance.
		enemy.transform.position = new Vector3(0, 0, 10);
		enemy.AddComponent<Collider>();
		enemyAnimator = enemy.AddComponent<Animator>();
		enemyAgent = enemy.AddComponent<NavMeshAgent>();
		enemy.AddComponent<MapMarker>();
		enemy.AddComponent<TaskCompelete>();
		enemyDamage = enemy.AddComponent<EnmyDamage>();
		// A main enemy takes seven webs to die rather than one.
		enemyDamage.MainEnmy = true;
		Engine.SetSerialized(enemyDamage, "webMask", webMask);
		// Blood goes in as an inactive prefab, so only the copies made from it are active and can
		// be found by tag.
		Engine.SetSerialized(enemyDamage, "Blood", Prefab("Blood"));
		enemyAI = enemy.AddComponent<EnmyAI>();
		// Within 2 units of the player the AI attacks.
		Engine.SetSerialized(enemyAI, "attackingDistance", 2f);
		foreach (var limb in limbs) {
			// Limbs start disabled and are only turned on during an attack.
			limb.enabled = false;
			Engine.SetSerialized(enemyAI, limb.name, limb);
		}

		// Camera.main finds this object by its MainCamera tag, and only while the object is
		// active.
		var camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.transform.position = new Vector3(0, 0, -8);
		camera.AddComponent<Camera>();
		rayShoot = camera.AddComponent<RayShoot>();
		new GameObject("IntegrationManager").AddComponent<IntegrationManager>();
	}

	/// <summary>A prefab: kept inactive, so only its copies take part.</summary>
	public static GameObject Prefab(string tag) {
		var prefab = Hidden(tag);
		prefab.tag = tag;
		return prefab;
	}
	static GameObject Hidden(string name) {
		var gameObject = new GameObject(name);
		gameObject.SetActive(false);
		return gameObject;
	}
	static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();
}
