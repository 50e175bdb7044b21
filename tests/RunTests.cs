using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class RunTests
{
	static MainChar NewRun()
	{
		Boot.Game();
		SaveObject.Get<Progress>().firstLaunch = false;
		MainChar old = MainChar.instance;
		if (GameMaster.ingame)
			FPI.inst.RestartGame(null);
		else
			FPI.inst.PlayGame();
		while (ReferenceEquals(MainChar.instance, old))
			Engine.Step(1);
		return MainChar.instance;
	}

	static void StepUntil(Func<bool> done)
	{
		for (int i = 0; i < 3000 && !done(); i++)
			Engine.Step(1);
	}

	static bool Shows(string particles)
	{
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
		StepUntil(() => hero.generalSpeed <= 0);
		FPI.inst.CallPause(null);
		Engine.Step(120);
		Assert.False(UI.GetPage("sc_debrief").isShown);
		FPI.inst.ResumeGame(null);
		Engine.Step(70);
		Assert.True(UI.GetPage("sc_debrief").isShown);
	}

	static bool Pogo(int taps)
	{
		MainChar hero = NewRun();
		hero.EnterState(new MainCharStatePogo());
		Assert.False(hero.inNormalState);
		float vY = hero.vY;
		StepUntil(() =>
		{
			if (vY < 0 && hero.vY > 0 && taps-- > 0)
				Engine.Hold(KeyCode.Mouse0);
			vY = hero.vY;
			return hero.inNormalState;
		});
		Engine.Step(10);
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
		MainChar hero = NewRun();
		SaveObject.Get<Progress>().lastBossHealth = health;
		LastBoss boss = Puppet.instantiate("LastBoss", new Vector3(hero.x + 300, 0, 0)).GetComponent<LastBoss>();
		Assert.True(UI.GetPage("bossHealth").isShown);
		StepUntil(() => hero.onLastBoss);
		return boss;
	}

	[Fact]
	public void LastBossLosesFiftyPlusTheSpeedAndAtZeroItsClipEndsTheFight()
	{
		LastBoss boss = FightBoss(5000);
		Assert.Equal(LastBoss.bossHealth - 50 - CharacterStats.launchPower, SaveObject.Get<Progress>().lastBossHealth);
		Assert.Equal("kickback", boss.mc.clip.currentLabel);

		boss = FightBoss(60);
		Assert.True(SaveObject.Get<Progress>().lastBossHealth <= 0);
		Assert.Equal("explode", boss.mc.clip.currentLabel);
		boss.mc.clip.Reach("explodeForReal");
		Engine.Step(12);
		Assert.False(MainChar.instance.onLastBoss);
		Assert.False(boss.gameObject.activeSelf);
		Assert.False(UI.GetPage("bossHealth").isShown);
	}
}
