/*
 * Drives the mission page's continue button as a two-step flow. The highlight and completion
 * callbacks show the button, set step and enable Confirm. At step 1, Confirm hides the completed
 * missions; otherwise it closes the page. Both paths clear canGoOn, so one press acts once. onShow
 * refreshes the finished gauge and blocks Confirm until a callback reopens it.
 */
using UnityEngine;

public class MissionPageController : MonoBehaviour {

	MissionPage page;

	bool canGoOn;

	int step;

	bool alreadyDidIt;

	UIPage showInfinite;
	UIPage showBoss;

	internal bool achievement;

	void Awake() {
		page = GetComponent<MissionPage>();
		achievement = page.achievementPage;
	}

	void onMissionDoneCheck0() {
		onMissionDoneCheck();
	}
	bool onMissionDoneCheck() {
		if( gameObject.activeInHierarchy ) {
			int completed = MissionMaster.getCompletedMissionCount();
			int total = 40;
			return true;
		}
		return false;
	}


	void onAllHighlighted() {
		UI.GetPage( "missionContinueButton", true ).Show( false, false );
		step = 1;
		canGoOn = true;
	}

	void onShowCompleteFinished() {
		UI.GetPage( "missionContinueButton", true ).Show( false, false );
		step = 2;
		canGoOn = true;
	}



	/// <summary>
	/// New missions are fetched only when onMissionDoneCheck returns false, which happens when this
	/// object is inactive in the hierarchy.
	/// </summary>
	void onHideCompleteFinished() {
		if( !onMissionDoneCheck() ) {
		MissionMaster.getNewMissions( false );
		page.renewMissions();
		}
	}


	void onGoOn() {
		UI.GetPage( "missionContinueButton", true ).Show( false, false );
		step = 2;
		canGoOn = true;
	}


	void onShow() {
		MissionMaster.caller.Call( "updateTotalFinishedOnShow" );
		canGoOn = false;
	}

	public void Confirm() {
		if( canGoOn ) {
			if( step == 1 ) 
				goOn();
			else 
				closePage();
		}
	}

	void closePage() {
		canGoOn = false;
		page.Hide( false, false );
		UI.GetPage( "missionContinueButton", true ).Hide( false, false );
	}

	void onHide() {
	}

	internal void goOn() {
		canGoOn = false;
		page.hideCompleted();
		UI.GetPage( "missionContinueButton", true ).Hide( false, false );
	}
}
