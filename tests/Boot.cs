/*
 * Boots the game at most once per test process: the first Game call adds three root objects, gives
 * the engine focus and runs 300 frames, and later calls return at once.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Boot
{
	static bool booted;

	public static void Game()
	{
		if (booted)
			return;
		booted = true;
		new GameObject("KongregateGameObject").AddComponent<KongregateGameObject>();
		new GameObject("FPI").AddComponent<FPI>();
		new GameObject("LoadAudioController").AddComponent<LoadAudioController>();
		Engine.Focus(true);
		Engine.Step(300);
	}
}
