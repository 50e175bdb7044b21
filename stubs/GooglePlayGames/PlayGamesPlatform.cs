// Stand-in for GooglePlayGames
using System;
using GooglePlayGames.BasicApi;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static void InitializeInstance(PlayGamesClientConfiguration configuration) { }
		public static bool DebugLogEnabled { get; set; }
		public static GooglePlayGames.PlayGamesPlatform Activate() { return default; }
	}
}
