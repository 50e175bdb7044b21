// Stand-in for UnityEngine
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;
		public Vector2(float x, float y) { }
		public static Vector2 zero { get; set; }
		public static Vector2 one { get; set; }
		public float sqrMagnitude { get; set; }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return default; }
		public static Vector2 operator +(Vector2 a, Vector2 b) { return default; }
		public static implicit operator Vector2(Vector3 v) { return default; }
		public static implicit operator Vector3(Vector2 v) { return default; }
	}
}
