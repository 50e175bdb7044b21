// Stand-in for SupersonicAgent
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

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
