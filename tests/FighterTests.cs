/*
 * Exercises the fighter soldier and the projectile registry: turning and firing at the player,
 * idling or walking depending on distance, lying dead after being run over, bullets killing
 * soldiers for their owner, and the projectile list being reset and expiring. Scenes come from the
 * Level helpers, frames advance through Level.Run, and results are read from soldier state, the
 * static Soldiers and Projectiles lists, the scene and the log.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class FighterTests : SceneTest
{
	[Fact]
	public void InRangeItFiresAndItsShotTakesALife ()
	{
		PlayerScript player = StillPlayer (0f);
		FighterScript fighter = Level.Fighter (new Vector3 (0f, 0f, 15f));
		fighter.rateOfFire = 1f;
		Level.Begin ();

		// Within 60 frames the fighter has turned to face -z toward the player and has one shot in
		// flight. Seventy frames later that shot has cost the player one life, going from the
		// three seen in the shot test to two.
		Level.Run (60);
		Assert.True (fighter.transform.forward.z < -0.99f);
		Assert.Single (Projectiles.allProjectiles);

		Level.Run (70);
		Assert.Equal (2, player.lives);
	}



	[Fact]
	public void OutOfRangeItIdlesAndInRangeItWalks ()
	{
		PlayerScript player = StillPlayer (0f);
		FighterScript fighter = Level.Fighter (new Vector3 (0f, 0f, 50f));
		Animation animation = fighter.GetComponentInChildren<Animation> ();
		Level.Begin ();

		// At 50 units away the fighter stays idle, does not move and does not fire.
		Level.Run (50);
		Assert.Equal (SoldierScript.States.Idle, fighter.state);
		Assert.Equal (50f, fighter.transform.position.z);
		Assert.Empty (Projectiles.allProjectiles);

		// With the player 10 units away the fighter moves, plays its animation and gains about one
		// unit along z in 50 frames.
		player.transform.position = new Vector3 (0f, 0f, 40f);
		Level.Run (50);
		Assert.Equal (SoldierScript.States.Move, fighter.state);
		Assert.True (animation.isPlaying);
		Assert.InRange (fighter.transform.position.z, 50.9f, 51.1f);

		// Once the player is back at the origin, two frames are enough for the fighter to return
		// to idle and stop its animation.
		player.transform.position = Vector3.zero;
		Level.Run (2);
		Assert.Equal (SoldierScript.States.Idle, fighter.state);
		Assert.False (animation.isPlaying);
	}



	[Fact]
	public void RunOverItLiesDeadUntilTouchedSlowlyOrItsTimeIsUp ()
	{
		// Level.Player is used rather than StillPlayer, so the player keeps its forward speed
		// while touching the soldiers.
		PlayerScript player = Level.Player (-10f);
		FighterScript fighter = Level.Soldier<FighterScript> (Vector3.zero);
		FighterScript touched = Level.Soldier<FighterScript> (new Vector3 (5f, 0f, 0f));
		fighter.lifeTimeAfterDeath = 1f;
		fighter.pickUp = touched.pickUp = Resources.Load<GameObject> ("PickUps/Credits");
		fighter.spawnPickUpChance = touched.spawnPickUpChance = 100f;
		Level.Begin ();
		int hitNRun = Achievements.progress.GetValueOrDefault ("HitNRun");

		Level.Touch (player, fighter);
		Assert.Equal (SoldierScript.States.Dead, fighter.state);
		Assert.Equal (fighter.score, player.score);
		Assert.Equal (hitNRun + 1, Achievements.progress ["HitNRun"]);

		// Touching the body again while it moves at 6 along z must spawn the bounce effect.
		fighter.GetComponent<Rigidbody> ().velocity = new Vector3 (0f, 0f, 6f);
		Level.Touch (player, fighter);
		Assert.Contains ("Effects/ObjectBounce", log.ToString ());

		// Two touches remove the second fighter, which lies still, while the first fighter's body
		// stays in the list.
		Level.Touch (player, touched);
		Level.Touch (player, touched);
		Assert.Equal (new [] { fighter }, Soldiers.allSoldiers);

		// The player is stopped and moved 20 units aside, so the body is left alone until its
		// lifeTimeAfterDeath ends.
		player.currentForwardSpeed = 0f;
		player.transform.position = new Vector3 (20f, 0f, 0f);
		Quaternion deadRotation = fighter.transform.rotation;
		// After 45 frames the body is still there and its rotation is unchanged. Ten more frames
		// remove it, leaving exactly one credits pickup in the scene.
		Level.Run (45);
		Assert.Equal (deadRotation, fighter.transform.rotation);
		Assert.Single (Soldiers.allSoldiers);
		Level.Run (10);
		Assert.Empty (Soldiers.allSoldiers);
		Assert.Single (Object.FindObjectsOfType<GameObject> (), g => g.name == "PickUps/Credits(Clone)");
	}



	[Fact]
	public void ShotKillsASoldierAndCreditsItsOwner ()
	{
		PlayerScript player = StillPlayer (-30f);
		FighterScript fighter = Level.Soldier<FighterScript> (new Vector3 (0f, 0f, 3f));
		Level.Begin ();

		// The bullet is cloned under the Projectiles parent and given the player as its owner. The
		// fighter's kill must raise the player's score and leave the player's lives at three.
		GameObject shot = Level.Prefab<ProjectileScript> ("Projectiles/Bullet").Clone (Projectiles.parentObject);
		shot.GetComponent<ProjectileScript> ().owner = player;
		Level.Run (30);

		Assert.Equal (fighter.score, player.score);
		Assert.Equal (3, player.lives);
		Assert.Empty (Soldiers.allSoldiers);
		Assert.Empty (Projectiles.allProjectiles);
	}



	[Fact]
	public void ProjectilesAreResetAndExpire ()
	{
		// Initialize run a second time must reuse the existing parent object and not create a new
		// one.
		GameObject parent = Projectiles.parentObject;
		Projectiles.Initialize ();
		Assert.Same (parent, Projectiles.parentObject);

		GameObject prefab = Level.Prefab<ProjectileScript> ("Projectiles/Bullet");
		prefab.Clone (parent);
		prefab.Clone (parent);
		// Reset must empty the list and also destroy the cloned projectile objects.
		Projectiles.Reset ();
		Assert.Empty (Projectiles.allProjectiles);
		Assert.Empty (Object.FindObjectsOfType<ProjectileScript> ());

		// A bullet left alone must expire after 100 or 101 frames, counted until the list is
		// empty, and spawn its explosion effect.
		prefab.Clone (parent).GetComponent<ProjectileScript> ().explosion = Resources.Load<GameObject> ("Effects/Explosion");
		int frames = 0;
		for (; Projectiles.allProjectiles.Count > 0; frames++) {
			Level.Run (1);
		}
		Assert.InRange (frames, 100, 101);
		Assert.NotNull (GameObject.Find ("Effects/Explosion(Clone)"));
	}
}
