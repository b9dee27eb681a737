// A plain stand-in for the Unity engine, not a rebuild: assets are blank placeholders, and nothing
// shows or sounds. Time is set by the host; Debug writes to the console.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
	}



	public class AudioClip : Object
	{
	}



	public class MeshRenderer : Component
	{
		public Material sharedMaterial;

		public Material material
		{
			get { return sharedMaterial; }
			set { sharedMaterial = value; }
		}
	}



	// Keeps whether it plays and the speed of its one state
	public class Animation : Component, IEnumerable
	{
		private AnimationState state = new AnimationState ();

		public bool isPlaying { get; private set; }

		public void Play () => isPlaying = true;
		public void Stop () => isPlaying = false;

		public IEnumerator GetEnumerator ()
		{
			yield return state;
		}
	}



	public class AnimationState
	{
		public float speed = 1f;
	}



	// Never alive, so effects are done as soon as they are looked at
	public class ParticleSystem : Component
	{
		public float startSpeed = 5f;
		public bool enableEmission = true;

		public void Play ()
		{
		}

		public bool IsAlive () => false;
	}



	public class AudioSource : Component
	{
		public void Play ()
		{
		}

		public static void PlayClipAtPoint (AudioClip clip, Vector3 position)
		{
		}
	}



	public static class Resources
	{
		private static Dictionary<string, Object> assets = new Dictionary<string, Object> ();

		// One blank placeholder for each path, outside the scene; a GameObject carries the parts
		// that effects and gibs are looked up for
		public static T Load<T> (string path) where T : Object
		{
			if (!assets.TryGetValue (path, out Object asset)) {
				if (typeof (T) == typeof (GameObject)) {
					GameObject placeholder = new GameObject (path, false);
					placeholder.AddComponent<ParticleSystem> ();
					placeholder.AddComponent<Rigidbody> ();
					asset = placeholder;
				} else {
					asset = (Object)Activator.CreateInstance (typeof (T));
				}
				assets [path] = asset;
			}

			return (T)asset;
		}
	}



	public static class Time
	{
		public static float deltaTime;
		public static float realtimeSinceStartup;
	}



	public static class Debug
	{
		public static void Log (object message) => Console.WriteLine (message);
		public static void LogWarning (object message) => Console.WriteLine (message);

		public static void DrawRay (Vector3 start, Vector3 dir, Color color)
		{
		}
	}



	[AttributeUsage (AttributeTargets.Field)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute (string header)
		{
		}
	}



	[AttributeUsage (AttributeTargets.Field)]
	public class HideInInspectorAttribute : Attribute
	{
	}
}



namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}
}
