using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The panel shown when the game is over, with the user's credits.
/// </summary>
public class GameOverPanel : MonoBehaviour
{
	public Text credits;



	public void UpdateCredits (bool anAnimate)
	{
		// The text is set at once; there is no counting animation to run
		credits.text = User.details.credits.ToString ();
	}
}
