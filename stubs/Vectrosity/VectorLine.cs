// Stand-in for Vectrosity
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Vectrosity
{
	public class VectorLine
	{
		public VectorLine(string name, List<Vector2> points, Texture texture, float width, Vectrosity.LineType lineType) { }
		public static Canvas canvas { get; set; }
		public static GameObject SetupVectorCanvas() { return default; }
		public void Draw() { }
		public List<Vector2> points2 { get; set; }
		public int drawEnd { get; set; }
	}
}
