// Stand-in for PlayFab
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace PlayFab
{
	public static class PlayFabSettings
	{
		public static string TitleId;
		public static string DeveloperSecretKey;
	}
}
