/*
 * Holds lasting progress as public fields that SaveObject stores as JSON; each initial value here
 * is also what a new game, or a field missing from a loaded save, starts from.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class Progress
{
	/// <summary>
	/// Read from LastBoss's static bossHealth when a Progress is created, before any loaded value
	/// replaces it.
	/// </summary>
	public float lastBossHealth = LastBoss.bossHealth;
	public bool isBarrelUnlocked;
	public int maxStomp;
	public int bounciness;
	public int oil;
	public int extractor;
	public int bodybuilding;
	public int copControl;
	public int launchPower;
	public int speedometer;
	public int pickpocket;
	public int strength;
	public int cakecarver;
	public int luck;
	public int curOpponent;
	public int opponent1 = 1;
	public int opponent2 = 1;
	public int opponent3 = 1;
	public int opponent4 = 1;
	public int opponent5 = 1;
	public int fuelFajitaUpgrade;
	public int chiliBombUpgrade;
	public int paparazziPepperUpgrade;
	public int cashDoubleUpgrade;
	public int chestLevel;
	public bool wasInSale;
	public bool flashUnlocked;
	public long goldsInChest;
	public int numKeys;
	public long golds;
	public float bestDistanceRift;
	public float bestDistance;
	public int numDoors;
	public int rift;
	public List<float> bonusPercentAppear1 = new List<float>();
	public List<float> bonusPercentAppear2 = new List<float>();
	public List<string> recipesUnlocked = new List<string>();
	public bool firstLaunch = true;
	public float bestDistanceCumulated;
	public int riftGummyColor1;
	public int riftGummyColor2;
	/// <summary>
	/// Stored in the save as plain numbers through SaveObject's converter.
	/// </summary>
	public ObscuredInt paparazziPepper;
	public ObscuredInt fuelFajita;
	public ObscuredInt chiliBomb;
	public int willDoubleMoney;
	public bool reachedBag;
	public bool portalOpen;
	public string currentSale = "";
	public int recipePieces;
	public bool firstTimedPinata;

	public void PatchForWebGLFuck()
	{
		// The bonus lists are repaired as a pair: if either is null or their counts differ, both
		// restart empty, so they always leave here with equal counts.
		if (bonusPercentAppear1 == null || bonusPercentAppear2 == null || bonusPercentAppear1.Count != bonusPercentAppear2.Count)
		{
			bonusPercentAppear1 = new List<float>();
			bonusPercentAppear2 = new List<float>();
		}
		// Keeps the empty default when a save stored null.
		if (currentSale == null)
			currentSale = "";
	}
}
