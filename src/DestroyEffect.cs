using UnityEngine;

/// <summary>
/// Destroys a leftover effect, such as a gib, after a few seconds.
/// </summary>
public class DestroyEffect : MonoBehaviour
{
	public float lifeTime = 3f;



	void Update ()
	{
		lifeTime -= Time.deltaTime;

		if (lifeTime <= 0f) {
			Destroy (gameObject);
		}
	}
}
