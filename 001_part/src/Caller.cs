using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Caller
{
	public Caller() { }
	public void Listen(string name, Action callback) { }
	public void Listen<T>(string name, Action<T> callback) { }
	public void ListenEcho<T>(string name, Func<T> callback) { }
	public void CancelListen(string name, Action callback) { }
	public void CancelListen<T>(string name, Action<T> callback) { }
	public void Call(string name) { }
	public void Call<T>(string name, T value) { }
	public T[] Echo<T>(string name) { return default; }
}
