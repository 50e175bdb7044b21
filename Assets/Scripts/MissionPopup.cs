/*
 * Shows mission popups in two roles. The popup with index -1 and the achievement popup register as
 * static shared instances. showPopup queues requests and, when the queue was empty, shows the
 * first request on the matching instance, which hides itself after 120 frames. After that hide,
 * checkIfPopupAgain drops the shown request and shows the next one. Popups with another index bind
 * to a MissionMaster slot and, on Show, display that slot's mission and progress, or hide their
 * renderers when the slot declines to show it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// This is the popup that tells the player that he has completed a mission. It shows also strange stuffs!
/// </summary>
public class MissionPopup : UIPage {

	/// <summary>
	/// The progress bar 
	/// </summary>
	tk2dClippedSprite progress;
	/// <summary>
	/// The picture
	/// </summary>
	tk2dSprite pic;
	/// <summary>
	/// The text! It has just been updated!
	/// </summary>
	tk2dTextMesh text;
	/// <summary>
	/// Title.
	/// </summary>
	tk2dTextMesh title;
	/// <summary>
	/// The index of the rank (0,1,2) that has just been advanced (it starts automatically the process)
	/// </summary>
	[SerializeField] protected int index;
	/// <summary>
	/// The slot is the rank. Mostly.
	/// </summary>
	MissionSlot slot;

	/// <summary>
	/// Set in the inspector; selects the achievement role, which requires a child named title and
	/// takes the shared instanceAchievement field.
	/// </summary>
	[SerializeField] bool achievement;

	string description;

	protected override void OnAwake () {

		if( transform.FindChild("progression") != null ) {
			progress = transform.FindChild( "progression" ).GetComponent<tk2dClippedSprite>();
		}
		if( transform.FindChild("pic") != null ) {
			pic = transform.FindChild( "pic" ).GetComponent<tk2dSprite>();
		}
		if( transform.FindChild("text") != null ) {
			text = transform.FindChild( "text" ).GetComponent<tk2dTextMesh>();
		}
		if( !achievement ) {
			if( index == -1 ) {
				instance = this;
			} else {
				// Binds the slot one frame later; until then slot is null and Show acts as a plain
				// page.
				PuppetMaster.WaitToDo( bindSlot, 1, null, GameState.Generic, 0, UpdatePhase.Update );
			}
		} else {
			title = transform.FindChild( "title" ).GetComponent<tk2dTextMesh>();
			instanceAchievement = this;
		}
		base.OnAwake();

	}

	void bindSlot () {
		if( index != -1 ) {
			slot = MissionMaster.slots[index];
		}
	}

	public override void Hide( bool instant = false, bool noReaction = false ) {
		base.Hide( instant, noReaction );
		// Twenty frames after a shared popup hides, the queue is advanced and the next popup shown.
		if( this == instance || this == instanceAchievement )
			PuppetMaster.WaitToDo( checkIfPopupAgain, 20, "MissionPopup", GameState.Generic, 0, UpdatePhase.Update );
	}

	/// <summary>
	/// The queue head is the request currently on screen, so it is removed only here, after its
	/// popup has hidden.
	/// </summary>
	void checkIfPopupAgain() {
		// Covers a shared popup being hidden when nothing was queued.
		if( instructions.Count == 0 ) return;
		instructions.RemoveAt( 0 );
		if( instructions.Count > 0 ) showThePopup();
	}

	static MissionPopup instanceAchievement;
	static MissionPopup instance;
	/// <summary>
	/// Static queue shared by both roles; element 0 is the request being shown.
	/// </summary>
	static List<MissionInstructions> instructions = new List<MissionInstructions>();

	public static void showPopup( string pic, string description, bool achievement, string title = "" ) {
		MissionInstructions instruction = new MissionInstructions();
		instruction.pic = pic;
		instruction.description = description;
		instruction.achievement = achievement;
		if( instruction.achievement ) {
			instruction.title = title;
		}
		instructions.Add( instruction );
		// A count of 1 means the queue was empty and nothing is on screen, so this request shows
		// now. Otherwise checkIfPopupAgain reaches it after the earlier requests hide.
		if( instructions.Count <= 1 ) {
			showThePopup();
		}
	}

	static void showThePopup() {
		MissionInstructions instruction = instructions[0];
		MissionPopup pop;
		// Achievement requests use instanceAchievement and get a title; others use instance. The
		// matching popup must have awoken before this call.
		if( instruction.achievement ) {
			pop = instanceAchievement;
			pop.title.text = instruction.title;
		} else {
			pop = instance;
		}
		if( pop.progress != null ) {
			// Queued popups always show the cleared progress sprite.
			pop.progress.spriteId = pop.progress.GetSpriteIdByName( "shop_item_missionCleared" );
		}
		if( pop.text != null ) {
			pop.text.text = instruction.description;
			pop.text.Commit();
		}
		if( pop.pic != null ) {
			pop.pic.spriteId = pop.pic.GetSpriteIdByName( instruction.pic );
		}
		pop.Show( false,false );
		// Auto-hides after 120 frames; that Hide call then schedules checkIfPopupAgain.
		PuppetMaster.WaitToDo( pop.hideSimple, 120, "MissionPopup", GameState.Generic, 0, UpdatePhase.Update );
	}

	void hideSimple() {
		Hide( false,false );
	}


	public override void Show ( bool instant = false, bool openAnyway = false ) {
		if( slot != null ) {
			// When the slot declines, renderers are hidden on a scheduled update and the base Show
			// is skipped. Otherwise they are re-enabled the same way, undoing any earlier hide.
			if( !slot.checkIfShowMission() ) {
				PuppetMaster.WaitToDo( () => {
					visible(false); } , 0, null, GameState.Generic, 0, UpdatePhase.Update );
				return;
			} 
			PuppetMaster.WaitToDo( () => {
				visible(true); } , 0, null, GameState.Generic, 0, UpdatePhase.Update );
		}
		base.Show ( instant, openAnyway );
		if( slot != null ) {
			pic.spriteId = pic.GetSpriteIdByName( slot.mission.pic );
			text.text = slot.mission.description;
			text.Commit();


			if( progress != null ) {
				progress.clipTopRight = new Vector2( 1f, (float)slot.mission.advancement/(float)slot.mission.goal  );
				// For example, 10 of 10 shows the cleared sprite and 9 of 10 shows the progress
				// sprite.
				if( slot.mission.advancement >= slot.mission.goal ) {
					progress.spriteId = progress.GetSpriteIdByName( "shop_item_missionCleared" );
				} else  {
					progress.spriteId = progress.GetSpriteIdByName( "shop_item_missionProgress" );
				}
			}

		}
	}

	/// <summary>
	/// Toggles renderers only; colliders keep their state.
	/// </summary>
	void visible( bool val ) {

		foreach( Renderer r in GetComponentsInChildren<Renderer>() ) {
			r.enabled = val;
		}
	}


}
