using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class GummyStats
{
	public static float pogoVertical;
	public static float pogoHorizontal;
}
