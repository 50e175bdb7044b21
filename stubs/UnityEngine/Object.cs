// Stand-in for UnityEngine
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }
		public HideFlags hideFlags { get; set; }
		public static void Destroy(Object obj) { }
		public static void DontDestroyOnLoad(Object target) { }
		public static Object Instantiate(Object original) { return default; }
		public static implicit operator bool(Object exists) { return default; }
		public static bool operator ==(Object x, Object y) { return default; }
		public static bool operator !=(Object x, Object y) { return default; }
	}
}
