// Stand-in for UnityEngine
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		public static void SetString(string key, string value) { }
		public static string GetString(string key) { return default; }
		public static bool HasKey(string key) { return default; }
		public static void Save() { }
	}
}
