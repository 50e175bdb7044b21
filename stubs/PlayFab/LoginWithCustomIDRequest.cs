// Stand-in for PlayFab.ClientModels
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace PlayFab.ClientModels
{
	public class LoginWithCustomIDRequest
	{
		public string CustomId { get; set; }
		public bool? CreateAccount { get; set; }
		public string TitleId { get; set; }
	}
}
