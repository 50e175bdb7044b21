/*
 * Runs the end-of-run debrief. Once shown, the distance counts up to the run's distance over
 * countFrames frames, then FinishDebrief picks the next screen. DecideNextDebriefScreen shows the
 * first pending of missions, pinata ask and sale, and each flag lets a screen show once per
 * debrief. The pinata's finish callback calls it again for the next one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Debrief : MonoBehaviour
{
	const int countFrames = 60;

	static Debrief _inst;
	public static Debrief inst
	{
		get
		{
			// A destroyed instance also tests false, so a new GameObject is made then too.
			if(!_inst) _inst = new GameObject("Debrief").AddComponent<Debrief>();
			return _inst;
		}
	}

	public bool InDebrief { get; private set; }
	float shownDistance;
	bool pinataAsked;
	bool saleShown;
	bool missionsShown;

	public void OnShowDebrief()
	{
		InDebrief = true;
		shownDistance = 0;
		pinataAsked = saleShown = missionsShown = false;
	}

	void Update()
	{
		if(!InDebrief) return;
		float distance = GameMaster.playerStats.distance;
		// Each frame adds a sixtieth of the distance, capped at it: 3000 shows 50, 100, and so on,
		// and reaches 3000 on frame 60.
		shownDistance = Mathf.Min(distance, shownDistance + distance / countFrames);
		ShowDistances();
		if(shownDistance >= distance) FinishDebrief();
	}

	void ShowDistances()
	{
		// Distances are divided by 100 and rounded for metres: 12345 shows as 123m.
		UI.Get<tk2dTextMesh>("debriefDistance").text = Mathf.RoundToInt(shownDistance * 0.01f) + "m";
		Progress prog = SaveObject.Get<Progress>();
		UI.Get<tk2dTextMesh>("debriefBestDistance").text = Mathf.RoundToInt((GameHelper.instance.riftLevel == 0 ? prog.bestDistance : prog.bestDistanceRift) * 0.01f) + "m";
	}

	public void FinishDebrief()
	{
		InDebrief = false;
		shownDistance = GameMaster.playerStats.distance;
		ShowDistances();
		DecideNextDebriefScreen();
	}

	public void DecideNextDebriefScreen()
	{
		if(!missionsShown && !MissionMaster.noMissionEnabled)
		{
			missionsShown = true;
			UI.GetPage("sc_missions").Show();
		}
		else if(!pinataAsked && GameMaster.playerStats.specialEvents.Contains(SpecialEvent.Ad))
		{
			pinataAsked = true;
			FPI.inst.ShowPinataAsk();
		}
		else if(!saleShown && SaveObject.Get<Progress>().wasInSale)
		{
			saleShown = true;
			UI.GetPage("sc_newSale").Show();
		}
	}

	public void ShowAdFromGummy()
	{
		FPI fpi = FPI.inst;
		fpi.afterAdCallback0 = () => fpi.ShowPinata2();
		fpi.afterAdCallbackFailed0 = fpi.AdFailed;
		fpi.afterAdUnavailable = () => fpi.NoPinata(null);
		fpi.loto.finishPinataCallback = DecideNextDebriefScreen;
		fpi.ShowAd();
	}
}
