// Stand-in for UnityEngine
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x;
		public float y;
		public float z;
		public Vector3(float x, float y, float z) { }
		public Vector3(float x, float y) { }
		public static Vector3 zero { get; set; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return default; }
	}
}
