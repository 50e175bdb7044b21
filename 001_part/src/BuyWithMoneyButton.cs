using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BuyWithMoneyButton : MonoBehaviour
{
	public static Dictionary<string, BuyWithMoneyButton> buyWithMoneyItems;
	public string myBuyFlash;
}
