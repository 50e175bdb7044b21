using UnityEngine;

/// <summary>
/// Starts, pauses and ends the runs. A run is the hero and a GameHelper made from their prefabs,
/// with the menus hidden and the HUD shown (the pause button once the first launch's tutorial is done).
/// </summary>
public static class GameMaster
{
	public static bool ingame { get; private set; }
	public static PlayerStats playerStats { get; private set; }
	public static Puppet allPlaysPuppet { get; private set; }

	public static void Initialize()
	{
		allPlaysPuppet = new GameObject("allPlaysPuppet").AddComponent<Puppet>();
	}

	public static void BeginSession()
	{
		ingame = true;
		playerStats = new PlayerStats();
		Puppet.instantiate("GameHelper");
		Puppet.instantiate("MainChar");
		UI.caller.Call("hideEverything");
		UI.ShowGroup("hud");
		if (!SaveObject.Get<Progress>().firstLaunch)
			UI.ShowGroup("pauseHud");
		MainChar.instance.speedometer.SetMaxSpeed(CharacterStats.speedometer);
		MainChar.instance.Launch(CharacterStats.launchPower);
		PuppetMaster.gameState = GameState.Play;
		MissionMaster.beginGameplay();
	}

	public static void EndSession()
	{
		ingame = false;
		PuppetMaster.gameState = GameState.pause;
		if (MainChar.instance)
			MainChar.instance.Remove();
		if (GameHelper.instance)
		{
			GameHelper.instance.gameObject.SetActive(false);
			Object.Destroy(GameHelper.instance.gameObject);
		}
		if (LastBoss.instance)
			Object.Destroy(LastBoss.instance.gameObject);
		Master.caller.Call("endGameplay");
		FPI.ResetSelectionInShop();
	}

	public static void Restart()
	{
		EndSession();
		BeginSession();
	}

	public static void Pause()
	{
		PuppetMaster.gameState = GameState.pause;
		Master.caller.Call("PauseGame");
	}

	public static void Resume()
	{
		PuppetMaster.gameState = GameState.Play;
		Master.caller.Call("ResumeGame");
	}
}
