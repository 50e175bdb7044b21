// Stand-in for the PlayFab SDK (PlayFab, PlayFab.ClientModels) as a content server: login with a custom id succeeds; content URLs are file: URLs into a local folder.
using System;
using System.Collections.Generic;
using System.IO;
using PlayFab.ClientModels;

namespace PlayFab
{
	public enum PlayFabErrorCode
	{
		NotFound,
	}

	public class PlayFabError
	{
		public PlayFabErrorCode Error;
		public string ErrorMessage;
	}

	public static class PlayFabSettings
	{
		public static string TitleId;
		public static string DeveloperSecretKey;
		/// <summary>The folder of the content files; null: the folder Content beside Assets.</summary>
		public static string ContentFolder;

		internal static string Folder()
		{
			return ContentFolder ?? Path.Combine(UnityEngine.Resources.Folder, "..", "..", "Content");
		}
	}

	public static class PlayFabClientAPI
	{
		public static void LoginWithCustomID(LoginWithCustomIDRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null)
		{
			// Login always succeeds at once and the error callback is never called; TitleId and
			// CreateAccount are ignored, unlike the real service.
			resultCallback(new LoginResult { PlayFabId = "local-" + request.CustomId });
		}

		public static void GetContentDownloadUrl(GetContentDownloadUrlRequest request, Action<GetContentDownloadUrlResult> resultCallback, Action<PlayFabError> errorCallback, object customData = null, Dictionary<string, string> extraHeaders = null)
		{
			// The URL is a local file: URL, where PlayFab gives a download URL from its content
			// service.
			string path = Path.GetFullPath(Path.Combine(PlayFabSettings.Folder(), request.Key));
			if (File.Exists(path))
				resultCallback(new GetContentDownloadUrlResult { URL = new Uri(path).AbsoluteUri });
			else
				errorCallback(new PlayFabError { Error = PlayFabErrorCode.NotFound, ErrorMessage = "No content with the key " + request.Key });
		}
	}
}

namespace PlayFab.ClientModels
{
	public class LoginWithCustomIDRequest
	{
		public string CustomId { get; set; }
		public bool? CreateAccount { get; set; }
		public string TitleId { get; set; }
	}

	public class LoginResult
	{
		public string PlayFabId;
	}

	public class GetContentDownloadUrlRequest
	{
		public string Key { get; set; }
	}

	public class GetContentDownloadUrlResult
	{
		public string URL { get; set; }
	}
}
