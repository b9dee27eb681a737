using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Rate-limits interstitial ads using realtimeSinceStartup, which keeps counting while the game is
/// paused or timeScale is 0.
/// </summary>
public static class ODRAds
{
	private static float timeOfLastAd = 0f;
	private static float secondsSinceLastAd = 0f;
	private static float timeBetweenAds = 90f; // in seconds



	public static void ShowAd ()
	{
		// If the advertisements services is off we'll skip
		if (!Services.advertisement) {
			return;
		}

		// With timeOfLastAd at 0, the first ad can only appear after 90 real seconds since
		// startup.
		secondsSinceLastAd = Time.realtimeSinceStartup - timeOfLastAd;

		// Checks if the ad services is supported in this platform and if it's ready to use
		if (Advertisement.isSupported && Advertisement.IsReady () && secondsSinceLastAd >= timeBetweenAds) {
			Debug.Log ("[ODRAds] ShowAd(). Showing ad.");

			timeOfLastAd = Time.realtimeSinceStartup;
			Advertisement.Show ();
		} else if (!Advertisement.IsReady ()) {
			Debug.Log ("[ODRAds] ShowAd(). Ad wasn't ready OR the current platform doesn't support advertisements.");
		} else {
			Debug.Log ("[ODRAds] ShowAd(). Not enough time has passed between the last ad and a new one. Time between ads is " + timeBetweenAds + " seconds.");
		}
	}



	public static void ForceAdOnNextShow ()
	{
		// Forces an ad to be shown by setting the timeOfLastAd a whole timeBetweenAds back
		timeOfLastAd = -timeBetweenAds;
	}



	public static void SkipAdOnNextShow ()
	{
		// Sets the timeOfLastAd to now. This means we won't show an ad on the next calls to ShowAd 
		timeOfLastAd = Time.realtimeSinceStartup;
	}



	public static void ShowRewardedAd ()
	{
		if (!Services.advertisement) {
			return;
		}

		if (Advertisement.isSupported && Advertisement.IsReady ("rewardedVideoZone")) {
			ShowOptions options = new ShowOptions();
			options.resultCallback = HandleShowResult;
			
			Advertisement.Show ("rewardedVideoZone", options);
			// The cooldown restarts after a rewarded ad, so no interstitial follows it within 90
			// seconds.
			SkipAdOnNextShow ();

			Debug.Log ("[ODRAds] ShowAd(). Showing rewarded ad.");
		} else {
			Debug.Log ("[ODRAds] ShowAd(). RewardedAd wasn't ready OR the current platform doesn't support advertisements.");
		}
	}



	static void HandleShowResult (ShowResult result)
	{
		switch (result)
		{
			case ShowResult.Finished:
				Debug.Log ("[ODRAds] ShowAd(). Rewarded ad succesfully shown.");
				// The reward is only given when the ad is watched to the end. The GameOverPanel
				// must exist in the interface, because Get is not null-checked.
				User.details.credits += 100;
				Achievements.SetAchievement("MoneyMan", User.details.credits);
				InterfaceScript.instance.Get("GameOverPanel").GetComponent<GameOverPanel>().UpdateCredits(true);
				Audio.PlaySFX("Interface/Select");
				break;

			case ShowResult.Skipped:
				Debug.Log ("[ODRAds] ShowAd(). The RewardedAd was skipped before reaching the end.");
				break;
			
			case ShowResult.Failed:
				Debug.Log ("[ODRAds] ShowAd(). The RewardedAd failed to be shown.");
				break;
		}
	}
}
