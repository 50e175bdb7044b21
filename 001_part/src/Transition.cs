using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Transition : UIPage
{
	public void TransitTo(Action afterPortalDisappears) { }
}
