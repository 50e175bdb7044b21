using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class MissionTests
{
	[Fact]
	public void AchievementIsAccomplishedWhenItsTriggersReachTheGoal()
	{
		// the game's achievements (FPI.StartMissions) write into the saved list, also after the save is reloaded
		Boot.Game();
		SaveObject.Load();
		Assert.Contains(MissionMaster2.Get("achiev_04_title").data, SaveObject.Get<MissionSave>().activeMissions);

		List<float> reported = new List<float>();
		System.Action<Mission2Data> gameCallback = MissionMaster2.UpdateAchievementCallback;
		MissionMaster2.UpdateAchievementCallback = data => reported.Add(data.progress);
		try
		{
			Mission2 kills = new Mission2("test_achiev_kills", "testKill", 3);
			Mission2 best = new Mission2("test_achiev_best", "testBest", 10);
			// started as FPI.StartMissions starts the game's achievements (level -1)
			MissionMaster2.StartWithLoadedLists(SaveObject.Get<MissionSave>().activeMissions);

			MissionMaster2.Increment("testKill");
			MissionMaster2.Set("testBest", 4);
			MissionMaster2.Set("testBest", 2);
			MissionMaster2.Increment("testKill", 2);
			MissionMaster2.Increment("testKill");

			Assert.Equal(Mission2State.accomplished, kills.state);
			Assert.Equal(3f, kills.progress);
			Assert.Equal(Mission2State.achievement, best.state);
			Assert.Equal(4f, best.progress);
			Assert.Equal(new[] { 1f, 4f, 4f }, reported.GetRange(0, 3));

			// a save fed back in skips a finished id no longer defined and resets the accomplished achievement to listen again
			MissionMaster2.FeedSavedAvailableMissions(SaveObject.Get<MissionSave>().activeMissions, new List<string> { "test_achiev_gone" });
			Assert.False(MissionMaster2.loading);
			MissionMaster2.Increment("testKill");
			Assert.Equal(Mission2State.achievement, kills.state);
			Assert.Equal(1f, kills.progress);
		}
		finally
		{
			MissionMaster2.UpdateAchievementCallback = gameCallback;
		}
	}

	[Fact]
	public void MissionSlotsAreFilledAdvancedSavedAndLoaded()
	{
		// the slots are built once (MissionMaster.startStatic): three fresh ones (a stripe each on sc_missions), whether a booted game built them before
		MissionMaster.slotsCount = 3;
		MissionMaster.slots = new[] { new MissionSlot(), new MissionSlot(), new MissionSlot() };
		MissionVO jumps = new MissionVO("testJumps", "testJump", 1, "Jump 3 times", 3, 50);
		MissionVO bigJumps = new MissionVO("testJumps", "testBigJump", 2, "Jump high 5 times", 5, 80);
		MissionVO coins = new MissionVO("testCoins", "testCoin", 1, "Get 10 coins", 10, 40);
		AchievementVO rich = new AchievementVO("test_achiev_rich", "testCoin", "Get 20 coins", 20);
		new AchievementSlot(rich);

		MissionMaster.startMissions();
		MissionSlot jumpSlot = MissionMaster.getMissionSlotFromTrigger("testJump");
		Assert.NotNull(jumpSlot);
		Assert.Same(coins, MissionMaster.getMissionByGroup("testCoins"));
		Assert.Equal(MissionStatus.ready, bigJumps.missionStatus);

		MissionMaster.call("testJump");
		MissionMaster.call("testJump");
		MissionMaster.call("testJump");
		MissionMaster.incrementMission("testCoin", 4);
		Assert.Equal(MissionStatus.finishedThisRun, jumps.missionStatus);
		Assert.Equal(MissionStatus.chosen, coins.missionStatus);
		Assert.Equal(4, rich.advancement);

		MissionMaster.save();
		MissionMaster.incrementMission("testCoin", 3);
		MissionMaster.startMissions();

		Assert.Same(jumps, jumpSlot.mission);
		Assert.Equal(3, jumps.advancement);
		Assert.Equal(MissionStatus.finishedThisRun, jumps.missionStatus);
		Assert.Equal(4, coins.advancement);
		Assert.Equal(MissionStatus.chosen, coins.missionStatus);
		Assert.Equal(4, rich.advancement);
		Assert.Equal(MissionStatus.achievement, rich.missionStatus);

		// the debrief shows the run's missions on a page made after the slots (UI.GetPage makes a page that is gone again)
		Boot.Game();
		Object.Destroy(UI.GetPage("sc_missions").gameObject);
		Engine.Step(1);
		MissionPage page = (MissionPage)UI.GetPage("sc_missions");
		MissionStripe jumpStripe = page.GetComponentsInChildren<MissionStripe>(true).Single(s => s.slot == jumpSlot);
		Debrief.inst.DecideNextDebriefScreen();
		Engine.Step(31);
		Assert.Equal(MissionStatus.finished, jumps.missionStatus);
		jumpStripe.SendMessage("nextMove", SendMessageOptions.RequireReceiver);
		Assert.True(UI.GetPage("missionContinueButton").isShown);

		UI.Get<UIButton>("bt_missionContinue").Click();
		Engine.Step(21);
		Assert.False(UI.GetPage("missionContinueButton").isShown);
		Assert.True(jumpStripe.willShowNewMission());
		// while the page is shown, MissionPageController.onHideCompleteFinished brings no new missions; its next showing does
		// (after the next run's start has hidden it without reaction)
		Assert.Same(jumps, jumpSlot.mission);
		page.Hide(true, true);
		page.Show();
		Engine.Step(80);
		Assert.Same(bigJumps, jumpSlot.mission);
		Assert.Equal(bigJumps.description, jumpStripe.transform.FindChild("description").GetComponent<tk2dTextMesh>().text);
		// rows hidden under a cover (MissionPage.hideMissions) come back with showMissions
		page.SendMessage("hideMissions", SendMessageOptions.RequireReceiver);
		Assert.DoesNotContain(jumpStripe.GetComponentsInChildren<Renderer>(), r => r.enabled);
		page.SendMessage("showMissions", SendMessageOptions.RequireReceiver);
		Assert.Contains(jumpStripe.GetComponentsInChildren<Renderer>(), r => r.enabled);
		// closing the page hands on to the debrief's next screen (FPI.DecideNextDebriefScreen, here holding on a block)
		FPI.inst.blockNextDebrief = true;
		UI.Get<UIButton>("bt_missionContinue").Click();
		Assert.False(page.isShown);
		Assert.False(FPI.inst.blockNextDebrief);
		MissionMaster.slots = new MissionSlot[0];
	}

	[Fact]
	public void MissionPopupsShowTheirMissionsAndTheQueuedOnesInTurn()
	{
		Boot.Game();
		MissionSlot slot = new MissionSlot();
		slot.receiveMission(new MissionVO("testLands", "testLand", 1, "Land 2 times", 2, 30));
		MissionMaster.slots = new[] { slot };
		// a popup bound to slot 0, with the children its OnAwake looks up
		GameObject slotPopup = new GameObject("pop_slot0");
		slotPopup.SetActive(false);
		new GameObject("pic").AddComponent<tk2dSprite>().transform.parent = slotPopup.transform;
		tk2dTextMesh slotText = new GameObject("text").AddComponent<tk2dTextMesh>();
		slotText.transform.parent = slotPopup.transform;
		MissionPopup popup = slotPopup.AddComponent<MissionPopup>();
		typeof(MissionPopup).GetField("index", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(popup, 0);
		slotPopup.SetActive(true);
		Engine.Step(2);

		UIPage shared = UI.GetPage("pop_missionCleared");
		tk2dTextMesh sharedText = shared.transform.FindChild("text").GetComponent<tk2dTextMesh>();
		MissionPopup.showPopup("testPic", "Mission one cleared", false);
		MissionPopup.showPopup("testPic", "Mission two cleared", false);
		popup.Show();
		Assert.Equal("Land 2 times", slotText.text);
		Assert.Equal("Mission one cleared", sharedText.text);
		Engine.Step(160);
		Assert.Equal("Mission two cleared", sharedText.text);
		Engine.Step(160);
		Assert.False(shared.isShown);
		Object.Destroy(slotPopup);
		MissionMaster.slots = new MissionSlot[0];
	}
}
