// Stand-in for UnityEngine's built-in components: renderers (bounds from the world position and a size given in the prefab), mesh filter, text mesh, canvas, colliders.
namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		/// <summary>The world size of the bounds (prefab: size=x;y).</summary>
		public Vector2 size { get; set; }
		public Bounds bounds { get { return new Bounds(transform.position, size); } }
	}

	public class MeshRenderer : Renderer
	{
		public Material[] materials { get; set; } = new Material[0];
	}

	public sealed class MeshFilter : Component
	{
		public Mesh sharedMesh { get; set; }
	}

	public sealed class TextMesh : Component
	{
		public string text { get; set; } = "";
		public int fontSize { get; set; }
		public Font font { get; set; }
		public float characterSize { get; set; } = 1;
		public TextAnchor anchor { get; set; }
		public TextAlignment alignment { get; set; }
		public float lineSpacing { get; set; } = 1;
		public FontStyle fontStyle { get; set; }
		public Color color { get; set; } = Color.white;
	}

	public sealed class Canvas : Behaviour
	{
		public RenderMode renderMode { get; set; }
		public int sortingOrder { get; set; }
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class Collider2D : Behaviour
	{
	}
}
