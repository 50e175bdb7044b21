/*
 * Binds one MissionVO to a slot. receiveMission subscribes it to its trigger and reset events on
 * MissionMaster.caller, each trigger event adds one to advancement, and update runs the completion
 * test and reports the result. The slot's own caller tells the display about newMission, update,
 * accomplished, resetted and disabled. freezeMission removes the subscriptions and any per-frame
 * check, and releaseLastMission also zeroes the outgoing mission's progress before the slot takes
 * another.
 */
using UnityEngine;
using System;

public class MissionSlot {
	public	MissionVO			mission;
	Func<MissionSlot, bool>		_missionCheck;
	public	Caller				caller;
	int							lastAdvancement;
	public	int					incrementation;
	public string title;
	public MissionSlot() {
		caller			= new Caller();
	}

	Func<MissionSlot, bool> missionCheck {
		get {
			return _missionCheck;
		}
		set {
			_missionCheck = value;
		}
	}

	/// <summary>
	/// Releasing zeroes the old mission's advancement. Only missions that are not finished and not
	/// the placeholder become chosen and get listeners; a finished one is still placed in the slot.
	/// </summary>
	public void receiveMission(MissionVO mission) {
		// On doit liberer l'ancienne mission
		if (mission == null) {
			return;
		}
		if (this.mission != null) {
			releaseLastMission();
		}

		if (mission.missionStatus != MissionStatus.finished && mission.missionStatus != MissionStatus.finishedThisRun && mission.missionStatus != MissionStatus.noMission) {
			// Mise en place des elements propres à cette mission
			if (mission.missionCheck == null) {
				missionCheck = MissionMaster.defaultMissionCheck;
			} else {
				missionCheck = mission.missionCheck;
			}
			// A null resetTrigger is turned into empty, so both this test and freezeMission treat
			// it as having no reset event.
			if (mission.resetTrigger == null) {
				mission.resetTrigger = string.Empty;
			}
			mission.missionStatus	= MissionStatus.chosen;
			if (mission.resetTrigger != string.Empty) {
				Debug.Log ("receiveMNission " + mission.resetTrigger);
				MissionMaster.caller.Listen(mission.resetTrigger, onResetMission);
			}
			MissionMaster.caller.Listen(mission.trigger, incrementMission);
		}
		this.mission = mission;
		if (mission.missionInfo == null) {
			mission.missionInfo = MissionMaster.defaultMissionInfo;
		}
		caller.Call("newMission");
	}

	public void onResetMission() {
		// On reset la mission
		Debug.Log ("OnResetMission " + mission.trigger);
		resetMission();
		caller.Call("resetted");
	}

	private void resetMission() {
		// Also zeroes both parameters and syncs lastAdvancement, so update reports no increment.
		lastAdvancement = mission.advancement = mission.advParam1 = mission.advParam2 = 0;
		update(false);
	}
	
	private void freezeMission() {
		if (mission.resetTrigger == null) {
			mission.resetTrigger = string.Empty;
		}
		
		
		if (mission.resetTrigger != string.Empty) {
			MissionMaster.caller.CancelListen(mission.resetTrigger, onResetMission);
		}
		MissionMaster.caller.CancelListen(mission.trigger, incrementMission);
		missionCheck = null;
		PuppetMaster.SetUpdate(null, "mission_"+mission.id);
	}
	
	/// <summary>
	/// Stops any per-frame check and zeroes progress; beginGameplay turns a disabled mission back
	/// to chosen.
	/// </summary>
	public void disableMission() {
		PuppetMaster.SetUpdate(null, "mission_"+mission.id);
		mission.missionStatus = MissionStatus.disabled;
		resetMission();
		caller.Call("disabled");
	}
	
	public	void	releaseLastMission() {
		
		resetMission();
		freezeMission();
		this.missionCheck = null;
		mission = null;
	}

	private void	incrementMission() {
		// Action regulière de la mission, augmenter l'avancement
		if (mission.missionStatus == MissionStatus.chosen) {
			// Counts only while chosen, so events arriving after completion or while disabled are
			// ignored.
			mission.advancement++;
			update(missionCheck(this));
		}
	}

	public void beginGameplay() {
		if (mission.missionStatus == MissionStatus.finishedThisRun || mission.missionStatus == MissionStatus.finished || mission.missionStatus == MissionStatus.noMission) {
			return;
		}
		if (mission.missionStatus == MissionStatus.disabled) {
			mission.missionStatus = MissionStatus.chosen;
		}
		// Missions with trigger "update" are checked every frame during GameState.Play under the
		// key mission_<id>; freezeMission and disableMission clear that key.
		if (mission.trigger == "update") {
			PuppetMaster.SetUpdate(simpleUpdate, "mission_"+mission.id, GameState.Play);
		}
	}

	/// <summary>
	/// Does nothing once freezeMission has cleared the check, so a completed mission is not
	/// reported twice.
	/// </summary>
	internal void simpleUpdate() {
		if (missionCheck != null) {
			Debug.Log ("ACHIEVEMENT UPD>> " + mission.trigger + " " + title + " " + mission.advancement + " >= " + mission.goal + "    " + missionCheck(this));
			update(missionCheck(this));	
		}
	}

	public void buy() {
		mission.missionStatus = MissionStatus.bought;
	}

	public MissionInfos getMissionInfos () {
		// Remaining count is goal minus advancement: goal 12000 with 500 done shows "11,500 To
		// Go".
		MissionInfos value = new MissionInfos(mission).Pic(mission.pic).Reward(MissionMaster.spacify(mission.reward)).Description(mission.description).SkipFor(MissionMaster.spacify(mission.skipFor));
		if (mission.missionStatus == MissionStatus.finished || mission.missionStatus == MissionStatus.finishedThisRun || mission.missionStatus == MissionStatus.achievementFinished) {
			value.finished = true;
			value.Advancement("Finished");
		} else {
			value.finished = false;
			value.Advancement(MissionMaster.spacify(mission.goal - mission.advancement) + " To Go");
		}

		if (mission.missionInfo != null) {
			mission.missionInfo(value);
		}
		
		return value;
	}

	/// <summary>
	/// incrementation holds the gain since the last update only while events fire (3 to 5 gives 2),
	/// then returns to 0. On success the slot's accomplished event fires before the status changes.
	/// The master event carries this slot's index in achievements or slots, and freezeMission stops
	/// further listening.
	/// </summary>
	internal void update(bool accomplished) {
		incrementation = mission.advancement - lastAdvancement;
		if (accomplished) {
			caller.Call("accomplished");
			if (mission.group == "achievement") {
				mission.missionStatus	= MissionStatus.achievementFinished;
				MissionMaster.caller.Call<int>("accomplishedAchievement", Array.IndexOf(MissionMaster.achievements, this));
			} else { 
				MissionMaster.caller.Call<int>("accomplished", Array.IndexOf(MissionMaster.slots, this));
				mission.missionStatus = MissionStatus.finishedThisRun;
			}
			freezeMission();
		} else {
			caller.Call("update");
		}
		lastAdvancement = mission.advancement;
		incrementation = 0;
	}
	
	public string serialize() {
		if (mission == null) {
			// Array.IndexOf gives -1 for a slot not in MissionMaster.slots. An empty slot writes
			// id 0, which load maps to the placeholder unless a mission has that id.
			return "[index="+Array.IndexOf(MissionMaster.slots, this)+",id="+0+",advancement="+0+"]";
		}
		return "[index="+Array.IndexOf(MissionMaster.slots, this)+",id="+mission.id+",advancement="+mission.advancement+"]";
	}

	public bool checkIfShowMission() {
		return (mission.missionStatus != MissionStatus.noMission && !MissionMaster.progressLocked);
	}

	/// <summary>
	/// Sets up an achievement slot: it falls back to checkMission rather than defaultMissionCheck
	/// and listens only for resets. Its progress comes from MissionMaster.setMission and
	/// incrementMission.
	/// </summary>
	internal void startAchievement() {
		missionCheck = mission.missionCheck;

		if (missionCheck == null) {
			missionCheck	= MissionMaster.checkMission;
		}
		if (mission.resetTrigger != string.Empty) {
			Debug.Log ("ListenToThis " + mission.resetTrigger);
			MissionMaster.caller.Listen(mission.resetTrigger, onResetMission);
		}
	}
	
}
