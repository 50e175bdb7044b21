/*
 * Screen that binds its MissionStripe children to MissionMaster.slots and drives their show,
 * highlight, hide and renew animations. On awake it gathers the stripes, sorts them top to bottom
 * and pairs stripe i with slot i. On a debrief, Show starts a chain that highlights each cleared
 * mission in turn. The chain then either deals new missions and animates them in, or reports
 * completion through SendMessage. Hiding and renewing stagger the stripes by fixed delays and send
 * a message once the last one is due.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class MissionPage : UIPage {
	public bool isDebrief;
	public bool isShop;
	private MissionStripe[] stripes;
	private List<MissionStripe> missionsToHighlight;
	[SerializeField]
	private int initialDelayShow = 1;
	[SerializeField]
	private int delayShow		= 45;
	[SerializeField]
	private int initialDelayHide;
	[SerializeField]
	private int delayHide		= 20;
	public bool missionsWereHidden;
	public bool achievementPage;

	/// <summary>
	/// GetComponentsInChildren skips inactive objects. An inactive page is therefore switched on,
	/// and detached from its parent if an ancestor is inactive, while stripes are collected; both
	/// changes are undone afterwards.
	/// </summary>
	protected override void OnAwake() {
		bool activated		= gameObject.activeSelf;
		if (!activated) {
			gameObject.SetActive(true);
		}
		bool activeInHierarchy					= gameObject.activeInHierarchy;
		Transform oldParent						= transform.parent;
		if (!activeInHierarchy) {
			transform.parent = null;
		}
		stripes		= GetComponentsInChildren<MissionStripe>();
		Array.Sort(stripes, compare);
		MissionMaster.startStatic();
		if (!achievementPage) {
			// Needs at least as many stripes as slots; the sorted order decides which slot each
			// stripe shows.
			int index		= MissionMaster.slots.Length;
			while (index-- > 0) {
				stripes[index].receiveMissionSlot(MissionMaster.slots[index]);
			}
		}
		if (!activated) {
			gameObject.SetActive(false);
		}
		if (!activeInHierarchy) {
			transform.parent = oldParent;
		}
		
		base.OnAwake();
	}

	/// <summary>
	/// Higher world y sorts first. The difference is truncated to int, so stripes less than one
	/// unit apart compare as equal.
	/// </summary>
	protected int compare(MissionStripe x, MissionStripe y) {
		return (int)(y.transform.position.y - x.transform.position.y);
	}

	public override void Show(bool instant = false, bool openAnyway = false) {
		if (!_isShown) {
			base.Show(instant, openAnyway);
			instantUpdate();
			if (isDebrief && !MissionMaster.progressLocked) {
				PuppetMaster.WaitToDo(highlightCompleted, 30);
			}
		}
	}

	public void highlightCompleted() {
		missionsToHighlight = new List<MissionStripe>();
		foreach (MissionStripe stripe in stripes) {
			if (stripe.willHighlight()) {
				missionsToHighlight.Add(stripe);
			}
		}
		if (missionsToHighlight.Count > 0) {
			highlightNext ();
		} else {
			if (MissionMaster.newMissionsAvailable) {
				MissionMaster.getNewMissions();
				renewMissions();
			} else {
				allHighlighted();
			}
		}
	}

	public void allHighlighted() {
		gameObject.SendMessage("onAllHighlighted", SendMessageOptions.DontRequireReceiver);
	}
	/// <summary>
	/// Takes the first pending stripe and continues the chain through its nextMove; the last
	/// stripe's nextMove sends onAllHighlighted.
	/// </summary>
	public void highlightNext() {
		MissionStripe current	= missionsToHighlight[0];
		current.highlightOnCleared();
		missionsToHighlight.RemoveAt(0);
		if (missionsToHighlight.Count > 0) {
			current.nextMove = highlightNext;
		} else {
			current.nextMove = allHighlighted;
		}
	}

	/// <summary>
	/// Staggers hides: with the default delays, three stripes hide at 0, 20 and 40, and
	/// onHideCompleteFinished follows at 60. If none hide and the start delay is 0 or 1, the page
	/// hides at once.
	/// </summary>
	public void hideCompleted() {
		int delay = initialDelayHide;
		foreach (MissionStripe stripe in stripes) {
			if (stripe.willHideMission()) {
				PuppetMaster.WaitToDo(stripe.hideMission, delay);
				delay += delayHide;
			}
		}
		if (delay > 1) {
			PuppetMaster.WaitToDo (hideCompleteFinished, delay);
		} else {
			Hide(false, false);
		}
	}
	
	void hideCompleteFinished() {
		gameObject.SendMessage("onHideCompleteFinished", SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Same staggering for new missions. With the defaults, one stripe shows at 1 and
	/// onShowCompleteFinished follows at 46; with no stripe the delay stays 1 and the page hides.
	/// </summary>
	public void renewMissions() {
		int delay = initialDelayShow;
		foreach (MissionStripe stripe in stripes) {
			if (stripe.willShowNewMission()) {
				PuppetMaster.WaitToDo(stripe.showNewMission, delay);
				delay += delayShow;
			}
		}
		if (delay > 1) {
			PuppetMaster.WaitToDo(showCompleteFinished, delay);
		} else {
			Hide(false, false);
		}
	}

	void showCompleteFinished() {
		gameObject.SendMessage("onShowCompleteFinished", SendMessageOptions.DontRequireReceiver);
	}

	public void instantUpdate() {
		foreach (MissionStripe stripe in stripes) {
			stripe.update(true, isDebrief);
		}
	}

	internal void hideMissions() {
		missionsWereHidden = true;
		foreach (MissionStripe stripe in stripes) {
			stripe.forceInvisible();
		}
	}

	internal void showMissions() {
		missionsWereHidden = false;
		foreach (MissionStripe stripe in stripes) {
			stripe.forceVisible();
		}
	}
}
