using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIPage : MonoBehaviour
{
	public virtual void Show(bool instant = false, bool openAnyway = false) { }
	public virtual void Hide(bool instant = false, bool noReaction = false) { }
	public bool isShown { get; set; }
	protected bool _isShown;

	protected virtual void Awake2() { }
}
