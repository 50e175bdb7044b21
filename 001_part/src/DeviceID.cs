using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class DeviceID
{
	public static string id { get; set; }
}
