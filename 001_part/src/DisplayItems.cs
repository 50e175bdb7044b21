using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DisplayItems : MonoBehaviour
{
	public void ShowLastBoss() { }
}
