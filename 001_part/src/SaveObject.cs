using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class SaveObject
{
	public static bool Initialize(string name, object arg2 = null) { return default; }
	public static void Load(string slot = null) { }
	public static void Save() { }
	public static T Get<T>() where T : class, new() { return default; }
	public static void Refresh() { }
	public static void NewGame() { }
	public static void SetRefreshCallback(Action callback) { }
}
