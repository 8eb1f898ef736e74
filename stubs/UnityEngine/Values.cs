// Stand-in for Unity's UnityEngine: vectors, colours, rotations, Mathf and Random, only what the game's scripts and the example use.
namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector2(Vector3 v)
		{
			return new Vector2(v.x, v.y);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}
	}

	public struct Vector4
	{
		public float x, y, z, w;

		public Vector4(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Quaternion
	{
		/// <summary>
		/// Angles are kept as given and add up without wrapping, unlike Unity, whose eulerAngles
		/// come back between 0 and 360 degrees.
		/// </summary>
		public Vector3 eulerAngles;

		public static Quaternion Euler(float x, float y, float z)
		{
			return new Quaternion { eulerAngles = new Vector3(x, y, z) };
		}
	}

	public static class Mathf
	{
		public const float PI = (float)System.Math.PI;
		public const float Deg2Rad = PI / 180f;

		public static float Min(float a, float b) { return System.Math.Min(a, b); }
		public static int Min(int a, int b) { return System.Math.Min(a, b); }
		public static float Max(float a, float b) { return System.Math.Max(a, b); }
		public static float Abs(float f) { return System.Math.Abs(f); }
		public static float Floor(float f) { return (float)System.Math.Floor(f); }
		public static float Ceil(float f) { return (float)System.Math.Ceiling(f); }
		public static float Round(float f) { return (float)System.Math.Round(f); }
		// As in Unity, the sign of 0 is 1
		public static float Sign(float f) { return f >= 0f ? 1f : -1f; }
		public static float Sin(float f) { return (float)System.Math.Sin(f); }
		public static float Cos(float f) { return (float)System.Math.Cos(f); }
		public static float Atan2(float y, float x) { return (float)System.Math.Atan2(y, x); }
	}

	public static class Random
	{
		private static System.Random generator = new System.Random();

		public static void InitState(int seed)
		{
			generator = new System.Random(seed);
		}

		// max excluded
		public static int Range(int min, int max)
		{
			return generator.Next(min, max);
		}
	}
}
