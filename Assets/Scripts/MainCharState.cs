using UnityEngine;

/// <summary>
/// The hero's normal behaviour, and the base of its special states (MainCharStatePogo).
/// </summary>
public class MainCharState
{
	public static MainChar myChar;
	public static Puppet pup;

	public virtual void OnStart(){
		myChar.stomping = false;
	}
	public virtual void OnClick(){
		myChar.TryToStompOnInput();
	}
	public virtual void OnLand(){
		BounceOnGround();
	}
	public virtual void Success(){
		AudioController.Play("specialSuccess");
	}
	public virtual void OnLandOnGummy(BasicEnemy enem){
		if (enem is PogoGummy){
			enem.GetComponent<Puppet>().Pool();
			myChar.EnterState(new MainCharStatePogo());
			return;
		}
		receiveVerticalBoost(0, 18, false, true);
	}
	public virtual void OnUpdate(){
		myChar.updateGravity();
	}
	public virtual void BounceOnGround(){
		myChar.CalculateReboundOnGround();
	}
	public virtual void OnFinish(){
		myChar.inNormalState = true;
		myChar.playAnim("normal");
	}
	public virtual void receiveHorizontalBoost(float horizontalBoost, float strugglHelpPercent = 0.5f, bool forceBoost = false){
		myChar.receiveHorizontalBoost(horizontalBoost, strugglHelpPercent, forceBoost);
	}
	public virtual void receiveVerticalBoost(float boost, float minBounce = 18, bool isBigBoost = false, bool forceBoost = false, float bounceAbsorb = 0){
		myChar.receiveVerticalBoost(boost, minBounce, isBigBoost, forceBoost, bounceAbsorb);
	}
	public virtual bool IsAnimOk(string anim){
		return true;
	}
	/// <summary>
	/// A door breaks when the hero is at least as fast as its strength; it pays its money and moves
	/// the run to the next step. A slower hero is stopped by it.
	/// </summary>
	public virtual void OnDoor(){
		Progress prog = SaveObject.Get<Progress>();
		if (myChar.generalSpeed < FieldStats.doorStrength){
			myChar.generalSpeed = 0;
			return;
		}
		prog.golds += (long)FieldStats.doorMoney;
		prog.numDoors++;
		GameHelper.instance.currentStep = Mathf.Min(prog.numDoors, 4);
	}
	protected void StopControlFor(int frames){
		myChar.canControl = false;
		pup.WaitToDo(() => myChar.canControl = true, frames, "stopControl");
	}
}
