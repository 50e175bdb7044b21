/*
 * Saved player stats read through SaveObject. Loto spends nP and nSP for pinatas, and FlashSale
 * treats bc, bg, na and sp as owned items.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KongStats
{
	public int numSessions;
	public float totalTimeWithIdle;
	public float playTime;
	public bool bc;
	public bool bg;
	public bool na;
	public bool sp;
	public long earn;
	public long spent;
	public int nP;
	public int nSP;
	public int version;
	public int numCollectedChests;
	public int adsWatchedChest;
}
