using UnityEngine;

/// <summary>
/// The slot that holds one achievement for good; MissionMaster advances it through setMission and incrementMission.
/// </summary>
public class AchievementSlot : MissionSlot {
	public AchievementSlot(AchievementVO achievement) {
		mission = achievement;
		title = achievement.title;
		achievement.mySlot = this;
		MissionMaster.registerAchievement(this);
		startAchievement();
	}
}
