using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class UIControl
{
	public static bool canControl { get; set; }
}
