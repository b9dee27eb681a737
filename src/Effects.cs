using UnityEngine;

/// <summary>
/// Creates the particle effects under one parent; each destroys itself once its particles are done.
/// </summary>
public static class Effects
{
	public static GameObject parentObject;



	public static void Initialize ()
	{
		parentObject = GameObject.Find ("_Effects");

		if (parentObject == null) {
			parentObject = new GameObject ("_Effects");
		}

		Debug.Log ("[Effects] Available...");
	}



	public static GameObject Create (string aPath, Vector3 aPosition)
	{
		GameObject effect = Loader.LoadGameObject (aPath);
		effect.transform.position = aPosition;
		effect.transform.parent = parentObject.transform;
		effect.AddComponent<DestroyOnParticlesDone> ();

		return effect;
	}
}
