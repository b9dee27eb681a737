using UnityEngine;

/// <summary>
/// Destroys its GameObject once none of its particle systems is alive.
/// </summary>
public class DestroyOnParticlesDone : MonoBehaviour
{
	void Update ()
	{
		foreach (ParticleSystem particleSystem in GetComponentsInChildren<ParticleSystem> ()) {
			if (particleSystem.IsAlive ()) {
				return;
			}
		}

		Destroy (gameObject);
	}
}
