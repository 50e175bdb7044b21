// Stand-in for UnityEngine
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Resources
	{
		public static Object Load(string path) { return default; }
		public static T Load<T>(string path) where T : Object { return default; }
		public static Object GetBuiltinResource(Type type, string path) { return default; }
	}
}
