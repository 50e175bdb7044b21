/// <summary>
/// A part of a mission stripe that MissionStripe finds among its children and keeps up to date.
/// </summary>
public interface IMission_Component {
	void init(MissionStripe item);
	void update();
	void newMission();
	void highlight();
}
