using UnityEngine;

/// <summary>
/// Moves forward a fixed distance each frame, raycasting ahead first so fast projectiles cannot
/// tunnel through thin colliders. Destroys itself on the first hit or when lifeTime runs out.
/// </summary>
public class ProjectileScript : MonoBehaviour
{
	public float speed = 10f;
	public int damage = 1;
	public float lifeTime = 2f;

	public GameObject trail;
	private bool trailAvailable = false;
	private bool trailActive = false;
	public GameObject impact;
	public GameObject explosion;
	public LayerMask layerMask;

	private RaycastHit rayCastHit;
	private Ray ray;
	private bool hitResult;
	private GameObject hitObject;
	private float deltaTime;

	[HideInInspector]
	public PlayerScript owner;



	void Awake ()
	{
		gameObject.layer = Projectiles.layer; // We need to make sure the projectile's layer allows hitting against objects and be hit by them

		// If no layermask is set, we'll use the default ones as defined inside Projectiles
		if (layerMask.value == 0) {
			layerMask = Projectiles.hitLayers;
		}

		// Set the trail
		if (trail != null) {
			// The trail prefab field is replaced by its own clone, so from here on trail refers to
			// the scene instance, not the prefab.
			trail = trail.Clone ();
			trail.transform.ResetToParent (gameObject);
			// Emission starts off and is only enabled after the first frame of movement, so
			// particles are not emitted at the spawn point before the projectile has moved.
			trail.SetEmissionInChildren (false);

			trailAvailable = true;
		}

		Projectiles.Register (this);

		ray = new Ray (gameObject.transform.position, gameObject.transform.forward);
	}



	void Update ()
	{
		if (Game.state.paused) {
			return;
		}

		deltaTime = Time.deltaTime;

		// Move the projectile forward and destroy it upon hitting something or when its lifetime has ran out
		// Get the direction the projectile has and shoot a raycast forward with the previous position
		ray.origin = gameObject.transform.position; // Set the ray's origin to the projectiles' position
		ray.direction = gameObject.transform.forward; // Set the ray's direction to the direction the projectile is heading
		Debug.DrawRay (ray.origin, gameObject.transform.forward * (speed * deltaTime + 0.1f), Color.magenta);

		bool deleteProjectile = false;
		// The ray reaches one frame of travel plus 0.1 units. At speed 10 and a frame of 0.016 s
		// that is 0.26 units, so anything the next move would pass through is caught first.
		hitResult = Physics.Raycast (ray, out rayCastHit, speed * deltaTime + 0.1f, layerMask);
		if (hitResult) { // We hit a collider which can be a player or a solider at the moment
			Damage.Object (rayCastHit.collider.gameObject, owner, damage);

			// Add blood or impact effect
			if (impact != null) {
				Impact ();
			}

			// Add explosion animations
			if (explosion != null) {
				Explode ();
			}

			// Only the first collider along the ray is damaged. The projectile is destroyed on
			// that same frame and does not move.
			DestroyProjectile (true);
			deleteProjectile = true;
		}

		if (!deleteProjectile) {
			// Move the projectile forward
			gameObject.transform.position += gameObject.transform.forward * (speed * deltaTime);
			
			// Enable the particle system
			if (trailAvailable && !trailActive) {
				trail.SetEmissionInChildren (true);
				trailActive = true;
			}
			
			// Reduce the projectile's life time every frame
			lifeTime -= deltaTime;
			
			// Delete the projectile if its life runs out
			if (lifeTime <= 0f) {
				// Expiring also plays the explosion effect, but it gives no damage.
				Explode ();
				DestroyProjectile (true);
			}
		}
	}



	private void Impact ()
	{
		if (impact == null) {
			return;
		}

		// The impact field is overwritten with the clone, so the next call would clone that
		// instance rather than the prefab.
		impact = impact.Clone (Effects.parentObject);
		impact.transform.position = gameObject.transform.position;
		impact.AddComponent<DestroyOnParticlesDone> ();
	}



	private void Explode ()
	{
		if (explosion == null) {
			return;
		}

		explosion = explosion.Clone (Effects.parentObject);
		explosion.transform.position = gameObject.transform.position;
		explosion.AddComponent<DestroyOnParticlesDone> ();
	}



	void DestroyProjectile ()
	{
		DestroyProjectile (false);
	}
	
	void DestroyProjectile (bool aDisperseEffect)
	{
		if (trailAvailable) {
			trail.SetEmissionInChildren (false);
			// The trail is detached before Destroy so particles already emitted keep fading out
			// after the projectile is gone.
			trail.transform.UnParent ();
			trail.AddComponent<DestroyOnParticlesDone> ();
		}
		
		Projectiles.DeRegister (this);
		Destroy (gameObject);
	}
}
