using UnityEngine;

/// <summary>
/// Small helpers shared by the scripts.
/// </summary>
public static class Utils
{
	// The topmost of the object and its parents that carries the tag, or null
	public static GameObject FindTopParentWithTag (GameObject aGameObject, string aTag)
	{
		GameObject topParent = null;

		for (Transform current = aGameObject.transform; current != null; current = current.parent) {
			if (current.gameObject.tag == aTag) {
				topParent = current.gameObject;
			}
		}

		return topParent;
	}



	public static float RandomPercentage ()
	{
		return Random.Range (0f, 100f);
	}
}
