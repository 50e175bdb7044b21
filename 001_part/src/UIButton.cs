using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIButton : UIItem
{
	public virtual bool Select(bool instant = false) { return default; }
	public bool available { get; set; }
	public static void DisableAllBut(string name) { }
}
