using UnityEngine;

/// <summary>
/// Drops pick-ups into the level.
/// </summary>
public static class PickUps
{
	public static GameObject Create (Vector3 aPosition, GameObject aPickUp)
	{
		GameObject pickUp = aPickUp.Clone ();
		pickUp.transform.position = aPosition;

		return pickUp;
	}
}
