// Stand-in for UnityEngine
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class WWW
	{
		public static WWW LoadFromCacheOrDownload(string url, int version) { return default; }
		public static string EscapeURL(string s) { return default; }
		public string error { get; set; }
		public AssetBundle assetBundle { get; set; }
	}
}
