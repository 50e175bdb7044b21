/*
 * Pools game objects and runs frame-counted jobs on them. One stack of inactive objects is kept
 * per key, either a Resources path or a prefab; instantiate pops a live entry or makes a new
 * object whose Puppet remembers that stack, so Pool() returns it there. Each Puppet also keeps
 * one-shot waits, repeating updates and named tween groups, and its Update runs the jobs whose
 * game state matches.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class Puppet : MonoBehaviour
{
	/// <summary>
	/// frames is a wait's delay or an update's remaining runs, where 0 means no limit; a later job
	/// with the same id replaces this one.
	/// </summary>
	class Job
	{
		public Action act;
		public int frames;
		public string id;
		public GameState state;
	}

	/// <summary>
	/// Shared by every Puppet; a path and the prefab it loads are different keys, so reaching one
	/// prefab both ways gives two pools.
	/// </summary>
	static Dictionary<object, Stack<GameObject>> pools = new Dictionary<object, Stack<GameObject>>();

	List<Job> waits = new List<Job>();
	List<Job> updates = new List<Job>();
	Dictionary<string, Tween[]> tweensOf = new Dictionary<string, Tween[]>();
	Stack<GameObject> pool;

	public static GameObject instantiate(string poolPath, Vector3 pos = default(Vector3), Stack<GameObject> items = null)
	{
		return HandOut(poolPath, () => Resources.Load(poolPath) as GameObject, pos, items);
	}

	public static GameObject instantiate(GameObject prefab, Vector3 pos, Stack<GameObject> items = null)
	{
		return HandOut(prefab, () => prefab, pos, items);
	}

	public static void preload(string poolPath, int number = 1, bool forcePreload = false)
	{
		Preload(poolPath, () => Resources.Load(poolPath) as GameObject, number, forcePreload);
	}

	public static void preload(GameObject prefab, int number = 1, bool forcePreload = false)
	{
		Preload(prefab, () => prefab, number, forcePreload);
	}

	static Stack<GameObject> PoolOf(object key)
	{
		Stack<GameObject> pool;
		if (!pools.TryGetValue(key, out pool))
			pools[key] = pool = new Stack<GameObject>();
		return pool;
	}

	static GameObject Make(GameObject prefab, Stack<GameObject> pool)
	{
		GameObject go = (GameObject)Instantiate(prefab);
		Puppet puppet = go.GetComponent<Puppet>();
		if (!puppet)
			puppet = go.AddComponent<Puppet>();
		puppet.pool = pool;
		return go;
	}

	static GameObject HandOut(object key, Func<GameObject> prefab, Vector3 pos, Stack<GameObject> items)
	{
		Stack<GameObject> pool = PoolOf(key);
		GameObject go = null;
		// Skips entries destroyed while pooled, which Unity's null check treats as false, and
		// makes a new object when none are left.
		while (!go && pool.Count > 0)
			go = pool.Pop();
		if (!go)
			go = Make(prefab(), pool);
		go.transform.position = pos;
		go.SetActive(true);
		// A reused object keeps its old state, so OnInstantiate is where it can reset.
		go.SendMessage("OnInstantiate", SendMessageOptions.DontRequireReceiver);
		if (items != null)
			items.Push(go);
		return go;
	}

	static void Preload(object key, Func<GameObject> prefab, int number, bool forcePreload)
	{
		Stack<GameObject> pool = PoolOf(key);
		// Without forcePreload this tops the pool up: number 5 with 2 pooled makes 3, and with 6
		// pooled n is -1, so nothing is made.
		int n = forcePreload ? number : number - pool.Count;
		while (n-- > 0)
		{
			GameObject go = Make(prefab(), pool);
			go.SetActive(false);
			pool.Push(go);
		}
	}

	public void Pool()
	{
		// An inactive object gets no Update, so its pending jobs hold until it is handed out
		// again; they are not cleared.
		gameObject.SetActive(false);
		if (pool != null)
			pool.Push(gameObject);
	}

	internal void AddWait(Action act, int delay, string id, GameState state)
	{
		Add(waits, act, delay, id, state);
	}

	internal void AddUpdate(Action act, string id, GameState state, int count)
	{
		Add(updates, act, count, id, state);
	}

	static void Add(List<Job> jobs, Action act, int frames, string id, GameState state)
	{
		if (id != null)
			jobs.RemoveAll(job => job.id == id);
		if (act != null)
			jobs.Add(new Job { act = act, frames = frames, id = id, state = state });
	}

	static bool Runs(Job job)
	{
		return job.state == GameState.Generic || job.state == PuppetMaster.gameState;
	}

	/// <summary>
	/// An object's jobs run in game time: they hold while the game is paused, unless unscaled.
	/// </summary>
	public void WaitToDo(Action act, int delay, string id = null, UpdatePhase phase = UpdatePhase.Update)
	{
		AddWait(act, delay, id, phase == UpdatePhase.unscaled ? GameState.Generic : GameState.Play);
	}

	public void CancelWaitToDo(string id)
	{
		waits.RemoveAll(job => job.id == id);
	}

	public void SetUpdate(Action act, string id)
	{
		AddUpdate(act, id, GameState.Play, 0);
	}

	public void SetLimitedUpdate(Action act, string id, int count = 0)
	{
		AddUpdate(act, id, GameState.Play, count);
	}

	public void CancelUpdate(string id)
	{
		updates.RemoveAll(job => job.id == id);
	}

	public void Tween(string id, params Tween[] tweens)
	{
		CancelTween(id);
		tweensOf[id] = tweens;
	}

	public void CancelTween(string id)
	{
		Tween[] tweens;
		if (!tweensOf.TryGetValue(id, out tweens))
			return;
		foreach (Tween tween in tweens)
			tween.Kill();
		tweensOf.Remove(id);
	}

	void Update()
	{
		// Loops over a copy so that actions may add or cancel jobs, and Remove's result skips a
		// job an earlier action cancelled; delays 0 and 1 both run on the next Update, and delay 2
		// on the second.
		foreach (Job job in waits.ToArray())
			if (Runs(job) && --job.frames <= 0 && waits.Remove(job))
				job.act();
		foreach (Job job in updates.ToArray())
		{
			// Contains skips updates cancelled earlier this frame; a count of 3 runs three times
			// and is removed just before its third run, while 0 repeats until cancelled.
			if (!Runs(job) || !updates.Contains(job))
				continue;
			if (job.frames > 0 && --job.frames == 0)
				updates.Remove(job);
			job.act();
		}
	}
}
