using UnityEngine;

/// <summary>
/// Plays the sound effects kept under Resources/Audio.
/// </summary>
public static class Audio
{
	public static void PlaySFX (string aName)
	{
		Debug.Log ("[Audio] PlaySFX(). " + aName);
		AudioSource.PlayClipAtPoint (Resources.Load<AudioClip> ("Audio/" + aName), Vector3.zero);
	}
}
