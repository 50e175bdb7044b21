// Stand-in for UnityEngine
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Application
	{
		public static int targetFrameRate { get; set; }
		public static string bundleIdentifier { get; set; }
		public static RuntimePlatform platform { get; set; }
		public static SystemLanguage systemLanguage { get; set; }
		public static void OpenURL(string url) { }
		public static void ExternalEval(string script) { }
	}
}
