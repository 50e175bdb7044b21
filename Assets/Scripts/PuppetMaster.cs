/*
 * Gives static code one Puppet, created on first use on a GameObject kept across scene loads and
 * recreated if destroyed; gameState is the value every Puppet's jobs are checked against.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public static class PuppetMaster
{
	static Puppet _runner;

	public static Caller caller { get; } = new Caller();
	public static GameState gameState { get; set; }

	static Puppet runner
	{
		get
		{
			if (!_runner)
			{
				GameObject go = new GameObject("PuppetMaster");
				UnityEngine.Object.DontDestroyOnLoad(go);
				_runner = go.AddComponent<Puppet>();
			}
			return _runner;
		}
	}

	public static Tweener Tween(string id, Tweener tween)
	{
		runner.Tween(id, tween);
		return tween;
	}

	public static void WaitToDo(Action act, int delay = 0, string id = null, UpdatePhase phase = UpdatePhase.Update)
	{
		// The phase is ignored: these waits are Generic and run in every game state.
		runner.AddWait(act, delay, id, GameState.Generic);
	}

	public static void WaitToDo(Action act, int delay, string id, GameState state, int arg5, UpdatePhase phase)
	{
		// Only state decides when this runs; arg5 and phase are not used.
		runner.AddWait(act, delay, id, state);
	}

	public static void SetUpdate(Action act, string id, GameState state = GameState.Generic)
	{
		runner.AddUpdate(act, id, state, 0);
	}

	public static void CancelWaitToDo(string id)
	{
		runner.CancelWaitToDo(id);
	}
}
