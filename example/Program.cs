using UnityEngine;

/// <summary>
/// The start: a level with a player driving at a bomber and a fighter, then the game over with its
/// rewarded ad.
/// </summary>
public static class Program
{
	public static void Main ()
	{
		Projectiles.Initialize ();
		Effects.Initialize ();

		Level.Box ("Ground", new Vector3 (0f, -0.5f, 100f), new Vector3 (20f, 1f, 400f), 0);
		PlayerScript player = Level.Player (0f);
		BomberScript bomber = Level.Soldier<BomberScript> (new Vector3 (0f, 0f, 15f));
		bomber.pickUp = Resources.Load<GameObject> ("PickUps/Credits");
		bomber.spawnPickUpChance = 50f;
		FighterScript fighter = Level.Fighter (new Vector3 (0f, 0f, 40f));
		fighter.rateOfFire = 1f;
		fighter.lifeTimeAfterDeath = 1f;
		Level.Interface ();

		Mission.active = true;
		Level.Begin ();
		Level.Run (300);

		ODRAnalytics.GameOver ();
		ODRAds.ShowRewardedAd ();

		System.Console.WriteLine ("[Example] Score " + player.score + ", lives " + player.lives + ", credits " + User.details.credits
			+ ", soldiers left " + Soldiers.allSoldiers.Count + ", projectiles left " + Projectiles.allProjectiles.Count);
	}
}
