/*
 * Shows one of five child parts at a time, opening on the ask part or, through ShowPinataDirect,
 * on the pinata that isSuper selects. FinishedPinata starts the next bought pinata while the saved
 * KongStats still counts any, and hides the page otherwise.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PinataPage : UIPage
{
	public static bool isSuper, fromAd;
	internal static bool nextPinata { get { KongStats stats = SaveObject.Get<KongStats>(); return stats.nP > 0 || stats.nSP > 0; } }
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
		if(nextPinata) FPI.inst.BeginPinataBought(SaveObject.Get<KongStats>().nP <= 0);
		else Hide();
	}

	public void continueAfterAd()
	{
		ShowPinataDirect();
		// Set only after showing, so the onShow reaction that Show runs still sees the earlier
		// fromAd.
		fromAd = true;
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
