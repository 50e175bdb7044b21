// Stand-in for UnityEngine
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class TextMesh : Component
	{
		public string text { get; set; }
		public int fontSize { get; set; }
		public Font font { get; set; }
		public float characterSize { get; set; }
		public TextAnchor anchor { get; set; }
		public TextAlignment alignment { get; set; }
		public float lineSpacing { get; set; }
		public FontStyle fontStyle { get; set; }
		public Color color { get; set; }
	}
}
