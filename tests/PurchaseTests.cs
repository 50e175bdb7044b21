/*
 * Checks the store flows against the billing stub. The super pinata popup shows the stub's price,
 * and a refused buy grants nothing. A purchase completed through the stub sets and saves the flag.
 * The three-pinata ad pays only on a watched video and falls back to one pinata when there is
 * none. Flash sales appear only once the chest reaches level two and vanish after their time.
 * Outcomes are read from the saved KongStats and Progress and from the events KongregateAPI
 * records, and the tests that change saved values put them back.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class PurchaseTests
{
	[Fact]
	public void BuyingTheSuperPinataShowsThePriceAndIsRefusedUnpaidWithNothingGranted()
	{
		Boot.Game();
		KongStats stats = SaveObject.Get<KongStats>();
		// n is the number of events recorded before this test, so Skip(n) looks only at the events
		// this purchase adds.
		int superPinatas = stats.nSP, n = KongregateAPI.GetAPI().events.Count;

		FPI.inst.PopupBuySuperPinata(null);
		Engine.Step(30);
		Assert.Equal(KongregateGameObject.instance.prices["t06_superpinatas"], UI.Get("textDynamicForPinataBuy", true).GetComponent<TextMesh>().text);
		UI.Get<UIButton>("bt_buySuperPinata").Click();
		Engine.Step(30);

		var finish = Assert.Single(KongregateAPI.GetAPI().events.Skip(n), e => e.name.StartsWith("purchase_finish"));
		Assert.StartsWith("purchase_finish FAIL ", finish.name);
		Assert.Equal("PaymentDeclined", finish.fields["fail_reason"]);
		Assert.False(stats.sp);
		Assert.Equal(superPinatas, stats.nSP);
		Assert.False(UI.GetPage("pop_buySuper").isShown);
	}

	[Fact]
	public void APurchaseTheStoreLetsThroughSetsTheSuperPinataFlagAndSaves()
	{
		Boot.Game();
		KongStats stats = SaveObject.Get<KongStats>();

		// Reaches the game's ProcessPurchase through the stub's stored listener; the short id also
		// matches a full product id ending in ".t06_superpinatas".
		Assert.Equal(PurchaseProcessingResult.Complete, UnityPurchasing.CompletePurchaseForTest("t06_superpinatas"));

		Assert.True(stats.sp);
		// Checks that the flag was written to PlayerPrefs, not only set in memory.
		Assert.Contains("\"sp\":true", PlayerPrefs.GetString("_save_player.KongStats"));
		Assert.StartsWith("purchase_finish SUCCESS ", KongregateAPI.GetAPI().events.Last().name);
		// Cleared and saved again so later tests start without the flag.
		stats.sp = false;
		SaveObject.Save();
	}

	[Fact]
	public void TheAdForThreePinatasGivesThreeAClosedOneNothingAndWithNoVideoItsOfferFallsBackToOne()
	{
		Boot.Game();
		KongStats stats = SaveObject.Get<KongStats>();
		Progress prog = SaveObject.Get<Progress>();
		bool firstTimed = prog.firstTimedPinata, block = FPI.inst.blockNextDebrief;
		System.Action finish = FPI.inst.loto.finishPinataCallback;
		try
		{
			// One pass with a watched video and one with a closed one: Ok gives 3 pinatas and the
			// popup, Closed gives 0 and no popup; nP is zeroed and the popup hidden before each
			// pass.
			foreach (Supersonic.Videos videos in new[] { Supersonic.Videos.Ok, Supersonic.Videos.Closed })
			{
				stats.nP = 0;
				UI.GetPage("pop_getPinata").Hide();
				Supersonic.videos = videos;
				FPI.inst.ThreePinatasAd(null);
				Engine.Step(1);
				// BGM is at 0 one frame after the ad starts, and back at 1 after 30 more frames.
				Assert.Equal(0f, AudioController.categoryVolumes["BGM"]);
				Engine.Step(30);
				Assert.Equal(videos == Supersonic.Videos.Ok ? 3 : 0, stats.nP);
				Assert.Equal(1f, AudioController.categoryVolumes["BGM"]);
				Assert.Equal(videos == Supersonic.Videos.Ok, UI.GetPage("pop_getPinata").isShown);
			}

			stats.nP = 0;
			// With no video, confirming the no-ad popup still grants one pinata and opens the
			// pinata popup.
			Supersonic.videos = Supersonic.Videos.None;
			FPI.inst.ThreePinatasAd(null);
			Assert.True(UI.GetPage("pop_noAdavailable").isShown);
			UI.Get<UIButton>("bt_noAdOk").Click();
			Engine.Step(30);
			Assert.Equal(1, stats.nP);
			Assert.True(UI.GetPage("pop_getPinata").isShown);
		}
		finally
		{
			Supersonic.videos = Supersonic.Videos.Ok;
			stats.nP = 0;
			prog.firstTimedPinata = firstTimed;
			FPI.inst.blockNextDebrief = block;
			FPI.inst.loto.finishPinataCallback = finish;
			UI.GetPage("pop_getPinata").Hide();
			SaveObject.Save();
			Engine.Step(30);
		}
	}

	[Fact]
	public void FlashSalesComeOnceTheChestReachesLevelTwoTheirBuyIsRefusedUnpaidAndTheirEndTakesTheSectionAway()
	{
		Boot.Game();
		// Ends a run left going by an earlier test before the sale checks start.
		if (GameMaster.ingame)
			FPI.inst.EndGame();
		KongStats stats = SaveObject.Get<KongStats>();
		Progress prog = SaveObject.Get<Progress>();
		System.Action finish = FPI.inst.loto.finishPinataCallback;
		int level = prog.chestLevel, keys = prog.numKeys, pinatas = stats.nP;
		try
		{
			// At chest level 1, spawning a sale and moving time on leaves no sale running.
			prog.chestLevel = 1;
			FPI.inst.SpawnFlashSale(null);
			FPI.inst.AddTime(null);
			Engine.Step(120);
			Assert.Equal("", prog.currentSale);

			// The key count for level 2 lets the chest unlock; moving time on after that brings a
			// sale and its money section.
			prog.numKeys = ShopStats.keysForChest[2];
			FPI.inst.ShowChest(null);
			UI.Get<UIButton>("bt_unlockFirstChest").Click();
			Engine.Step(120);
			FPI.inst.AddTime(null);
			Engine.Step(120);
			Assert.NotEqual("", prog.currentSale);
			Assert.True(UI.Get("bt_moneySection3").activeSelf);
			Assert.True(UI.GetPage("sc_newSale").isShown);
			prog.currentSale = "t03_pinatas2"; // the pick is random, and the double chest's and t01_pinatas1's flash ids are not in the store's lists

			int n = KongregateAPI.GetAPI().events.Count;
			FPI.inst.BuyInFlashSale(null);
			Engine.Step(30);
			var end = Assert.Single(KongregateAPI.GetAPI().events.Skip(n), e => e.name.StartsWith("purchase_finish"));
			Assert.Equal("PaymentDeclined", end.fields["fail_reason"]);
			Assert.False(stats.bg || stats.na || stats.sp);
			Assert.Equal(pinatas, stats.nP);

			UnbiasedTime.offset += System.TimeSpan.FromMinutes(40); // past the sale's 30 minutes, short of the next one's 50
			Engine.Step(120);
			Assert.Equal("", prog.currentSale);
			Assert.False(UI.Get("bt_moneySection3").activeSelf);
		}
		finally
		{
			// Puts back real time and the saved values, and ends any sale still running, even when
			// an assertion fails.
			UnbiasedTime.offset = System.TimeSpan.Zero;
			prog.flashUnlocked = false;
			prog.chestLevel = level;
			prog.numKeys = keys;
			FPI.inst.loto.finishPinataCallback = finish;
			FlashSale.FinishSaleForReal();
			UI.GetPage("pop_pinataTimeUnlocked").Hide();
			SaveObject.Save();
		}
	}
}
