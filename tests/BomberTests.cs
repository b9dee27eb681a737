/*
 * Exercises the bomber soldier in small scenes: walking, charging, exploding, flashing when hit,
 * being run over, bouncing off a wall, floating on water and being removed without rewards. Each
 * test places a player with StillPlayer, adds bombers through the Bomber helper, steps whole
 * frames with Level.Run, and then checks sub-state, transform, scene objects and the captured log.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class BomberTests : SceneTest
{
	/// <summary>
	/// Gives every bomber the credits pickup with a spawn chance of 100, so a test can tell from
	/// the pickup's presence whether a death paid out rewards.
	/// </summary>
	private static BomberScript Bomber (Vector3 aPosition)
	{
		BomberScript bomber = Level.Soldier<BomberScript> (aPosition);
		bomber.pickUp = Resources.Load<GameObject> ("PickUps/Credits");
		bomber.spawnPickUpChance = 100f;

		return bomber;
	}



	[Fact]
	public void WalksThenChargesThenExplodes ()
	{
		StillPlayer (-10f);
		BomberScript bomber = Bomber (Vector3.zero);
		Level.Begin ();

		// After 50 frames the bomber is still walking and has moved about one unit along z.
		Level.Run (50);
		Assert.Equal (BomberScript.SubStates.Walking, bomber.subState);
		Assert.InRange (bomber.transform.position.z, 0.95f, 1.05f);

		// By frame 100 it is charging, and its animation runs at more than twice normal speed.
		Level.Run (50);
		Assert.Equal (BomberScript.SubStates.Attacking, bomber.subState);
		Assert.True (bomber.GetComponentInChildren<Animation> ().Cast<AnimationState> ().First ().speed > 2f);

		// Thirty frames later it has exploded. It is gone from the soldier list and the scene, it
		// dropped its pickup, it left between three and seven debris effects but no blood burst,
		// and it played the death sound.
		Level.Run (30);
		Assert.Empty (Soldiers.allSoldiers);
		Assert.Null (GameObject.Find ("BomberScript"));
		Assert.NotNull (GameObject.Find ("PickUps/Credits(Clone)"));
		Assert.Null (GameObject.Find ("Effects/Misc/BloodBurst_PS(Clone)"));
		Assert.InRange (Object.FindObjectsOfType<DestroyEffect> ().Length, 3, 7);
		Assert.Contains ("[Audio] PlaySFX(). Misc/CivilianDeath", log.ToString ());
	}



	[Fact]
	public void HitsTakeLivesAndRunningOverExplodesIt ()
	{
		PlayerScript player = StillPlayer (-10f);
		BomberScript bomber = Bomber (Vector3.zero);
		// Two lives let the first hit leave the bomber alive, so the material swap can be checked.
		bomber.lives = 2;
		Level.Begin ();
		MeshRenderer meshRenderer = bomber.GetComponentInChildren<MeshRenderer> ();
		Material source = meshRenderer.sharedMaterial;

		Level.Run (1);
		bomber.Damage (player);
		Assert.Equal (1, bomber.lives);
		Assert.Same (bomber.hitMaterial, meshRenderer.sharedMaterial);
		// The hit material lasts hitFrames frames. One frame more restores the shared material the
		// renderer had at the start.
		Level.Run (bomber.hitFrames + 1);
		Assert.Same (source, meshRenderer.sharedMaterial);
		bomber.Damage (player);
		Assert.Empty (Soldiers.allSoldiers);

		// This bomber sits 3 units ahead of the player at z -10. It is added after Level.Begin, so
		// Start is sent to it directly.
		BomberScript runOver = Bomber (new Vector3 (0f, 0f, -7f));
		runOver.gameObject.SendMessage ("Start");
		int hitNRun = Achievements.progress.GetValueOrDefault ("HitNRun");
		// At speed 10 the player drives into the bomber within 20 frames, earns its score and adds
		// one to "HitNRun".
		player.currentForwardSpeed = 10f;
		Level.Run (20);
		Assert.Equal (runOver.score, player.score);
		Assert.Equal (hitNRun + 1, Achievements.progress ["HitNRun"]);
		Assert.Empty (Soldiers.allSoldiers);
	}



	[Fact]
	public void WhileWalkingItBouncesOffWhatItMeetsOnTheGround ()
	{
		StillPlayer (-10f);
		BomberScript bomber = Bomber (Vector3.zero);
		GameObject wall = Level.Box ("Wall", new Vector3 (0f, 0f, 1f), new Vector3 (4f, 2f, 0.2f), 0, "Damageable");
		Level.Begin ();

		Collision collision = new Collision ();
		collision.collider = wall.GetComponent<BoxCollider> ();
		// The contact normal (0, 0.6, -0.8) has length 1 and points up and back toward -z.
		collision.contacts = new [] { new ContactPoint { normal = new Vector3 (0f, 0.6f, -0.8f) } };
		bomber.gameObject.SendMessage ("OnCollisionEnter", collision);
		// Twenty-five frames after the collision the bomber is still on the ground at y 0 and has
		// moved back to about z -0.5.
		Level.Run (25);

		Assert.Equal (0f, bomber.transform.position.y);
		Assert.InRange (bomber.transform.position.z, -0.55f, -0.45f);
	}



	[Fact]
	public void OverWaterItSinksOnceAndFloats ()
	{
		StillPlayer (-10f);
		// The water box spans y -2.1 to 0.1 under the origin, so the bomber starts inside it.
		Level.Box ("Water", new Vector3 (0f, -1f, 0f), new Vector3 (20f, 2.2f, 20f), 4);
		BomberScript bomber = Bomber (Vector3.zero);
		Level.Begin ();

		Level.Run (150);
		Assert.Equal (BomberScript.SubStates.Floating, bomber.subState);
		Assert.InRange (bomber.transform.position.y, -0.45f, -0.35f);
		Assert.Null (bomber.GetComponentInChildren<Animation> ());
		// Splitting on the splash name gives two parts only when the name occurs once, so the
		// bomber splashed exactly one time.
		Assert.Equal (2, log.ToString ().Split ("Effects/WaterSplash").Length);
	}



	[Fact]
	public void FarBehindThePlayerOrFallenItIsRemovedWithoutRewards ()
	{
		// The player at z 20 leaves one bomber 20 units behind, and the other sits 6 units below
		// ground beside the player. One frame removes both, with no pickup and no death sound.
		StillPlayer (20f);
		Bomber (Vector3.zero);
		Bomber (new Vector3 (5f, -6f, 20f));
		Level.Begin ();

		Level.Run (1);
		Assert.Empty (Soldiers.allSoldiers);
		Assert.Empty (Object.FindObjectsOfType<BomberScript> ());
		Assert.Null (GameObject.Find ("PickUps/Credits(Clone)"));
		Assert.DoesNotContain ("CivilianDeath", log.ToString ());
	}
}
