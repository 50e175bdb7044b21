using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class Puppet : MonoBehaviour
{
	public static GameObject instantiate(string poolPath, Vector3 pos = default(Vector3), Stack<GameObject> items = null) { return default; }
	public static GameObject instantiate(GameObject prefab, Vector3 pos, Stack<GameObject> items = null) { return default; }
	public static void preload(string poolPath, int number = 1, bool forcePreload = false) { }
	public static void preload(GameObject prefab, int number = 1, bool forcePreload = false) { }
	public void SetUpdate(Action act, string id) { }
	public void WaitToDo(Action act, int delay, string id = null, UpdatePhase phase = UpdatePhase.Update) { }
	public void Tween(string id, params Tween[] tweens) { }
	public void SetLimitedUpdate(Action act, string id, int count = 0) { }
	public void CancelUpdate(string id) { }
	public void CancelTween(string id) { }
	public void CancelWaitToDo(string id) { }
	public void Pool() { }
}
