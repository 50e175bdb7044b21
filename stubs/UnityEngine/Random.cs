// Stand-in for UnityEngine
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Random
	{
		public static int Range(int min, int max) { return default; }
		public static float Range(float min, float max) { return default; }
		public static float value { get; set; }
	}
}
