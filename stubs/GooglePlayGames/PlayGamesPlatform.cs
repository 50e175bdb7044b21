// Stand-in for Google Play Games (GooglePlayGames, GooglePlayGames.BasicApi): the social platform; sign-in succeeds with a local user, reported progress is kept and printed.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		public static PlayGamesPlatform Instance { get; private set; } = new PlayGamesPlatform();
		public static bool DebugLogEnabled { get; set; }

		public Dictionary<string, double> progress = new Dictionary<string, double>();

		public ILocalUser localUser { get; } = new PlayGamesLocalUser();

		public static void InitializeInstance(PlayGamesClientConfiguration configuration)
		{
			Instance = new PlayGamesPlatform();
		}

		public static PlayGamesPlatform Activate()
		{
			Social.Active = Instance;
			return Instance;
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			this.progress[achievementID] = progress;
			Debug.Log("Achievement " + achievementID + " progress " + progress);
			// Progress is kept only in memory, and the callback always gets true at once, where
			// the real plug-in reports to the server and can fail.
			callback?.Invoke(true);
		}

		public void LoadAchievements(Action<IAchievement[]> callback)
		{
			callback(progress.Select(p => new PlayGamesAchievement { id = p.Key, percentCompleted = p.Value }).ToArray());
		}

		public void LoadAchievementDescriptions(Action<IAchievementDescription[]> callback)
		{
			callback(progress.Keys.Select(id => new PlayGamesAchievement { id = id }).ToArray());
		}
	}

	public class PlayGamesLocalUser : ILocalUser
	{
		public string userName { get { return "Player"; } }
		public string id { get { return "local"; } }
		public bool underage { get { return false; } }

		public void Authenticate(Action<bool> callback)
		{
			// Sign-in always succeeds at once with this fixed user, where the real plug-in can
			// fail or answer later.
			callback(true);
		}
	}

	public class PlayGamesAchievement : IAchievement, IAchievementDescription
	{
		public string id { get; set; }
		public double percentCompleted;
		public string title { get { return id; } }
		public string unachievedDescription { get { return ""; } }
	}
}

namespace GooglePlayGames.BasicApi
{
	public struct PlayGamesClientConfiguration
	{
		public class Builder
		{
			public PlayGamesClientConfiguration Build() { return default; }
		}
	}
}
