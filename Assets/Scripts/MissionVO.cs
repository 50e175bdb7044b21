using UnityEngine;
using System;

//its a set of infos for the mission.
public class MissionVO {
	/// <summary>
	/// A non-empty key means the mission starts locked; see Key.
	/// </summary>
	public string key = string.Empty; //this the key that is removed when the mission is unlocked
	
	public MissionStatus missionStatus = MissionStatus.ready;
	
	//the differents ids of the mission
	public string id;
	public string group;
	public string trigger;
	public int difficulty;
	public string resetTrigger = string.Empty;

	//description and time format is the same on all missions (for now, it will be changed on look for different type of stripes)
	public string description;
	public bool timeFormat;

	//reward (the money given, goal (the number to reach), and the stats of advancement are the second universal infos of the mission (except if they those entries are not filled))
	public int reward;
	public int goal;
	public int goalParam1;
	public int advParam1;
	public int goalParam2;
	public int advParam2;
	public int advancement;

	public string pic;

	public int skipFor;

	public Func<MissionInfos,MissionInfos> missionInfo;
	public Func<MissionSlot,bool> missionCheck;

	public MissionSlot mySlot;

	/// <summary>
	/// Standard constructor, with either a one ora a group of triggers, one difficulty and one description
	/// </summary>
	/// <param name="Trigger">The things the player must do to advance in the mission</param>
	/// <param name="Difficulty">Difficulty. It determines the rate of selection and the reward</param>
	/// <param name="Description">Descriptionbtransformed in a tweenable number</param>
	public MissionVO( string group, string trigger , int difficulty, string description, int goal, int reward   ) {
		this.trigger = trigger;
		this.difficulty = difficulty;
		this.description = description;
		// Example: group "run", difficulty 2, trigger "jump" gives the id "run_2_jump".
		this.id = group+"_"+difficulty+"_"+trigger;
		this.goal = goal;
		this.reward = reward;
		this.group = group;
		this.pic = group;
		// The default skip price is three times the reward, so a reward of 50 costs 150.
		this.skipFor = reward*3;
		// Only real missions are registered; the groups "null" and "achievement" build the object
		// without adding it.
		if( group != "null" && group != "achievement" ) MissionMaster.addMission( this ); //null ones are for echo purpose (for simple echoing)
	}

	/// <summary>
	/// Forwader: Third gete constructor, sets a pic for the group thatis not a the rigger but the the name of the mission
	/// </summary>
	/// <returns>The constructor.</returns>
	/// <param name="value">Value.</param>
	public MissionVO Pic( string value ) {
		// By default the picture name equals the group; this overrides it.
		this.pic = value;
		return this;
	}


	public MissionVO GoalParam1( int value ) {
		this.goalParam1 = value;
		return this;
	}

	public MissionVO GoalParam2( int value ) {
		this.goalParam2 = value;
		return this;
	}

	/// <summary>
	/// This is the function that set a mission to avoid completion before a certain event (not that it can be unlocked before that event)
	/// </summary>
	/// <returns>this mission.</returns>
	/// <param name="value">The trigger needed to unlock this mission </param>
	public MissionVO Key( string value ) {
		this.key = value;
		// Setting a key always locks the mission, whatever status it had.
		this.missionStatus = MissionStatus.locked;
		return this;
	}

	public MissionVO ResetTrigger( string value) {
		resetTrigger = value;
		// Reads mySlot, so this throws unless mySlot is assigned before the call; the constructor
		// never sets it.
		MissionMaster.caller.Listen( mySlot.mission.resetTrigger, mySlot.onResetMission );
		return this;
	}

	public MissionVO TimeFormat (bool value) {
		timeFormat = value;
		return this;
	}

	public MissionVO MissionInfo( Func<MissionInfos,MissionInfos> value ) {
		missionInfo =  value;
		return this;
	}

	public MissionVO MissionCheck( Func<MissionSlot,bool> value ) {
		missionCheck = value;
		return this;
	}

	public virtual string serialize() {
		// Only id and the status as an integer are written; all other fields are left out.
		return "[id="+id+",missionStatus="+(int)missionStatus+"]";
	}

}
