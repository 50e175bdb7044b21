// Stand-in for UnityEngine.Object: names, the destroyed-equals-null test, Destroy at the end of the frame, Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string _name = "";
		internal bool destroyed;
		public virtual string name { get { return _name; } set { _name = value; } }
		public HideFlags hideFlags { get; set; }

		public static void Destroy(Object obj)
		{
			// A Transform is ignored here without any message. Unity refuses it too, but logs an
			// error.
			if (obj != null && !(obj is Transform))
				Engine.doomed.Add(obj);
		}

		/// <summary>
		/// This does nothing here, while Unity keeps the object alive across scene loads.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) { }

		/// <summary>Deep-clones the GameObject tree (of a component: its GameObject's, returning the matching component).</summary>
		public static Object Instantiate(Object original)
		{
			if (original == null)
				throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject root = Clone(src, null, map);
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component c && !(c is Transform))
					CopyFields(c, pair.Value, map);
			root.name = src.name + "(Clone)";
			root.transform.localPosition = src.transform.position;
			root.transform.localRotation = src.transform.rotation;
			foreach (GameObject g in map.Values.OfType<GameObject>())
			{
				g.template = false;
				Engine.objects.Add(g);
			}
			root.Refresh();
			return map[original];
		}

		static GameObject Clone(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			var g = new GameObject(src.name, true) { layer = src.layer, tag = src.tag, hideFlags = src.hideFlags };
			g.SetActive(src.activeSelf);
			map[src] = g;
			map[src.transform] = g.transform;
			g.transform.localPosition = src.transform.localPosition;
			g.transform.localRotation = src.transform.localRotation;
			g.transform.localScale = src.transform.localScale;
			if (parent != null)
				g.transform.SetParent(parent, false);
			foreach (Component c in src.components)
				if (!(c is Transform))
					map[c] = g.AddComponent(c.GetType());
			foreach (Transform child in src.transform.children)
				Clone(child.gameObject, g.transform, map);
			return g;
		}

		/// <summary>Copies what Unity serializes: public and [SerializeField] fields (all fields of the stand-ins), re-pointing references into the clone.</summary>
		static void CopyFields(object from, object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component) && t != typeof(object); t = t.BaseType)
				if (t != typeof(MonoBehaviour))
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if ((f.IsPublic || f.IsDefined(typeof(SerializeField)) || t.Assembly == typeof(Object).Assembly) && !f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsInitOnly && Serialized(f.FieldType))
							f.SetValue(to, Copy(f.GetValue(from), map));
		}

		static bool Serialized(Type t)
		{
			if (t.IsArray)
				return Serialized(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
				return Serialized(t.GetGenericArguments()[0]);
			return t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
				|| (t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly != typeof(object).Assembly && !typeof(Delegate).IsAssignableFrom(t));
		}

		static object Copy(object v, Dictionary<Object, Object> map)
		{
			if (v is Object o)
				return map.TryGetValue(o, out Object m) ? m : o;
			if (v is Array a)
			{
				var b = (Array)a.Clone();
				for (int i = 0; i < a.Length; i++)
					b.SetValue(Copy(a.GetValue(i), map), i);
				return b;
			}
			if (v is IList l)
			{
				var n = (IList)Activator.CreateInstance(v.GetType());
				foreach (object x in l)
					n.Add(Copy(x, map));
				return n;
			}
			if (v == null || v is string || v.GetType().IsValueType)
				return v;
			object c = Activator.CreateInstance(v.GetType(), true);
			CopyFields(v, c, map);
			return c;
		}

		internal static void Kill(Object o)
		{
			if (o.destroyed)
				return;
			if (o is GameObject g)
			{
				foreach (Transform child in g.transform.children.ToArray())
					Kill(child.gameObject);
				foreach (Component c in g.components.ToArray())
					Kill(c);
				g.transform.Detach();
				Engine.objects.Remove(g);
			}
			else if (o is Component c)
			{
				if (c is MonoBehaviour m)
				{
					m.Activate(false);
					if (m.awoken)
						Engine.Send(m, "OnDestroy");
					Engine.behaviours.Remove(m);
				}
				c.gameObject.components.Remove(c);
			}
			o.destroyed = true;
		}

		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		public static implicit operator bool(Object exists) { return (object)exists != null && !exists.destroyed; }

		public static bool operator ==(Object x, Object y)
		{
			if (!x || !y)
				return !x && !y;
			return ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y) { return !(x == y); }
	}
}
