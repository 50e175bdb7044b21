/*
 * Runs the pogo special move, in which the character bounces and a punch glove fires on click.
 * OnStart spawns the glove under the character and registers a per-update collision check. A click
 * and a bounce (a landing or a gummy hit) each open a short window, and when both windows are open
 * together, bounceMore applies a large boost. Each landing that follows a fall uses up one of
 * three bounces. After the last one, checkOnPogoVY ends the move as a success if three boosts
 * landed, or quits once the character is falling. Timers, tweens and updates are keyed by name so
 * that OnFinish can cancel them.
 */
using UnityEngine;
using DG.Tweening;

public class MainCharStatePogo : MainCharState {

	private int numBounces = 3;
	private bool wasGoingDown = false;
	private bool justBounced = false;
	private bool justClicked = false;
	private bool boosted = false;
	private int numSuccess = 0;
	private bool success = false;
	private Transform punchGlove;
	private float glovePosOut;
	private float glovePosIn;
	private bool canClick;
	private float prevvY = 0;
	private float prevvX = 0;
	private FakeCollider col;
	private bool alreadyFinished = false;

	#region states
	public override void OnStart(){
		numBounces = 3;
		numSuccess = 0;
		AudioController.Play("BB3_SFX_Punch_Activate");
		MainCharState.myChar.playAnim("pogo");
		MainCharState.myChar.inNormalState = false;
		canClick = true;
		punchGlove = Puppet.instantiate("enemies/PunchGlove").transform;
		punchGlove.parent = MainCharState.myChar.transform;
		punchGlove.localPosition = MainCharState.myChar.transform.FindChild("AnchorPunchGlove").transform.localPosition;
		col = punchGlove.GetComponent<FakeCollider>();
		col.attachedRigidbody = MainCharState.myChar.transform;
		glovePosIn = punchGlove.localPosition.y;
		// The glove moves 70 units below its anchor when punching, then returns to glovePosIn.
		glovePosOut = punchGlove.localPosition.y - 70;
		// This keeps some upward speed but guarantees a minimum; for example, vY 100 becomes 66,
		// and vY 30 becomes 46.
		MainCharState.myChar.vY = Mathf.Max(MainCharState.myChar.vY * 0.66f , 46);

		prevvY = 0;
		prevvX = 0;

		success = false;
		MainCharState.pup.SetUpdate(updateCol, "updateColForPogo");
		Puppet.instantiate("enemies/02_particles/pogoPartGummy", MainCharState.myChar.transform.position).GetComponent<EnemyVictim>().StartLife(false);

		alreadyFinished = false;

		base.OnStart();
		myChar.groundHeightMod = 70;
		if (!SaveObject.Get<Progress>().isBarrelUnlocked && !GameMaster.playerStats.specialEvents.Contains(SpecialEvent.FirstPogoHit)){
			GameMaster.playerStats.specialEvents.Add(SpecialEvent.FirstPogoHit);

			MainCharState.pup.WaitToDo( delegate () {
				UI.GetPage("pop_tutoPunchGlove", true).Show();
			} , 15);

			MainCharState.pup.WaitToDo( delegate() {
				MainCharState.myChar.GetStar("FirstPogoHit");
			} , 20);
			
		}
	}
    private void updateCol(){
        col.CheckCollisions();
    }
	public override void OnClick(){
		if (canClick){
			AudioController.Play("BB3_SFX_Punch_Punch");
			OnClickOrBounce();
			// Both tweens share the key "punchNow": the glove springs out over 0.4s while
			// groundHeightMod rises to 190, and GloveBackIn, which replaces them under the same
			// key, later retracts it.
			MainCharState.pup.Tween("punchNow", punchGlove.DOLocalMoveY(glovePosOut, 0.4f).SetEase(Ease.OutElastic, 1f).OnComplete(GloveBackIn), DOTween.To(() => MainCharState.myChar.groundHeightMod, x => MainCharState.myChar.groundHeightMod = x, 190, 0.1f));
			
			justClicked = true;
			canClick = false;
			MainCharState.pup.WaitToDo( delegate() {
				justClicked = false;
			} , 4, "checkIfClickedAndBouncedClick");
			MainCharState.pup.WaitToDo( delegate() {
				canClick = true;
			} , 30, "canClickPogo");
		}
	}

	private void GloveBackIn(){
		MainCharState.pup.Tween("punchNow", punchGlove.DOLocalMoveY(glovePosIn, 0.1f).SetEase(Ease.InSine), DOTween.To(() => MainCharState.myChar.groundHeightMod, x => MainCharState.myChar.groundHeightMod = x, 70 , 0.2f));
	}

	private void OnClickOrBounce(){
		if (checkIfClickedAndBounced()){
			bounceMore();
		}else{
			// If the bounce half of the pair has not happened yet, this keeps polling under
			// "checkClickBounce" (limit 4), and bounceMore clears that update by setting it to
			// null.
			MainCharState.pup.SetLimitedUpdate(checkIfClickedAndBouncedUpdate, "checkClickBounce", 4);
		}
	}
	private void checkIfClickedAndBouncedUpdate(){
		if (checkIfClickedAndBounced()){
			bounceMore();
		}
	}
	private void bounceMore(){
		// This allows only one boost per bounce, since DecreaseNumBounces resets boosted only
		// after a fall has been seen.
		if (boosted)
			return;

		MainCharState.pup.WaitToDo( DecreaseNumBounces , 1 , "decreaseNumBounce");
		// A ground bounce saved the speeds from before its small boost, so restoring them lets
		// this larger boost replace it rather than add to it.
		if (prevvY != 0){
			MainCharState.myChar.vY = prevvY;
			MainCharState.myChar.generalSpeed = prevvX;
			prevvY = prevvX = 0;
		}
		// The boost grows with each success: numSuccess 0, 1 and 2 give factors of 0.75, 0.9 and
		// 1.05 of pogoVertical.
		float boost = GummyStats.pogoVertical * (0.75f + numSuccess * 0.15f);
		receiveVerticalBoost(boost, Random.Range(34 , 37), true, true);
		myChar.ZoomTo(0.9f, 0.55f, 1.2f, Ease.OutQuad);
		// The horizontal boost uses (0.9 + 0.1·numSuccess)·0.33, so the first success gives 0.297
		// of pogoHorizontal.
		boost = GummyStats.pogoHorizontal * (0.9f + numSuccess * 0.1f) * 0.33f;
		boosted = true;
		numSuccess++;
		receiveHorizontalBoost(boost , 0.75f);
		myChar.midExplosion();
		MainCharState.pup.SetLimitedUpdate(null, "checkClickBounce");
		myChar.EndBounce();
	}
	private bool checkIfClickedAndBounced(){
		return justClicked && justBounced;
	}
	public override void OnLand(){
		BounceOnSomething();
	}
	private void DecreaseNumBounces(){
        if (alreadyFinished)
            return;
		// A bounce is counted only if OnUpdate saw vY drop below -5 since the last count, so the
		// repeated calls scheduled under "decreaseNumBounce" count one landing at most once.
		if (wasGoingDown){
			wasGoingDown = false;
			numBounces--;
			if (numBounces <= 0){
				MainCharState.pup.SetUpdate(checkOnPogoVY, "onCheckOnPogoVY");
			}
			boosted = false;
		}
		// Clearing the saved speeds keeps a later bounceMore from restoring stale values.
		prevvY = prevvX = 0;
	}
	private void checkOnPogoVY(){
		// With three or more successes, the success is triggered near the top of the arc (vY ≤ 4),
		// and the update cancels itself so it fires once. Otherwise, the move quits when vY
		// reaches -12.
		if (numSuccess >= 3){
			if (MainCharState.myChar.vY <= 4){
				MainCharState.pup.CancelUpdate("onCheckOnPogoVY");
				success = true;
				MainChar.instance.FocusOnBurrito(1, 0.2f);
				MainCharState.pup.WaitToDo( delegate () {
					myChar.bigExplosion();
					Success();
				} , 17, "success2");
			}
		}else{
			if (MainCharState.myChar.vY <= -12){
				MainCharState.myChar.midExplosion();
				MainCharState.myChar.QuitSpecial();
			}
		}
	}

	public override void Success(){
		base.Success();
		receiveVerticalBoost(GummyStats.pogoVertical * 0.66f , Random.Range(22, 25), false, true);
		receiveHorizontalBoost(GummyStats.pogoHorizontal * 0.33f, 0.5f, true);
		GameHelper.instance.spawnParticles(MainCharState.myChar, "enemies/02_particles/PogoPartExplode", -15, -75, 0);
		// alreadyFinished is set before QuitSpecial so that a later OnFinish skips its own ending.
		alreadyFinished = true;
		myChar.QuitSpecial();
		myChar.UnFocusOnBurrito(0.8f, 0.55f, 1.2f);
		MainCharState.myChar.activateBoucaneAfterBurn();
	}

	public override void OnLandOnGummy(BasicEnemy enem){
		// Gummy hits are ignored while a bounce window is already open.
		if (!justBounced)
			BounceOnSomething(false);
	}

	private void BounceOnSomething(bool isGround = true){
		MainCharState.myChar.stopVerticalFor(-1);
		OnClickOrBounce();
		justBounced = true;
		// A ground bounce saves vY and generalSpeed, then gives small boosts (0.1 horizontal, 0.25
		// vertical) that a timely click can replace in bounceMore.
		if (isGround){
			AudioController.Play("groundImpact");
			prevvY = MainCharState.myChar.vY;
			prevvX = MainCharState.myChar.generalSpeed;

			receiveHorizontalBoost(GummyStats.pogoHorizontal * 0.1f , 0.5f);
			receiveVerticalBoost(GummyStats.pogoVertical * 0.25f , Random.Range(26, 30), false, true);
    		MainCharState.pup.WaitToDo( DecreaseNumBounces , 5 , "decreaseNumBounce");
        }
		// The bounce window closes after a delay of 4 only when no boost is active.
		if (!boosted){
			MainCharState.pup.WaitToDo( delegate() {
				justBounced = false;
			} , 4, "checkIfClickedAndBouncedBounce");
		}
	}

	public override void OnUpdate(){
		MainCharState.myChar.updateGravity();
		// This applies extra gravity of 0.5 per update on top of updateGravity.
		MainCharState.myChar.vY -= 0.5f;
		if (MainCharState.myChar.vY < -5)
			wasGoingDown = true;
	}
	public override void BounceOnGround(){
		Debug.Log("BounceOnGround Never Seen this Happen..?");
		MainCharState.myChar.CalculateReboundOnGround();
		receiveHorizontalBoost(GummyStats.pogoHorizontal, 0.5f);
	}
	#endregion


	#region endSpecial
	public override void OnFinish(){
		if (boosted){
			boosted = false;
			MainCharState.myChar.vY *= 0.75f;
		}
		MainCharState.pup.CancelWaitToDo("checkIfClickedAndBouncedBounce");
		MainCharState.pup.CancelWaitToDo("decreaseNumBounce");
		MainCharState.pup.CancelWaitToDo("bounceLittleMore");
		MainCharState.pup.CancelUpdate("onCheckOnPogoVY");
		MainCharState.pup.CancelTween("punchNow");
		MainCharState.pup.CancelWaitToDo("success2");
		MainCharState.pup.CancelWaitToDo("decreaseNumBounce");
		MainCharState.pup.SetUpdate(null, "updateColForPogo");
		punchGlove.GetComponent<Puppet>().Pool();
		myChar.groundHeightMod = 0;
		base.OnFinish();

		StopControlFor(10);
		if (alreadyFinished)
			return;
		alreadyFinished = true;
		// success can be true here while alreadyFinished is still false when the move ends before
		// the delayed "success2" call ran (it was cancelled above), so Success is applied here
		// instead.
		if (!success){
			AudioController.Play("groundImpact");
			receiveVerticalBoost(GummyStats.pogoVertical * 0.22f , Random.Range(7, 10), false, true);
			GameHelper.instance.spawnParticles(MainCharState.myChar, "enemies/02_particles/PogoPartFail", 0, -75, -20, 5);
		}else{
			Success();
		}
	}
	#endregion
	public override void receiveHorizontalBoost(float horizontalBoost, float strugglHelpPercent = 0.5f, bool forceBoost = false){
		// Zero or negative horizontal boosts are ignored.
		if (horizontalBoost > 0)
			base.receiveHorizontalBoost(horizontalBoost, strugglHelpPercent, forceBoost);
	}
	public override void receiveVerticalBoost(float boost, float minBounce = 18, bool isBigBoost = false, bool forceBoost = false, float bounceAbsorb = 0){
		// Vertical boosts apply only while rising, unless forceBoost is set.
		if (MainCharState.myChar.vY > 0 || forceBoost)
			base.receiveVerticalBoost(boost, minBounce, isBigBoost, forceBoost, bounceAbsorb);
	}
	public override bool IsAnimOk(string anim){
		return anim == "pogo";
	}

	public override void OnDoor(){
		MainCharState.myChar.midExplosion();
		MainCharState.myChar.activateBoucaneAfterBurn();
		MainCharState.myChar.receiveVerticalBoost(GummyStats.pogoVertical * 0.33f , Random.Range(22, 25), false, true);
		MainCharState.myChar.receiveHorizontalBoost(GummyStats.pogoHorizontal * 0.33f, 0.5f, true);
		base.OnDoor();
	}
}
