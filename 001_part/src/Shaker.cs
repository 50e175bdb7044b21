using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Shaker
{
	public void Shock(float arg1, Vector2 amplitude, int frames, float arg4) { }
}
