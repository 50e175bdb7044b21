// Stand-in for UnityEngine.Component: a part of a GameObject; its lookups pass to the GameObject.
using System;

namespace UnityEngine
{
	public class Component : Object
	{
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public GameObject gameObject { get; internal set; }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponentInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
		public Component GetComponentInChildren(Type type, bool includeInactive = false) { return gameObject.GetComponentInChildren(type, includeInactive); }
		public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }
		public Component GetComponentInParent(Type type) { return gameObject.GetComponentInParent(type); }
		public void SendMessage(string methodName, SendMessageOptions options) { gameObject.SendMessage(methodName, options); }
	}
}
