/*
 * Reports game events for analytics by logging each event with its value, putting the same values
 * into a local string-keyed dictionary, and logging a warning to check the analytics setup under
 * Services. FakePurchase and BasicAttributes only log that warning.
 */
using UnityEngine;
using System.Collections.Generic;

public static class ODRAnalytics
{
	public static void GameOver ()
	{
		Debug.Log ("[ODRAnalytics] GameOver().");
		// The values are read from the shared User data at the moment of the call, so they reflect
		// credits and score as they stand when the game ends.
		var kvpDict = new Dictionary<string, object>();
		kvpDict["credits"] = User.details.credits;
		kvpDict["score"] = User.progress.score;

		Debug.LogWarning ("[ODRAnalytics] Please check if you have properly setup analytics under Services.");
	}
	
	
	
	public static void BuyPlayer (string aPlayer)
	{
		Debug.Log ("[ODRAnalytics] BuyPlayer(). Player was " + aPlayer);
		var kvpDict = new Dictionary<string, object>();
		kvpDict["player"] = aPlayer;

		Debug.LogWarning ("[ODRAnalytics] Please check if you have properly setup analytics under Services.");
	}



	public static void UnlockPlayer (string aPlayer)
	{
		Debug.Log ("[ODRAnalytics] UnlockPlayer(). Player was " + aPlayer);
		var kvpDict = new Dictionary<string, object>();
		kvpDict["player"] = aPlayer;

		Debug.LogWarning ("[ODRAnalytics] Please check if you have properly setup analytics under Services.");
	}



	public static void LevelCompleted (int aLevel)
	{
		Debug.Log ("[ODRAnalytics] LevelCompleted(). Level was " + aLevel.ToString ());
		var kvpDict = new Dictionary<string, object>();
		kvpDict["level"] = aLevel;

		Debug.LogWarning ("[ODRAnalytics] Please check if you have properly setup analytics under Services.");
	}



	public static void AchievementGained (string anAchievementName)
	{
		Debug.Log ("[ODRAnalytics] AchievementGained(). Achievement was " + anAchievementName);
		var kvpDict = new Dictionary<string, object>();
		kvpDict["achievement"] = anAchievementName;
		
		Debug.LogWarning ("[ODRAnalytics] Please check if you have properly setup analytics under Services.");
	}



	/// <summary>
	/// Unlike the event methods above, this and BasicAttributes build no dictionary and take no
	/// arguments.
	/// </summary>
	public static void FakePurchase ()
	{
		Debug.LogWarning ("[ODRAnalytics] Please check if you have properly setup analytics under Services.");
	}



	public static void BasicAttributes ()
	{
		Debug.LogWarning ("[ODRAnalytics] Please check if you have properly setup analytics under Services.");
	}
}
