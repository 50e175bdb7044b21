using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PinataPage : UIPage
{
	public static bool isSuper;
	public void ShowPinataDirect() { }
	public void FinishedPinata() { }
	public void continueAfterAd() { }
}
