using UnityEngine;

/// <summary>
/// The base of every soldier: finds its parts, registers with Soldiers and runs its kind's
/// behaviour each frame.
/// </summary>
public abstract class SoldierScript : MonoBehaviour
{
	public enum States
	{
		Idle,
		Move,
		Dead
	}



	public Soldiers.Types type;
	public States state = States.Idle;
	public float speed = 1f;
	public int lives = 1;
	public int score = 10;
	public float lifeTime = 0f;
	public float lifeTimeAfterDeath = 3f;
	public float spawnPickUpChance = 0f;
	public GameObject pickUp;
	public float activeRangeZ = 20f;
	public int hitFrames = 3;
	public Material hitMaterial;
	public PlayerScript playerScript;

	protected bool active;
	protected float deltaTime;
	protected float hitDuration;
	protected MeshRenderer meshRenderer;
	protected Material sourceMaterial;
	protected Animation animator;
	protected Rigidbody rigidBody;
	protected GameObject soldier;



	protected abstract void InitializeSpecifics ();



	protected abstract void UpdateSpecific ();



	void Start ()
	{
		meshRenderer = GetComponentInChildren<MeshRenderer> ();
		animator = GetComponentInChildren<Animation> ();
		rigidBody = GetComponent<Rigidbody> ();
		soldier = animator.gameObject;
		sourceMaterial = meshRenderer.material;

		Soldiers.Register (this);
		InitializeSpecifics ();
	}



	void Update ()
	{
		deltaTime = Time.deltaTime;
		active = Mission.active && !Game.state.paused && lives > 0;

		UpdateSpecific ();
	}



	public virtual void Damage ()
	{
		Damage (null, 1);
	}



	public virtual void Damage (PlayerScript aPlayer)
	{
		Damage (aPlayer, 1);
	}



	public virtual void Damage (PlayerScript aPlayer, int aDamage)
	{
		lives -= aDamage;
		meshRenderer.sharedMaterial = hitMaterial;
		hitDuration = Time.deltaTime * hitFrames;

		if (lives <= 0) {
			DestroySoldier ();
		}
	}



	public virtual void DestroySoldier ()
	{
		DestroySoldier (true);
	}



	public virtual void DestroySoldier (bool withBenefits)
	{
		Soldiers.DeRegister (this);

		if (withBenefits && pickUp != null && Utils.RandomPercentage () <= spawnPickUpChance) {
			PickUps.Create (gameObject.transform.position, pickUp);
		}

		Destroy (gameObject);
	}
}
