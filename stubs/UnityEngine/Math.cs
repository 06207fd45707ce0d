// Stand-in for the Unity engine (not the engine itself): vectors, rotations and the math helpers
// the scripts call; the arithmetic is handed on to System.Numerics.
using System;
using Num = System.Numerics;

namespace UnityEngine
{
	/// <summary>
	/// Vector, rotation and math helpers whose arithmetic goes through System.Numerics; Vector3 and
	/// Quaternion convert to and from its types for each operation.
	/// </summary>
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public override string ToString() { return "(" + x + ", " + y + ")"; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		internal Vector3(Num.Vector3 v) : this(v.X, v.Y, v.Z) { }
		internal Num.Vector3 N { get { return new Num.Vector3(x, y, z); } }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 down { get { return new Vector3(0, -1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public float magnitude { get { return N.Length(); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.N + b.N); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.N - b.N); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.N); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.N * d); }
		public static Vector3 operator *(float d, Vector3 a) { return new Vector3(a.N * d); }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.N / d); }

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return new Vector3(Num.Vector3.Lerp(a.N, b.N, Mathf.Clamp01(t))); }
		public static float Distance(Vector3 a, Vector3 b) { return Num.Vector3.Distance(a.N, b.N); }

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 d = target - current;
			float m = d.magnitude;
			return m <= maxDistanceDelta || m == 0f ? target : current + d / m * maxDistanceDelta;
		}

		public override string ToString() { return "(" + x.ToString("0.##") + ", " + y.ToString("0.##") + ", " + z.ToString("0.##") + ")"; }
	}

	public struct Quaternion
	{
		Num.Quaternion q;
		Quaternion(Num.Quaternion q) { this.q = q; }

		public float x { get { return q.X; } }
		public float y { get { return q.Y; } }
		public float z { get { return q.Z; } }
		public float w { get { return q.W; } }
		public static Quaternion identity { get { return new Quaternion(Num.Quaternion.Identity); } }

		/// <summary>Degrees; applied z, then x, then y, as in Unity.</summary>
		public static Quaternion Euler(float x, float y, float z)
		{
			const float r = MathF.PI / 180f;
			return new Quaternion(Num.Quaternion.CreateFromYawPitchRoll(y * r, x * r, z * r));
		}

		public static Quaternion Inverse(Quaternion a) { return new Quaternion(Num.Quaternion.Inverse(a.q)); }
		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) { return new Quaternion(Num.Quaternion.Slerp(a.q, b.q, Mathf.Clamp01(t))); }

		public static Quaternion LookRotation(Vector3 forward)
		{
			if (forward.magnitude < 1e-6f) return identity;
			Vector3 f = forward / forward.magnitude;
			return Euler(-MathF.Asin(f.y) * 180f / MathF.PI, MathF.Atan2(f.x, f.z) * 180f / MathF.PI, 0f);
		}

		public override string ToString() { return "(" + x.ToString("0.##") + ", " + y.ToString("0.##") + ", " + z.ToString("0.##") + ", " + w.ToString("0.##") + ")"; }
		public static Quaternion operator *(Quaternion a, Quaternion b) { return new Quaternion(a.q * b.q); }
		public static Vector3 operator *(Quaternion a, Vector3 v) { return new Vector3(Num.Vector3.Transform(v.N, a.q)); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
	}

	public static class Mathf
	{
		public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
		public static int Clamp(int value, int min, int max) { return value < min ? min : value > max ? max : value; }
		public static float Clamp01(float value) { return Clamp(value, 0f, 1f); }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		/// <summary>From min up to max, max excluded.</summary>
		public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
	}
}
