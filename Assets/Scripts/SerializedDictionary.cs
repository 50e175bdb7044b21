/*
 * Keeps parallel key and value lists that Unity can serialize and lazily builds a Dictionary from
 * them on first access; Add and the Remove methods update all three together.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[System.Serializable]
public class SerializedDictionary<T1, T2>
{
	[SerializeField]
	List<T1> keys = new List<T1>();
	[SerializeField]
	List<T2> values = new List<T2>();

	public Dictionary<T1, T2> lud
	{
		get
		{
			if (_lud == null) startLud();

			return _lud;
		}
	}
	Dictionary<T1, T2> _lud;

	public T2 this[T1 key]
	{
		get { return lud[key]; }
		set { Add(key, value); }
	}

	public void Remove(T1 key)
	{
		int i = keys.IndexOf(key);

		if (i > -1)
		{
			keys.RemoveAt(i);
			values.RemoveAt(i);
			lud.Remove(key);
		}
	}

	public void RemoveFromValue(T2 value)
	{

		int i = values.IndexOf(value);

		while (i > -1)
		{
			T1 key = keys[i];
			keys.RemoveAt(i);
			values.RemoveAt(i);
			lud.Remove(key);
			i = values.IndexOf(value);
		}
	}

	/// <summary>
	/// An existing key gets its value replaced at the same index, keeping the lists paired.
	/// </summary>
	public void Add(T1 key, T2 value)
	{
		int i = keys.IndexOf(key);
		if (i == -1)
		{
			keys.Add(key);
			values.Add(value);
		}
		else
		{
			values[i] = value;
		}
		lud[key] = value;
	}

	public bool TryGetValue(T1 key, out T2 returned){
		return lud.TryGetValue(key, out returned);
	}

	/// <summary>
	/// Walks from the end; a duplicate key or a short values list throws, and the catch returns
	/// with a partial dictionary. Keys [a,b,a] give a from index 2, then b, then stop.
	/// </summary>
	public void startLud()
	{
		_lud = new Dictionary<T1, T2>();
		int i = keys.Count;

		while (i-- > 0)
		{
			try
			{
				lud.Add(keys[i], values[i]);
			}
			catch
			{
				return;
			}
		}
	}

	internal void Clear()
	{
		// Nulling _lud makes the next access rebuild from the empty lists.
		keys.Clear() ; values.Clear(); _lud = null;
	}

	internal bool ContainsKey(T1 key){
		return lud.ContainsKey(key);
	}
}
