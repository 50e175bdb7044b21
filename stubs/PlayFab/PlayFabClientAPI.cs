// Stand-in for PlayFab
using System;
using PlayFab.ClientModels;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace PlayFab
{
	public static class PlayFabClientAPI
	{
		public static void LoginWithCustomID(LoginWithCustomIDRequest request, Action<LoginResult> resultCallback, Action<PlayFab.PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) { }
		public static void GetContentDownloadUrl(GetContentDownloadUrlRequest request, Action<GetContentDownloadUrlResult> resultCallback, Action<PlayFab.PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null) { }
	}
}
