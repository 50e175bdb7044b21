/*
 * Saved timer state that a new game resets: float times and durations, plus the pinataReady flag
 * that TimedPinataDisplay reads and the inSale flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Times
{
	public float addedTime;
	public float now;
	public float lastTotalTimeUpdate;
	public float saleFinish;
	public float nextSale;
	public float lastNextSaleUpdate;
	public float lastSaleFinishUpdate;
	public float adBias;
	public float adTime;
	public float lastChestUpdate;
	public float lastChestOpened;
	public float lastPinataTick;
	public float doubleMoneyTimeLeft;
	public float lastDoubleMoneyUpdate;
	public bool pinataReady;
	public bool inSale;
}
