// Stand-in for tk2dClippedSprite
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class tk2dClippedSprite : tk2dBaseSprite
{
	public Vector2 clipTopRight { get; set; }
}
