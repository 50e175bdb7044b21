// Stand-in for PlayFab
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace PlayFab
{
	public enum PlayFabErrorCode
	{
	}
}
