using UnityEngine;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Keeps the soldiers that are alive, so targets can be looked up by distance.
/// </summary>
public static class Soldiers
{
	public enum Types
	{
		Fighter,
		Psychic
	}



	public static int layerEnemy = LayerMask.NameToLayer ("Enemies");
	public static List<SoldierScript> allSoldiers = new List<SoldierScript> ();



	public static void Register (SoldierScript aSoldier)
	{
		allSoldiers.Add (aSoldier);
	}

	public static void DeRegister (SoldierScript aSoldier)
	{
		allSoldiers.Remove (aSoldier);
	}



	// An enemy asks for the closest player (false); the closest soldier is found with true
	public static GameObject GetClosestTarget (Vector3 aPosition, bool aSoldierTarget)
	{
		if (!aSoldierTarget) {
			PlayerScript player = Players.GetClosest (aPosition);
			return player != null ? player.gameObject : null;
		}

		SoldierScript closest = allSoldiers.OrderBy (s => Vector3.Distance (aPosition, s.transform.position)).FirstOrDefault ();
		return closest != null ? closest.gameObject : null;
	}
}
