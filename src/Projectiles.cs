/*
 * Keeps a static registry of live projectiles, their layer settings, and a scene parent named
 * _Projectiles that is found or created in Initialize. Initialize must run before Register, since
 * the list starts null.
 */
using UnityEngine;
using System.Collections.Generic;

public static class Projectiles
{
	public static LayerMask layer;
	public static LayerMask hitLayers;
	public static List<ProjectileScript> allProjectiles = null;
	public static GameObject parentObject;



	public static void Initialize ()
	{
		layer = LayerMask.NameToLayer ("Projectiles");
		hitLayers = 247553;

		allProjectiles = new List<ProjectileScript> ();
		parentObject = GameObject.Find ("_Projectiles");
		
		if (parentObject == null) {
			parentObject = new GameObject ("_Projectiles");
		}

		Debug.Log ("[Projectiles] Available...");
	}
	
	public static void Register (ProjectileScript aProjectile)
	{
		allProjectiles.Add (aProjectile);
	}
	
	public static void DeRegister (ProjectileScript aProjectile)
	{
		allProjectiles.Remove (aProjectile);
	}



	public static void Reset ()
	{
		for (int i = allProjectiles.Count - 1; i >= 0; i--) {
			Object.Destroy (allProjectiles [i].gameObject);
		}
		
		// The list is cleared here because the loop only destroys the objects and does not
		// deregister them.
		allProjectiles.Clear ();
	}
}
