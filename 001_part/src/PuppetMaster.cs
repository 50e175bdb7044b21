using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public static class PuppetMaster
{
	public static Caller caller { get; set; }
	public static Tweener Tween(string id, Tweener tween) { return default; }
	public static void WaitToDo(Action act, int delay = 0, string id = null, UpdatePhase phase = UpdatePhase.Update) { }
	public static void WaitToDo(Action act, int delay, string id, GameState state, int arg5, UpdatePhase phase) { }
	public static void SetUpdate(Action act, string id, GameState state = GameState.Generic) { }
	public static void CancelWaitToDo(string id) { }
	public static GameState gameState { get; set; }
}
