// Stand-in for UnityEngine
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Mathf
	{
		public static float Sin(float f) { return default; }
		public static float Max(float a, float b) { return default; }
		public static int Max(int a, int b) { return default; }
		public static float Min(float a, float b) { return default; }
		public static int Min(int a, int b) { return default; }
		public static float Clamp(float value, float min, float max) { return default; }
		public static float Abs(float f) { return default; }
		public static int RoundToInt(float f) { return default; }
	}
}
