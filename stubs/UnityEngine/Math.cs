// A plain stand-in for the Unity engine, not a rebuild: vectors, facings, rays and random numbers.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3 (0f, 0f, 0f);
		public static Vector3 up => new Vector3 (0f, 1f, 0f);
		public static Vector3 down => new Vector3 (0f, -1f, 0f);
		public static Vector3 forward => new Vector3 (0f, 0f, 1f);

		public float this [int index] => index == 0 ? x : index == 1 ? y : z;
		public float magnitude => Mathf.Sqrt (Dot (this, this));
		public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;

		public void Normalize () => this = normalized;
		public static float Dot (Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static float Distance (Vector3 a, Vector3 b) => (a - b).magnitude;
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp01 (t);
		public static Vector3 Reflect (Vector3 inDirection, Vector3 inNormal) => inDirection - inNormal * (2f * Dot (inDirection, inNormal));

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator - (Vector3 a) => new Vector3 (-a.x, -a.y, -a.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
		public static Vector3 operator / (Vector3 a, float d) => new Vector3 (a.x / d, a.y / d, a.z / d);
		public override string ToString () => $"({x:F1}, {y:F1}, {z:F1})";
	}



	// Keeps only a facing direction; the default faces +z
	public struct Quaternion
	{
		private Vector3 direction;

		internal Vector3 forward => direction.magnitude == 0f ? Vector3.forward : direction;

		public static Quaternion LookRotation (Vector3 forward) => new Quaternion { direction = forward.normalized };

		// A normalised lerp of the two facings
		public static Quaternion Slerp (Quaternion a, Quaternion b, float t) => LookRotation (Vector3.Lerp (a.forward, b.forward, t));
	}



	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}



	public struct Color
	{
		public float r, g, b, a;

		public static Color magenta => new Color { r = 1f, b = 1f, a = 1f };
	}



	public static class Mathf
	{
		public static float Abs (float f) => MathF.Abs (f);
		public static float Cos (float f) => MathF.Cos (f);
		public static float Sqrt (float f) => MathF.Sqrt (f);
		public static float Min (float a, float b) => MathF.Min (a, b);
		public static float Max (float a, float b) => MathF.Max (a, b);
		public static float Clamp01 (float value) => MathF.Max (0f, MathF.Min (1f, value));
	}



	public static class Random
	{
		private static System.Random random = new System.Random ();

		// The maximum is left out for whole numbers and kept in for floats
		public static int Range (int min, int max) => random.Next (min, max);
		public static float Range (float min, float max) => min + (float)random.NextDouble () * (max - min);

		public static Vector3 onUnitSphere
		{
			get {
				Vector3 point;
				do {
					point = new Vector3 (Range (-1f, 1f), Range (-1f, 1f), Range (-1f, 1f));
				} while (point.magnitude > 1f || point.magnitude < 1e-3f);
				return point.normalized;
			}
		}
	}
}
