// Stand-in for UnityEngine.SocialPlatforms.ISocialPlatform: what a social platform (Play Games) answers.
using System;

namespace UnityEngine.SocialPlatforms
{
	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void LoadAchievementDescriptions(Action<IAchievementDescription[]> callback);
		void LoadAchievements(Action<IAchievement[]> callback);
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
	}
}
