using UnityEngine;

/// <summary>
/// Hands a hit on to what was hit: a soldier takes damage, a player loses lives.
/// </summary>
public static class Damage
{
	public static void Object (GameObject aGameObject, PlayerScript anOwner, int aDamage)
	{
		GameObject target = Utils.FindTopParentWithTag (aGameObject, "Damageable");

		if (target == null) {
			return;
		}

		SoldierScript soldier = target.GetComponent<SoldierScript> ();
		if (soldier != null) {
			bool alive = soldier.lives > 0;
			soldier.Damage (anOwner, aDamage);

			// The score goes to whoever fired the hit that kills the soldier
			if (alive && soldier.lives <= 0 && anOwner != null) {
				anOwner.score += soldier.score;
			}
		}

		PlayerScript player = target.GetComponent<PlayerScript> ();
		if (player != null) {
			player.lives -= aDamage;
		}
	}
}
