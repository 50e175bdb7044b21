using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class FlashSale
{
	public static void FinishSaleForReal() { }
	public static void DecideForADiscount() { }
	public static void FinishSale() { }
}
