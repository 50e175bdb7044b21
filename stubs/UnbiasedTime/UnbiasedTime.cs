// Stand-in for the UnbiasedTime plug-in: the device clock, plus an offset the host or a test may set to move time on.
using System;
using UnityEngine;

public class UnbiasedTime : MonoBehaviour
{
	public static TimeSpan offset;
	public static DateTime Now { get { return DateTime.Now + offset; } }
}
