// Stand-in for the Kongregate mobile SDK (KongregateAPI and the Kongregate interfaces): events go to the listener object by SendMessage; analytics events (with the game's common properties) and stats are kept and printed; nothing is bought.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Kongregate;

public class KongregateAPI : IMtx, IMobile, IAnalytics, IServices, IStats
{
	static KongregateAPI api;

	public List<(string name, Dictionary<string, object> fields)> events = new List<(string, Dictionary<string, object>)>();
	public List<(string name, long value)> stats = new List<(string, long)>();
	bool ready;
	string listenerObject, listenerMethod;
	Queue<string> pending = new Queue<string>();
	Func<Dictionary<string, object>> commonProps;

	public static KongregateAPI Initialize(long gameId, string apiKey)
	{
		// gameId and apiKey are not used and nothing connects to Kongregate; the ready and
		// inventory events reach the listener on the next engine frame, when IsReady turns true.
		api = new KongregateAPI();
		api.Send("KONG_API_EVENT_READY");
		api.Send("KONG_API_EVENT_USER_INVENTORY");
		return api;
	}

	public static KongregateAPI GetAPI() { return api; }

	public IMtx Mtx { get { return this; } }
	public IMobile Mobile { get { return this; } }
	public IAnalytics Analytics { get { return this; } }
	public IServices Services { get { return this; } }
	public IStats Stats { get { return this; } }

	public bool IsReady() { return ready; }

	public void SetEventListener(string gameObjectName, string methodName)
	{
		listenerObject = gameObjectName;
		listenerMethod = methodName;
	}

	public void OnResume() { }
	public void OnPause() { }

	void Send(string eventName)
	{
		if (pending.Count == 0)
			Engine.OnFrame += Flush;
		pending.Enqueue(eventName);
	}

	void Flush()
	{
		Engine.OnFrame -= Flush;
		ready = true;
		string[] sent = pending.ToArray();
		pending.Clear();
		foreach (string eventName in sent)
			GameObject.Find(listenerObject)?.SendMessage(listenerMethod, eventName);
	}

	void Keep(string name, Dictionary<string, object> fields)
	{
		Dictionary<string, object> kept = commonProps != null ? commonProps() : new Dictionary<string, object>();
		foreach (KeyValuePair<string, object> f in fields)
			kept[f.Key] = f.Value;
		events.Add((name, kept));
		Debug.Log("Kongregate event " + name + ": " + string.Join(", ", fields.Select(p => p.Key + "=" + p.Value)));
	}

	public void RequestUserItemList() { Send("KONG_API_EVENT_USER_INVENTORY"); }
	/// <summary>
	/// No item is ever owned here, where the real SDK answers from the user's item list.
	/// </summary>
	public bool HasItem(string identifier) { return false; }

	public void ButtonSetNativeRendering(bool enabled) { }
	public void OpenKongregateWindow() { OpenKongregateWindow(null); }
	/// <summary>
	/// Only a log line is written; no window opens as in the real SDK.
	/// </summary>
	public void OpenKongregateWindow(string target) { Debug.Log("Kongregate window " + target); }

	public void SetCommonPropsCallback(Func<Dictionary<string, object>> callback) { commonProps = callback; }
	public void AddEvent(string eventName, Dictionary<string, object> eventFields) { Keep(eventName, eventFields); }
	public void StartPurchase(string productId, int quantity, Dictionary<string, object> gameFields) { Keep("purchase_start " + productId + " x" + quantity, gameFields); }
	public void FinishPurchase(string resultCode, string transactionId, Dictionary<string, object> gameFields) { Keep("purchase_finish " + resultCode + " " + transactionId, gameFields); }

	public string GetUsername() { return "Guest"; }

	public void Submit(string statName, long value)
	{
		stats.Add((statName, value));
		Debug.Log("Kongregate stat " + statName + " = " + value);
	}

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
