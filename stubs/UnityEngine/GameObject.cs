// Stand-in for UnityEngine
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		public GameObject() { }
		public GameObject(string name) { }
		public Transform transform { get; set; }
		public GameObject gameObject { get; set; }
		public int layer { get; set; }
		public bool activeSelf { get; set; }
		public bool activeInHierarchy { get; set; }
		public void SetActive(bool value) { }
		public T AddComponent<T>() where T : Component { return default; }
		public T GetComponent<T>() { return default; }
		public void SendMessage(string methodName, SendMessageOptions options) { }
		public static GameObject Find(string name) { return default; }
	}
}
