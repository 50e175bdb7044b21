using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class UI
{
	public static void Initialize() { }
	public static GameObject Get(string name, bool flag = false) { return default; }
	public static T Get<T>(string name) where T : Component { return default; }
	public static UIPage GetPage(string name, bool flag = false) { return default; }
	public static void PreloadPage(string name) { }
	public static void ShowGroup(string name) { }
	public static void HideGroup(string name, bool instant = false) { }
	public static void PointTo(string itemName, GameObject pointer) { }
	public static void PointTo(GameObject target, GameObject pointer) { }
	public static Caller caller { get; set; }
	public static bool ready { get; set; }
	public static string Timify(int seconds) { return default; }
}
