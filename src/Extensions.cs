using UnityEngine;

/// <summary>
/// Extension methods for the engine's GameObjects, Vector3s and Transforms.
/// </summary>
public static class Extensions
{
	public static void SetLayerRecursively (this GameObject aGameObject, int aLayer)
	{
		foreach (Transform child in aGameObject.GetComponentsInChildren<Transform> ()) {
			child.gameObject.layer = aLayer;
		}
	}



	public static GameObject Clone (this GameObject aGameObject)
	{
		return Object.Instantiate (aGameObject);
	}



	public static GameObject Clone (this GameObject aGameObject, GameObject aParent)
	{
		GameObject clone = Object.Instantiate (aGameObject);
		clone.transform.parent = aParent.transform;

		return clone;
	}



	public static void PlayInChildren (this GameObject aGameObject)
	{
		foreach (ParticleSystem particleSystem in aGameObject.GetComponentsInChildren<ParticleSystem> ()) {
			particleSystem.Play ();
		}
	}



	public static void SetEmissionInChildren (this GameObject aGameObject, bool anEnabled)
	{
		foreach (ParticleSystem particleSystem in aGameObject.GetComponentsInChildren<ParticleSystem> ()) {
			particleSystem.enableEmission = anEnabled;
		}
	}



	public static Vector3 SetY (this Vector3 aVector, float aY)
	{
		aVector.y = aY;
		return aVector;
	}



	public static Vector3 AbsY (this Vector3 aVector)
	{
		aVector.y = Mathf.Abs (aVector.y);
		return aVector;
	}



	// Takes the target's position and rotation
	public static void ResetTo (this Transform aTransform, GameObject aTarget)
	{
		aTransform.position = aTarget.transform.position;
		aTransform.rotation = aTarget.transform.rotation;
	}



	public static void ResetToParent (this Transform aTransform, GameObject aParent)
	{
		aTransform.parent = aParent.transform;
		aTransform.Reset (true);
	}



	// Back to the parent's origin, and to its facing too when asked
	public static void Reset (this Transform aTransform, bool aResetRotation)
	{
		aTransform.localPosition = Vector3.zero;

		if (aResetRotation && aTransform.parent != null) {
			aTransform.rotation = aTransform.parent.rotation;
		}
	}



	public static void UnParent (this Transform aTransform)
	{
		aTransform.parent = null;
	}
}
