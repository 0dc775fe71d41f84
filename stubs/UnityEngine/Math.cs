// Stand-in for Unity's UnityEngine, not Unity: vectors, Quaternion (kept as Euler angles), Color,
// Rect, Mathf and Random, with the members the game's scripts call.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static Vector2 zero { get { return new Vector2(0, 0); } }

		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
		public static Vector2 operator *(float d, Vector2 a) { return new Vector2(a.x * d, a.y * d); }
		public static Vector2 operator /(Vector2 a, float d) { return new Vector2(a.x / d, a.y / d); }
		public static bool operator ==(Vector2 a, Vector2 b) { return (a - b).sqrMagnitude < 9.99999944E-11f; }
		public static bool operator !=(Vector2 a, Vector2 b) { return !(a == b); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }

		private float sqrMagnitude { get { return x * x + y * y; } }
		public override bool Equals(object other) { return other is Vector2 v && x == v.x && y == v.y; }
		public override int GetHashCode() { return x.GetHashCode() ^ (y.GetHashCode() << 2); }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3(float x, float y) { this.x = x; this.y = y; z = 0; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public float magnitude { get { return (float) Math.Sqrt(x * x + y * y + z * z); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		public static bool operator ==(Vector3 a, Vector3 b) { Vector3 d = a - b; return d.x * d.x + d.y * d.y + d.z * d.z < 9.99999944E-11f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }

		public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 d = target - current;
			float dist = d.magnitude;
			if (dist <= maxDistanceDelta || dist == 0f) return target;
			return current + d / dist * maxDistanceDelta;
		}

		public override bool Equals(object other) { return other is Vector3 v && x == v.x && y == v.y && z == v.z; }
		public override int GetHashCode() { return x.GetHashCode() ^ (y.GetHashCode() << 2) ^ (z.GetHashCode() >> 2); }
	}

	/// <summary>A rotation kept as its Euler angles in degrees; the game turns objects about z only.</summary>
	public struct Quaternion
	{
		private Vector3 _euler;

		public static Quaternion identity { get { return new Quaternion(); } }
		/// <summary>
		/// Returns the angles exactly as they were stored. Unity instead gives each angle brought
		/// into the range 0 to 360.
		/// </summary>
		public Vector3 eulerAngles { get { return _euler; } }

		/// <summary>The z part of the unit quaternion of a turn about z.</summary>
		public float z { get { return (float) Math.Sin(_euler.z * Math.PI / 360); } }

		public static Quaternion Euler(float x, float y, float z) { return Euler(new Vector3(x, y, z)); }
		public static Quaternion Euler(Vector3 euler) { return new Quaternion { _euler = euler }; }

		/// <summary>
		/// Moves each Euler angle on its own by up to maxDegreesDelta, the shorter way round. Unity
		/// turns along the single shortest arc between the two rotations. The two agree only for
		/// turns about one axis.
		/// </summary>
		public static Quaternion RotateTowards(Quaternion from, Quaternion to, float maxDegreesDelta)
		{
			Vector3 a = from._euler, b = to._euler;
			return Euler(toward(a.x, b.x, maxDegreesDelta), toward(a.y, b.y, maxDegreesDelta), toward(a.z, b.z, maxDegreesDelta));
		}

		private static float toward(float from, float to, float max)
		{
			float delta = ((to - from) % 360 + 540) % 360 - 180;
			return Math.Abs(delta) <= max ? from + delta : from + Math.Sign(delta) * max;
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color white { get { return new Color(1, 1, 1); } }
		public static Color red { get { return new Color(1, 0, 0); } }
		public static Color green { get { return new Color(0, 1, 0); } }
		public static Color blue { get { return new Color(0, 0, 1); } }
		public static Color yellow { get { return new Color(1, 0.92f, 0.016f); } }
		public static Color magenta { get { return new Color(1, 0, 1); } }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public Vector2 size { get { return new Vector2(width, height); } }
	}

	public static class Mathf
	{
		public static float Round(float f) { return (float) Math.Round(f, MidpointRounding.ToEven); }
		public static float Floor(float f) { return (float) Math.Floor(f); }
		public static float Sin(float f) { return (float) Math.Sin(f); }
		public static float Cos(float f) { return (float) Math.Cos(f); }
	}

	public static class Random
	{
		private static readonly System.Random _random = new System.Random();

		/// <summary>An int between min (inclusive) and max (exclusive); min when max is not above it.</summary>
		public static int Range(int min, int max) { return max <= min ? min : _random.Next(min, max); }

		/// <summary>A float between min and max, both inclusive.</summary>
		public static float Range(float min, float max) { return min + (float) _random.NextDouble() * (max - min); }
	}
}
