/*
 * A string-keyed event hub. Listeners register callbacks under a name, and Call or Echo runs those
 * whose delegate type fits the arguments, so one name can hold callbacks of several signatures.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Caller
{
	Dictionary<string, List<Delegate>> listeners = new Dictionary<string, List<Delegate>>();

	void Add(string name, Delegate callback)
	{
		List<Delegate> list;
		if (!listeners.TryGetValue(name, out list))
			listeners[name] = list = new List<Delegate>();
		list.Add(callback);
	}

	void Remove(string name, Delegate callback)
	{
		List<Delegate> list;
		if (listeners.TryGetValue(name, out list))
			list.Remove(callback);
	}

	Delegate[] Of(string name)
	{
		List<Delegate> list;
		// Returns a copy, so a callback that listens or cancels during a call doesn't change the
		// loop in progress; an unknown name gives an empty array.
		return listeners.TryGetValue(name, out list) ? list.ToArray() : new Delegate[0];
	}

	public void Listen(string name, Action callback) { Add(name, callback); }
	public void Listen<T>(string name, Action<T> callback) { Add(name, callback); }
	public void ListenEcho<T>(string name, Func<T> callback) { Add(name, callback); }
	public void CancelListen(string name, Action callback) { Remove(name, callback); }
	public void CancelListen<T>(string name, Action<T> callback) { Remove(name, callback); }

	public void Call(string name)
	{
		foreach (Action callback in Of(name).OfType<Action>())
			callback();
	}

	public void Call<T>(string name, T value)
	{
		// Callbacks that aren't an Action<T>, such as a plain Action under the same name, are
		// skipped; Echo likewise runs only Func<T> callbacks and returns their results in
		// registration order.
		foreach (Action<T> callback in Of(name).OfType<Action<T>>())
			callback(value);
	}

	public T[] Echo<T>(string name)
	{
		return Of(name).OfType<Func<T>>().Select(callback => callback()).ToArray();
	}
}
