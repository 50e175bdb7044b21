using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Settings
{
	public int quality;
	public int language;
	public float SFXVol;
	public float BGMVol;
	public bool pushNotifications;
}
