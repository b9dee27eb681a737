using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene with the mission running, and reads what is logged.
/// </summary>
public abstract class SceneTest
{
	protected StringWriter log = new StringWriter ();



	protected SceneTest ()
	{
		foreach (GameObject gameObject in Object.FindObjectsOfType<GameObject> ()) {
			Object.Destroy (gameObject);
		}

		Players.allPlayers.Clear ();
		Soldiers.allSoldiers.Clear ();
		Projectiles.Initialize ();
		Effects.Initialize ();
		Mission.active = true;
		System.Console.SetOut (log);
	}



	protected static PlayerScript StillPlayer (float aZ)
	{
		PlayerScript player = Level.Player (aZ);
		player.currentForwardSpeed = 0f;

		return player;
	}
}
