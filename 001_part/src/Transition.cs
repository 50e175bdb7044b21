using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Transition : UIPage
{
	public int closeFrames = 20;
	public int openFrames = 20;

	/// <summary>Closes the portal with controls off, runs the action behind it, then opens and hides it and gives controls back.</summary>
	public void TransitTo(Action afterPortalDisappears)
	{
		Show();
		UIControl.canControl = false;
		PuppetMaster.WaitToDo(() =>
		{
			afterPortalDisappears();
			PuppetMaster.WaitToDo(() =>
			{
				Hide();
				UIControl.canControl = true;
			}, openFrames, null, GameState.Generic, 0, UpdatePhase.unscaled);
		}, closeFrames, null, GameState.Generic, 0, UpdatePhase.unscaled);
	}
}
