/*
 * Shows how many missions are completed out of a cap, both as text and as a horizontally clipped
 * gauge, and reveals a completed sprite once the cap is reached. Start registers two listeners on
 * MissionMaster.caller, caches the child sprites, and then draws once. Both listener paths end in
 * simpleUpdate, but the live-update path runs only while the object is active in the hierarchy.
 */
using UnityEngine;

public class MissionFinishedGauge : MonoBehaviour {

	tk2dClippedSprite gauge;
	tk2dTextMesh text;

	tk2dSprite completedSprite;
	tk2dSprite goalSprite;

	/// <summary>
	/// Shared by every gauge; setMax changes it but redraws nothing until the next update.
	/// </summary>
	private static int max = 100; 

	void Start() {
		MissionMaster.caller.Listen( "updateTotalFinished", onUpdateTotalFinished );
		MissionMaster.caller.Listen( "updateTotalFinishedOnShow", simpleUpdate );
		gauge = GetComponentInChildren<tk2dClippedSprite>();
		text = GetComponentInChildren<tk2dTextMesh>();
		completedSprite = transform.FindChild( "missionBG/missionBGCompleted" ).GetComponent<tk2dSprite>();
		goalSprite = transform.FindChild( "missionBG/missionGoal" ).GetComponent<tk2dSprite>();
		onMaxUpdated();
		onUpdateTotalFinished();
	}

	void onMaxUpdated () {
		simpleUpdate();
	}
	
	public static void setMax(int val) {
		max = val;
	}

	void onUpdateTotalFinished () {
		if( gameObject.activeInHierarchy ) {
			animUpdate();
		}
	}

	void simpleUpdate() {
		int completed = MissionMaster.getCompletedMissionCount();
		completed = Mathf.Min(completed, max);
		text.text = completed+"/"+max+"|info_quests_completion";
		gauge.clipTopRight = new Vector2( completed/(float)max, 1f  );
		// Integer division: since completed is clamped to max, this is 1 only at the cap. For
		// example, 30/40 gives 0 and 40/40 gives 1.
		if( completed/max >= 1 ) {
			completedSprite.color = new Color(1,1,1,1);
		} else {
			completedSprite.color = new Color(1,1,1,0);
		}
		text.Commit();
	}

	void animUpdate() {
		simpleUpdate();
	}


}
