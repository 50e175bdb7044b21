// Stand-in for Unity's prefab assets: reads the plain prefab file into a template GameObject tree.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// One object a line, children indented two spaces: "name Component(field=value, ...) ...". A name starting with "!"
	/// starts inactive. Values by the member's type: numbers, bool, strings (quoted when they hold spaces or commas; \n is a
	/// new line), enums by name, Vector2/Vector3/Color as "x;y;z", arrays and lists as "a;b;c", a GameObject or component
	/// as the path of an object in the prefab ("." the root, else "child/grandchild" from the root), any other asset as a
	/// blank placeholder named by the value.
	/// </summary>
	internal static class Prefab
	{
		const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static Dictionary<string, Type> types = new Dictionary<string, Type>();

		internal static GameObject Parse(string[] lines)
		{
			var stack = new List<GameObject>();
			var references = new List<Action>();
			foreach (string line in lines)
			{
				string text = line.Trim();
				if (text.Length == 0 || text.StartsWith("#"))
					continue;
				int depth = (line.Length - line.TrimStart().Length) / 2;
				List<string> tokens = Split(text, ' ');
				var g = new GameObject(tokens[0].TrimStart('!'), true);
				g.SetActive(!tokens[0].StartsWith("!"));
				if (depth > 0)
					g.transform.SetParent(stack[depth - 1].transform, false);
				stack.RemoveRange(depth, stack.Count - depth);
				stack.Add(g);
				foreach (string token in tokens.Skip(1))
				{
					int open = token.IndexOf('(');
					Type type = Find(open < 0 ? token : token.Substring(0, open));
					Component c = type == typeof(Transform) ? g.transform : g.AddComponent(type);
					if (open >= 0)
						foreach (string setting in Split(token.Substring(open + 1, token.LastIndexOf(')') - open - 1), ','))
						{
							int eq = setting.IndexOf('=');
							Set(c, setting.Substring(0, eq).Trim(), Unquote(setting.Substring(eq + 1).Trim()), stack[0], references);
						}
				}
			}
			references.ForEach(a => a());
			return stack[0];
		}

		/// <summary>Splits at the separator outside quotes and parentheses, dropping empty parts.</summary>
		static List<string> Split(string s, char separator)
		{
			var parts = new List<string>();
			bool quoted = false;
			int depth = 0, start = 0;
			for (int i = 0; i <= s.Length; i++)
			{
				char ch = i < s.Length ? s[i] : separator;
				if (ch == '"')
					quoted = !quoted;
				else if (quoted && i < s.Length)
					continue;
				else if (ch == '(')
					depth++;
				else if (ch == ')')
					depth--;
				else if (ch == separator && depth == 0)
				{
					string part = s.Substring(start, i - start).Trim();
					if (part.Length > 0)
						parts.Add(part);
					start = i + 1;
				}
			}
			return parts;
		}

		static string Unquote(string s)
		{
			return s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"' ? s.Substring(1, s.Length - 2).Replace("\\n", "\n") : s;
		}

		/// <summary>A component type by simple name (the global namespace first) or by full name.</summary>
		static Type Find(string name)
		{
			if (!types.TryGetValue(name, out Type type))
				types[name] = type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(Types)
					.Where(t => typeof(Component).IsAssignableFrom(t) && (t.Name == name || t.FullName == name))
					.OrderBy(t => t.Namespace == null ? 0 : 1).FirstOrDefault()
					?? throw new Exception("prefab: no component type " + name);
			return type;
		}

		static Type[] Types(Assembly a)
		{
			try
			{
				return a.GetTypes();
			}
			catch (ReflectionTypeLoadException e)
			{
				return e.Types.Where(t => t != null).ToArray();
			}
		}

		internal static FieldInfo Field(Type type, string name)
		{
			for (Type t = type; t != null; t = t.BaseType)
				if (t.GetField(name, All) is FieldInfo f)
					return f;
			return null;
		}

		static void Set(Component c, string name, string value, GameObject root, List<Action> references)
		{
			FieldInfo f = Field(c.GetType(), name);
			PropertyInfo p = null;
			for (Type t = c.GetType(); f == null && p == null && t != null; t = t.BaseType)
				p = t.GetProperty(name, All);
			if (f == null && p == null)
				throw new Exception("prefab: " + c.GetType().Name + " has no " + name);
			Type type = f?.FieldType ?? p.PropertyType;
			Action<object> set = v => { if (f != null) f.SetValue(c, v); else p.SetValue(c, v); };
			if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
				references.Add(() =>
				{
					GameObject g = value == "." ? root : root.transform.Find(value).gameObject;
					set(type == typeof(GameObject) ? g : g.GetComponent(type));
				});
			else
				set(Value(type, value));
		}

		static object Value(Type type, string s)
		{
			if (type == typeof(string))
				return s;
			if (type.IsEnum)
				return Enum.Parse(type, s);
			if (type == typeof(Vector2) || type == typeof(Vector3) || type == typeof(Color))
			{
				float[] f = s.Split(';').Select(x => float.Parse(x, CultureInfo.InvariantCulture)).ToArray();
				float At(int i, float otherwise) { return i < f.Length ? f[i] : otherwise; }
				return type == typeof(Vector2) ? new Vector2(f[0], f[1]) : type == typeof(Vector3) ? (object)new Vector3(f[0], f[1], At(2, 0)) : new Color(f[0], f[1], f[2], At(3, 1));
			}
			if (type.IsArray || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)))
			{
				Type e = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
				object[] items = s.Split(';').Select(x => Value(e, x.Trim())).ToArray();
				IList list = type.IsArray ? Array.CreateInstance(e, items.Length) : (IList)Activator.CreateInstance(type);
				for (int i = 0; i < items.Length; i++)
					if (type.IsArray)
						list[i] = items[i];
					else
						list.Add(items[i]);
				return list;
			}
			if (typeof(Object).IsAssignableFrom(type))
			{
				var o = (Object)Activator.CreateInstance(type, true);
				o.name = s;
				return o;
			}
			return Convert.ChangeType(s, type, CultureInfo.InvariantCulture);
		}
	}
}
