/// <summary>
/// Saved as its number (MissionVO.serialize), so the order is fixed.
/// </summary>
public enum MissionStatus {
	ready,
	locked,
	chosen,
	finishedThisRun,
	finished,
	bought,
	disabled,
	noMission,
	achievement,
	achievementFinished
}
