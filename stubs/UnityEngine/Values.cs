// Stand-in for the Unity engine (UnityEngine): its value types and small static helpers
// (Vector3, Quaternion, Color, Color32, Mathf, Random, Time, Screen), only the members the game calls.
using System.Globalization;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero => new Vector3(0f, 0f, 0f);
		public static Vector3 one => new Vector3(1f, 1f, 1f);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
		public static bool operator ==(Vector3 a, Vector3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
		public override bool Equals(object o) => o is Vector3 v && v == this;
		public override int GetHashCode() => x.GetHashCode() ^ y.GetHashCode() << 2 ^ z.GetHashCode() >> 2;

		/// <summary>Unclamped linear interpolation, as the tweens sample it.</summary>
		public static Vector3 LerpUnclamped(Vector3 a, Vector3 b, float t) => a + (b - a) * t;

		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
	}

	/// <summary>A rotation kept as its Euler angles: the stand-in only sets and shows rotations.</summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
		public static Quaternion Euler(Vector3 euler) => new Quaternion { eulerAngles = euler };

		public override string ToString() => eulerAngles.ToString();
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color white => new Color(1f, 1f, 1f, 1f);

		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.###}, {1:0.###}, {2:0.###}, {3:0.###})", r, g, b, a);
	}

	public struct Color32
	{
		public byte r, g, b, a;

		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
	}

	public static class Mathf
	{
		/// <summary>Rounds half to even, as Unity's Mathf.RoundToInt does.</summary>
		public static int RoundToInt(float f) => (int)System.Math.Round(f);

		public static float Clamp01(float f) => f < 0f ? 0f : (f > 1f ? 1f : f);
	}

	public static class Random
	{
		private static System.Random rnd;

		private static System.Random Rnd => rnd ??= new System.Random();

		public static void InitState(int seed) { rnd = new System.Random(seed); }

		/// <summary>Integer range: the upper bound is excluded.</summary>
		public static int Range(int min, int max) => max <= min ? min : Rnd.Next(min, max);

		/// <summary>Float range: both ends are included.</summary>
		public static float Range(float min, float max) => min + (float)(Rnd.Next() / (double)(int.MaxValue - 1)) * (max - min);
	}

	public static class Time
	{
		internal static double now;

		/// <summary>The length of one frame of game time; the stand-in runs fixed frames.</summary>
		public static float deltaTime = 0.05f;

		public static float time => (float)now;
	}

	public static class Screen
	{
		public static int width = 640;
		public static int height = 1136;
	}
}
