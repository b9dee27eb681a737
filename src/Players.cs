using UnityEngine;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Keeps the players in the mission, so soldiers can find the closest one.
/// </summary>
public static class Players
{
	public static List<PlayerScript> allPlayers = new List<PlayerScript> ();



	public static PlayerScript GetClosest (Vector3 aPosition)
	{
		return allPlayers.OrderBy (p => Vector3.Distance (aPosition, p.transform.position)).FirstOrDefault ();
	}



	public static bool IsPlayerInRange (Vector3 aPosition, float aRangeZ)
	{
		return allPlayers.Exists (p => Mathf.Abs (p.transform.position.z - aPosition.z) <= aRangeZ);
	}
}
