// Stand-in for UnityEngine.Mathf and UnityEngine.Random (a seeded System.Random, so runs repeat).
using System;

namespace UnityEngine
{
	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public const float Deg2Rad = PI / 180;
		public const float Rad2Deg = 180 / PI;
		public static float Sin(float f) { return (float)Math.Sin(f); }
		public static float Cos(float f) { return (float)Math.Cos(f); }
		public static float Max(float a, float b) { return Math.Max(a, b); }
		public static int Max(int a, int b) { return Math.Max(a, b); }
		public static float Min(float a, float b) { return Math.Min(a, b); }
		public static int Min(int a, int b) { return Math.Min(a, b); }
		public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
		public static float Abs(float f) { return Math.Abs(f); }
		public static int RoundToInt(float f) { return (int)Math.Round(f, MidpointRounding.ToEven); }
	}

	public static class Random
	{
		/// <summary>
		/// The fixed seed gives the same sequence on every run, unlike Unity, whose generator is
		/// seeded differently each run.
		/// </summary>
		internal const int Seed = 12345;
		internal static System.Random rnd = new System.Random(Seed);
		/// <summary>min inclusive, max exclusive.</summary>
		public static int Range(int min, int max) { return rnd.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)rnd.NextDouble() * (max - min); }
		public static float value { get { return (float)rnd.NextDouble(); } }
	}
}
