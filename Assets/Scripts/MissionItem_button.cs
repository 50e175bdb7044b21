/*
 * A button that forwards every selection to the stripe controller's buy action, and dims or
 * restores its sprite, mark and label to show whether buying is possible. init must run before
 * Select or the colour methods.
 */
using UnityEngine;
using System;

public class MissionItem_button : UIButton {

	tk2dBaseSprite sprite;
	tk2dSprite mark;
	Action act;
	tk2dTextMesh txt;

	public void init( MissionStripeController item ) {
		sprite = GetComponent<tk2dBaseSprite>();
		mark = transform.FindChild( "mark" ).GetComponent<tk2dSprite>();
		txt = GetComponentInChildren<tk2dTextMesh>();
		act = item.buy;
	}

	/// <summary>
	/// Runs the buy action, then always reports false.
	/// </summary>
	public override bool Select( bool instant = false) {
		act();
		return false;
	}

	public void onCannotBeBought() {
		sprite.color = new Color(0,0,0,0.3f);
		mark.color = new Color(0,0,0,0f);
		txt.color = new Color(1,1,1,0.3f);

	}

	public void onCanBeBought() {
		sprite.color = new Color(0,0,0,1);
		mark.color = new Color(0,0,0,1);
		txt.color = new Color(1,1,1,1);
	}
}
