// A plain stand-in for the Unity engine, not a rebuild: layers, box colliders and raycasts against
// them. Nothing is simulated: bodies keep what is set on them and collisions come from the host.
using System;

namespace UnityEngine
{
	public struct LayerMask
	{
		// Unity's own layers and the project's
		private static readonly string[] names = { "Default", null, null, null, "Water", null, null, null, "Enemies", "Players", "Projectiles" };
		public int value;

		public static implicit operator int (LayerMask mask) => mask.value;
		public static implicit operator LayerMask (int intVal) => new LayerMask { value = intVal };
		public static int NameToLayer (string layerName) => Array.IndexOf (names, layerName);
	}



	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;
	}



	public static class Physics
	{
		// The nearest of the scene's boxes on a layer in the mask; a box the ray starts in is passed over
		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit { distance = float.MaxValue };

			foreach (BoxCollider box in Object.FindObjectsOfType<BoxCollider> ()) {
				if ((layerMask & (1 << box.gameObject.layer)) == 0) {
					continue;
				}

				Vector3 min = box.transform.position + box.center - box.size / 2f;
				Vector3 max = min + box.size;
				float near = float.NegativeInfinity, far = float.PositiveInfinity;

				for (int i = 0; i < 3; i++) {
					if (Mathf.Abs (ray.direction [i]) < 1e-6f) {
						if (ray.origin [i] < min [i] || ray.origin [i] > max [i]) {
							near = float.PositiveInfinity;
						}
					} else {
						float t1 = (min [i] - ray.origin [i]) / ray.direction [i];
						float t2 = (max [i] - ray.origin [i]) / ray.direction [i];
						near = Mathf.Max (near, Mathf.Min (t1, t2));
						far = Mathf.Min (far, Mathf.Max (t1, t2));
					}
				}

				if (near >= 0f && near <= far && near <= maxDistance && near < hitInfo.distance) {
					hitInfo = new RaycastHit { point = ray.origin + ray.direction * near, distance = near, collider = box };
				}
			}

			return hitInfo.collider != null;
		}
	}



	public class Collider : Component
	{
	}



	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3 (1f, 1f, 1f);
	}



	public class Collision
	{
		public Collider collider;
		public ContactPoint[] contacts;
	}



	public struct ContactPoint
	{
		public Vector3 point;
		public Vector3 normal;
	}



	public class Rigidbody : Component
	{
		public bool useGravity = true;
		public bool freezeRotation;
		public Vector3 velocity;

		public void AddForce (Vector3 force)
		{
		}
	}
}
