// Stand-in for UnityEngine.PlayerPrefs: kept in memory; Save writes them as JSON to Engine.PlayerPrefsFile, read back on first use and by Engine.Reset.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		internal class Store
		{
			public Dictionary<string, int> ints = new Dictionary<string, int>();
			public Dictionary<string, float> floats = new Dictionary<string, float>();
			public Dictionary<string, string> strings = new Dictionary<string, string>();
		}

		static JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true, NumberHandling = JsonNumberHandling.AllowNamedFloatingPointLiterals };
		internal static Store store;

		static Store S
		{
			get
			{
				if (store == null)
					store = Engine.PlayerPrefsFile != null && File.Exists(Engine.PlayerPrefsFile)
						? JsonSerializer.Deserialize<Store>(File.ReadAllText(Engine.PlayerPrefsFile), options) : new Store();
				return store;
			}
		}

		public static void SetInt(string key, int value) { DeleteKey(key); S.ints[key] = value; }
		public static void SetFloat(string key, float value) { DeleteKey(key); S.floats[key] = value; }
		public static void SetString(string key, string value) { DeleteKey(key); S.strings[key] = value; }
		public static int GetInt(string key, int defaultValue = 0) { return S.ints.TryGetValue(key, out int v) ? v : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0) { return S.floats.TryGetValue(key, out float v) ? v : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return S.strings.TryGetValue(key, out string v) ? v : defaultValue; }
		public static bool HasKey(string key) { return S.ints.ContainsKey(key) || S.floats.ContainsKey(key) || S.strings.ContainsKey(key); }

		public static void DeleteKey(string key)
		{
			S.ints.Remove(key);
			S.floats.Remove(key);
			S.strings.Remove(key);
		}

		public static void DeleteAll() { store = new Store(); }

		public static void Save()
		{
			// Without Engine.PlayerPrefsFile nothing is written, and only this call ever writes.
			// Unity also writes the prefs to disk when the application quits.
			if (Engine.PlayerPrefsFile != null)
				File.WriteAllText(Engine.PlayerPrefsFile, JsonSerializer.Serialize(S, options));
		}
	}
}
