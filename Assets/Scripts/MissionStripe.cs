using UnityEngine;
using System;
using System.Linq;





/// <summary>
/// Drives one mission row: holds its slot and data, fans updates out to child IMission_Component
/// scripts, and broadcasts steps by SendMessage to sibling scripts.
/// </summary>
public class MissionStripe : MonoBehaviour {

	public MissionSlot slot;
	public MissionInfos infos; //this are the data of the misssion, normally taken from the mission it has and from the vItem of the mission
	private IMission_Component[] components; //other component the missionStripe uses to make it attractive
	public bool noMission;
	bool missionTransit;

	public Action  nextMove; //function called by the bling to go off highlight and then ask the preview and start the moving of the mission


	/// <summary>
	/// At thhe start of the page the missionStripe fetch all sprites that needs to be changed based on its status and prepares the Mission_Component, 
	/// they are the components that are involved in giving the transform effects and alike
	/// </summary>
	protected virtual void Awake() {
		// Collects every child script implementing IMission_Component, including ones on this
		// object, so each later update, highlight or new mission reaches all of them.
		components = GetComponentsInChildren<MonoBehaviour>().Where(a => a.GetType().GetInterfaces().Any(k => k == typeof(IMission_Component))).Select(a => (IMission_Component)a).ToArray();
		foreach( IMission_Component i in components ) {
			i.init( this );
		}
	}



	public void finishHighlight() {
		// Throws if nothing has assigned nextMove before the highlight ends.
		nextMove();
	}


	/// <summary>
	/// Call this on a click to buy a mission
	/// </summary>
	public void buy() {
		slot.buy();
	}

	public bool willHighlight() {
		return slot.mission.missionStatus == MissionStatus.finishedThisRun;
	}

	/// <summary>
	/// Call this function after each mission, it will see if the mission should be played with an highlight or asked something by the player
	/// </summary>
	public void highlightOnCleared() {
		// Status moves from finishedThisRun to finished here, so a second call does nothing and
		// willHighlight turns false afterwards.
		if( slot.mission.missionStatus == MissionStatus.finishedThisRun ) {
			slot.mission.missionStatus = MissionStatus.finished;
			gameObject.SendMessage( "highlightOnCleared", SendMessageOptions.DontRequireReceiver );
			foreach( IMission_Component i in components ) {
				i.highlight();
			}
		}
	}

	public bool willHideMission() {
		return slot.mission.missionStatus == MissionStatus.finished || slot.mission.missionStatus == MissionStatus.bought;
	}

	public void hideMission() {
		// Marks that the row went out, so willShowNewMission only answers true for rows that were
		// hidden first.
		missionTransit = true; //hey this is a transit, just wait till it's time to come back!
		gameObject.SendMessage( "hide", SendMessageOptions.DontRequireReceiver );
	}

	public bool willShowNewMission() {
		return slot.mission!=null && missionTransit;
	}

	public void showNewMission() {
		missionTransit = false;
		// Not instant, so components run newMission instead of update; debrief handling is off.
		update( false, false ); //false because we still have to do the new missions slide in
		if( !noMission ) {
			gameObject.SendMessage( "show", SendMessageOptions.DontRequireReceiver );
		} else {
			gameObject.SendMessage( "showNoMission", SendMessageOptions.DontRequireReceiver );
		}
	}

	/// <summary>
	/// This function imposes a new mission in this stripe, this one is called by the mission Master, NOT by the prefabs
	/// </summary>
	/// <param name="slot">Slot.</param>
	internal void receiveMissionSlot( MissionSlot slot ) {
		this.slot = slot;
	}

	/// <summary>
	/// This function update the Stripe, so that it reapply infos based on the mission, and recheck the icons of the components
	/// </summary>
	/// <param name="instant">If set to <c>true</c> the icons will be changed without transform animation</param>
	public void update( bool instant = true, bool parentIsDebrief = false) {

		// Achievements skip the slot's show check and are always treated as available.
		if( !slot.checkIfShowMission() && !(slot.mission is AchievementVO) ) {
			visible( false );
			this.SendMessage( "onUnavailable", SendMessageOptions.DontRequireReceiver );
			return;
		}
		this.SendMessage( "onAvailable", SendMessageOptions.DontRequireReceiver );


		// A row that was hidden for lacking a mission becomes visible again once one is available.
		if( noMission ) {
			visible( true );
		}
		infos = slot.getMissionInfos();
		// On the debrief, a mission finished this run is drawn unfinished so its highlight can
		// fill it in later.
		if( parentIsDebrief && slot.mission.missionStatus == MissionStatus.finishedThisRun ) {
			infos.finished = false;
		}
		foreach( IMission_Component i in components ) {
			if( instant ) {
				i.update();
			} else {
				i.newMission();
			}
		}
	}

	/// <summary>
	/// A quick function to make the prefab on screen, dangerous as it doesn't check if there's a table where this prefab is?
	/// </summary>
	/// <param name="val">If set to <c>true</c> value.</param>
	void visible( bool val ) {
		// Hiding also sets noMission, which forceVisible then respects.
		noMission = !val;
		foreach( Renderer r in GetComponentsInChildren<Renderer>() ) {
			r.enabled = val;
		}
		foreach( Collider c in GetComponentsInChildren<Collider>() ) {
			c.enabled = val;
		}
	}

	/// <summary>
	/// Shows if the stripe propose a mission to buy, but only the very first one. other missions artet going out with the highlight off, so they won't be bought
	/// </summary>
	/// <returns><c>true</c> if this instance can be bought the specified purse; otherwise, <c>false</c>.</returns>
	/// <param name="purse">Purse.</param>
	public bool canBeBought( long purse ) {
		// skipFor is the cost compared against the purse; finished, just finished and empty
		// missions are never buyable.
		return slot.mission.skipFor <= purse && slot.mission.missionStatus != MissionStatus.finishedThisRun && slot.mission.missionStatus != MissionStatus.finished && slot.mission.missionStatus != MissionStatus.noMission;
	}

	/// <summary>
	/// Hide this mission because there's somehing on top of it (like the badge stuff)
	/// </summary>
	internal void forceInvisible() {
		// Rows already hidden for lacking a mission stay hidden and keep their noMission flag; the
		// others keep theirs unset, so forceVisible shows them again.
		if( !noMission ) {
			visible( false );
			noMission = false;
		}
	}

	/// <summary>
	/// Show this mission again after the force invisible
	/// </summary>
	internal void forceVisible() {
		if( !noMission ) {
			visible( true );
		}
	}
}
