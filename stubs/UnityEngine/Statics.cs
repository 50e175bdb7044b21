// Stand-in for UnityEngine's Application (an Android device), Screen, Debug (standard output), Time (1/60 s frames) and Input (what Engine.Hold holds).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Application
	{
		public static int targetFrameRate { get; set; } = -1;
		public static string bundleIdentifier { get; set; } = "com.example.game";
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
		public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
		/// <summary>
		/// This only prints the URL instead of opening it.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
		public static void ExternalEval(string script) { Console.WriteLine("ExternalEval: " + script); }
	}

	public static class Screen
	{
		public static bool fullScreen { get; set; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine(message); }
		public static void LogException(Exception exception) { Console.WriteLine(exception); }
	}

	public static class Time
	{
		/// <summary>
		/// The value here is always one sixtieth of a second, while Unity reports the measured time
		/// of the last frame.
		/// </summary>
		public static float deltaTime { get { return 1 / 60f; } }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float time { get; internal set; }
	}

	public static class Input
	{
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), now = new HashSet<KeyCode>(), before = new HashSet<KeyCode>();
		public static bool GetKey(KeyCode key) { return now.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return now.Contains(key) && !before.Contains(key); }

		internal static void Next()
		{
			before = now;
			now = held;
			held = new HashSet<KeyCode>();
		}
	}
}
