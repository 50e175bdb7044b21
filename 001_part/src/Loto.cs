using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Loto
{
	public Loto() { }
	public void BeginPinata(bool isSuper) { }
	public void HitPinata() { }
	public void FinishFinishPinata() { }
	public Action finishPinataCallback;
	public static bool pinataShown;
	public static void BeginTwiceMoneyForRealReal() { }
}
