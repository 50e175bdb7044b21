/*
 * Keeps the static mission catalogue, the fixed set of mission slots and the achievement lists,
 * and routes gameplay events to them. Missions are grouped by group name through addMission.
 * startStatic builds slotsCount empty slots. startMissions then either restores slots, statuses
 * and counters from the "missions" PlayerPrefs string, or fills each slot through getAMission.
 * Progress arrives as named events: incrementMission and setMission either fire the name on
 * caller, which slots subscribed to in receiveMission, or write advancement directly, clamped to
 * the goal. save and load share a bracketed text format that parse reads back, and progressLocked
 * blocks mission progress but not achievement progress.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public partial class MissionMaster {
	/// <summary>
	/// Catalogue keyed by group name; each list keeps the order of addMission calls. Nothing here
	/// removes entries, so load and getAMission see every mission ever added.
	/// </summary>
	private	static Dictionary<string, List<MissionVO>>	missions		= new Dictionary<string, List<MissionVO>>();
	/// <summary>
	/// Completion test for slots whose mission has no missionCheck of its own; startStatic sets it
	/// to checkMission if it is still null.
	/// </summary>
	public static Func<MissionSlot, bool> defaultMissionCheck;
	public static Func<MissionInfos, MissionInfos>		defaultMissionInfo;
	public static int	currentGoal		= 40;
	public static int	slotsCount		= 0;
	public static int currentLevel		= 0;
	public static int difficultyLevel	= 1;
	/// <summary>
	/// Sized once by startStatic from slotsCount. A slot's position here is the index its serialize
	/// writes and parseSlots reads back.
	/// </summary>
	public static MissionSlot[]	slots;
	/// <summary>
	/// Grows one element per registerAchievement call; a slot's position is the index sent with
	/// "accomplishedAchievement".
	/// </summary>
	public static AchievementSlot[]	achievements = new AchievementSlot[0];
	public static Dictionary<string, AchievementVO> achievementVOs = new Dictionary<string, AchievementVO>();
	/// <summary>
	/// Same objects as achievementVOs, kept in registration order for incrementMission to walk.
	/// </summary>
	public static List<AchievementVO> achievementVOsList = new List<AchievementVO>();
	/// <summary>
	/// Id-to-mission lookup rebuilt by getMissionList at each load; parseSlots and parseVOs depend
	/// on it.
	/// </summary>
	static Dictionary<string, MissionVO>		missionArray;
	/// <summary>
	/// Created on first access, which also runs startStatic, so anything sent or listened to
	/// through caller finds the slots array already built.
	/// </summary>
	public static Caller	caller {
		get {
			if (_caller == null) {
				_caller = new Caller();
				_caller.Listen("AchievementSocialPlatformReady", onSocialReady);
				if (!started) {
					startStatic();
				
				}
			}
			return _caller;
		}
	}
	public static bool	progressLocked		= false;
	static Caller		_caller;
	public static bool	ready				= false;
	static MissionVO	_missionNull;
	/// <summary>
	/// One shared placeholder with status noMission for every empty slot. receiveMission skips
	/// listener setup for that status, so it never advances.
	/// </summary>
	static MissionVO	missionNull {
		get {
			if (_missionNull == null) {
				_missionNull = new MissionVO("null", "null", 0, "null", 1, 0);
				_missionNull.missionStatus = MissionStatus.noMission;
				
			}
			return _missionNull;
		}
	}

	static void onSocialReady() {
		foreach (AchievementSlot slot in achievements) {
			if (slot.mission.missionStatus != MissionStatus.achievement) {
				continue;
			}
			
		}
	}

	void Start() {
	
	}
	
	/// <summary>
	/// Copies the array with the new slot appended; call order decides each achievement's index.
	/// </summary>
	public static void registerAchievement (AchievementSlot slot) {
		achievements = new List<AchievementSlot>(achievements) { slot }.ToArray();
	}

	/// <summary>
	/// Slots must hold missions before "Initialized" fires, so listeners see the restored or fresh
	/// set.
	/// </summary>
	public static void startMissions() {
		if (!load()) {
			getNewMissions();
		}
		ready = true;
		caller.Call("Initialized");
		retroCheckAchievements();
	}

	/// <summary>
	/// Adds thousands separators. For 1234567, index goes from 7 to 4 giving "1234,567", then to 1
	/// giving "1,234,567", then stops because -2 is not above 0. For -1234 the sign sets first to
	/// 1, so one comma goes at 2 giving "-1,234"; -123 gets none.
	/// </summary>
	public static string spacify(int val) {
		string newVal		= val.ToString();
		List<char> chars	= new List<char>(newVal.ToCharArray());
		int index			= chars.Count;
		int first			= 0;
		if (newVal.IndexOf("-") == 0) {
			first = 1;
		}
		// Stops 3 past the first digit so no comma lands before the first digit group.
		while (index - 3 > first) {
			index -= 3;
			chars.Insert(index, ',');
		}
		
		return new string(chars.ToArray());


	}
	/// <summary>
	/// True if any slot holds a mission completed in the current run that has not yet been turned
	/// into finished.
	/// </summary>
	public static bool aMissionHasFinished() {
		foreach (MissionSlot slot in slots) {
			
			if (slot.mission != null && slot.mission.missionStatus == MissionStatus.finishedThisRun) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Default completion test: done once advancement reaches or passes goal.
	/// </summary>
	public static bool checkMission(MissionSlot slot) {
		return slot.mission.advancement >= slot.mission.goal; 
	}

	/// <summary>
	/// Returns the first slot whose mission has this id, or null. Each slot is expected to hold a
	/// mission, with the placeholder counting as one.
	/// </summary>
	public static MissionSlot getMissionSlot(string id) {
		foreach (MissionSlot slot in slots) {
			if (slot.mission.id == id) return slot;
		}
		return null;
	}
	
	public static MissionVO getMissionByGroup(string group) {
		foreach (MissionSlot slot in slots) {
			if (slot.mission.group == group) return slot.mission;
		}
		return null;
	}

	/// <summary>
	/// Finds the first slot whose mission uses this trigger name; used by the direct-write paths
	/// that do not go through the event.
	/// </summary>
	public static MissionSlot getMissionSlotFromTrigger(string trigger) {
		foreach (MissionSlot slot in slots) {
			if (slot.mission.trigger == trigger) return slot;
		}
		return null;
	}

	public static MissionSlot getMissionSlot(int index) {
		return slots[index];
	}
	public static void retroCheckAchievements() {
	}

	/// <summary>
	/// Sets progress to an absolute value. A value of exactly 1 is sent as the event instead, so
	/// each listening slot adds one. Other values go to the first slot with that trigger, clamped
	/// to goal, then checked through simpleUpdate. Achievements with this trigger are updated even
	/// while progressLocked. keepHighest keeps their larger stored value: stored 80 with inc 50
	/// stays 80.
	/// </summary>
	public static void	setMission(string name, int inc, bool keepHighest = false) {
		if (!progressLocked) {
			if (inc == 1) {
				call(name);
			}
			else {
				MissionSlot slot = getMissionSlotFromTrigger(name);
				if (slot != null) {
					slot.mission.advancement = inc;
					slot.mission.advancement = Mathf.Min(slot.mission.goal, slot.mission.advancement);
					slot.simpleUpdate();
				}
			}
		}
		if (achievements.Length > 0) {
			foreach (AchievementSlot slot in achievements) {
				
				if (slot.mission.trigger == name && slot.mission.missionStatus == MissionStatus.achievement ) {
					if (keepHighest) {
						slot.mission.advancement = Mathf.Max(slot.mission.advancement, inc);
					} else {
						slot.mission.advancement = inc;
					}
					slot.mission.advancement = Mathf.Min(slot.mission.goal, slot.mission.advancement);
					slot.simpleUpdate();
				
				}
			}
		}
	}
	/// <summary>
	/// Adds to progress. Steps of 1 travel as the event, so every subscribed slot counts them.
	/// Larger steps go to the first matching slot only, clamped to goal: goal 10, advancement 8 and
	/// inc 5 give 10. Achievements are walked from achievementVOsList and refreshed through their
	/// mySlot, whatever progressLocked says.
	/// </summary>
	public static void	incrementMission(string name, int inc = 1) {
		if (!progressLocked) {
			if (inc == 1) {
				call(name);
			} else {
				MissionSlot slot = getMissionSlotFromTrigger(name);
				if (slot != null) {
					slot.mission.advancement += inc;
					slot.mission.advancement = Mathf.Min(slot.mission.goal, slot.mission.advancement);
					slot.simpleUpdate();
				}
			}
		}
		
		if (achievementVOs.Count > 0) {
			foreach (AchievementVO mission in achievementVOsList) {
				
				if (mission.trigger == name && mission.missionStatus == MissionStatus.achievement ) {
					mission.advancement += inc;
					mission.advancement = Mathf.Min(mission.goal, mission.advancement);
					mission.mySlot.simpleUpdate();
				
				}
			}
		}
	}
	/// <summary>
	/// Lets each slot start its per-run checks; achievements begin even when mission progress is
	/// locked.
	/// </summary>
	public static void beginGameplay() {
		if (!progressLocked) {
			foreach (MissionSlot slot in slots) {
				slot.beginGameplay();
			}
		}
		foreach (AchievementSlot slot in achievements) {
			slot.beginGameplay();
		}
	}
	/// <summary>
	/// Groups missions by group name, creating the list the first time a group appears.
	/// </summary>
	public static void	addMission(MissionVO mission) {

		if (!missions.ContainsKey(mission.group)) {
			missions.Add(mission.group, new List<MissionVO>());
		}
		missions[mission.group].Add(mission);
	}
	/// <summary>
	/// Moves only locked missions with this key to ready; ready, chosen or finished ones keep their
	/// status.
	/// </summary>
	public static void unlock(string key) {
		foreach (KeyValuePair<string, List<MissionVO>> set in missions) {
			foreach (MissionVO mission in set.Value) {
				if (mission.key == key) {
					if (mission.missionStatus == MissionStatus.locked) {
						mission.missionStatus = MissionStatus.ready;
					}
				}
			}
		}
	}

	/// <summary>
	/// Counts finished missions. As a side effect it promotes to finished any finishedThisRun,
	/// bought, disabled or chosen mission that no longer sits in a slot. A chosen mission still in
	/// a slot is not counted.
	/// </summary>
	public static int getCompletedMissionCount() {
		int total = 0;
		foreach (KeyValuePair<string, List<MissionVO>> set in missions) {
			foreach (MissionVO mission in set.Value) {
				if (mission.missionStatus == MissionStatus.finished) {
					total++;
				} else if (mission.missionStatus == MissionStatus.finishedThisRun || mission.missionStatus == MissionStatus.bought || mission.missionStatus == MissionStatus.disabled || mission.missionStatus == MissionStatus.chosen) {
					if (!missionIsShown(mission)) {
						mission.missionStatus = MissionStatus.finished;
						total++;
					}
				}
			}
		}
		return total;
	}

	/// <summary>
	/// Compares by reference, so only the exact instance held by a slot counts.
	/// </summary>
	static bool missionIsShown(MissionVO mission) {
		foreach (MissionSlot slot in slots) {
			if (mission == slot.mission) {
				return true;
			}
		}
		return false;
	}
	public static void	giveNewMissionToSlot(MissionSlot slot) {
		slot.receiveMission(getAMission());
	}

	public static void	call(string name) {

		if (!progressLocked) {
			caller.Call(name);
		}
	}

	/// <summary>
	/// Picks among the easiest ready missions of groups not already in play. The running minimum
	/// starts at 1000 and only drops, so options collects a descending chain, and the second pass
	/// keeps those equal to the final minimum. Example: difficulties seen in order 3, 5, 2, 2 add
	/// 3, skip 5 and add both 2s, and the pick is random between the two 2s. With nothing ready the
	/// placeholder is returned.
	/// </summary>
	private static MissionVO getAMission() {
		List<MissionVO> options = new List<MissionVO>();
		int difficulty = 1000;
		foreach (KeyValuePair<string, List<MissionVO>> set in missions) {
			if (set.Value.Count > 0) {
				if (!groupAlreadyTaken(set.Key)) {
					foreach (MissionVO mission in set.Value) {
						if (mission.missionStatus == MissionStatus.ready) {
							if (mission.difficulty <= difficulty){
								options.Add(mission);
								difficulty = mission.difficulty;
							}
						}
					}
				}
			}
		}
		if (options.Count > 0) {
			List<MissionVO> finalOptions = new List<MissionVO>();
			foreach (MissionVO option in options) {
				if (option.difficulty <= difficulty) {
					finalOptions.Add(option);
				} 
			}
			// Random.Range with ints excludes the upper bound, so any index of finalOptions can be
			// picked.
			return finalOptions[UnityEngine.Random.Range(0, finalOptions.Count)];
		
		}
		return missionNull;
	}

	/// <summary>
	/// A group counts as taken only while a slot holds one of its missions as chosen or disabled. A
	/// group whose slot mission finished this run can be offered again.
	/// </summary>
	private static bool groupAlreadyTaken(string group) {
		foreach (MissionSlot slot in slots) {
			if (slot.mission != null && slot.mission.group == group) {
				
				if (slot.mission.missionStatus == MissionStatus.chosen || slot.mission.missionStatus == MissionStatus.disabled) {
					
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Writes four bracketed blocks joined by commas: slot records, every catalogue mission,
	/// achievement missions, then the three base counters as name=value pairs. parse turns each
	/// block into a table keyed by its position.
	/// </summary>
	public static void save() {
		string data = "[";
		foreach (MissionSlot slot in slots) {
			data += slot.serialize() + ",";
		}
		// Drops the trailing comma only when at least one record was written; with none, the last
		// character is the opening bracket.
		if (data[data.Length - 1] == ',') {
			data = data.Substring(0, data.Length - 1);
		}
		data += "],";

		data += "[";
		foreach (KeyValuePair<string, List<MissionVO>> set in missions) {
			foreach (MissionVO mission in set.Value) {
				data += mission.serialize() + ",";
			}
		}
		if (data[data.Length - 1] == ',') {
			data = data.Substring(0, data.Length - 1);
		}
		data += "]";
		data += ",[";
		foreach (AchievementSlot slot in achievements) {
			data += slot.mission.serialize() + ",";
		}
		data += "]";
		data += ",[difficultyLevel=" + difficultyLevel + ",currentLevel=" + currentLevel + ",currentGoal=" + currentGoal + "]";

		
		PlayerPrefs.SetString("missions", data);
		// The string is stored at once; writing prefs to disk is deferred through PuppetMaster
		// with a delay of 2.
		PuppetMaster.WaitToDo(PlayerPrefs.Save, 2, "saveGame");

	}

	/// <summary>
	/// Returns false when nothing was saved, which makes startMissions deal fresh missions.
	/// </summary>
	private static bool load () {
		if (PlayerPrefs.HasKey("missions")) {
			difficultyLevel = 5;
			// Must come before the parse steps, which look missions up by id in missionArray.
			// Dictionary.Add throws if two catalogue missions share an id.
			getMissionList();
			Hashtable ht		= parse(PlayerPrefs.GetString("missions"));
			parseSlots((Hashtable)ht[0]);
			// Runs after parseSlots, so the saved status replaces the chosen status that
			// receiveMission just set.
			parseVOs((Hashtable)ht[1]);
			Hashtable baseValues;
			// Four blocks means the achievement block is present; with three, the third holds the
			// base counters.
			if (ht.Count >= 4) {
				parseAchievements((Hashtable)ht[2]);
				baseValues		= (Hashtable)ht[3];
			} else {
				baseValues		= (Hashtable)ht[2];
			}
			// parse returns values as strings, so each counter is parsed here; a missing key or a
			// non-number throws.
			difficultyLevel = int.Parse(((string)baseValues["difficultyLevel"]));
			currentLevel = int.Parse(((string)baseValues["currentLevel"]));
			currentGoal = int.Parse(((string)baseValues["currentGoal"]));
			return true;
		}
		return false;
	}

	/// <summary>
	/// Restores status and advancement for achievements found in achievementVOs under the stored id
	/// field; ids that are not found are ignored.
	/// </summary>
	private static void parseAchievements(Hashtable ht) {
		foreach (DictionaryEntry entry in ht) {
			AchievementVO mission = null;
			Hashtable obTable = (Hashtable)entry.Value;
			
			achievementVOs.TryGetValue((string)obTable["id"], out mission);
			if (mission != null) {
				mission.missionStatus = (MissionStatus)int.Parse((string)obTable["missionStatus"]);
				mission.advancement = int.Parse ((string)obTable["advancement"]);
			}
		}
	}

	private static void getMissionList() {
		missionArray = new Dictionary<string, MissionVO>();
		foreach (KeyValuePair<string, List<MissionVO>> set in missions) {
			foreach (MissionVO mission in set.Value) {
				missionArray.Add(mission.id, mission);
			}
		}
	}

	private static void parseVOs(Hashtable ht) {
		foreach (DictionaryEntry entry in ht) {
			MissionVO mission = null;
			Hashtable obTable = (Hashtable)entry.Value;
			missionArray.TryGetValue((string)obTable["id"], out mission);
			if (mission != null) {
				mission.missionStatus = (MissionStatus)int.Parse((string)obTable["missionStatus"]);
			}
		}
	}

	/// <summary>
	/// Each record names its slot by index. The id "null_0_null", or an id absent from missionArray
	/// such as the 0 written for an empty slot, leaves the placeholder. Advancement is applied
	/// after receiveMission, which does not load progress itself.
	/// </summary>
	private static void parseSlots(Hashtable ht) {
		foreach (DictionaryEntry entry in ht) {
			Hashtable obTable = (Hashtable)entry.Value;
			MissionSlot slot = slots[int.Parse((string)obTable["index"])];
			string id = (string)obTable["id"];
			if (id != "null_0_null") {
				MissionVO mission = null;
				missionArray.TryGetValue(id, out mission);
				if (mission != null) {
					slot.receiveMission(mission);
					slot.mission.advancement = int.Parse((string)obTable["advancement"]);
				} else {
					
					slot.receiveMission(missionNull);
				}
			} else {
				
				slot.receiveMission(missionNull);
			}
		}
	}

	/// <summary>
	/// Tokenizer for the save format. Each '[' opens a new table pushed on stacks, and ',' or ']'
	/// stores the text since the last bracket or comma as a key and value split on '='. On ']' the
	/// closed table is popped and added to its parent under the parent's current count, so blocks
	/// get keys 0, 1, 2 in closing order. Example: "[[a=1,b=2]],[c=3]" gives ht[0][0] = {a:"1",
	/// b:"2"} and ht[1] = {c:"3"}; values stay strings.
	/// </summary>
	private static Hashtable parse(string str) {
		Hashtable ht = new Hashtable();
		int depth = 0;
		int lastStart = 0;
		char[] chars = str.ToCharArray();
		int index = -1;
		int length = chars.Length;
		List<Hashtable> stacks = new List<Hashtable>();
		Hashtable table = ht;
		stacks.Add(ht);
		bool recordPairs = false;
		while ((index += 1) < length) {
			char character = chars[index];
			if (character == '[') {
				table = new Hashtable();
				
				stacks.Add(table);
				depth++;
				lastStart = index;
				recordPairs = true;
			} else if (character == ']') {
				depth--;
				if (recordPairs) {
					string[] pair = str.Substring(lastStart + 1, index - lastStart - 1).Split('=');
					// Text without '=', such as the empty inside "[]", is skipped, so an empty
					// block becomes an empty table.
					if (pair.Length > 1) {
						table.Add(pair[0], pair[1]);
					}
					lastStart = index;
				}
				table = stacks[stacks.Count - 1];
				stacks.Remove(table);
				Hashtable parent = stacks[stacks.Count - 1];
				
				parent.Add(parent.Count, table);
				// Pairs stop being recorded until the next '['.
				recordPairs = false;
			} else if (character == ',') {
				if (recordPairs) {
					string[] pair = str.Substring(lastStart + 1, index - lastStart - 1).Split('=');
					if (pair.Length > 1) {
						table.Add(pair[0], pair[1]);
					}
					lastStart = index;
				}
			}
		}
		return ht;
	}

	/// <summary>
	/// Fires the reset event for listening slots (skipped while progressLocked) and zeroes each
	/// achievement whose resetTrigger matches, locked or not.
	/// </summary>
	internal static void reset(string reset) {
		call(reset);
		if (achievements.Length > 0) {
			foreach (AchievementSlot slot in achievements) {
				
				if (slot.mission.resetTrigger == reset) {
					slot.mission.advancement = 0;
					slot.simpleUpdate();
				}
			}
		}
	}
	
	/// <summary>
	/// The body runs once. slotsCount must be set before the first call because the array is never
	/// resized afterwards.
	/// </summary>
	internal static void startStatic () {
		if (!started) {
			if (defaultMissionCheck == null) {
				defaultMissionCheck = checkMission;
			}
			
			slots = new MissionSlot[slotsCount];
			int index		=  slots.Length;
			while(index-- > 0) {
				slots[index] = new MissionSlot();
			}
			
			started = true;
		}
	}
	
	static bool	started			= false;
	internal static void giveMission(MissionSlot missionSlot) {
		giveNewMissionToSlot(missionSlot);
	}

	/// <summary>
	/// Puts each achievement back to zero with status achievement, resets the counters and refills
	/// slots; getNewMissions also replaces finished and bought missions.
	/// </summary>
	internal static void resetAll() {
		foreach (AchievementSlot slot in achievements) {
			slot.mission.advancement = 0;
			slot.mission.missionStatus = MissionStatus.achievement;
			slot.simpleUpdate();
		}
		currentGoal = 40;
		difficultyLevel = 0;
		getNewMissions();
	}

	/// <summary>
	/// True when every slot holds a noMission mission, the placeholder included; also true for an
	/// empty slots array.
	/// </summary>
	public static bool noMissionEnabled {
		get {
			foreach (MissionSlot slot in slots) {
				if (slot.mission.missionStatus != MissionStatus.noMission) {
					return false;
				}
			}
			return true;
		}
	}

	/// <summary>
	/// False while progress is locked. Otherwise true if any catalogue mission is ready, whether or
	/// not its group is taken, so getAMission may still return the placeholder.
	/// </summary>
	public static bool newMissionsAvailable {
		get {
			if (MissionMaster.progressLocked) {
				return false;
			}
			foreach (KeyValuePair<string, List<MissionVO>> set in missions) {
				foreach (MissionVO mission in set.Value) {
					if (mission.missionStatus == MissionStatus.ready) {
						return true;
					}
				}
			}
			return  false;
		}
	}

	/// <summary>
	/// The indexer throws KeyNotFoundException for an unregistered title.
	/// </summary>
	internal static MissionVO getAchievement(string title) {
		return achievementVOs[title];
	}

	/// <summary>
	/// Dictionary.Add throws on a repeated title before the list is touched, so both collections
	/// stay in step.
	/// </summary>
	internal static void registerAchievementVO(AchievementVO val) {
		achievementVOs.Add(val.title, val);
		achievementVOsList.Add(val);
	}

	/// <summary>
	/// Gives a mission to every empty slot and, unless verify, to every slot whose mission is finished
	/// or bought; missions in play and those still to be highlighted (finishedThisRun) stay.
	/// </summary>
	internal static void getNewMissions(bool verify = false) {
		startStatic();
		foreach (MissionSlot slot in slots) {
			if (slot.mission == null || slot.mission.missionStatus == MissionStatus.noMission || (!verify && (slot.mission.missionStatus == MissionStatus.finished || slot.mission.missionStatus == MissionStatus.bought))) {
				giveNewMissionToSlot(slot);
			}
		}
	}

	/// <summary>
	/// Fills only empty slots; finished or bought missions stay until a full getNewMissions.
	/// </summary>
	internal static void verifyMissions() {
		if (newMissionsAvailable) {
			getNewMissions(true);
		}
	}
	
	
	/// <summary>
	/// Empties each slot by direct assignment; finishedThisRun is promoted first so the mission
	/// counts as finished.
	/// </summary>
	internal static void nullAllCurrentMissions() {
		foreach (MissionSlot slot in slots) {
			if (slot.mission.missionStatus == MissionStatus.finishedThisRun) {
				slot.mission.missionStatus = MissionStatus.finished;
			}
			slot.mission = missionNull;
		}
	}
	
	/// <summary>
	/// Debug text with one line per catalogue mission, giving its id and status.
	/// </summary>
	internal static string getMissionStats() {
		string stats = string.Empty;
		foreach (KeyValuePair<string, List<MissionVO>> set in missions) {
			foreach (MissionVO mission in set.Value) {
				stats += "\n" + mission.id + ", " + mission.missionStatus;
			}
		}
		return stats;
	}
}
