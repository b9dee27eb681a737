using UnityEngine;

/// <summary>
/// Makes scene copies of the prefabs kept under Resources.
/// </summary>
public static class Loader
{
	public static GameObject LoadGameObject (string aPath)
	{
		return Object.Instantiate (Resources.Load<GameObject> (aPath));
	}
}
