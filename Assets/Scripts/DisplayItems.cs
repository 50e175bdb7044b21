/*
 * Shows only the direct child named lastBoss and hides the other direct children, inactive ones
 * included.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DisplayItems : MonoBehaviour
{
	public void ShowLastBoss()
	{
		foreach(Transform item in gameObject.GetComponentsInChildren<Transform>(true))
			if(item.parent == transform) item.gameObject.SetActive(item.name == "lastBoss");
	}
}
