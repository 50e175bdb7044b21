// Stand-in for PlayFab.ClientModels
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace PlayFab.ClientModels
{
	public class LoginResult
	{
	
	}
}
