// Stand-in for UnityEngine
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public Bounds bounds { get; set; }
		public bool enabled { get; set; }
	}
}
