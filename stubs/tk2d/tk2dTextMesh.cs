// Stand-in for 2D Toolkit text (tk2dTextMesh, tk2dFontData): holds text, scale, colour, anchor, wrap width and font name; draws nothing.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
	public string text { get; set; } = "";
	public Vector3 scale { get; set; } = new Vector3(1f, 1f, 1f);
	public Color color { get; set; } = Color.white;
	public int wordWrapWidth { get; set; }
	public TextAnchor anchor { get; set; }
	public string fontName = "";
	public tk2dFontData font { get { return new tk2dFontData { name = fontName }; } }
	public MeshFilter meshFilter { get; set; }
	public Mesh mesh { get; set; }

	public void Commit() { }
}

public class tk2dFontData : Object
{
}
