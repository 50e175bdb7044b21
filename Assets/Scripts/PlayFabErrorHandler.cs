/*
 * Logs a PlayFab error's code and message to the Unity console as an error, and does nothing more.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class PlayFabErrorHandler
{
	public static void HandlePlayFabError(PlayFab.PlayFabError error)
	{
		Debug.LogError("PlayFab error " + error.Error + ": " + error.ErrorMessage);
	}
}
