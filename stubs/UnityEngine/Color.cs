// Stand-in for UnityEngine
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Color
	{
		public Color(float r, float g, float b, float a) { }
		public Color(float r, float g, float b) { }
		public static Color red { get; set; }
		public static Color black { get; set; }
		public static Color white { get; set; }
	}
}
