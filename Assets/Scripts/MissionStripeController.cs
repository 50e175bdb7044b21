using UnityEngine;
using DG.Tweening;

/// <summary>
/// Answers the stripe's SendMessage steps: raises the row while highlighted, tells the gauge when a
/// mission is cleared and reports when a buy's reveal is done.
/// </summary>
public class MissionStripeController : MonoBehaviour {

	MissionStripe stripe;//this script is the one that is reading the instructions of the stripe, and has this stripe as a member

	bool buying;//this is the mission that triggered the buying process, the first to be noticed first is the one that will launch the process

	float startingZ; //to go back to the default pos, saved when created

	MissionItem_button button;

	void Start() {
		stripe = GetComponent<MissionStripe>();
		button = GetComponentInChildren<MissionItem_button>();
		if( button != null ) {
			button.init( this );
		}
		// Only z is saved; x and y stay under the layout's control.
		startingZ = transform.localPosition.z; //leave the x the same, because is used to move in the boxes positions!
	}

	void canBeBought() {
	}

	void highlightOnCleared() {
		// Redraws the finished gauge when a row is cleared, but only if the gauge is active.
		MissionMaster.caller.Call( "updateTotalFinished" );
	}

	public void buy() {
	}

	void reShow() {
		// A new mission is given to this slot before the row redraws at once.
		MissionMaster.giveMission( stripe.slot );
		stripe.update(true,false);
	}

	void nextMove() {
		stripe.finishHighlight();
	}

	void hide() {
	}

	void unbuy () {
		buying = false;
	}

	void showNoMission () {
		// Reports the end of a buy once, then clears the flag so later reveals stay silent.
		if( buying ) {
			MissionMaster.caller.Call( "buyingAMissionFinished" );
			buying = false;
		}
	}

	public void highlight() {
		Vector3 newPos = transform.localPosition;
		// Moving 5 toward the camera on z draws the row above its neighbours without changing its
		// place in the layout.
		newPos.z = startingZ-5;
		transform.localPosition = newPos;
	}

	public void highlightInstant() {
		Vector3 newPos = transform.localPosition;
		newPos.z = startingZ-5;
		transform.localPosition = newPos;
	}

	public void unhighlight() {
		Vector3 newPos = transform.localPosition;
		newPos.z = startingZ;
		transform.localPosition = newPos;
	}

	public void unhighlightInstant() {
		Vector3 newPos = transform.localPosition;
		newPos.z = startingZ;
		transform.localPosition = newPos;
	}


	public void select() {
		buy();
	}

	void show() {
		if( buying ) {
			MissionMaster.caller.Call( "buyingAMissionFinished" );
			buying = false;
		}
	}


}
