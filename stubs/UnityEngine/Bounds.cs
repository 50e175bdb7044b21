// Stand-in for UnityEngine
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Bounds
	{
		public Vector3 min { get; set; }
		public Vector3 max { get; set; }
	}
}
