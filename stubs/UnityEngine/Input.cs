// Stand-in for UnityEngine
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		public static bool GetKey(KeyCode key) { return default; }
	}
}
