// Stand-in for tk2dBaseSprite
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class tk2dBaseSprite : MonoBehaviour
{
	public Color color { get; set; }
	public int spriteId { get; set; }
	public int GetSpriteIdByName(string name) { return default; }
}
