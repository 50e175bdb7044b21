// Stand-in for 2D Toolkit sprites (tk2dBaseSprite, tk2dSprite, tk2dClippedSprite): colour and sprite id; ids come from a placeholder collection.
using System.Collections.Generic;
using UnityEngine;

public class tk2dBaseSprite : MonoBehaviour
{
	static Dictionary<string, int> collection = new Dictionary<string, int>();

	public Color color { get; set; } = Color.white;
	public int spriteId { get; set; }

	public int GetSpriteIdByName(string name)
	{
		int id;
		if (!collection.TryGetValue(name, out id))
			collection[name] = id = collection.Count;
		return id;
	}
}

public class tk2dSprite : tk2dBaseSprite
{
}

public class tk2dClippedSprite : tk2dBaseSprite
{
	public Vector2 clipTopRight { get; set; }
}
