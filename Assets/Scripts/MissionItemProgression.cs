/*
 * Shows mission progress in one of two modes chosen in init. A clipped sprite fills with
 * advancement over goal and switches to the reward sprite when the mission is finished. Without a
 * clipped sprite, a plain sprite's renderer is shown only when finished. highlight forces the
 * finished look whatever the mission state.
 */
using UnityEngine;

public class MissionItemProgression : MonoBehaviour, IMission_Component {

	MissionStripe myMaster;

	tk2dClippedSprite pic;
	tk2dSprite plainPic;

	public string rewardSpriteName;

	int normalSpriteId;

	public void init(MissionStripe item) {
		myMaster = item;
		pic = GetComponentInChildren<tk2dClippedSprite>();
		if( pic == null ) {
			plainPic = GetComponentInChildren<tk2dSprite>();
		} else {
			// Remembered so that update can restore the unfinished sprite after the reward sprite
			// has been shown.
			normalSpriteId = pic.spriteId;
		}
	}

	public void update() {
		if( pic != null ) {

			if( myMaster.infos.finished ) {
				pic.spriteId = pic.GetSpriteIdByName( rewardSpriteName );
				pic.clipTopRight = Vector2.one;
			} else {
				pic.spriteId = normalSpriteId;
				// Clips vertically; for example, advancement 3 of goal 12 keeps the bottom quarter
				// visible.
				pic.clipTopRight = new Vector2( 1f, (float)myMaster.infos.mission.advancement / (float)myMaster.infos.mission.goal );
			}
		} else if( plainPic != null ) {
			if( myMaster.infos.finished ) {
				plainPic.GetComponent<Renderer>().enabled = true;
			} else {
				plainPic.GetComponent<Renderer>().enabled = false;
			}
		}
	}

	public void newMission() {
		update();
	}

	public void highlight() {
		if( pic != null ) {
			pic.spriteId = pic.GetSpriteIdByName( rewardSpriteName );
			pic.clipTopRight = Vector2.one;
		} else if( plainPic != null ) {
			plainPic.GetComponent<Renderer>().enabled = true;
		}

	}


}
