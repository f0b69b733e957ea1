/*
 * Checks the level flow run by LevelManager and LevelController. Each test starts from
 * Scene.Start, drives the scripts by direct calls, touches and engine frames, and reads the
 * outcome off the scene's objects, Time.timeScale and PlayerPrefs. An objective is met by counting
 * tasks up to its Task; its action then runs and the next objective's details show in the popup,
 * which pauses time. Several tests first hide the popup and call Resume, since the level begins
 * paused and Invokes only fall due while time runs.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static LevelController.Actions;

public class LevelTests {
	[Fact]
	public void ALevelStartsPausedBehindItsObjective() {
		var scene = Scene.Start();
		Assert.True(scene.level.gameObject.activeSelf);
		Assert.Equal(scene.level.RespawnPosition.position, scene.player.transform.position);
		Assert.Equal(10, LevelManager.WebCount);
		Assert.True(scene.objectiveBox.gameObject.activeSelf);
		Assert.Equal("Level 1", scene.objectiveBox.headingText.text);
		Assert.Equal(scene.level.LevelInformation, scene.objectiveBox.instructionText.text);
		// A time scale of 0 is the pause, and frames do not advance the clock until it is lifted.
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void TasksCountUpToTheObjectiveThenItsActionRunsAndTheNextObjectiveShows() {
		var scene = Scene.Start();
		scene.objectiveBox.gameObject.SetActive(false);
		scene.levelManager.Resume();
		// The enemy is hidden so that its reappearance shows the next objective's object being
		// activated.
		scene.enemy.SetActive(false);
		Scene.Touch(scene.pickups[0], scene.playerCollider);
		Assert.Equal(1, scene.level.taskCount);
		// One task of two runs no action yet.
		Assert.Equal(0, scene.joystick.alpha);
		Scene.Touch(scene.pickups[1], scene.playerCollider);
		Assert.Equal((1f, true, true), (scene.joystick.alpha, scene.joystick.interactable, scene.joystick.blocksRaycasts));
		Assert.True(scene.enemy.activeSelf);
		Assert.True(scene.objectiveBox.gameObject.activeSelf);
		// The popup's instruction ends with a line break and the next objective's details, and
		// showing it pauses time again.
		Assert.EndsWith("\n" + scene.level.objectives[1].TaskDetails, scene.objectiveBox.instructionText.text);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void ActionsShowAndHideTheChildAndJoystickAndBlankDetailsShowNoPopup() {
		var scene = Scene.Start();
		scene.objectiveBox.gameObject.SetActive(false);
		scene.levelManager.Resume();
		// After the third completion the next objective's details are null, so no popup opens and
		// time keeps running. The other entries only fill the list.
		string[] details = { null, " ", "", null };
		scene.level.objectives = new[] { ActiveChild, DisActiveChild, DisActiveJoyStick, Null }
			.Select((action, i) => new LevelController.Objectives { obj = new GameObject(), Task = 1, DoAction = action, TaskDetails = details[i] }).ToArray();
		// The joystick is shown first so that DisActiveJoyStick's effect is visible.
		scene.joystick.alpha = 1;
		scene.levelManager.TaskCompelete();
		Assert.True(scene.child.activeSelf);
		scene.levelManager.TaskCompelete();
		Assert.False(scene.child.activeSelf);
		scene.levelManager.TaskCompelete();
		Assert.Equal(0, scene.joystick.alpha);
		Assert.False(scene.objectiveBox.gameObject.activeSelf);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void AnObjectiveTargetEndsItsObjectiveAtOnceWithoutPausing() {
		var scene = Scene.Start();
		scene.objectiveBox.gameObject.SetActive(false);
		scene.levelManager.Resume();
		// A plain enemy dies on its first web. As an objective task, its death ends the two-task
		// first objective at once, showing the joystick and the completion popup while time keeps
		// its scale.
		scene.enemy.GetComponent<TaskCompelete>().ObjectiveTask = true;
		scene.enemyDamage.MainEnmy = false;
		scene.enemyDamage.WebAttack();
		Assert.Equal(1, scene.joystick.alpha);
		Assert.True(scene.objectiveBox.gameObject.activeSelf);
		Assert.Equal("Objective Compelete", scene.objectiveBox.name);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void TheLastObjectiveClearsTheLevelAndUnlocksTheNextOne() {
		var scene = Scene.Start();
		// TaskCompelete(true) ends the first objective at once. The one task that follows meets
		// the second and last objective, clearing the level.
		scene.levelManager.TaskCompelete(true);
		Assert.False(scene.levelClear.activeSelf);
		scene.levelManager.TaskCompelete();
		Assert.True(scene.levelClear.activeSelf);
		// Current level 0 plus one.
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockedLevel"));
		Assert.Contains("game complete", Scene.log.ToString());
		// An unlock already higher than the next level is kept.
		PlayerPrefs.SetInt("UnlockedLevel", 3);
		scene.levelManager.LevelCompelete();
		Assert.Equal(3, PlayerPrefs.GetInt("UnlockedLevel"));
	}

	[Fact]
	public void OnlyTheFirstLevelsSecondObjectiveFailsForWantOfWebsUnlessFourTasksComeFirst() {
		var scene = Scene.Start();
		scene.levelManager.Resume();
		// Raising the second objective's Task keeps it open through the checks below.
		scene.level.objectives[1].Task = 5;
		LevelManager.WebCount = 0;
		Engine.Run(3.1f);
		scene.levelManager.TaskCompelete(true);
		// With the current level at 1 no fail follows, while level 0 fails for want of webs.
		GameConfigration.SetCurrentLevel(1);
		Engine.Run(3.1f);
		Assert.False(scene.levelFail.activeSelf);
		GameConfigration.SetCurrentLevel(0);
		Engine.Run(3.1f);
		Assert.Equal("Better Luck Next Time! Out of Webshoots.", scene.failText.text);

		scene = Scene.Start();
		scene.levelManager.Resume();
		scene.level.objectives[1].Task = 5;
		scene.levelManager.TaskCompelete(true);
		LevelManager.WebCount = 0;
		Engine.Run(1);
		// Four tasks done on the second objective prevent the fail even with no webs left.
		for (int i = 0; i < 4; i++) scene.levelManager.TaskCompelete();
		Engine.Run(3);
		Assert.False(scene.levelFail.activeSelf);
	}

	[Fact]
	public void TheMenuPausesTurnsTheSoundOffAndOnAndStoresSensitivity() {
		var scene = Scene.Start();
		scene.levelManager.Resume();
		scene.levelManager.Pause();
		Assert.True(scene.pauseScreen.activeSelf);
		Assert.Equal(0, Time.timeScale);
		scene.levelManager.Resume();
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("ON", scene.soundButton.text);
		scene.levelManager.Sound();
		Assert.Equal("OFF", scene.soundButton.text);
		Assert.False(scene.levelManager.GetComponent<AudioSource>().isPlaying);

		// LoadScene destroys every object, but PlayerPrefs lives on, so the rebuilt scene reads
		// the stored sound setting back.
		SceneManager.LoadScene(0);
		scene = new LevelScene();
		Engine.Step();
		Assert.Equal("OFF", scene.soundButton.text);
		scene.levelManager.Sound();
		Assert.Equal("ON", scene.soundButton.text);
		Assert.True(scene.levelManager.GetComponent<AudioSource>().isPlaying);
		var slider = new GameObject().AddComponent<Slider>();
		slider.value = 0.7f;
		scene.levelManager.SensitivitySlide(slider);
		Assert.Equal(0.7f, PlayerPrefs.GetFloat("Sensitivity"));
	}

	[Fact]
	public void LeavingGoesHomeOrThroughLoadingToSceneOneAfterTwoSeconds() {
		var scene = Scene.Start();
		scene.levelManager.Resume();
		scene.levelManager.Replay();
		// Replay keeps the current level, while Next raises it by one.
		Assert.True(scene.loading.activeSelf);
		Assert.Equal(0, GameConfigration.CurrentLevel());
		scene.loading.SetActive(false);
		scene.levelManager.Next();
		Assert.True(scene.loading.activeSelf);
		Assert.Equal(1, GameConfigration.CurrentLevel());
		// Scene 1 loads between 1.9 s and 2.1 s after Next.
		Engine.Run(1.9f);
		Assert.Equal(0, SceneManager.loadedSceneIndex);
		Engine.Run(0.2f);
		Assert.Equal(1, SceneManager.loadedSceneIndex);

		scene = Scene.Start();
		// toHome loads scene 1 at once, without frames.
		scene.levelManager.toHome();
		Assert.Equal(1, SceneManager.loadedSceneIndex);
	}

	[Fact]
	public void ARewardedVideoAddsCashOncePerVideo() {
		var scene = Scene.Start();
		var popup = new GameObject("WatchVideoPopUp");
		popup.SetActive(false);
		var menu = new GameObject("MainMenuPopUp").AddComponent<MainMenuPopUp>();
		Engine.SetSerialized(menu, "WatchVideoPopUp", popup);
		// This frame runs the new menu's Awake.
		Engine.Step();
		scene.levelManager.WatchVideo();
		Assert.True(popup.activeSelf);
		// The second Yes finds the callback already cleared, so one video pays 500 only once.
		menu.Yes();
		menu.Yes();
		Assert.Equal(500, GameConfigration.Cash());
		scene.levelManager.WatchVideo();
		menu.Yes();
		Assert.Equal(1000, GameConfigration.Cash());
	}

	[Fact]
	public void APopupIsSetAndASecondBoxRemovesOnlyItself() {
		var scene = Scene.Start();
		Engine.Step();
		scene.objectiveBox.SetPopUpDetails("Hint", "Heading", "Instruction");
		Assert.Equal(("Hint", "Heading", "Instruction"), (scene.objectiveBox.name, scene.objectiveBox.headingText.text, scene.objectiveBox.instructionText.text));
		// The second box's Awake removes only its own component. That component tests false while
		// its object lives on, and instanse still holds the first box.
		var second = new GameObject("Second").AddComponent<ObjectiveBox>();
		Engine.Step();
		Assert.False(second);
		Assert.True(second.gameObject);
		Assert.Same(scene.objectiveBox, ObjectiveBox.instanse);
	}
}
