/*
 * Shows and hides a page by activating its GameObject and tracking _isShown, running its onShow,
 * onShowInstant or onHide reaction through UI.React after the change.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIPage : UIItem
{
	public string onShow;
	public string onShowInstant;
	public string onHide;
	public string group;
	/// <summary>Showing the page hides the other shown pages of its layer (tabs, sections, strips).</summary>
	public string layer;
	protected bool _isShown;

	public bool isShown { get { return _isShown; } }

	void Awake()
	{
		OnAwake();
	}

	protected virtual void OnAwake() { }

	public virtual void Show(bool instant = false, bool openAnyway = false)
	{
		// openAnyway shows an already shown page again and runs onShow once more.
		if (_isShown && !openAnyway) return;
		if (!string.IsNullOrEmpty(layer))
			foreach (UIPage page in new List<UIPage>(UI.allPages))
				if (page && page != this && page._isShown && page.layer == layer) page.Hide(instant);
		_isShown = true;
		gameObject.SetActive(true);
		// onShowInstant replaces onShow only when instant is set and it names a reaction.
		UI.React(this, instant && !string.IsNullOrEmpty(onShowInstant) ? onShowInstant : onShow);
	}

	public virtual void Hide(bool instant = false, bool noReaction = false)
	{
		if (!_isShown) return;
		_isShown = false;
		gameObject.SetActive(false);
		if (!noReaction) UI.React(this, onHide);
	}
}
