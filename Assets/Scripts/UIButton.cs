using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIButton : UIItem
{
	public string onClick;
	public bool available { get; set; } = true;
	static string onlyEnabled;

	/// <summary>A click as the player makes it: dropped while controls are off, the button hidden or unavailable, or another one is the only one enabled.</summary>
	public bool Click()
	{
		if (!UIControl.canControl || !gameObject.activeInHierarchy || !available || (onlyEnabled != null && onlyEnabled != name)) return false;
		if (onlyEnabled != null)
		{
			onlyEnabled = null;
			UI.StopPointing();
		}
		Select();
		return true;
	}

	/// <summary>Shows this button's "selected" child (hiding its siblings' ones) and runs its reaction.</summary>
	public virtual bool Select(bool instant = false)
	{
		foreach (UIButton button in transform.parent.GetComponentsInChildren<UIButton>())
		{
			Transform selected = button.transform.FindChild("selected");
			if (selected && button.transform.parent == transform.parent) selected.GetComponent<Renderer>().enabled = button == this;
		}
		UI.React(this, onClick);
		return true;
	}

	public static void DisableAllBut(string name)
	{
		onlyEnabled = name;
	}
}
