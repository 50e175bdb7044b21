// Stand-in for UnityEngine
using System;
using UnityEngine.SocialPlatforms;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Social
	{
		public static ILocalUser localUser { get; set; }
		public static void LoadAchievementDescriptions(Action<IAchievementDescription[]> callback) { }
		public static void LoadAchievements(Action<IAchievement[]> callback) { }
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { }
	}
}
