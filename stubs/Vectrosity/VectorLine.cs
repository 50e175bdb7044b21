// Stand-in for Vectrosity (VectorLine, LineType): lines hold their points and count their draws; the canvas is a GameObject with a Canvas.
using System.Collections.Generic;
using UnityEngine;

namespace Vectrosity
{
	public enum LineType
	{
		Points,
	}

	public class VectorLine
	{
		static Canvas m_canvas;

		public string name;
		public Texture texture;
		public float lineWidth;
		public LineType lineType;
		public List<Vector2> points2 { get; set; }
		public int drawEnd { get; set; }
		public int drawCount;

		public VectorLine(string name, List<Vector2> points, Texture texture, float width, LineType lineType)
		{
			this.name = name;
			points2 = points;
			this.texture = texture;
			lineWidth = width;
			this.lineType = lineType;
		}

		public static Canvas canvas
		{
			get
			{
				if (!m_canvas)
					SetupVectorCanvas();
				return m_canvas;
			}
		}

		public static GameObject SetupVectorCanvas()
		{
			if (!m_canvas)
				m_canvas = new GameObject("VectorCanvas").AddComponent<Canvas>();
			return m_canvas.gameObject;
		}

		public void Draw()
		{
			drawCount++;
		}
	}
}
