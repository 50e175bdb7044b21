/*
 * Saved settings, the only section a new game keeps; language starts at -1 and both volumes at 1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Settings
{
	public int quality;
	public int language = -1;
	public float SFXVol = 1;
	public float BGMVol = 1;
	public bool pushNotifications;
}
