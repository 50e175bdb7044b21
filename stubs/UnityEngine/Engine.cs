// Stand-in for the Unity player loop: the side of the engine that the host program and the tests drive.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>The Assets/Resources folder; null: found from the working directory upwards.</summary>
		public static string ResourcesPath;
		/// <summary>The file PlayerPrefs.Save writes and Engine.Reset reads; null: prefs stay in memory.</summary>
		public static string PlayerPrefsFile;
		/// <summary>Frames run so far.</summary>
		public static int frameCount;
		/// <summary>Raised once a frame after the Update calls and coroutines, before LateUpdate (tweens run on it).</summary>
		public static event Action OnFrame;

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Object> doomed = new List<Object>();
		static Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();

		/// <summary>Runs n frames: Start, Update, coroutines, OnFrame, LateUpdate, the frame's Destroy calls, then WaitForEndOfFrame coroutines.</summary>
		public static void Step(int n = 1)
		{
			while (n-- > 0)
			{
				frameCount++;
				Input.Next();
				Time.time += Time.deltaTime;
				MonoBehaviour[] list = behaviours.ToArray();
				foreach (MonoBehaviour b in list)
					if (!b.started && b.isActiveAndEnabled)
					{
						b.started = true;
						Send(b, "Start");
					}
				Run(list, "Update");
				RunCoroutines(false);
				OnFrame?.Invoke();
				Run(list, "LateUpdate");
				Flush();
				RunCoroutines(true);
				Flush();
			}
		}

		/// <summary>Holds these keys and mouse buttons during the next frame only.</summary>
		public static void Hold(params KeyCode[] keys) { Input.held.UnionWith(keys); }
		/// <summary>Sends OnApplicationFocus(bool) to every active component, as Unity does.</summary>
		public static void Focus(bool focus) { SendAll("OnApplicationFocus", focus); }
		/// <summary>Sends OnApplicationPause(bool) to every active component, as Unity does.</summary>
		public static void Pause(bool pause) { SendAll("OnApplicationPause", pause); }

		/// <summary>SendMessage(method, DontRequireReceiver) on every active GameObject (I2's OnLocalize).</summary>
		public static void BroadcastToAll(string method)
		{
			foreach (GameObject g in objects.ToArray())
				g.SendMessage(method, SendMessageOptions.DontRequireReceiver);
		}

		/// <summary>Every GameObject that is not destroyed, active or not.</summary>
		public static IEnumerable<GameObject> AllObjects() { return objects.ToArray(); }

		/// <summary>Destroys every object, clears coroutines, time, input and the prefab cache; reloads PlayerPrefs from PlayerPrefsFile (or clears them).</summary>
		public static void Reset()
		{
			foreach (GameObject g in objects)
			{
				g.destroyed = true;
				g.components.ForEach(c => c.destroyed = true);
			}
			objects.Clear();
			behaviours.Clear();
			coroutines.Clear();
			doomed.Clear();
			frameCount = 0;
			Time.time = 0;
			Input.held.Clear();
			Input.now.Clear();
			Input.before.Clear();
			Resources.cache.Clear();
			WWW.cache.Clear();
			Random.rnd = new System.Random(Random.Seed);
			PlayerPrefs.store = null;
		}

		static void Run(MonoBehaviour[] list, string message)
		{
			foreach (MonoBehaviour b in list)
				if (b.started && b.isActiveAndEnabled)
					Send(b, message);
		}

		static void SendAll(string message, bool value)
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (b.isActiveAndEnabled)
					Send(b, message, value, true);
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine c in coroutines.ToArray())
				if (c.Ready(endOfFrame))
					c.Advance();
			coroutines.RemoveAll(c => c.done);
		}

		internal static void Flush()
		{
			while (doomed.Count > 0)
			{
				Object[] list = doomed.ToArray();
				doomed.Clear();
				foreach (Object o in list)
					Object.Kill(o);
			}
		}

		/// <summary>Calls a message method (private ones too, found in the class and its bases) with no or one argument; false if there is none.</summary>
		internal static bool Send(MonoBehaviour target, string message, object arg = null, bool hasArg = false)
		{
			MethodInfo m = Method(target.GetType(), message, hasArg);
			if (m == null)
				return false;
			try
			{
				if (m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg }) is IEnumerator e)
					target.StartCoroutine(e);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
			}
			return true;
		}

		static MethodInfo Method(Type type, string name, bool hasArg)
		{
			if (!methods.TryGetValue((type, name, hasArg), out MethodInfo m))
			{
				for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(x => x.Name == name && x.GetParameters().Length <= 1)
						.OrderBy(x => x.GetParameters().Length == (hasArg ? 1 : 0) ? 0 : 1).FirstOrDefault();
				methods[(type, name, hasArg)] = m;
			}
			return m;
		}
	}
}
