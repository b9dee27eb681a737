using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The engine's part of a level: builds what its scene would hold, then sends the messages and
/// runs the frames.
/// </summary>
public static class Level
{
	private static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)> ();



	public static GameObject Box (string aName, Vector3 aPosition, Vector3 aSize, int aLayer, string aTag = "Untagged")
	{
		GameObject box = new GameObject (aName);
		box.tag = aTag;
		box.layer = aLayer;
		box.transform.position = aPosition;
		box.AddComponent<BoxCollider> ().size = aSize;

		return box;
	}



	public static PlayerScript Player (float aZ)
	{
		return Box ("Player", new Vector3 (0f, 0f, aZ), new Vector3 (2f, 2f, 2f), 9, "Damageable").AddComponent<PlayerScript> ();
	}



	// A soldier as its prefab holds it: a damageable box with a body and a model child
	public static T Soldier<T> (Vector3 aPosition) where T : SoldierScript, new()
	{
		GameObject soldier = Box (typeof (T).Name, aPosition, new Vector3 (1f, 2f, 1f), 0, "Damageable");
		soldier.AddComponent<Rigidbody> ();

		GameObject model = new GameObject ("Model");
		model.transform.parent = soldier.transform;
		model.transform.localPosition = Vector3.zero;
		model.AddComponent<Animation> ();
		model.AddComponent<MeshRenderer> ().sharedMaterial = new Material ();

		T script = soldier.AddComponent<T> ();
		script.hitMaterial = new Material ();

		return script;
	}



	public static FighterScript Fighter (Vector3 aPosition)
	{
		FighterScript fighter = Soldier<FighterScript> (aPosition);
		fighter.spawnLocation = fighter.gameObject;
		fighter.projectile = Prefab<ProjectileScript> ("Projectiles/Bullet");
		fighter.muzzleFlash = Resources.Load<GameObject> ("Effects/Misc/MuzzleFlash_PS");
		fighter.soundFX = fighter.gameObject.AddComponent<AudioSource> ();

		return fighter;
	}



	public static GameObject Prefab<T> (string aPath) where T : Component, new()
	{
		GameObject prefab = Resources.Load<GameObject> (aPath);
		if (prefab.GetComponent<T> () == null) {
			prefab.AddComponent<T> ();
		}

		return prefab;
	}



	public static GameOverPanel Interface ()
	{
		GameObject panel = new GameObject ("GameOverPanel");
		panel.transform.parent = new GameObject ("Interface").AddComponent<InterfaceScript> ().transform;

		GameOverPanel gameOverPanel = panel.AddComponent<GameOverPanel> ();
		gameOverPanel.credits = panel.AddComponent<Text> ();

		return gameOverPanel;
	}



	public static void Begin ()
	{
		Send ("Awake");
		Send ("Start");
	}



	public static void Run (int aFrames)
	{
		for (int i = 0; i < aFrames; i++) {
			Time.deltaTime = 0.02f;
			Time.realtimeSinceStartup += Time.deltaTime;

			foreach (PlayerScript player in Object.FindObjectsOfType<PlayerScript> ()) {
				player.transform.position += Vector3.forward * (player.currentForwardSpeed * Time.deltaTime);

				foreach (SoldierScript soldier in Object.FindObjectsOfType<SoldierScript> ()) {
					Collide (player, soldier);
				}
			}

			Send ("Update");
		}
	}



	// OnCollisionEnter goes to the soldier when the player's box comes to meet its box
	static void Collide (PlayerScript aPlayer, SoldierScript aSoldier)
	{
		BoxCollider playerBox = aPlayer.GetComponent<BoxCollider> ();
		BoxCollider soldierBox = aSoldier.GetComponent<BoxCollider> ();
		Vector3 distance = soldierBox.transform.position + soldierBox.center - playerBox.transform.position - playerBox.center;
		Vector3 reach = (playerBox.size + soldierBox.size) / 2f;

		if (Mathf.Abs (distance.x) >= reach.x || Mathf.Abs (distance.y) >= reach.y || Mathf.Abs (distance.z) >= reach.z) {
			touching.Remove ((playerBox, soldierBox));
		} else if (touching.Add ((playerBox, soldierBox))) {
			Touch (aPlayer, aSoldier);
		}
	}



	public static void Touch (PlayerScript aPlayer, SoldierScript aSoldier)
	{
		Vector3 between = aSoldier.transform.position - aPlayer.transform.position;
		Collision collision = new Collision ();
		collision.collider = aPlayer.GetComponent<BoxCollider> ();
		collision.contacts = new [] { new ContactPoint { point = aPlayer.transform.position + between / 2f, normal = between.SetY (0f).normalized } };

		aSoldier.gameObject.SendMessage ("OnCollisionEnter", collision);
	}



	static void Send (string aMessage)
	{
		foreach (GameObject gameObject in Object.FindObjectsOfType<GameObject> ()) {
			gameObject.SendMessage (aMessage);
		}
	}
}
