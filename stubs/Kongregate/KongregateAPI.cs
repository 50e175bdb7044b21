// Stand-in for KongregateAPI
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KongregateAPI
{
	public static KongregateAPI Initialize(long gameId, string apiKey) { return default; }
	public static KongregateAPI GetAPI() { return default; }
	public Kongregate.IMtx Mtx { get; set; }
	public Kongregate.IMobile Mobile { get; set; }
	public Kongregate.IAnalytics Analytics { get; set; }
	public Kongregate.IServices Services { get; set; }
	public Kongregate.IStats Stats { get; set; }
	public bool IsReady() { return default; }
	public void SetEventListener(string gameObjectName, string methodName) { }
	public void OnResume() { }
	public void OnPause() { }
	public static class Settings
	{
		public static bool Debug;
		public static long SwrveAppId;
		public static string SwrveApiKey;
		public static string AdjustEnvironment;
		public static string AdjustAppToken;
		public static Dictionary<string, object> AdjustEventTokenMap;
	}
}
