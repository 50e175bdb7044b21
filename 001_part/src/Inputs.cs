using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class Inputs
{
	public static void RegisterControl(InputPhase phase, ControllerButton button, int arg3, Action callback, int arg5, int arg6) { }
	public static void UnRegisterControl(InputPhase phase, ControllerButton button, int arg3, Action callback) { }
}
