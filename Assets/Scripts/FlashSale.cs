/*
 * Flash sales. DecideForADiscount makes a random unowned real-money item the current sale, marks
 * the sale in Progress and Times and starts its timer. FinishSale sends NoMoreSale to listeners,
 * then clears all of that.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class FlashSale
{
	/// <summary>
	/// Thirty minutes, in seconds.
	/// </summary>
	const float saleDuration = 30 * 60;

	public static void FinishSaleForReal()
	{
		Progress prog = SaveObject.Get<Progress>();
		prog.currentSale = "";
		prog.wasInSale = false;
		SaveObject.Get<Times>().inSale = false;
		UI.GetPage("sc_newSale").Hide();
		UI.Get("bt_moneySection3").SetActive(false);
	}

	public static void DecideForADiscount()
	{
		List<string> offers = new List<string>();
		foreach(string id in BuyWithMoneyButton.buyWithMoneyItems.Keys)
			if(!Owned(id)) offers.Add(id);
		// When every item is owned, no sale starts and nothing changes.
		if(offers.Count == 0) return;

		Progress prog = SaveObject.Get<Progress>();
		Times times = SaveObject.Get<Times>();
		prog.currentSale = offers[UnityEngine.Random.Range(0, offers.Count)];
		prog.wasInSale = true;
		times.inSale = true;
		times.saleFinish = saleDuration;
		times.lastSaleFinishUpdate = times.now;
		UI.Get("bt_moneySection3").SetActive(true);
		if(!GameMaster.ingame) UI.GetPage("sc_newSale").Show();
	}

	public static void FinishSale()
	{
		Master.caller.Call("NoMoreSale");
		FinishSaleForReal();
	}

	static bool Owned(string id)
	{
		KongStats stats = SaveObject.Get<KongStats>();
		// An id counts as owned only when its matching KongStats flag is set; any other id is
		// never owned.
		return id == "t05_doublechest" && stats.bc || id == "t10_doublegolds" && stats.bg || id == "t08_noad" && stats.na || id == "t06_superpinatas" && stats.sp;
	}
}
