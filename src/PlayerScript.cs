using UnityEngine;

/// <summary>
/// A player's vehicle. Its driving is done elsewhere; soldiers and projectiles read its speed and
/// change its score and lives.
/// </summary>
public class PlayerScript : MonoBehaviour
{
	public float currentForwardSpeed = 10f;
	public int score = 0;
	public int lives = 3;



	void Awake ()
	{
		Players.allPlayers.Add (this);
	}
}
