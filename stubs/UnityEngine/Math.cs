// Stand-in for Unity's math types (Vector3, Vector2, Quaternion, Rect, Ray) and its Random.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		// Unity's approximate equality: the squared distance is under 9.99999944E-11.
		public static bool operator ==(Vector3 a, Vector3 b)
		{
			Vector3 d = a - b;
			return d.x * d.x + d.y * d.y + d.z * d.z < 9.99999944E-11f;
		}

		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
		public override bool Equals(object other) => other is Vector3 v && this == v;
		public override int GetHashCode() => HashCode.Combine(x, y, z);
		public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 d = target - current;
			float distance = (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
			if (distance <= maxDistanceDelta || distance == 0f) return target;
			return current + d * (maxDistanceDelta / distance);
		}

		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Quaternion
	{
		/// <summary>
		/// Holds no components here, so every rotation is alike, while Unity's identity is (0, 0,
		/// 0, 1).
		/// </summary>
		public static Quaternion identity => new Quaternion();
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;
	}

	public static class Random
	{
		/// <summary>
		/// Seeded with 0, so every run gives the same sequence, while Unity seeds its generator
		/// differently at each start.
		/// </summary>
		private static System.Random generator = new System.Random(0);

		public static void InitState(int seed) => generator = new System.Random(seed);

		// The top value is excluded for ints.
		public static int Range(int min, int max) => max <= min ? min : generator.Next(min, max);

		// Both ends are included for floats.
		public static float Range(float min, float max) => min + (float)(generator.NextDouble() * (max - min));
	}
}
