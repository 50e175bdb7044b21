/*
 * Walks the menu flow through button clicks: start passes through the transition to the shop, the
 * tabs and settings are used, a full reset returns to the title with firstLaunch set again, and a
 * second start opens the comic strips. Click presses a button by name, then runs 150 frames unless
 * given another count.
 */
using UnityEngine;
using Xunit;

public class MenuFlowTests
{
	static void Click(string button, int frames = 150)
	{
		UI.Get<UIButton>(button).Click();
		Engine.Step(frames);
	}

	static bool Shown(string page)
	{
		return UI.GetPage(page).isShown;
	}

	[Fact]
	public void TitleGoesToTheShopThroughThePortalAndAResetBringsTheComicStrips()
	{
		Boot.Game();
		FPI.inst.GotoTitleScreen();
		Engine.Step(150);
		Assert.True(Shown("sc_titleScreen"));
		// Cleared here so the first start goes to the shop; the reset later sets it back to true.
		SaveObject.Get<Progress>().firstLaunch = false;

		Click("bt_start", 5);
		Assert.True(Shown("Transition"));
		Assert.False(UIControl.canControl);
		Engine.Step(40);
		Assert.False(Shown("Transition") || UIControl.canControl);
		Engine.Step(110);
		Assert.True(Shown("sc_mainBG") && Shown("sc_shop") && FPI.shopShown);
		Assert.False(Shown("Transition") || Shown("sc_titleScreen"));
		Assert.True(UIControl.canControl);

		Click("tabOpponent");
		Click("tabMainchar");
		Assert.True(Shown("mainShop"));
		Assert.False(Shown("opponentShop"));

		Click("bt_settings");
		Assert.True(UI.Get("tabMainchar").transform.FindChild("selected").GetComponent<Renderer>().enabled);
		Click("bt_Restart");
		Click("bt_reallyReset");
		Assert.True(Shown("sc_titleScreen"));
		Assert.False(Shown("sc_shop") || Shown("sc_settings"));
		Assert.True(SaveObject.Get<Progress>().firstLaunch);

		Click("bt_start");
		Assert.True(Shown("comicStrip_begin1"));
		Click("bt_comicNext1");
		Assert.True(Shown("comicStrip_begin2"));
		Assert.False(Shown("comicStrip_begin1"));
	}
}
