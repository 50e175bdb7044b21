// Stand-in for UnityEngine.WWW, Caching and AssetBundle: a bundle is a local text file listing its asset names, one a line, cached by file name and version
// (as Unity does, across starts: in the Caching folder beside Engine.PlayerPrefsFile when there is one).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		internal static Dictionary<string, string[]> cache = new Dictionary<string, string[]>();
		int readyFrame = Engine.frameCount + 1;

		public string url { get; private set; }
		/// <summary>From the next frame on.</summary>
		public bool isDone { get { return Engine.frameCount >= readyFrame; } }
		public string error { get; private set; }
		public AssetBundle assetBundle { get; private set; }

		/// <summary>The URL is a local path or a file: URL; a bundle of the same file name and version is answered from the cache, whatever the host.</summary>
		public static WWW LoadFromCacheOrDownload(string url, int version)
		{
			var w = new WWW { url = url };
			string key = Key(url, version);
			string path = url.StartsWith("file:") ? new Uri(url).LocalPath : url;
			if (!Cached(key) && File.Exists(path))
			{
				cache[key] = File.ReadAllLines(path).Select(l => l.Trim()).Where(l => l.Length > 0).ToArray();
				string file = CacheFile(key);
				if (file != null)
				{
					Directory.CreateDirectory(Path.GetDirectoryName(file));
					File.WriteAllLines(file, cache[key]);
				}
			}
			if (cache.TryGetValue(key, out string[] names))
				w.assetBundle = new AssetBundle { name = Path.GetFileName(path), names = names };
			else
				w.error = "Cannot load " + url;
			return w;
		}

		internal static string Key(string url, int version) { return Path.GetFileName(url.Split('?')[0]) + "#" + version; }

		static string CacheFile(string key) { return Engine.PlayerPrefsFile == null ? null : Path.Combine(Path.GetDirectoryName(Engine.PlayerPrefsFile), "Caching", key); }

		/// <summary>Whether the bundle is cached, in memory or in the Caching folder left by an earlier start.</summary>
		internal static bool Cached(string key)
		{
			string file = CacheFile(key);
			if (!cache.ContainsKey(key) && file != null && File.Exists(file))
				cache[key] = File.ReadAllLines(file);
			return cache.ContainsKey(key);
		}

		/// <summary>No native memory is held here.</summary>
		public void Dispose() { }

		public static string EscapeURL(string s) { return Uri.EscapeDataString(s).Replace("%20", "+"); }
	}

	public static class Caching
	{
		public static bool ready { get { return true; } }
		public static bool IsVersionCached(string url, int version) { return WWW.Cached(WWW.Key(url, version)); }
	}

	public class AssetBundle : Object
	{
		internal string[] names;

		/// <summary>A blank template GameObject named after the asset, when the bundle lists it.</summary>
		public Object LoadAsset(string name, Type type)
		{
			return names.Contains(name) && type.IsAssignableFrom(typeof(GameObject)) ? new GameObject(name, true) : null;
		}

		public void Unload(bool unloadAllLoadedObjects) { names = new string[0]; }
	}
}
