/*
 * The pinata game. BeginPinata uses up a pinata unless it came from an ad, and HitPinata opens it
 * after hitsToOpen hits, adding the prize to four items. FinishFinishPinata saves outside runs,
 * then hands over to finishPinataCallback once no next pinata is queued.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Loto
{
	public static int hitsToOpen = 3;
	public static int prize = 1;
	public static int superPrize = 3;

	public Action finishPinataCallback;
	public static bool pinataShown;
	bool isSuper;
	int hitsLeft;

	static PinataPage page { get { return UI.Get<PinataPage>("pop_getPinata"); } }

	public void BeginPinata(bool isSuper)
	{
		this.isSuper = isSuper;
		KongStats stats = SaveObject.Get<KongStats>();
		if(PinataPage.fromAd) PinataPage.fromAd = false;
		else if(isSuper && stats.nSP > 0) stats.nSP--;
		else if(stats.nP > 0) stats.nP--;
		hitsLeft = hitsToOpen;
		pinataShown = true;
		page.Display("pinataHit");
	}

	public void HitPinata()
	{
		if(--hitsLeft > 0) return;
		int n = isSuper ? superPrize : prize;
		Progress prog = SaveObject.Get<Progress>();
		prog.paparazziPepper += n;
		prog.chiliBomb += n;
		prog.fuelFajita += n;
		prog.willDoubleMoney += n;
		MissionMaster2.Increment("pinataOpened");
		page.ShowPrize(n);
	}

	public void FinishFinishPinata()
	{
		pinataShown = false;
		if(!GameMaster.ingame) SaveObject.Save();
		if(PinataPage.nextPinata) return;
		// The callback is cleared before it runs, so it fires once, and a callback that sets a new
		// one keeps it.
		Action callback = finishPinataCallback;
		finishPinataCallback = null;
		if(callback != null) callback();
	}

	public static void BeginTwiceMoneyForRealReal()
	{
		Progress prog = SaveObject.Get<Progress>();
		if(prog.willDoubleMoney <= 0) return;
		Times times = SaveObject.Get<Times>();
		// The time left is in seconds. With 30 seconds left, 2 pending doublers and a
		// cashDoublerTime of 5, it becomes 30 + 2*5*60 = 630; a negative leftover counts as zero.
		times.doubleMoneyTimeLeft = Mathf.Max(0, times.doubleMoneyTimeLeft) + prog.willDoubleMoney * CharacterStats.cashDoublerTime * 60f;
		times.lastDoubleMoneyUpdate = times.now;
		prog.willDoubleMoney = 0;
	}
}
