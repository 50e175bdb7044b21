// Stand-in for UnityEngine
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		public Transform transform { get; set; }
		public GameObject gameObject { get; set; }
		public T GetComponent<T>() { return default; }
		public T GetComponentInChildren<T>() { return default; }
		public T[] GetComponentsInChildren<T>() { return default; }
		public T GetComponentInParent<T>() { return default; }
		public void SendMessage(string methodName, SendMessageOptions options) { }
	}
}
