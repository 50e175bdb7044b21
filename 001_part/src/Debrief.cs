using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Debrief : MonoBehaviour
{
	public static Debrief inst { get; set; }
	public bool InDebrief { get; set; }
	public void FinishDebrief() { }
	public void OnShowDebrief() { }
	public void DecideNextDebriefScreen() { }
	public void ShowAdFromGummy() { }
}
