/*
 * Full game runs are driven by stepping the engine, and each test checks one outcome: the
 * speedometer, a pause delaying the debrief, pogo taps, last boss damage and doors. NewRun starts
 * or restarts a run and returns its new hero, and ShopTests reuses it. The tests change the shared
 * saved Progress, and some reset fields such as launchPower and numDoors at their end so that
 * later runs start from those values.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class RunTests
{
	/// <summary>
	/// Captures the current hero, then starts a run: a restart when a game is in progress,
	/// otherwise a fresh play. It returns only once MainChar.instance points to a different object,
	/// so the caller gets the new run's hero and not the previous one.
	/// </summary>
	internal static MainChar NewRun()
	{
		Boot.Game();
		SaveObject.Get<Progress>().firstLaunch = false;
		MainChar old = MainChar.instance;
		if (GameMaster.ingame)
			FPI.inst.RestartGame(null);
		else
			FPI.inst.PlayGame();
		// This loop has no step limit, so it never returns if no new hero is created.
		while (ReferenceEquals(MainChar.instance, old))
			Engine.Step(1);
		return MainChar.instance;
	}

	static void StepUntil(Func<bool> done)
	{
		// Stops after 3000 single steps even if the condition never holds, so a missed condition
		// shows up only in the caller's later asserts.
		for (int i = 0; i < 3000 && !done(); i++)
			Engine.Step(1);
	}

	static bool Shows(string particles)
	{
		// Matches objects by name prefix and counts only the active ones.
		return Engine.AllObjects().Any(go => go.name.StartsWith(particles) && go.activeSelf);
	}

	[Fact]
	public void SpeedometerShowsTheHerosSpeedAndTurnsRedOverItsMaximum()
	{
		MainChar hero = NewRun();
		tk2dTextMesh speed = UI.Get<tk2dTextMesh>("speedometer");
		Assert.Equal("/" + CharacterStats.speedometer, speed.transform.FindChild("max").GetComponent<tk2dTextMesh>().text);
		Engine.Step(30);
		Assert.Equal(((int)hero.generalSpeed).ToString(), speed.text);
		float scale = speed.scale.x;

		// A boost equal to the speedometer's maximum pushes the speed past it, which should turn
		// the text red and make it larger than the scale saved above.
		hero.receiveHorizontalBoost(CharacterStats.speedometer);
		Engine.Step(20);
		Assert.Equal(((int)hero.generalSpeed).ToString(), speed.text);
		Assert.Equal(Color.red, speed.color);
		Assert.True(speed.scale.x > scale);
	}

	[Fact]
	public void APauseHoldsTheRunsEndUntilResumed()
	{
		MainChar hero = NewRun();
		// Pausing only after the hero has stopped means the run's end is already due, so the 120
		// paused steps show whether the debrief waits for the resume.
		StepUntil(() => hero.generalSpeed <= 0);
		FPI.inst.CallPause(null);
		Engine.Step(120);
		Assert.False(UI.GetPage("sc_debrief").isShown);
		FPI.inst.ResumeGame(null);
		Engine.Step(70);
		Assert.True(UI.GetPage("sc_debrief").isShown);
		SaveObject.Get<Progress>().launchPower = 0;
	}

	static bool Pogo(int taps)
	{
		MainChar hero = NewRun();
		// Waits until the hero is falling before the gummy is placed one speed unit ahead of it.
		StepUntil(() => hero.vY < 0);
		GameObject gummy = Puppet.instantiate("enemies/PogoGummy", hero.transform.position + new Vector3(hero.generalSpeed, 0, 0));
		Engine.Step(1);
		// Both must be false: after one step the hero has left its normal state and the gummy is
		// inactive.
		Assert.False(hero.inNormalState || gummy.activeSelf);
		float vY = hero.vY;
		StepUntil(() =>
		{
			// A tap is a mouse hold at the step where vY turns from negative to positive, that is,
			// at each bounce. Because of short-circuiting, taps is decremented only on bounces, so
			// Pogo(3) taps the first three bounces and none after.
			if (vY < 0 && hero.vY > 0 && taps-- > 0)
				Engine.Hold(KeyCode.Mouse0);
			vY = hero.vY;
			return hero.inNormalState;
		});
		Engine.Step(10);
		// Exactly one of the two particle effects must be visible, and the explode effect means
		// success.
		Assert.NotEqual(Shows("PogoPartExplode"), Shows("PogoPartFail"));
		return Shows("PogoPartExplode");
	}

	[Fact]
	public void PogoGummySucceedsWithThreeTimedTapsAndDropsOutWithFewer()
	{
		Assert.True(Pogo(3));
		Assert.False(Pogo(2));
	}

	static LastBoss FightBoss(float health)
	{
		Progress prog = SaveObject.Get<Progress>();
		// Five doors and launch power 9 are set before the run starts. numDoors is cleared one
		// step in, after the run has read it.
		prog.numDoors = 5;
		prog.launchPower = 9;
		prog.lastBossHealth = health;
		MainChar hero = NewRun();
		Engine.Step(1);
		prog.numDoors = 0;
		Assert.True(UI.GetPage("bossHealth").isShown);
		StepUntil(() => hero.onLastBoss);
		return LastBoss.instance;
	}

	[Fact]
	public void LastBossLosesFiftyPlusTheSpeedAndAtZeroItsClipEndsTheFightAndTheRun()
	{
		LastBoss boss = FightBoss(5000);
		// The expected health comes from LastBoss.bossHealth, not from the 5000 passed in, less 50
		// and the launch power.
		Assert.Equal(LastBoss.bossHealth - 50 - CharacterStats.launchPower, SaveObject.Get<Progress>().lastBossHealth);
		Assert.Equal("kickback", boss.mc.clip.currentLabel);

		// 60 health is low enough that the first hit takes it to zero or below, which starts the
		// explode clip.
		boss = FightBoss(60);
		Assert.True(SaveObject.Get<Progress>().lastBossHealth <= 0);
		Assert.Equal("explode", boss.mc.clip.currentLabel);
		StepUntil(() => UI.GetPage("sc_debrief").isShown);
		Assert.False(boss.gameObject.activeSelf);
		Assert.False(UI.GetPage("bossHealth").isShown);
		Assert.True(UI.GetPage("sc_debrief").isShown);
		SaveObject.Get<Progress>().launchPower = 0;
	}

	[Fact]
	public void AFastEnoughHeroBreaksADoorForItsMoneyAndASlowerOneIsStopped()
	{
		Progress prog = SaveObject.Get<Progress>();
		prog.numDoors = 0;
		MainChar hero = NewRun();
		hero.receiveHorizontalBoost(FieldStats.doorStrength);
		// The expected gold total is read before the door exists: current gold plus one door's
		// money.
		long golds = prog.golds + (long)FieldStats.doorMoney;
		GameObject door = Puppet.instantiate("enemies/Door", hero.transform.position + new Vector3(300, 0, 0));
		StepUntil(() => prog.numDoors > 0);
		Assert.False(door.activeSelf);
		Assert.Equal(golds, prog.golds);
		Assert.Equal(1, prog.numDoors);

		hero = NewRun();
		door = Puppet.instantiate("enemies/Door", hero.transform.position + new Vector3(300, 0, 0));
		StepUntil(() => hero.generalSpeed <= 0);
		Assert.True(door.activeSelf);
		Assert.Equal(1, prog.numDoors);
		// A hero without the boost stops no further than launchPower units past the door's x.
		Assert.InRange(hero.x, door.transform.position.x, door.transform.position.x + CharacterStats.launchPower);
		prog.numDoors = 0;
	}
}
