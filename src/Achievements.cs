using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps each achievement's progress by name.
/// </summary>
public static class Achievements
{
	public static Dictionary<string, int> progress = new Dictionary<string, int> ();



	public static void UpdateAchievement (string anAchievementName)
	{
		progress.TryGetValue (anAchievementName, out int value);
		SetAchievement (anAchievementName, value + 1);
	}



	public static void SetAchievement (string anAchievementName, int aValue)
	{
		progress [anAchievementName] = aValue;
		Debug.Log ("[Achievements] SetAchievement(). " + anAchievementName + " is " + aValue);
	}
}
