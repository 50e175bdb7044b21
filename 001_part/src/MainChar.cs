using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class MainChar : MonoBehaviour
{
	public static MainChar instance { get; set; }
	public bool isLaunching;
	public bool savedByChili2;
	public bool isPollo;
	public bool isPineapple;
	public bool onLastBoss;
	public bool inNormalState;
	public bool stomping;
	public int stompPoints;
	public float vY;
	public float generalSpeed;
	public float groundHeightMod;
	public float x;
	public float y;
	public void playAnim(string anim) { }
	public void GetStar(string id) { }
	public void midExplosion() { }
	public void bigExplosion() { }
	public void EndBounce() { }
	public void ZoomTo(float zoom, float duration, float arg3, Ease ease) { }
	public void QuitSpecial() { }
	public void FocusOnBurrito(float arg1, float arg2) { }
	public void UnFocusOnBurrito(float arg1, float arg2, float arg3) { }
	public void activateBoucaneAfterBurn() { }
	public void stopVerticalFor(int frames) { }
	public void updateGravity() { }
	public void CalculateReboundOnGround() { }
	public void receiveVerticalBoost(float boost, float minBounce, bool isBigBoost, bool forceBoost) { }
	public void receiveHorizontalBoost(float boost, float strugglHelpPercent, bool forceBoost) { }
	public void centerBurrito(int arg) { }
	public void centerBurrito3(int arg) { }
	public void centerBurrito4(int arg) { }
	public void StoppedByLastBoss(LastBoss boss, bool killed) { }
	public void EndChili() { }
	public void HurtUpdate() { }
	public void OnHurt(bool arg) { }
	public void TryToStompOnInput() { }
	public void SlowMoInstant(float scale, int frames, float arg3) { }
	public void SpawnPinataFairy() { }
}
