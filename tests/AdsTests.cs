/*
 * Drives the ad and analytics helpers and then checks what they wrote to the console log that
 * SceneTest captures. The ad tests set Time.realtimeSinceStartup by hand, so the wait between ads
 * is measured on a clock the test controls.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class AdsTests : SceneTest
{
	[Fact]
	public void InterstitialWaitsNinetySecondsUnlessForcedAndNeedsTheService ()
	{
		Time.realtimeSinceStartup = 1000f;
		ODRAds.SkipAdOnNextShow ();
		ODRAds.ShowAd ();
		Time.realtimeSinceStartup = 1090f;
		ODRAds.ShowAd ();
		ODRAds.ShowAd ();
		ODRAds.ForceAdOnNextShow ();
		ODRAds.ShowAd ();
		Services.advertisement = false;
		ODRAds.ForceAdOnNextShow ();
		ODRAds.ShowAd ();
		Services.advertisement = true;

		// Only lines with the "[ODRAds]" prefix count. Exactly four are expected, and only the
		// second and fourth may say "Showing ad.", so at most two of the five calls show an ad.
		bool[] shown = log.ToString ().Split ('\n').Where (l => l.StartsWith ("[ODRAds]")).Select (l => l.Contains ("Showing ad.")).ToArray ();
		Assert.Equal (new [] { false, true, false, true }, shown);
	}



	[Fact]
	public void RewardedAdPutsItsCreditsOnTheGameOverPanel ()
	{
		GameOverPanel panel = Level.Interface ();
		Level.Begin ();
		int credits = User.details.credits;

		ODRAds.ShowRewardedAd ();
		Assert.Equal (credits + 100, User.details.credits);
		Assert.Equal (User.details.credits, Achievements.progress ["MoneyMan"]);
		Assert.Equal (User.details.credits.ToString (), panel.credits.text);
		Assert.Contains ("[Audio] PlaySFX(). Interface/Select", log.ToString ());

		// The test expects the rewarded ad to count toward the wait, so a plain ad asked for right
		// after it is refused.
		ODRAds.ShowAd ();
		Assert.Contains ("Not enough time has passed", log.ToString ());
	}



	[Fact]
	public void AnalyticsEventLogsItsValueAndWarns ()
	{
		ODRAnalytics.LevelCompleted (3);

		Assert.Equal ("[ODRAnalytics] LevelCompleted(). Level was 3\n[ODRAnalytics] Please check if you have properly setup analytics under Services.\n", log.ToString ());
	}



	[Fact]
	public void ExampleRunsTheLevelToItsSummary ()
	{
		Program.Main ();

		// The pattern fixes the final score at 20 and both remaining counts at zero, and accepts
		// any number of lives and credits.
		Assert.Matches (@"\[Example\] Score 20, lives \d+, credits \d+, soldiers left 0, projectiles left 0", log.ToString ());
	}
}
