/*
 * OnClick plays "show" on the first MovieClip in this object or its children.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIReactionShowLauncha : MonoBehaviour
{
	public void OnClick()
	{
		GetComponentInChildren<MovieClip>().gotoAndPlay("show");
	}
}
