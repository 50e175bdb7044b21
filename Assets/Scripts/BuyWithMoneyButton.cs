/*
 * Buttons that buy real-money items. The static dictionary collects every such button on every UI
 * page, inactive ones too, keyed by item id. Buy records the shop analytics and asks for the
 * flash-sale variant when this item is the current sale.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BuyWithMoneyButton : MonoBehaviour
{
	public string myBuy;
	public string myBuyFlash;

	public static Dictionary<string, BuyWithMoneyButton> buyWithMoneyItems
	{
		get
		{
			Dictionary<string, BuyWithMoneyButton> items = new Dictionary<string, BuyWithMoneyButton>();
			foreach(UIPage page in UI.allPages)
				foreach(BuyWithMoneyButton button in page.gameObject.GetComponentsInChildren<BuyWithMoneyButton>(true))
					items[button.myBuy] = button;
			return items;
		}
	}

	public void Buy()
	{
		bool inSale = SaveObject.Get<Progress>().currentSale == myBuy;
		KongregateGameObject.instance.SetStoreAnalytics("shop", myBuy.Contains("_pinatas") ? "pinata pack" : "permanent premium");
		KongregateGameObject.instance.BuySomething(inSale ? myBuyFlash : myBuy);
	}
}
