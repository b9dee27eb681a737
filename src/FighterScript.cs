/*
 * Drives an enemy fighter that advances along world +Z while a player is within activeRangeZ,
 * turns toward the nearest target and fires projectiles on a countdown. Each UpdateSpecific call
 * aims first, then checks firing, then runs the Idle/Move/Dead switch, so aiming and firing checks
 * run whatever the state, except that a dead body is no longer rotated. A layer 9 contact kills
 * it, launches the body and credits that player.
 */
using UnityEngine;

public class FighterScript : SoldierScript
{
	#region Instance
	[Header("Firing")]
	public GameObject projectile;
	public GameObject muzzleFlash;
	public GameObject spawnLocation;
	public AudioSource soundFX;
	public float rateOfFire = 0.3f;
	public float fireRange = 30f;
	public float orientationMultiplier = 30f;

	/// <summary>
	/// Copy of the inspector rateOfFire taken at start; rateOfFire itself serves as the countdown
	/// and is reset to this after each shot.
	/// </summary>
	internal float sourceRateOfFire;
	internal bool fire;

	[Header("Enemy Target")]
	public GameObject enemyTarget;
	public float distanceToEnemyTarget;

	private Vector3 targetPosition;
	private Vector3 moveDirection;
	private Quaternion lookRotation;
	#endregion Instance



	protected override void InitializeSpecifics ()
	{
		// Move subtracts this, so the fighter travels toward world +Z: with speed 2 and a 0.5 s
		// frame it gains 1 unit of z.
		moveDirection = -Vector3.forward;
		type = Soldiers.Types.Fighter;
		gameObject.SetLayerRecursively(Soldiers.layerEnemy);

		sourceRateOfFire = rateOfFire;
		// Firing reach is at least the activation range, e.g. fireRange 30 with activeRangeZ 40
		// becomes 40.
		fireRange = Mathf.Max (fireRange, activeRangeZ);

		if (muzzleFlash != null) {
			muzzleFlash = muzzleFlash.Clone ();
			muzzleFlash.transform.ResetToParent (spawnLocation);
		}
	}



	protected override void UpdateSpecific ()
	{
		// Grab the closest target (player)
		lookRotation = Quaternion.LookRotation (-Vector3.forward);
		enemyTarget = Soldiers.GetClosestTarget (gameObject.transform.position, false);
		if (enemyTarget != null) {
			// The target's height is replaced with the fighter's own, so the rotation stays level
			// and the distance is horizontal.
			targetPosition = enemyTarget.transform.position.SetY (gameObject.transform.position.y);
			distanceToEnemyTarget = Vector3.Distance (targetPosition, gameObject.transform.position);
			lookRotation = Quaternion.LookRotation ((targetPosition - gameObject.transform.position).normalized);
		}

		// Soldier rotation handling; a dead body is left to tumble
		if (state != States.Dead) {
			// The fixed 0.9 factor covers 90% of the remaining angle each frame, whatever
			// deltaTime is.
			gameObject.transform.rotation = Quaternion.Slerp (gameObject.transform.rotation, lookRotation, 0.9f);
		}

		// Soldier shooting
		bool active = this.active && enemyTarget != null && distanceToEnemyTarget <= fireRange;
		fire = false;

		// Handle Firing behaviour
		if (active) {
			// The countdown runs only while a target is in range, and fire is cleared each frame;
			// with rateOfFire 0.3 and 0.25 s frames it goes 0.05, then -0.2, so the second
			// in-range frame fires.
			rateOfFire -= deltaTime;

			if (rateOfFire <= 0f) {
				fire = true;
			}
		}

		// Without a projectile the countdown is never reset and stays at or below zero.
		if (fire && projectile != null) {
			 // Spawn the projectile prefab
			rateOfFire = sourceRateOfFire; // By reassigning the rateOfFire to its default value we allows the fighter to fire again
			
			GameObject instance = projectile.Clone (Projectiles.parentObject);
			instance.transform.ResetTo (spawnLocation);
			instance.GetComponent<ProjectileScript> ().owner = playerScript;

			// Show the the muzzle flash
			if (muzzleFlash != null) {
				muzzleFlash.PlayInChildren ();
			}

			// Play the sound fx
			if (soundFX != null) {
				soundFX.Play ();
			}
		}



		// Soldier behaviour
		switch (state) {
			case States.Idle:
				if (animator.isPlaying) {
					animator.Stop ();
					soldier.transform.Reset (false);
				}
				
				if (Players.IsPlayerInRange (transform.position, activeRangeZ)) {
					state = States.Move;
				}
				break;
				
			case States.Move:
				if (!animator.isPlaying) {
					animator.Play ();
				}
				
				gameObject.transform.position -= moveDirection * (speed * deltaTime);
				
				if (!Players.IsPlayerInRange (transform.position, activeRangeZ)) {
					state = States.Idle;
				}
				break;
				
			case States.Dead:
				// Decrease the time until destruction
				if (lifeTimeAfterDeath > 0f) {
					lifeTimeAfterDeath -= deltaTime;
					
					if (lifeTimeAfterDeath <= 0f) {
						DestroySoldier (false);
					}
				}
				break;
		}
	}



	#region Hit & End of Life
	private void OnCollisionEnter (Collision collision)
	{
		GameObject colliderGo = collision.collider.gameObject;
		GameObject target = Utils.FindTopParentWithTag (colliderGo, "Damageable");
		PlayerScript playerScript = target.GetComponent<PlayerScript> ();
		float playerSpeed = playerScript != null ? playerScript.currentForwardSpeed : 0f;
		Vector3 direction = (gameObject.transform.position.SetY(0f) - target.transform.position.SetY(0f)).normalized;

		// Check if we're colliding with a player
		if (colliderGo.layer == 9 && lives > 0) { // Player's layer is #9
			// First issue is that they're already dead and waiting for the lifeTimeAfterDeath to end
			Destroy (animator);

			if (Settings.gameSpecifics.gore) {
				GameObject bloodRunOver = Effects.Create ("Effects/Misc/BloodRunOver_PS", gameObject.transform.position.SetY (0.01f));
				ParticleSystem bloodRunOverPS = bloodRunOver.GetComponentInChildren <ParticleSystem> ();
				bloodRunOverPS.startSpeed *= playerSpeed;
				bloodRunOver.transform.LookAt (bloodRunOver.transform.position + direction * 100f);
				bloodRunOver.transform.parent = Effects.parentObject.transform;
			}

			gameObject.transform.position += collision.contacts [0].normal * 1.5f;
			rigidBody.freezeRotation = false;
			// The push scales with the player's forward speed: at speed 10 the force is 2000 along
			// the away direction tipped upward.
			rigidBody.AddForce (direction.SetY (0.8f).normalized * (200f * playerSpeed));

			Audio.PlaySFX ("Effects/Whoosh" + Random.Range (1, 5));
			// Zeroing lives keeps later contacts out of this branch.
			lives = 0;
			fire = false;
			playerSpeed = 0f;
			meshRenderer.sharedMaterial = sourceMaterial;
			state = States.Dead;

			if (playerScript != null) {
				playerScript.score += score;
			}

			if (playerScript != null) {
				Achievements.UpdateAchievement ("HitNRun");
			}
		} else if (state == States.Dead) {
			float magnitude = rigidBody.velocity.magnitude;

			// A slow contact, or any contact with gore off, removes the body when the other object
			// carries a PlayerScript.
			if (magnitude >= 5f && Settings.gameSpecifics.gore) {
				Effects.Create ("Effects/Misc/BloodBump_PS", collision.contacts[0].point.SetY (0.01f));
				Audio.PlaySFX ("Effects/ObjectBounce" + Random.Range (1, 5));
			} else if (playerScript != null) {
				DestroySoldier ();
			}
		}
	}
	#endregion Hit & End of Life
}
