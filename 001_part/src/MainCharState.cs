using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MainCharState
{
	public static MainChar myChar;
	public static Puppet pup;
	public virtual void OnStart() { }
	public virtual void OnClick() { }
	public virtual void OnLand() { }
	public virtual void Success() { }
	public virtual void OnLandOnGummy(BasicEnemy enem) { }
	public virtual void OnUpdate() { }
	public virtual void BounceOnGround() { }
	public virtual void OnFinish() { }
	public virtual void receiveHorizontalBoost(float horizontalBoost, float strugglHelpPercent = 0.5f, bool forceBoost = false) { }
	public virtual void receiveVerticalBoost(float boost, float minBounce = 18, bool isBigBoost = false, bool forceBoost = false, float bounceAbsorb = 0) { }
	public virtual bool IsAnimOk(string anim) { return default; }
	public virtual void OnDoor() { }
	protected void StopControlFor(int frames) { }
}
