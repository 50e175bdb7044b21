/*
 * A random GUID in hex is made on the first read and kept in PlayerPrefs, so later reads return
 * the same id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class DeviceID
{
	public static string id
	{
		get
		{
			if (!PlayerPrefs.HasKey("deviceID"))
				PlayerPrefs.SetString("deviceID", Guid.NewGuid().ToString("N"));
			return PlayerPrefs.GetString("deviceID");
		}
	}
}
