// Stand-in for the Unity player loop: the side of the engine that the host program and the tests drive.
using System;
using System.Collections.Generic;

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

		/// <summary>Runs n frames: Start, Update, coroutines, OnFrame, LateUpdate, then the frame's Destroy calls.</summary>
		public static void Step(int n = 1) { throw new NotImplementedException(); }
		/// <summary>Holds these keys and mouse buttons during the next frame only.</summary>
		public static void Hold(params KeyCode[] keys) { throw new NotImplementedException(); }
		/// <summary>Sends OnApplicationFocus(bool) to every active component, as Unity does.</summary>
		public static void Focus(bool focus) { throw new NotImplementedException(); }
		/// <summary>Sends OnApplicationPause(bool) to every active component, as Unity does.</summary>
		public static void Pause(bool pause) { throw new NotImplementedException(); }
		/// <summary>SendMessage(method, DontRequireReceiver) on every active GameObject (I2's OnLocalize).</summary>
		public static void BroadcastToAll(string method) { throw new NotImplementedException(); }
		/// <summary>Every GameObject that is not destroyed, active or not.</summary>
		public static IEnumerable<GameObject> AllObjects() { throw new NotImplementedException(); }
		/// <summary>Destroys every object, clears coroutines, time, input and the prefab cache; reloads PlayerPrefs from PlayerPrefsFile (or clears them).</summary>
		public static void Reset() { throw new NotImplementedException(); }
	}
}
