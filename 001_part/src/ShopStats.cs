using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class ShopStats
{
	public static int[] keysForChest;
}
