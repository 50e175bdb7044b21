// Stand-in for UnbiasedTime
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UnbiasedTime : MonoBehaviour
{
	public static DateTime Now { get; set; }
}
