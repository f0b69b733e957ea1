// Plays the engine's part for the first level: loads its scene, runs frames, and does what the player
// and the buttons would, printing what the scripts answer.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

var scene = new LevelScene();
// Kept before the first frame so the enemy's turn toward the player can be printed later.
var facing = scene.enemy.transform.forward;
// The first frame awakes and starts every script; the level then waits paused behind its objective
// popup.
Engine.Step();
Console.WriteLine($"Popup '{scene.objectiveBox.name}': {scene.objectiveBox.headingText.text}: {scene.objectiveBox.instructionText.text} (time scale {Time.timeScale})");

// The popup is hidden before Resume, as the tests do it, and Resume puts the time scale back.
void Resume() {
	scene.objectiveBox.gameObject.SetActive(false);
	scene.levelManager.Resume();
	Console.WriteLine($"Resume: time scale {Time.timeScale}");
}
Resume();
// One second is fifty frames of 0.02 s.
Engine.Run(1);
Console.WriteLine($"Enemy turned from {facing} to {scene.enemy.transform.forward}, heading for {scene.enemyAgent.destination} (player at {scene.player.transform.position}), Follow {scene.enemyAnimator.GetBool("Follow")}");

foreach (var pickup in scene.pickups) {
	// The touch calls OnTriggerEnter, with the player's collider, on every script of the pickup.
	pickup.gameObject.SendMessage("OnTriggerEnter", scene.playerCollider);
	Engine.Step();
	Console.WriteLine($"Touched {pickup.gameObject.name}: tasks done {scene.level.taskCount}, pickup left {(bool)pickup}");
}
Console.WriteLine($"Popup '{scene.objectiveBox.name}': {scene.objectiveBox.instructionText.text} (time scale {Time.timeScale})");
Console.WriteLine($"Joystick shown {scene.joystick.alpha == 1 && scene.joystick.interactable}");

Resume();
int webs = 0;
// The main enemy needs seven webs; the cap of 20 ends the loop if Die never comes.
while (!scene.enemyAnimator.GetBool("Die") && webs < 20) {
	scene.enemyDamage.WebAttack();
	webs++;
	Engine.Step();
}
Console.WriteLine($"Webs on the enemy: {webs}, Die {scene.enemyAnimator.GetBool("Die")}, web mask shown {scene.webMask.activeSelf}, AI on {scene.enemyAI.enabled}");
Console.WriteLine($"Level clear shown {scene.levelClear.activeSelf}, unlocked level {PlayerPrefs.GetInt("UnlockedLevel")}");

scene.levelManager.Next();
Console.WriteLine($"Next: current level {GameConfigration.CurrentLevel()}, loading shown {scene.loading.activeSelf}");
// The next scene loads about two seconds after Next, so 2.1 s of frames is enough.
Engine.Run(2.1f);
Console.WriteLine($"Loaded scene {SceneManager.loadedSceneIndex}");
