// Stand-in for PlayFab.ClientModels
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace PlayFab.ClientModels
{
	public class GetContentDownloadUrlRequest
	{
		public string Key { get; set; }
	}
}
