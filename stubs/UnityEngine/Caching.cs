// Stand-in for UnityEngine
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Caching
	{
		public static bool ready { get; set; }
		public static bool IsVersionCached(string url, int version) { return default; }
	}
}
