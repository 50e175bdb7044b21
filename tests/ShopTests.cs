/*
 * Pinata rounds, the real-time chest and key-driven chest levels are tested through the same
 * click-then-step helper, with state read from the saved Progress, KongStats and Times objects.
 */
using System;
using UnityEngine;
using Xunit;

public class ShopTests
{
	static void Click(string button)
	{
		UI.Get<UIButton>(button).Click();
		Engine.Step(30);
	}

	[Fact]
	public void PinatasGivenAtOnceAreHitOpenOneAfterAnotherAndAnAdsPinataTakesNoneFromTheStock()
	{
		Boot.Game();
		if (GameMaster.ingame)
			FPI.inst.EndGame();
		KongStats stats = SaveObject.Get<KongStats>();
		Progress prog = SaveObject.Get<Progress>();
		// Clears the pinata counters so that nP starts from zero.
		stats.nP = stats.nSP = 0;
		stats.sp = false;
		int peppers = prog.paparazziPepper, doublers = prog.willDoubleMoney;
		int calls = 0;

		// Three pinatas are given, but the loop runs four rounds. nP must equal left after each
		// begin, so one round takes nothing from the stock. That matches the totals of 4 *
		// Loto.prize below.
		FPI.inst.GetXPinatas(3, 0);
		FPI.inst.ShowPinata2();
		// The callback is set after the pinata page opens. It must stay at 0 through every round
		// and reach 1 only after the last one.
		FPI.inst.loto.finishPinataCallback = () => calls++;
		for (int left = 3; left >= 0; left--)
		{
			Click("bt_beginPinata");
			Assert.Equal(left, stats.nP);
			Assert.True(Loto.pinataShown);
			for (int i = 0; i < Loto.hitsToOpen; i++)
				Click("bt_hitPinata");
			FPI.inst.HideMe(UI.Get<UIItem>("bt_finishPinata"));
			Assert.True(UI.GetPage("pop_getPinata").isShown);
			Assert.Equal(0, calls);
			Click("bt_finishPinata");
		}

		Assert.False(Loto.pinataShown || UI.GetPage("pop_getPinata").isShown);
		Assert.Equal(peppers + 4 * Loto.prize, (int)prog.paparazziPepper);
		Assert.Equal(doublers + 4 * Loto.prize, prog.willDoubleMoney);
		Assert.Equal(1, calls);
		Assert.Contains("\"paparazziPepper\":" + (peppers + 4 * Loto.prize), PlayerPrefs.GetString("_save_player.Progress"));
	}

	[Fact]
	public void TheChestFillsWithRealTimeAndCollectingAddsItsGold()
	{
		Boot.Game();
		Progress prog = SaveObject.Get<Progress>();
		Times times = SaveObject.Get<Times>();
		prog.chestLevel = 2;
		FPI.inst.ShowChest(null);
		UI.GetPage("sc_timedPinatas").Show();
		// Empties the chest and clears pinataReady before the gold baseline is read.
		FPI.inst.GetChestMoney(null);
		long golds = prog.golds;
		times.pinataReady = false;

		FPI.inst.AddTime(null);
		Engine.Step(60);
		// Four sixths of chestMax, multiplied first so that integer division truncates only once,
		// with 20 gold of slack either way.
		long expected = RealTimeClock.chestMax * 4 / 6;
		Assert.InRange(prog.goldsInChest, expected - 20, expected + 20);
		Assert.Equal(prog.goldsInChest.ToString(), UI.Get<tk2dTextMesh>("chestMoney").text);
		Assert.Equal("pinata ready", UI.Get<tk2dTextMesh>("pinataTime").text);
		long inChest = prog.goldsInChest;

		Click("bt_getChestMoney");
		Click("bt_chestNoAd");
		Assert.Equal(golds + inChest, prog.golds);
		Assert.Equal("0", UI.Get<tk2dTextMesh>("chestMoney").text);
		Assert.Contains("\"goldsInChest\":0,", PlayerPrefs.GetString("_save_player.Progress"));
	}

	[Fact]
	public void KeysRaiseTheChestAtTheCountsOfTheKeyTable()
	{
		Boot.Game();
		Progress prog = SaveObject.Get<Progress>();
		prog.chestLevel = 0;
		// Setting keys to exactly the level 1 threshold and finishing a key spawn raises the chest
		// to level 1. The label then shows 0 of the keys between the level 1 and level 2
		// thresholds.
		prog.numKeys = ShopStats.keysForChest[1];
		FPI.inst.OnSpawnKeyFinished();
		Assert.Equal(1, prog.chestLevel);
		Assert.Equal("0 / " + (ShopStats.keysForChest[2] - ShopStats.keysForChest[1]), UI.Get<tk2dTextMesh>("KeyText1").text);

		FPI.inst.ShowChest(null);
		Assert.True(UI.GetPage("pop_chestNeedMoreKeys").isShown);

		// One key short of level 2. A key spawned on the hero is picked up within 90 steps, which
		// raises the level and shows the unlock popup.
		prog.numKeys = ShopStats.keysForChest[2] - 1;
		MainChar hero = RunTests.NewRun();
		Puppet.instantiate("enemies/Key", hero.transform.position);
		Engine.Step(90);
		Assert.Equal(ShopStats.keysForChest[2], prog.numKeys);
		Assert.Equal(2, prog.chestLevel);
		Assert.True(UI.GetPage("pop_pinataTimeUnlocked").isShown);

		// The last index of keysForChest is the top level, where the label reads max and no
		// upgrade is allowed.
		prog.chestLevel = ShopStats.keysForChest.Length - 1;
		Master.caller.Call("updateUpgradeChest");
		Assert.Equal("max", UI.Get<tk2dTextMesh>("KeyText1").text);
		Assert.False(FPI.inst.ChestCanBeUpgraded());
		prog.chestLevel = 2;
		prog.flashUnlocked = false;
		FlashSale.FinishSaleForReal();
	}
}
