using UnityEngine;

/// <summary>
/// An enemy that walks, then charges with its animation speeding up, and explodes on a timer or
/// when run over.
/// </summary>
public class BomberScript : SoldierScript
{
	public enum SubStates
	{
		Inactive,
		Idle,
		Walking,
		Floating,
		Attacking,
		Dead
	}



	public SubStates subState = SubStates.Idle;
	public float timeUntilCharge = 1.5f;
	public float timeUntilDetonation = 1f;
	public GameObject explosion;

	private float timer;
	private Vector3 direction = Vector3.zero;
	private float sourceTimeUntilDetonation = 1f;
	private Ray ray;
	private RaycastHit rayCastHit;
	/// <summary>
	/// The floor raycast checks layers 0 and 4. A hit on layer 4 marks the unit as above water.
	/// </summary>
	private LayerMask layerMask = 1 << 0 | 1 << 4;
	private bool hitResult;
	private bool aboveWater = false;
	private bool waterSplashSpawned = false;
	private float floorY = 0f;



	protected override void InitializeSpecifics ()
	{
		type = Soldiers.Types.Psychic;
		gameObject.SetLayerRecursively(Soldiers.layerEnemy);
		state = States.Move;
		subState = SubStates.Walking;
		direction = gameObject.transform.forward;

		// Keeps the starting value so the charge progress can be worked out as a fraction of it.
		sourceTimeUntilDetonation = timeUntilDetonation;
	}



	protected override void UpdateSpecific ()
	{
		deltaTime = Time.deltaTime;

		// Manage the hit time to to change the enemy's material
		if (hitDuration > 0f) {
			hitDuration = Mathf.Max (0f, hitDuration - Time.deltaTime);
		}
		
		if (hitDuration == 0f && meshRenderer.sharedMaterial != sourceMaterial) {
			meshRenderer.sharedMaterial = sourceMaterial;
		}

		if (Game.state.paused || !Mission.active || state == States.Dead) {
			return;
		}

		timer += deltaTime;

		switch (subState)
		{
			case SubStates.Inactive:
				break;

			case SubStates.Idle:
				// This check is always true inside the Idle case, so Idle always moves straight on
				// to Walking.
				if (subState != SubStates.Floating) {
					subState = SubStates.Walking;
				}
				break;

			case SubStates.Walking:
				Quaternion lookRotation = Quaternion.LookRotation (direction);
				gameObject.transform.rotation = Quaternion.Slerp (gameObject.transform.rotation, lookRotation, speed * deltaTime);
				gameObject.transform.position = gameObject.transform.position + direction * speed * deltaTime;

				if (aboveWater) {
					// The sink into water only happens once. The animator is destroyed, so the
					// later animation loop no longer runs.
					if (gameObject.transform.position.y < floorY && !waterSplashSpawned) {
						// The unit has reached the water, holy cow!
						Destroy (animator);
						rigidBody.useGravity = false;
						rigidBody.velocity = Vector3.zero;
						gameObject.transform.position = gameObject.transform.position.SetY (floorY - 0.5f);

						Effects.Create ("Effects/Misc/WaterSplashSmall_PS", gameObject.transform.position.SetY(floorY + 0.01f));
						Audio.PlaySFX ("Effects/WaterSplash");
						waterSplashSpawned = true;
						subState = SubStates.Floating;
					}
				}

				timeUntilCharge -= deltaTime;
				if (timeUntilCharge <= 0f) {
					subState = SubStates.Attacking;
				}
				break;

			case SubStates.Attacking:
				timeUntilDetonation -= deltaTime;

				// Get a proper speeding curve increasing the speed as time goes by
				float percentage = timeUntilDetonation / sourceTimeUntilDetonation;
				percentage = Mathf.Min (1f, 1f - percentage);
				foreach (AnimationState animationState in animator) {
					animationState.speed = 1f + (10f * percentage);
				}

				if (percentage == 1f) {
					Explode ();
				}
				break;

			case SubStates.Floating:
				// Adds a small cosine bob to the height each frame so a floating body drifts up
				// and down.
				gameObject.transform.position += Vector3.up * (Mathf.Cos (timer) * 0.0003f);
				break;

			case SubStates.Dead:
				if (lifeTimeAfterDeath > 0f) {
					lifeTimeAfterDeath -= deltaTime;

					if (lifeTimeAfterDeath <= 0f) {
						DestroySoldier (false);
					}
				}
				break;
		}

		// Update the y position of the floor below
		floorY = gameObject.transform.position.y;
		// The ray starts at a height of 1 and reaches 50 units down, so it finds ground even when
		// the unit is below y = 0.
		ray = new Ray (gameObject.transform.position.SetY(1f), Vector3.down);
		hitResult = Physics.Raycast (ray, out rayCastHit, 50f, layerMask);

		if (hitResult) {
			floorY = rayCastHit.point.y;
			aboveWater = rayCastHit.collider.gameObject.layer == 4;
		}

		// Decrease the time the soldier will remain on the scene after dying
		if (lifeTime > 0f) {
			lifeTime -= deltaTime;

			if (lifeTime < 0f) {
				DestroySoldier (false);
			}
		}

		// If we're super far away from the player we should delete it
		float distanceToClosestPlayer = gameObject.transform.position.z - Players.GetClosest (gameObject.transform.position).transform.position.z;
		// Units more than 15 units behind the nearest player, or fallen below y = -5, are removed
		// without any rewards.
		if (distanceToClosestPlayer <= -15f || gameObject.transform.position.y < -5f) {
			DestroySoldier (false);
		}
	}



	#region Hit & Destruction

	private void OnCollisionEnter (Collision collision)
	{
		GameObject colliderGo = collision.collider.gameObject;
		GameObject target = Utils.FindTopParentWithTag (colliderGo, "Damageable");
		// The lookup assumes every collider has a top parent tagged "Damageable", because target
		// is used without a null check.
		PlayerScript playerScript = target.GetComponent<PlayerScript> ();
		float playerSpeed = playerScript != null ? playerScript.currentForwardSpeed : 0f;
		Vector3 direction = (gameObject.transform.position.SetY(0f) - target.transform.position.SetY(0f)).normalized;

		// Check if we're colliding with a player
		if (colliderGo.layer == 9 && lives > 0) { // Players layer is #9
			// First issue is that they're already dead and waiting for the lifeTimeAfterDeath to end
			Destroy (animator);

			if (Settings.gameSpecifics.gore) {
				GameObject bloodRunOver = Effects.Create ("Effects/Misc/BloodRunOver_PS", gameObject.transform.position.SetY (0.01f));
				ParticleSystem bloodRunOverPS = bloodRunOver.GetComponentInChildren <ParticleSystem> ();
				// The blood spray speed is scaled by the player's forward speed, so a stationary
				// player gives a stationary spray.
				bloodRunOverPS.startSpeed *= playerSpeed;
				bloodRunOver.transform.LookAt (bloodRunOver.transform.position + direction * 100f);
				bloodRunOver.transform.parent = Effects.parentObject.transform;
			}

			// Pushing the body out along the contact normal keeps it from staying inside the
			// player before the force is applied.
			gameObject.transform.position += collision.contacts [0].normal * 1.5f;
			rigidBody.freezeRotation = false;
			rigidBody.AddForce (direction.SetY (0.8f).normalized * (200f * playerSpeed));

			Audio.PlaySFX ("Effects/Whoosh" + Random.Range (1, 5));
			lives = 0;
			playerSpeed = 0f;
			meshRenderer.sharedMaterial = sourceMaterial;
			state = States.Dead;
			
			if (playerScript != null) {
				playerScript.score += score;
			}
			
			if (playerScript != null) {
				Achievements.UpdateAchievement ("HitNRun");
			}

			// A run-over bomber always explodes, which also destroys it with full benefits.
			Explode ();
		} else if (subState == SubStates.Walking) {
			// Any other collision while walking reflects the heading flat on the ground, so the
			// unit bounces off walls.
			this.direction = Vector3.Reflect (this.direction, collision.contacts [0].normal).SetY(0f).normalized;
		}
	}



	void Explode ()
	{
		// Look for an explosion prefab to create
		if (explosion != null) {
			explosion = explosion.Clone (Effects.parentObject);
			explosion.AddComponent<DestroyOnParticlesDone> ();
			explosion.transform.position = gameObject.transform.position;
		}

		DestroySoldier ();
	}



	public override void Damage ()
	{
		Damage (null, 1);
	}
	
	public override void Damage (PlayerScript aPlayer)
	{
		Damage (aPlayer, 1);
	}

	public override void Damage (PlayerScript aPlayer, int aDamage)
	{
		lives -= aDamage;
		meshRenderer.sharedMaterial = hitMaterial;
		// The hit material lasts for hitFrames frames, measured using the current frame's
		// duration.
		hitDuration = Time.deltaTime * hitFrames;

		if (lives <= 0) {
			Explode();
		}
	}



	public override void DestroySoldier ()
	{
		DestroySoldier (true);
	}

	// We can define if the destroyed soldier will give all the benefits or not. For normal enemies we want them to be awarded,
	// but for the bombs the player explodes, we'll prefer that no credits/points are given.
	public override void DestroySoldier (bool withBenefits)
	{
		// The soldier is deregistered first so it is no longer a target even if the destroy
		// happens later in the frame.
		Soldiers.DeRegister (this);

		if (withBenefits) {
			// Spawn a prefab on the spawner's position if the spawner has one defined
			if (Utils.RandomPercentage () <= spawnPickUpChance &&
			    pickUp != null) {
				PickUps.Create (gameObject.transform.position, pickUp);
			}
	
			if (Settings.gameSpecifics.gore) {
				// Create the blood burst on the spot
				Effects.Create ("Effects/Misc/BloodBurst_PS", gameObject.transform.position.SetY (0.01f));

				// Create some gibs - from 3 to 7
				int gibCount = Random.Range (3, 8);
				for (int i = 0; i < gibCount; i++) {
					GameObject gib = Loader.LoadGameObject ("Effects/Misc/Gib_Prefab");
					gib.transform.position = gameObject.transform.position + Vector3.up;
					
					Vector3 forceDirection = Random.onUnitSphere.AbsY ();
					forceDirection += Vector3.up;
					forceDirection.Normalize ();
					
					Rigidbody gibRigidBody = gib.GetComponent <Rigidbody>();
					// Each gib gets a force between 1500 and 1699, aimed along a direction that
					// always points upward.
					gibRigidBody.AddForce (forceDirection * (1400 + Random.Range (100, 300)));
					gib.transform.parent = Effects.parentObject.transform;
					gib.AddComponent<DestroyEffect> ();
				}
			}

			// Play an audio clip
			Audio.PlaySFX ("Misc/CivilianDeath" + Random.Range (1,5));
		}

		Destroy (gameObject);
	}
	#endregion
}
