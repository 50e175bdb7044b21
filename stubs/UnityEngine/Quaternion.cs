// Stand-in for UnityEngine
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Quaternion
	{
		public Vector3 eulerAngles { get; set; }
		public static Quaternion Euler(Vector3 euler) { return default; }
		public static bool operator ==(Quaternion a, Quaternion b) { return default; }
		public static bool operator !=(Quaternion a, Quaternion b) { return !(a == b); }
	}
}
