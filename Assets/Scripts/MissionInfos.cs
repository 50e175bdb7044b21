using UnityEngine;

/// <summary>
/// What a stripe shows of its slot's mission; MissionItemDescription reads the string fields by name.
/// </summary>
public class MissionInfos {
	public MissionVO mission;
	public bool finished;
	public string pic;
	public string reward;
	public string description;
	public string skipFor;
	public string advancement;

	public MissionInfos(MissionVO mission) {
		this.mission = mission;
	}

	public MissionInfos Pic(string value) {
		pic = value;
		return this;
	}

	public MissionInfos Reward(string value) {
		reward = value;
		return this;
	}

	public MissionInfos Description(string value) {
		description = value;
		return this;
	}

	public MissionInfos SkipFor(string value) {
		skipFor = value;
		return this;
	}

	public MissionInfos Advancement(string value) {
		advancement = value;
		return this;
	}
}
