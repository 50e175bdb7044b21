// Stand-in for PlayFab.ClientModels
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace PlayFab.ClientModels
{
	public class GetContentDownloadUrlResult
	{
		public string URL { get; set; }
	}
}
