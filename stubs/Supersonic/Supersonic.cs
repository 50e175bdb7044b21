// Stand-in for the Supersonic rewarded-video SDK (Supersonic, SupersonicAgent, SupersonicEvents, ...): a video is available after start; showing one fires opened, rewarded and closed over the next frames, unless Supersonic.videos says none is available or it is closed before the reward.
using System;
using System.Collections.Generic;
using UnityEngine;

public class Supersonic
{
	public static SupersonicAgent Agent { get; } = new LocalAgent();
	/// <summary>What the next videos do, as an ad network's may (the host sets it).</summary>
	public static Videos videos = Videos.Ok;

	public enum Videos { Ok, None, Closed }

	class LocalAgent : SupersonicAgent
	{
		bool available;
		Queue<Action> frames = new Queue<Action>();

		public LocalAgent()
		{
			Engine.OnFrame += () => {
				if (frames.Count > 0)
					frames.Dequeue()();
			};
		}

		public void start() { }

		public void initRewardedVideo(string appKey, string userId)
		{
			available = true;
			frames.Enqueue(SupersonicEvents.Ready);
		}

		public void shouldTrackNetworkState(bool track) { }
		public void validateIntegration() { }
		public bool isRewardedVideoAvailable() { return available && videos != Videos.None; }

		public void showRewardedVideo()
		{
			frames.Enqueue(SupersonicEvents.Opened);
			frames.Enqueue(videos == Videos.Closed ? SupersonicEvents.Closed : SupersonicEvents.RewardedAndClosed);
		}

		public void onResume() { }
		public void onPause() { }
	}
}

public interface SupersonicAgent
{
	void start();
	void initRewardedVideo(string appKey, string userId);
	void shouldTrackNetworkState(bool track);
	void validateIntegration();
	bool isRewardedVideoAvailable();
	void showRewardedVideo();
	void onResume();
	void onPause();
}

public class SupersonicError
{
}

public class SupersonicPlacement
{
}

public static class SupersonicEvents
{
	public static event Action onRewardedVideoInitSuccessEvent;
	public static event Action<SupersonicError> onRewardedVideoInitFailEvent;
	public static event Action onRewardedVideoAdOpenedEvent;
	public static event Action<SupersonicPlacement> onRewardedVideoAdRewardedEvent;
	public static event Action onRewardedVideoAdClosedEvent;
	public static event Action<bool> onVideoAvailabilityChangedEvent;
	public static event Action onVideoStartEvent;
	public static event Action onVideoEndEvent;

	internal static void Ready()
	{
		onRewardedVideoInitSuccessEvent?.Invoke();
		onVideoAvailabilityChangedEvent?.Invoke(true);
	}

	internal static void Opened()
	{
		onRewardedVideoAdOpenedEvent?.Invoke();
	}

	internal static void RewardedAndClosed()
	{
		onRewardedVideoAdRewardedEvent?.Invoke(new SupersonicPlacement());
		Closed();
	}

	internal static void Closed()
	{
		onRewardedVideoAdClosedEvent?.Invoke();
	}
}
