using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PinataPage : UIPage
{
	public static bool isSuper;
	static string[] parts = {"pinataAsk", "pinataRegular", "pinataSuper", "pinataHit", "pinataPrize"};

	public override void Show(bool instant = false, bool openAnyway = false)
	{
		base.Show(instant, openAnyway);
		Display("pinataAsk");
	}

	public void ShowPinataDirect()
	{
		Show();
		Display(isSuper ? "pinataSuper" : "pinataRegular");
	}

	public void FinishedPinata()
	{
		Hide();
	}

	public void continueAfterAd()
	{
		ShowPinataDirect();
	}

	internal void Display(string part)
	{
		foreach(string p in parts) transform.FindChild(p).gameObject.SetActive(p == part);
	}

	internal void ShowPrize(int amount)
	{
		Display("pinataPrize");
		UI.Get<tk2dTextMesh>("pinataPrizeText").text = "x" + amount;
	}
}
