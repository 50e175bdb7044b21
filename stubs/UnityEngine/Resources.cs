// Stand-in for UnityEngine.Resources: prefabs (NAME.prefab, see Prefab) and data assets (NAME.asset, JSON) from Assets/Resources.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Json;

namespace UnityEngine
{
	public static class Resources
	{
		internal static Dictionary<string, Object> cache = new Dictionary<string, Object>();

		/// <summary>Engine.ResourcesPath, or the first Assets/Resources from the working directory upwards, else the one of the project this stand-in was built from.</summary>
		internal static string Folder
		{
			get
			{
				if (Engine.ResourcesPath != null)
					return Engine.ResourcesPath;
				for (var d = new DirectoryInfo(Directory.GetCurrentDirectory()); d != null; d = d.Parent)
					if (Directory.Exists(Path.Combine(d.FullName, "Assets", "Resources")))
						return Path.Combine(d.FullName, "Assets", "Resources");
				return Path.GetFullPath(Path.Combine(SourceFile(), "..", "..", "..", "Assets", "Resources"));
			}
		}

		static string SourceFile([CallerFilePath] string file = "") { return file; }

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

		/// <summary>A prefab's template GameObject (not in the scene; Instantiate makes live copies), a component on it, or a data asset; null when missing.</summary>
		public static Object Load(string path, Type type)
		{
			string file = Path.Combine(Folder, path);
			if (!cache.TryGetValue(path, out Object o))
			{
				if (File.Exists(file + ".prefab"))
					o = Prefab.Parse(File.ReadAllLines(file + ".prefab"));
				else if (File.Exists(file + ".asset") && typeof(ScriptableObject).IsAssignableFrom(type))
				{
					o = (Object)FromJson(JsonDocument.Parse(File.ReadAllText(file + ".asset")).RootElement, type);
					o.name = Path.GetFileName(path);
				}
				if (o != null)
					cache[path] = o;
			}
			if (o is GameObject g && typeof(Component).IsAssignableFrom(type))
				return g.GetComponent(type);
			return type.IsInstanceOfType(o) ? o : null;
		}

		public static T[] LoadAll<T>(string path) where T : Object { return LoadAll(path, typeof(T)).Cast<T>().ToArray(); }

		/// <summary>Every prefab in the folder and its subfolders, by path.</summary>
		public static Object[] LoadAll(string path, Type type)
		{
			string dir = Path.Combine(Folder, path);
			if (!Directory.Exists(dir))
				return new Object[0];
			return Directory.GetFiles(dir, "*.prefab", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal)
				.Select(f => Load(Path.GetRelativePath(Folder, f)[..^7].Replace('\\', '/'), type)).Where(o => o != null).ToArray();
		}

		public static Object GetBuiltinResource(Type type, string path)
		{
			var o = (Object)Activator.CreateInstance(type, true);
			o.name = path;
			return o;
		}

		/// <summary>Fills the fields (public or private, as Unity serializes them) of a new object from a JSON object; other values by System.Text.Json.</summary>
		static object FromJson(JsonElement e, Type type)
		{
			if (e.ValueKind != JsonValueKind.Object || type == typeof(string) || typeof(IDictionary).IsAssignableFrom(type))
				return e.Deserialize(type, new JsonSerializerOptions { IncludeFields = true });
			object o = Activator.CreateInstance(type, true);
			foreach (JsonProperty p in e.EnumerateObject())
			{
				FieldInfo f = Prefab.Field(type, p.Name);
				f.SetValue(o, FromJson(p.Value, f.FieldType));
			}
			return o;
		}
	}
}
