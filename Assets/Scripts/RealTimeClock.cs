/*
 * Keeps a hidden, persistent clock object that tracks elapsed real time, in seconds, in the saved
 * Times record. The first access to instance creates it; Awake records a session, then a coroutine
 * calls UpdateTimeInside every second (0.1s while the chest is shown), and also on pause. Each
 * update advances times.now, fills the chest in proportion to elapsed time, and ticks the pinata,
 * double-money and flash-sale countdowns. The static times and prog are re-fetched whenever
 * "SaveUpdated" is raised.
 */
using UnityEngine;
using System.Collections;
using System;

public class RealTimeClock : MonoBehaviour {
	private static RealTimeClock _instance = null;
	public static RealTimeClock instance{
		get{
			if (_instance == null){
				Initialize();
			}
			return _instance;
		}
	}
	static Times times;
	static Progress prog;
	public static bool seeingChest = false;

	public static float hoursToFillChest = 6;
	static float lastChestUpdate = 0;
	/// <summary>
	/// Indexed by chestLevel 0–9; levels 0 and 1 hold nothing.
	/// </summary>
	static int[] chestMaxStats = {0, 0 ,5000, 30000, 200000, 1000000, 4500000, 20000000, 100000000, 350000000};
	public static int chestMax{
		get{
			return chestMaxStats[SaveObject.Get<Progress>().chestLevel];
		}
	}

	public static float hoursToFillPinatas = 3;

	#region Initialization
	static bool initialized = false;
	public static void Initialize(){
		if (initialized)
			return;
		initialized = true;
		GameObject go = new GameObject();
		go.name = "RTClock";
		Master.caller.Listen("SaveUpdated", UpdateLinkToSaveObject);
		// times and prog must be set before AddComponent, because Awake runs inside it and uses
		// them.
		times = SaveObject.Get<Times>();
		prog = SaveObject.Get<Progress>();
		go.hideFlags = HideFlags.HideInHierarchy | HideFlags.HideInInspector;
		_instance = go.AddComponent<RealTimeClock>();
	}
	bool initialUpdate = false;

	void newSession(){
		initialUpdate = true;
		SaveObject.Get<KongStats>().numSessions++;
		float newTotalTime = (float)((UnbiasedTime.Now - new DateTime()).TotalMilliseconds - 63596911086372.0) * 0.001f + times.addedTime;
		times.now = newTotalTime;
		// The offline gap is added to idle time only, and lastTotalTimeUpdate then moves past it,
		// so playTime in UpdateTimeInside does not include it.
		float timeWasOff = times.now - times.lastTotalTimeUpdate;
		SaveObject.Get<KongStats>().totalTimeWithIdle += timeWasOff;
		times.lastTotalTimeUpdate = times.now;

		InitialCheckTimeForNextSale();

		UpdateTimeInside();
		Master.caller.Call("TimeHasPassed");
		// initialUpdate is true only during this first update, so a sale that expired while
		// offline is finished through FlashSale rather than FPI.
		initialUpdate = false;
	}

	static void UpdateLinkToSaveObject(){
		times = SaveObject.Get<Times>();
		prog = SaveObject.Get<Progress>();
	}
	#endregion





	void Awake () {
		newSession();
		StartCoroutine(UpdateTime());
		DontDestroyOnLoad(gameObject);
		if (times.saleFinish <= 0 && SaveObject.Get<Progress>().wasInSale){
			FlashSale.FinishSaleForReal();
		}


	}

	void InitialCheckTimeForNextSale(){
		if (!prog.flashUnlocked)
			return;
		float oldTimeLeft = times.nextSale;
		// Offline, the sale countdown runs at 2.5% speed, so 1000s away takes 25s off.
		times.nextSale -= Mathf.Max(0, times.now - times.lastNextSaleUpdate) * 0.025f;
		// It never drops below the smaller of the old value and 180; an old value of 500 stays at
		// 180 or more, and an old value of 100 stays at 100.
		times.nextSale = Mathf.Max(times.nextSale, Mathf.Min(oldTimeLeft, 180));
		times.lastNextSaleUpdate = times.now;
	}

	void CheckTimeForNextSale(){
		if (!prog.flashUnlocked)
			return;
		if (times.lastNextSaleUpdate > 0)
			times.nextSale -= Mathf.Max(0, times.now - times.lastNextSaleUpdate);
		times.lastNextSaleUpdate = times.now;
		if (times.nextSale <= 0){
			// The next sale is scheduled 50–69 minutes ahead (3000–4140s).
			times.nextSale = 60 * UnityEngine.Random.Range (50,70);
			FPI.EnterFlashSale();
		}
		if (SaveObject.Get<Progress>().wasInSale){
			if (times.lastSaleFinishUpdate > 0)
				times.saleFinish -= Mathf.Max(0, times.now - times.lastSaleFinishUpdate);
			times.lastSaleFinishUpdate = times.now;
			if (times.saleFinish <= 0){
				if (initialUpdate)
					FlashSale.FinishSaleForReal();
				else
					FPI.FinishSale();
			}
		}
	}


	IEnumerator UpdateTime(){
		while(true){

			yield return new WaitForSeconds(seeingChest? 0.1f : 1);
			try{
				// Exceptions are swallowed so the loop keeps running.
				UpdateTimeInside();
			}catch{}
		}
	}
	public void UpdateTimeInside(){
		float newTotalTime = (float)((UnbiasedTime.Now - new DateTime()).TotalMilliseconds - 63596911086372.0) * 0.001f + times.addedTime;

		float timeDiff = newTotalTime - times.now;
		doNotNewSession = false;
		times.now = newTotalTime;
		times.adBias -= timeDiff * 0.0015f;



		//chest
		if (times.lastChestOpened == 0){
			times.lastChestOpened = 10;
		}

		float lastMoneysInChest = prog.goldsInChest;
		//if hacked
		if (times.now < times.lastChestOpened){
			// This keeps elapsed time from going negative when the clock moves backward.
			times.lastChestOpened = times.now;
		}

		UpdatePinataTick();
		// For example, at chestLevel 2 (max 5000), 3 of 6 hours elapsed gives 2500.
		prog.goldsInChest = (long)((times.now - times.lastChestOpened) / (hoursToFillChest*60*60) * chestMax);
		if (prog.goldsInChest >= chestMax){
			// ChestMax fires only when the maximum is first crossed.
			if (lastMoneysInChest < chestMax)
				FPI.inst.ChestMax();
			prog.goldsInChest = chestMax;
		}
		
		FPI.inst.UpdateChestMoney();



		UpdateDoubleMoneyTime();

		CheckTimeForNextSale();

		if (times.lastTotalTimeUpdate > 0){
			SaveObject.Get<KongStats>().totalTimeWithIdle += times.now - times.lastTotalTimeUpdate;
			SaveObject.Get<KongStats>().playTime += times.now - times.lastTotalTimeUpdate;
		}
		times.lastTotalTimeUpdate = times.now;

		if (seeingChest){
			Transform tr = UI.Get("bt_getChestMoney").transform;
			bool btnable = prog.goldsInChest > 1;
			tr.FindChild("shader").GetComponent<Renderer>().enabled = !btnable;
			tr.GetComponent<UIButton>().available = btnable;
		}
	}
	void UpdatePinataTick(){
		if (SaveObject.Get<Progress>().chestLevel < 2)
			return;
		if (times.lastPinataTick < 100){
			// A value below 100 counts as unset, and it is set so the pinata becomes ready in 5
			// seconds.
			times.lastPinataTick = times.now - hoursToFillPinatas*60*60 + 5;
		}
		float pinataTimeLeft = times.lastPinataTick + hoursToFillPinatas*60*60;
		float dif = pinataTimeLeft - times.now ;
		if (dif < 0){
			NewPinataTime();
			times.lastPinataTick = pinataTimeLeft;
			// The recursion catches up across several periods. With a 3h period and 7h elapsed,
			// the tick advances twice and then reports 7200s left.
			UpdatePinataTick();
		}else{
			Master.caller.Call<float>("UpdatePinataTime", dif);
		}
	}
	void NewPinataTime(){
		times.pinataReady = true;
	}

	void UpdateDoubleMoneyTime(){
		if ((float)times.doubleMoneyTimeLeft <= 0)
			return;
		
		if (times.lastDoubleMoneyUpdate > 0 && !stopDoublemoneyDecrease)
			times.doubleMoneyTimeLeft -= Mathf.Max(0, times.now - times.lastDoubleMoneyUpdate);
		if (FPI.shopShown)
			FPI.UpdateConsumableDisplay();
		times.lastDoubleMoneyUpdate = times.now;

		// This fires once, because the next call returns early when time is no longer positive.
		if ((float)times.doubleMoneyTimeLeft <= 0)
			Master.caller.Call("DoubleMoneyFinished");
	}

	public static bool stopDoublemoneyDecrease = false;

	#region chest
	internal static void resetChest(){
		// This restarts the chest fill at zero.
		times.lastChestOpened = times.now;
	}
	public bool doNotNewSession;
	public bool fartherThanFirstScreen;
	void OnApplicationPause(bool paused){
		if (paused){
			UpdateTimeInside();
		}
	}
	#endregion
}
