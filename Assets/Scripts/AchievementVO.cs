using UnityEngine;

/// <summary>
/// An achievement: a mission of the group "achievement", kept by MissionMaster under its title.
/// </summary>
public class AchievementVO : MissionVO {
	public string title;

	public AchievementVO(string title, string trigger, string description, int goal, int reward = 0) : base("achievement", trigger, 0, description, goal, reward) {
		this.title = title;
		missionStatus = MissionStatus.achievement;
		MissionMaster.registerAchievementVO(this);
	}

	public override string serialize() {
		return "[id="+title+",missionStatus="+(int)missionStatus+",advancement="+advancement+"]";
	}
}
