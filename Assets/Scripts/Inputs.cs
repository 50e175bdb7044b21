/*
 * Tap input. Registered callbacks run when Mouse0 is pressed, checked every frame by the update
 * that registering sets up with PuppetMaster.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class Inputs
{
	static List<Action> onDown = new List<Action>();

	public static void RegisterControl(InputPhase phase, ControllerButton button, int arg3, Action callback, int arg5, int arg6)
	{
		onDown.Add(callback);
		PuppetMaster.SetUpdate(Check, "Inputs");
	}

	public static void UnRegisterControl(InputPhase phase, ControllerButton button, int arg3, Action callback)
	{
		onDown.Remove(callback);
	}

	static void Check()
	{
		// A copy of the list is looped over, so callbacks may unregister during the loop.
		if (Input.GetKeyDown(KeyCode.Mouse0))
			foreach (Action callback in onDown.ToArray())
				callback();
	}
}
