using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Transition : UIPage
{
	const int closeFrames = 20;
	const int openFrames = 20;

	/// <summary>Closes the portal, runs the action behind it, then opens and hides it (FPI.TransitTo turns the controls off and on).</summary>
	public void TransitTo(Action afterPortalDisappears)
	{
		Show();
		PuppetMaster.WaitToDo(() =>
		{
			afterPortalDisappears();
			PuppetMaster.WaitToDo(() => Hide(), openFrames, null, GameState.Generic, 0, UpdatePhase.unscaled);
		}, closeFrames, null, GameState.Generic, 0, UpdatePhase.unscaled);
	}
}
