// Stand-in for UnityEngine.GameObject: components, active flags, Find and SendMessage.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		/// <summary>A prefab or asset-bundle template: not in the scene, never active.</summary>
		internal bool template;
		/// <summary>The activeInHierarchy the components were last told about.</summary>
		internal bool live;
		bool self = true;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, false) { }

		internal GameObject(string name, bool template)
		{
			this.name = name;
			this.template = template;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			if (!template)
			{
				Engine.objects.Add(this);
				live = true;
			}
		}

		public Transform transform { get; }
		public GameObject gameObject { get { return this; } }
		public int layer { get; set; }
		public string tag { get; set; } = "Untagged";
		public bool activeSelf { get { return self; } }
		public bool activeInHierarchy { get { return !destroyed && !template && self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			self = value;
			Refresh();
		}

		/// <summary>Tells the components (Awake, OnEnable, OnDisable) and the children when activeInHierarchy changed.</summary>
		internal void Refresh()
		{
			bool now = activeInHierarchy;
			if (now == live)
				return;
			live = now;
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour m && live == now && !m.destroyed)
					m.Activate(now);
			foreach (Transform t in transform.children.ToArray())
				if (live == now)
					t.gameObject.Refresh();
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			if (type == typeof(MonoBehaviour) || type.IsAbstract)
			{
				// as Unity: a script must be a class of its own
				Debug.LogError("AddComponent asking for invalid component type " + type.Name);
				return null;
			}
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			if (live && c is MonoBehaviour m)
				m.Activate(true);
			return c;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public T GetComponentInChildren<T>(bool includeInactive = false) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }
		public Component GetComponentInChildren(Type type, bool includeInactive = false) { return GetComponentsInChildren<Component>(includeInactive).FirstOrDefault(type.IsInstanceOfType); }

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			var list = new List<T>();
			Collect(list, includeInactive);
			return list.ToArray();
		}

		void Collect<T>(List<T> list, bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy)
				return;
			list.AddRange(components.OfType<T>());
			foreach (Transform t in transform.children)
				t.gameObject.Collect(list, includeInactive);
		}

		public T GetComponentInParent<T>() { return (T)(object)GetComponentInParent(typeof(T)); }

		public Component GetComponentInParent(Type type)
		{
			for (Transform t = transform; t != null; t = t.parent)
				if (t.gameObject.activeInHierarchy && t.gameObject.GetComponent(type) is Component c)
					return c;
			return null;
		}

		public void SendMessage(string methodName, object value) { Send(methodName, value, true, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { Send(methodName, null, false, options); }

		void Send(string methodName, object value, bool hasArg, SendMessageOptions options)
		{
			bool found = false;
			if (activeInHierarchy)
				foreach (Component c in components.ToArray())
					if (c is MonoBehaviour m && Engine.Send(m, methodName, value, hasArg))
						found = true;
			if (!found && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>An active object by name, or by a path "root/child/..." from an active root.</summary>
		public static GameObject Find(string name)
		{
			// A path is matched only from an object with no parent, and a leading slash is simply
			// dropped. In Unity a path without a leading slash may also start below the root.
			string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
			foreach (GameObject g in Engine.objects)
				if (g.activeInHierarchy && g.name == parts[0])
				{
					if (parts.Length == 1)
						return g;
					Transform t = g.transform.parent == null ? g.transform.Find(parts[1]) : null;
					if (t != null && t.gameObject.activeInHierarchy)
						return t.gameObject;
				}
			return null;
		}
	}
}
