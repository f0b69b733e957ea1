/*
 * Checks the scripts met in play: pickups, trigger zones, barrels, fire, the escape destination,
 * the enemy's AI and damage, and the camera's rays. Each test starts from Scene.Start. It then
 * touches objects with the player's or the enemy's collider, sends messages or runs frames, and
 * reads power, task counts, animator parameters and the shown panels. Where an object goes later
 * through an Invoke, the test resumes time first, since frames advance the clock only by their
 * time-scaled length.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests {
	[Fact]
	public void PickupsRaisePowerAndOnlyThoseWithTaskCompeleteReportATask() {
		var scene = Scene.Start();
		// Ten tasks keep the first objective open, so finishing it does not reset the task count.
		scene.level.objectives[0].Task = 10;
		StatusBar.Power = 0.3f;
		// The enemy's touch neither raises power nor uses up the pickup.
		Scene.Touch(scene.pickups[1], scene.enemy.GetComponent<Collider>());
		Assert.Equal(0.3f, StatusBar.Power);
		Assert.True(scene.pickups[1]);
		// The player's touch adds 0.5 power, taking 0.3 to 0.8, destroys the pickup and counts one
		// task.
		Scene.Touch(scene.pickups[0], scene.playerCollider);
		Assert.Equal(0.8f, StatusBar.Power, 5);
		Assert.Equal(1, scene.level.taskCount);
		Assert.False(scene.pickups[0]);
		// 0.7 plus 0.5 stops at 1, and a pickup without TaskCompelete counts no task.
		StatusBar.Power = 0.7f;
		Scene.Touch(new GameObject().AddComponent<Pickups>(), scene.playerCollider);
		Assert.Equal(1, StatusBar.Power);
		Assert.Equal(1, scene.level.taskCount);
		// An objective task ends the objective at once, and the count starts again at 0.
		scene.pickups[1].GetComponent<TaskCompelete>().ObjectiveTask = true;
		Scene.Touch(scene.pickups[1], scene.playerCollider);
		Assert.Equal(0, scene.level.taskCount);
	}

	[Fact]
	public void ThePlayersTouchCollectsAndAZoneReportsOnce() {
		var scene = Scene.Start();
		scene.level.objectives[0].Task = scene.level.objectives[1].Task = 10;
		// Only the player's touch collects the child; the enemy's touch is ignored.
		var child = new GameObject().AddComponent<ChildTempor>();
		child.gameObject.AddComponent<TaskCompelete>();
		Scene.Touch(child, scene.enemy.GetComponent<Collider>());
		Assert.True(child);
		Scene.Touch(child, scene.playerCollider);
		Assert.False(child);
		Assert.Equal(1, scene.level.taskCount);

		var zone = new GameObject().AddComponent<OnTriggerTask>();
		// Two touches of the zone count one task, taking the count from 1 to 2, and the zone
		// itself stays.
		Scene.Touch(zone, scene.playerCollider);
		Scene.Touch(zone, scene.playerCollider);
		Assert.Equal(2, scene.level.taskCount);
		Assert.True(zone);
		var target = new GameObject().AddComponent<OnTriggerTask>();
		// As an objective task it ends the first objective, whose action shows the joystick, and
		// DestroyObject removes the zone's object.
		target.ObjectiveTask = target.DestroyObject = true;
		Scene.Touch(target, scene.playerCollider);
		Assert.Equal(1, scene.joystick.alpha);
		Assert.False(target.gameObject);
		// The next objective task ends the second and last objective, clearing the level.
		var objective = new GameObject().AddComponent<ChildTempor>();
		objective.gameObject.AddComponent<TaskCompelete>().ObjectiveTask = true;
		Scene.Touch(objective, scene.playerCollider);
		Assert.True(scene.levelClear.activeSelf);
	}

	[Fact]
	public void ABarrelSpawnsParticlesThenReportsItsTaskAndGoes() {
		var scene = Scene.Start();
		// Resumed so the clock advances and the barrel's delayed removal can fall due.
		scene.levelManager.Resume();
		var barrel = new GameObject().AddComponent<BarrelScript>();
		barrel.gameObject.AddComponent<TaskCompelete>();
		barrel.Particles = LevelScene.Prefab("Particles");
		barrel.particlePosition = barrel.transform;
		barrel.OnTriggerDestroy();
		// The prefab is inactive, so the object found by tag is the spawned copy.
		Assert.NotNull(GameObject.FindGameObjectWithTag("Particles"));
		// The barrel goes between 0.1 s and 0.25 s after OnTriggerDestroy, and its task is counted
		// then.
		Engine.Run(0.1f);
		Assert.True(barrel.gameObject);
		Engine.Run(0.15f);
		Assert.False(barrel.gameObject);
		Assert.Equal(1, scene.level.taskCount);
		scene.level.objectives[0].Task = 10;
		var objective = new GameObject().AddComponent<BarrelScript>();
		objective.gameObject.AddComponent<TaskCompelete>().ObjectiveTask = true;
		objective.Particles = barrel.Particles;
		objective.particlePosition = objective.transform;
		objective.OnTriggerDestroy();
		Engine.Run(0.25f);
		// As an objective task, the second barrel ends the objective and resets the count.
		Assert.Equal(0, scene.level.taskCount);
	}

	[Fact]
	public void FireDrainsThePlayersPowerAndAtZeroTheLevelFails() {
		var scene = Scene.Start();
		var fire = new GameObject().AddComponent<FireTrigger>();
		// The enemy standing in the fire drains nothing.
		fire.gameObject.SendMessage("OnTriggerStay", scene.enemy.GetComponent<Collider>());
		// Fifty stays take the bar to 0.5. Another 51 take it past zero and fail the level with
		// the plain message.
		for (int i = 0; i < 50; i++) fire.gameObject.SendMessage("OnTriggerStay", scene.playerCollider);
		Engine.Step();
		Assert.Equal(0.5f, scene.powerBar.fillAmount, 3);
		Assert.False(scene.levelFail.activeSelf);
		for (int i = 0; i < 51; i++) fire.gameObject.SendMessage("OnTriggerStay", scene.playerCollider);
		Engine.Step();
		Assert.True(scene.levelFail.activeSelf);
		Assert.Equal("Better Luck Next Time! ", scene.failText.text);
	}

	[Fact]
	public void AnEnemyReachingTheDestinationFailsTheLevel() {
		var scene = Scene.Start();
		var destination = new GameObject().AddComponent<DestinationCube>();
		// Only the enemy reaching the destination fails the level; the player's touch does
		// nothing.
		Scene.Touch(destination, scene.playerCollider);
		Assert.False(scene.levelFail.activeSelf);
		Scene.Touch(destination, scene.enemy.GetComponent<Collider>());
		Assert.True(scene.levelFail.activeSelf);
		Assert.Equal("Better Luck Next Time! Informer Escaped Successfully.", scene.failText.text);
		Assert.Contains("game fail", Scene.log.ToString());
	}

	[Fact]
	public void TheEnemyStopsFarAwayFollowsNearAndAttacksWithinReach() {
		var scene = Scene.Start();
		scene.levelManager.Resume();
		// The enemy stands at z = 10. At 30 units away it holds its ground, with its own position
		// as destination; at 15 it follows the player; at 1, inside the 2-unit attack distance, it
		// attacks.
		scene.player.transform.position = new Vector3(0, 0, 40);
		Engine.Step();
		Assert.Equal(scene.enemy.transform.position, scene.enemyAgent.destination);
		Assert.False(scene.enemyAnimator.GetBool("Follow"));
		scene.player.transform.position = new Vector3(0, 0, 25);
		Engine.Step();
		Assert.Equal(scene.player.transform.position, scene.enemyAgent.destination);
		Assert.True(scene.enemyAnimator.GetBool("Follow"));
		Assert.False(scene.enemyAnimator.GetBool("Attack"));
		scene.player.transform.position = new Vector3(0, 0, 11);
		Engine.Step();
		Assert.True(scene.enemyAnimator.GetBool("Attack"));
		int code = scene.enemyAnimator.GetInteger("_AttackCode");
		Assert.InRange(code, 1, 11);
		// The limbs are ordered feet then hands, so codes 1 to 5 arm the feet and 6 to 11 the
		// hands.
		Assert.Equal(new[] { code < 6, code < 6, code >= 6, code >= 6 }, scene.limbs.Select(limb => limb.enabled));
		// Entering the state tagged RTA disarms all limbs and clears the code.
		scene.enemyAnimator.stateTag = "RTA";
		Engine.Step();
		Assert.All(scene.limbs, limb => Assert.False(limb.enabled));
		Assert.Equal(0, scene.enemyAnimator.GetInteger("_AttackCode"));
		scene.enemyAI.Die();
		Assert.False(scene.enemyAI.enabled);
		Assert.False(scene.enemyAgent.enabled);
	}

	[Fact]
	public void EachHitCostsOnePowerOutsideTheHitStateAndTheFifthKills() {
		var scene = Scene.Start();
		// Only collisions with objects tagged PCL count as hits.
		var shot = new GameObject { tag = "PCL" }.AddComponent<Collider>();
		void Hit() => scene.enemy.SendMessage("OnCollisionEnter", new Collision { collider = shot });
		// A hit takes power from 5 to 4, sets Hit and spawns a copy of the Blood prefab.
		Hit();
		Assert.Equal(4, scene.enemyDamage.power);
		Assert.True(scene.enemyAnimator.GetBool("Hit"));
		Assert.NotNull(GameObject.FindGameObjectWithTag("Blood"));
		// While the animator is in the state tagged Hit, a hit costs nothing, and the next frame
		// clears Hit.
		scene.enemyAnimator.stateTag = "Hit";
		Hit();
		Engine.Step();
		Assert.Equal(4, scene.enemyDamage.power);
		Assert.False(scene.enemyAnimator.GetBool("Hit"));
		scene.enemyAnimator.stateTag = null;
		// By the last hit the power is 0: the enemy dies, its AI stops, its map marker hides and
		// its death counts one task.
		for (int i = 0; i < 4; i++) Hit();
		Engine.Step();
		Engine.Step();
		Hit();
		Assert.Equal(0, scene.enemyDamage.power);
		Assert.True(scene.enemyAnimator.GetBool("Die"));
		Assert.False(scene.enemyAI.enabled);
		Assert.False(scene.enemy.GetComponent<MapMarker>().isActive);
		Assert.Equal(1, scene.level.taskCount);

		// A web kills a plain enemy at once, and the death disables EnemyAdvanced, iMove and
		// iTween where present.
		var advanced = Scene.Enemy().AddComponent<EnemyAdvanced>();
		advanced.GetComponent<EnmyDamage>().WebAttack();
		Assert.False(advanced.enabled);
		var mover = Scene.Enemy();
		var move = mover.AddComponent<iMove>();
		var tween = mover.AddComponent<iTween>();
		mover.GetComponent<EnmyDamage>().WebAttack();
		Assert.False(move.enabled || tween.enabled);
	}

	[Fact]
	public void APlainEnemyDiesOnItsFirstWebAMainOnItsSeventhAVenomOnItsEighth() {
		var scene = Scene.Start();
		// Each call uses a fresh enemy; the cap of 20 stops the count if Die never comes.
		int WebsToKill(bool main, bool venom) {
			var damage = Scene.Enemy().GetComponent<EnmyDamage>();
			damage.MainEnmy = main;
			damage.Venom = venom;
			int webs = 0;
			while (!damage.GetComponent<Animator>().GetBool("Die") && webs < 20) {
				damage.WebAttack();
				webs++;
			}
			return webs;
		}
		Assert.Equal((1, 7, 8), (WebsToKill(false, false), WebsToKill(true, false), WebsToKill(false, true)));

		scene.levelManager.Resume();
		// Six webs on the main enemy show the web mask, which hides again within 2.1 s. The
		// seventh, fatal web leaves it shown.
		for (int i = 0; i < 6; i++) scene.enemyDamage.WebAttack();
		Assert.True(scene.webMask.activeSelf);
		Engine.Run(2.1f);
		Assert.False(scene.webMask.activeSelf);
		scene.enemyDamage.WebAttack();
		Engine.Run(2.1f);
		Assert.True(scene.webMask.activeSelf);
	}

	[Fact]
	public void RaysFindTheColliderInFrontOfTheMainCameraWithinTheDistance() {
		// The camera sits at z = -8 facing +z, and the player's box spans z -5.5 to -4.5. The ray
		// therefore hits at -5.5, 2.5 units away, and a reach of 2 finds nothing.
		var scene = Scene.Start();
		var rays = scene.rayShoot;
		var point = new Vector3(0, 0, -5.5f);
		Assert.Same(scene.player, rays.GetGameobject());
		Assert.Null(rays.GetGameobject(2));
		Assert.Equal(point, rays.GetHitPoint());
		Assert.Equal(Vector3.zero, rays.GetHitPoint(2));
		Assert.Same(scene.playerCollider, rays.GetHit().collider);
		Assert.Null(rays.GetHit(2).collider);
		// After a zero point and a null target, the static getters give the player and its hit
		// point.
		rays.SetStaticPoint(Vector3.zero);
		rays.SetStaticTarget(null);
		Assert.Same(scene.player.transform, rays.GetStaticTarget());
		Assert.Equal(point, rays.GetStaticPoint());
		// With the player hidden, the nearest collider, the enemy's box, starts 17.5 units off,
		// beyond the reach of 10. The miss leaves the static target unchanged.
		scene.player.SetActive(false);
		rays.GetHit(10, true);
		Assert.Same(scene.player.transform, rays.GetStaticTarget());
		// Values set explicitly are returned as they are.
		rays.SetStaticTarget(scene.enemy.transform);
		rays.SetStaticPoint(Vector3.up);
		Assert.Same(scene.enemy.transform, rays.GetStaticTarget());
		Assert.Equal(Vector3.up, rays.GetStaticPoint());
	}
}
