/*
 * Each keysForChest entry is the previous one plus its index: 0, 1, 3, 6, and so on up to 45.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class ShopStats
{
	public static int[] keysForChest = {0, 1, 3, 6, 10, 15, 21, 28, 36, 45};
}
