/*
 * Sets a sprite to the picture named in the stripe's MissionInfos, using a child called "pic" when
 * present and otherwise a sprite on this object.
 */
using UnityEngine;

public class MissionItemPicture : MonoBehaviour, IMission_Component {

	MissionStripe myMaster;

	tk2dSprite pic;

	public void init(MissionStripe item) {
		myMaster = item;
		Transform child = transform.FindChild("pic");
		if( child != null ) {
			pic = child.GetComponent<tk2dSprite>();
		} else {
			pic = GetComponent<tk2dSprite>();
		}
	}

	public void update() {
		if( pic != null ) {
			pic.spriteId = pic.GetSpriteIdByName( myMaster.infos.pic );
		}
	}

	public void newMission() {
		update();
	}

	public void highlight() {
	}
}
