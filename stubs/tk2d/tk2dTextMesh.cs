// Stand-in for tk2dTextMesh
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
	public string text { get; set; }
	public Vector3 scale { get; set; }
	public Color color { get; set; }
	public void Commit() { }
	public int wordWrapWidth { get; set; }
	public TextAnchor anchor { get; set; }
	public tk2dFontData font { get; set; }
	public MeshFilter meshFilter { get; set; }
	public Mesh mesh { get; set; }
}
