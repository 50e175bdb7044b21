/*
 * Runs a single scene-level controller that holds most button handlers and the flow between the
 * title screen, the shop and hub, gameplay runs, the debrief, piñata rewards, chests and keys,
 * ads, settings, achievements and local notifications. Awake publishes the instance in inst and
 * subscribes to Master.caller events; Start sets up the clock, the missions and the language, and
 * opens the title screen unless a run is already in progress. Most screen changes go through
 * TransitTo, which runs the target action once the transition page calls back and then saves, or
 * reloads the save while keeping timers and settings, according to the saveMe, resetMe and
 * realReset flags. Ad offers share three callback fields: each offer fills them before ShowAd, and
 * afterAdCallback, afterAdCallbackFailed and NegativeSecondChance consume them. Persistent state
 * is always read and written through SaveObject.Get<T>() rather than cached, because
 * SaveObject.Load replaces those objects.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using Assets.SimpleAndroidNotifications;
using I2.Loc;
using DG.Tweening;
using UnityEngine.SocialPlatforms;
using CodeStage.AntiCheat.ObscuredTypes;

public class FPI : MonoBehaviour
{
	/// <summary>
	/// Created in the constructor, so it already exists before Awake runs.
	/// </summary>
	public Caller caller;
	/// <summary>
	/// Assigned in Awake; many handlers reach the controller through this static instead of a
	/// serialized reference.
	/// </summary>
	public static FPI inst;
	/// <summary>
	/// Created in Awake; offer handlers set loto.finishPinataCallback before a piñata starts, so
	/// that the next screen is chosen when it ends.
	/// </summary>
	public Loto loto;
	
	/// <summary>
	/// While true, TransitTo skips its save and GotoShopFromGameplay and ShowTabOpponents lock the
	/// UI to the opponent tutorial buttons.
	/// </summary>
	public bool firstOpponentTuto = false;
	
	/// <summary>
	/// Ad result callbacks: each offer sets all three before calling ShowAd, and a later offer
	/// overwrites the callbacks of an earlier one.
	/// </summary>
	public System.Action afterAdCallback0;
	public System.Action afterAdCallbackFailed0;
	/// <summary>
	/// Invoked without a null check by NegativeSecondChance, so it must be set before
	/// pop_secondChance can be dismissed.
	/// </summary>
	public System.Action afterAdUnavailable;

	/// <summary>
	/// Settings.language stores an index into this array, so entries must keep their order. Entries
	/// are also compared with Application.systemLanguage names, appended to "btChangeLanguage" to
	/// find settings buttons, and passed to LocalizationManager.CurrentLanguage.
	/// </summary>
	string [] languages = {"English", "French", "Italian (Italy)", "Portuguese (Brazil)", "Spanish (Castilian)", "German (Germany)", "Russian", "Japanese", "Korean", "Chinese (Traditional)", "Chinese (Simplified)"};

	/// <summary>
	/// Keyed by the same mission ids that StartMissions creates.
	/// </summary>
	Dictionary<string, string> iosAchievementsDictionairy = new Dictionary<string, string>
	{{"achiev_01_title","01_FirstPinata"},
	{"achiev_02_title","02_NewLaunchador"},
	{"achiev_03_title","03_ThreeLaunchadores"},
	{"achiev_04_title","04_100GummyBomb"},
	{"achiev_05_title","05_AllLittleBuddies"},
	{"achiev_06_title","06_CottonCandy"},
	{"achiev_07_title","07_AllOpponentsDefeated"},
	{"achiev_08_title","08_CookingBook"},
	{"achiev_09_title","09_MixTheFlavours"},
	{"achiev_10_title","10_FirstRecipe"},
	{"achiev_11_title","11_SmallBuddyBought"},
	{"achiev_12_title","12_BuffedOut"},
	{"achiev_13_title","13_BunkerBomb"},
	{"achiev_14_title","14_CakeEater"}
	};
	
	public Dictionary<string, string> iosLeaderboardDictionairy = new Dictionary<string, string>
	{
		{"leaderboard_01", "01_LB_BestDistances"}
	};
	
	/// <summary>
	/// OnAchievement2 translates a mission id to a Social id through this map; a mission id with no
	/// entry here makes the indexer throw KeyNotFoundException.
	/// </summary>
	Dictionary<string, string> androidAchievementsDictionairy = new Dictionary<string, string>{
      {"achiev_01_title", "ANDROID_ACHIEVEMENT_ID_01"},
      {"achiev_02_title", "ANDROID_ACHIEVEMENT_ID_02"},
      {"achiev_03_title", "ANDROID_ACHIEVEMENT_ID_03"},
      {"achiev_04_title", "ANDROID_ACHIEVEMENT_ID_04"},
      {"achiev_05_title", "ANDROID_ACHIEVEMENT_ID_05"},
      {"achiev_06_title", "ANDROID_ACHIEVEMENT_ID_06"},
      {"achiev_07_title", "ANDROID_ACHIEVEMENT_ID_07"},
      {"achiev_08_title", "ANDROID_ACHIEVEMENT_ID_08"},
      {"achiev_09_title", "ANDROID_ACHIEVEMENT_ID_09"},
      {"achiev_10_title", "ANDROID_ACHIEVEMENT_ID_10"},
      {"achiev_11_title", "ANDROID_ACHIEVEMENT_ID_11"},
      {"achiev_12_title", "ANDROID_ACHIEVEMENT_ID_12"},
      {"achiev_13_title", "ANDROID_ACHIEVEMENT_ID_13"},
      {"achiev_14_title", "ANDROID_ACHIEVEMENT_ID_14"}};

	public Dictionary<string, string> androidLeaderboardDictionairy = new Dictionary<string, string>{
		{"leaderboard_01", "ANDROID_LEADERBOARD_ID_01"}
	};
	
	
	
	/// <summary>
	/// Becomes true in Start when a run is already in progress, or in the action of
	/// GotoTitleScreen; GetXPinatas only opens a piñata at once when it is true.
	/// </summary>
	public bool ready = false;
	
	/// <summary>
	/// Set by GetXPinatas and consumed by the next DecideNextDebriefScreen call, which clears it
	/// and returns without acting.
	/// </summary>
	public bool blockNextDebrief = false; //when being attacked by launcha or gummy bomb

	/// <summary>
	/// While the window has no focus, the method stores itself as
	/// KongregateGameObject.nextFocusCallback and returns, so the reward runs once focus comes back
	/// instead of being lost.
	/// </summary>
	public void afterAdCallback()
	{
		if(!KongregateGameObject.focused)
		{
			KongregateGameObject.nextFocusCallback = afterAdCallback;
			return;
		}
		
		RealTimeClock.stopDoublemoneyDecrease = false; //#862
		if(afterAdCallback0 != null) afterAdCallback0();
	}
	
	/// <summary>
	/// Same deferral as afterAdCallback, used for the failure path.
	/// </summary>
	public void afterAdCallbackFailed()
	{
		if(!KongregateGameObject.focused)
		{
			KongregateGameObject.nextFocusCallback = afterAdCallbackFailed;
			return;
		}
		RealTimeClock.stopDoublemoneyDecrease = false;
		if(afterAdCallbackFailed0 != null) afterAdCallbackFailed0();
			
	}

	
	public static string PlayFabId;
	
	static ShopItemExtension _shopItemExtension;
	
	public long previousGold;
	/// <summary>
	/// Static flag: when true, the next TransitTo saves (unless the opponent tutorial is active).
	/// TransitTo clears it after every transition.
	/// </summary>
	public static bool saveMe;
	/// <summary>
	/// Makes the next TransitTo reload the save and discard unsaved progress, while it keeps
	/// timers, settings, willDoubleMoney and, unless realReset is set, the consumable counts.
	/// </summary>
	public bool resetMe;
	/// <summary>
	/// One-shot ×2 on the next chest collection in GetChestMoney2, which clears it.
	/// </summary>
	public bool doubleChest;
	bool wasCanControl;
	bool showNotifPushPopup;


	public FPI()
	{
		caller = new Caller();
	}



	/// <summary>
	/// Progress stores each Vector2 as two parallel float lists. The getter pairs them by index and
	/// needs bonusPercentAppear2 to be at least as long as bonusPercentAppear1. The setter rebuilds
	/// both lists from scratch; for example [(0.2,0.5),(0.1,0.3)] becomes [0.2,0.1] and [0.5,0.3],
	/// and an empty list clears both.
	/// </summary>
	public static List<Vector2> bonusPercentAppear
	{
		get{
			List<Vector2> ret = new List<Vector2>();
			int n = SaveObject.Get<Progress>().bonusPercentAppear1.Count;
			int i=-1;
			while(++i<n)
			{
				ret.Add(new Vector2(SaveObject.Get<Progress>().bonusPercentAppear1[i], SaveObject.Get<Progress>().bonusPercentAppear2[i]));
			}
			return ret;
		}
		set
		{
			List<Vector2> l_vcAppear = value;
			SaveObject.Get<Progress>().bonusPercentAppear1 = new List<float>();
			SaveObject.Get<Progress>().bonusPercentAppear2 = new List<float>();
			int n = l_vcAppear.Count;
			int i=-1;
			while(++i<n)
			{
				SaveObject.Get<Progress>().bonusPercentAppear1.Add(l_vcAppear[i].x);
				SaveObject.Get<Progress>().bonusPercentAppear2.Add(l_vcAppear[i].y);
			}
		}
	}

	/// <summary>
	/// Order matters here: inst is set and Master.MandatoryInitialize runs before any
	/// Master.caller.Listen call, and the refresh callback is registered before audio volumes are
	/// first applied.
	/// </summary>
	void Awake () 
	{
		string testString = ("com.kongregate.mobile.burritobison3.google.t05_adaway_flash");
		testString = testString.Substring (testString.LastIndexOf (".") + 1);

		inst = this;
		loto = new Loto();	

		Master.MandatoryInitialize();

		Master.caller.Listen("PauseGame", OnPauseGame);
		Master.caller.Listen("ResumeGame", OnResumeGame);
		Master.caller.Listen("endGameplay", OnEndGameplay);
		
		SaveObject.SetRefreshCallback(OnSaveRefresh);
		Master.caller.Listen("updateNewPurchase", OnPurchase);
		Master.caller.Listen("AudioReady", OnAudioReady);
		

		// Registers cheatmetoday to run on every PuppetMaster update under the "cheat" key.
		PuppetMaster.SetUpdate(cheatmetoday, "cheat");
		
		// Applies volumes directly as well, in case audio was ready before the AudioReady listener
		// existed; an exception here is swallowed.
		try
		{
			OnAudioReady();//for when the game hard reset
		}
		catch
		{}

		
	}

	/// <summary>
	/// While C, H, E, A and T are all held, each update adds 1000 gold and then a tenth of the new
	/// total: 9000 becomes 10000 and then 11000. OnSaveRefresh then broadcasts the change to the
	/// UI.
	/// </summary>
	void cheatmetoday()
	{
		if(Input.GetKey(KeyCode.C) && Input.GetKey(KeyCode.H) && Input.GetKey(KeyCode.E) && Input.GetKey(KeyCode.A)  && Input.GetKey(KeyCode.T))
		{
			SaveObject.Get<Progress>().golds += 1000;
			SaveObject.Get<Progress>().golds += SaveObject.Get<Progress>().golds/10;
			OnSaveRefresh();
		}
	}


	
	void OnAudioReady()
	{
		SetVolumes();
	}
	
	/// <summary>
	/// Pushes the saved slider values into the master SFX and BGM categories; any exception, such
	/// as audio not being set up yet, is ignored.
	/// </summary>
	void SetVolumes()
	{
		try
		{
			AudioController.SetCategoryVolume("SFXMaster", SaveObject.Get<Settings>().SFXVol);
			AudioController.SetCategoryVolume("BGMMaster", SaveObject.Get<Settings>().BGMVol);

		}
		catch
		{}
	}
	
	void OnPurchase()
	{
		UI.GetPage("sc_newSale").Hide();
	}
	
	/// <summary>
	/// Detects the language again when none is stored (-1), when the stored index is outside
	/// languages, or when forced. Array.IndexOf returns -1 for a system language name that is not
	/// in the array, and Max(0, …) turns that into index 0. A system language of French gives 1.
	/// </summary>
	void StartLanguage(bool force = false)
	{
		if(SaveObject.Get<Settings>().language == -1 || SaveObject.Get<Settings>().language >= languages.Length || force)
		{
			SaveObject.Get<Settings>().language = Mathf.Max(0, System.Array.IndexOf(languages, Application.systemLanguage.ToString()));//auto detect
		}
		SetLanguage();
	}
	
	
	/// <summary>
	/// The clock is initialized before the TimeHasPassed listener is added. When no run is in
	/// progress the title flow starts and the game state is set to pause; otherwise the controller
	/// is marked ready at once.
	/// </summary>
	void Start()
	{
		RealTimeClock.Initialize();
		
		Master.caller.Listen("TimeHasPassed", OnTimeHasPassed);
		PuppetMaster.WaitToDo(GameHelper.SetupAdSpawnTime, 10);

		if(!Master.ingame)
		{
			NormalStart();
			PuppetMaster.gameState = GameState.pause;
		}
		else
		{
			ready = true;
		}
		
		StartMissions();
		UI.PreloadPage("sc_achievements");
		
		MissionMaster.startMissions();
		
		
		StartDoubleCashVerify();
		
		StartLanguage();
		SetPushNotificationsOnStart();
		IsRestorePurchasesButtonRequired();

		Master.caller.Listen("updateUpgradeChest", ShowChestKeyStats);
	}
	
	/// <summary>
	/// When true, the next TransitTo runs its action immediately with no transition page. Only
	/// OnTimeHasPassed sets it, and TransitTo clears it.
	/// </summary>
	bool immediate = false;
	/// <summary>
	/// When set together with resetMe, the reload in TransitTo also drops the consumable counts
	/// instead of restoring them.
	/// </summary>
	public bool realReset = false;
	/// <summary>
	/// Forces an immediate return to the title screen with a full reload: saveMe is cleared so that
	/// the reset branch of TransitTo runs instead of a save.
	/// </summary>
	void OnTimeHasPassed()
	{
		resetMe = realReset = true;
		immediate = true;
		saveMe = false;
		NormalStart();
		
	}
	
	void StartDoubleCashVerify()
	{
		Master.caller.Listen("", OnBeginDoubleCash);
		Master.caller.Listen("", OnEndDoubleCash);
	}

	void OnEndDoubleCash()
	{
	}

	void OnBeginDoubleCash()
	{
	}
	
	/// <summary>
	/// Each Mission2 takes an achievement id, a stat key and a target: m13 completes at 0.95, m8
	/// resets on "runEndResetTrigger", and m11 gets its progress from CheckShopBought. The local
	/// variables are not read afterwards. Every id needs a key in androidAchievementsDictionairy
	/// because OnAchievement2 looks it up there.
	/// </summary>
	void StartMissions()
	{
		Mission2 m = new Mission2("achiev_01_title", "pinataOpened", 1);
		Mission2 m1 = new Mission2("achiev_02_title", "numLaunchador", 1);
		Mission2 m2 = new Mission2("achiev_03_title", "numLaunchador", 2);
		Mission2 m3 = new Mission2("achiev_04_title", "killBombCarrier", 100);
		Mission2 m4 = new Mission2("achiev_05_title", "buddiesMet", 4);
		Mission2 m5 = new Mission2("achiev_06_title", "cottonCandyImpact", 1);
		Mission2 m6 = new Mission2("achiev_07_title", "opponentsDefeated", 5);
		Mission2 m7 = new Mission2("achiev_08_title", "storyCompleted", 1);
		Mission2 m8 = new Mission2("achiev_09_title", "mixTheFlavours", 6).SetResetTrigger("runEndResetTrigger");
		Mission2 m9 = new Mission2("achiev_10_title", "recipeUnlocked", 1);
		Mission2 m10 = new Mission2("achiev_11_title", "buddiesLaunch", 1);
		Mission2 m11 = new Mission2("achiev_12_title", "buffedOut", 1).SetCheck(CheckShopBought);
		Mission2 m12 = new Mission2("achiev_13_title", "chiliBunkerPortal", 1);
		Mission2 m13 = new Mission2("achiev_14_title", "cakeEaten", 0.95f);

		MissionMaster2.StartWithLoadedLists(SaveObject.Get<MissionSave>().activeMissions, null, null);
		MissionMaster2.UpdateAchievementCallback = OnAchievement2;
	}
	
	/// <summary>
	/// Sums the Vector2 that every "checkBoughtAdvancement" listener returns and sets progress to
	/// x/y. For example, replies (2,5) and (3,5) give (5,10), so progress is 0.5.
	/// </summary>
	void CheckShopBought(Mission2 mission)
	{
        Vector2[] advancements = Master.caller.Echo<Vector2>("checkBoughtAdvancement");
		Vector2 total = new Vector2();
		int n = advancements.Length;
		while(n-- >0 )
		{
			total += advancements[n];
		}
		
		mission.progress = total.x / total.y;
	}
	
	/// <summary>
	/// Reports the mission's progressPercent under its mapped id each time MissionMaster2 signals
	/// an update.
	/// </summary>
	void OnAchievement2(Mission2Data data)
	{
				Debug.Log ("Achievement Update " + data.id + " " + data.progress);
				Social.ReportProgress (androidAchievementsDictionairy [data.id], MissionMaster2.Get (data.id).progressPercent, AchievementReported);
	}
	
	void AchievementReported(bool success)
	{
		Debug.Log("Just awarded this achievment: " + success);
	}


	/// <summary>
	/// Opens the title screen through a transition and starts the gameplay music after a delay of
	/// 2.
	/// </summary>
	void NormalStart()
	{
		GotoTitleScreen();
		
		PuppetMaster.WaitToDo(()=>
		{                                                                      
			AudioController.PlayMusic("gameplay1");
		},2);
	}
	
	/// <summary>
	/// Marks the clock as having gone past the first screen, then destroys the hidden title item.
	/// </summary>
	public void OnHideTitleScreen(UIItem itm)
	{
		RealTimeClock.instance.fartherThanFirstScreen = true;
		Destroy(itm.gameObject);
	}
	
	public void OnShowTitleScreen(UIItem itm)
	{
		UI.Get<Localize>("text_to_play").SetTerm("button start touch", null);
	}
	
	/// <summary>
	/// Runs whenever SaveObject refreshes, and also after the cheat keys. It patches the loaded
	/// progress and broadcasts the events that make the UI reread the save. It then applies the
	/// language, version check and volumes again, because a new save can change all three.
	/// </summary>
	void OnSaveRefresh()
	{
		SaveObject.Get<Progress>().PatchForWebGLFuck();
		
		Master.caller.Call("SaveUpdated");
		Master.caller.Call("UpdateHasDoubleChestStatus");
		Master.caller.Call("SuperPinataStateChanged");
		Master.caller.Call("shopUpdated");
		KongregateGameObject.instance.OnUserChanged(true);
		
		StartLanguage();
		CheckIfLatestVersion();
		
		SetVolumes();
	}
	
	/// <summary>
	/// When the saved version differs from Master.version, it stores the new version and clears
	/// both bonus-appearance lists through the bonusPercentAppear setter.
	/// </summary>
	void CheckIfLatestVersion()// for bonus appearance reset
	{
		if(SaveObject.Get<KongStats>().version != Master.version)// update achieved
		{
			SaveObject.Get<KongStats>().version = Master.version;
			bonusPercentAppear = new List<Vector2>();
		}
	}
	
	void OnEndGameplay()
	{
		UI.GetPage("sc_debrief").Hide(true);
		UI.HideGroup("hud", true);
		UI.HideGroup("pauseHud", true);
		UI.HideGroup("battleGroup", true);
		UI.GetPage("bossHealth").Hide(true);
		UI.GetPage("hud_debriefCash").Hide(true);
	}
	
	/// <summary>
	/// Lowers BGM to 0.33 and pauses every SFX object playing at that moment. The list is kept so
	/// that OnResumeGame unpauses exactly those objects.
	/// </summary>
	void OnPauseGame()//this is called by GAME ONLY
	{
		UI.GetPage("sc_pause").Show();
		
		AudioController.SetCategoryVolume("BGM", 0.33f);
		pausedAudios = AudioController.GetPlayingAudioObjectsInCategory("SFX");
		
		int n = pausedAudios.Count;
		while(n-->0)pausedAudios[n].Pause();
	}

	/// <summary>
	/// Expects OnPauseGame to have run first, since pausedAudios is only assigned there.
	/// </summary>
	void OnResumeGame()
	{
		UI.GetPage("sc_pause").Hide();

		AudioController.SetCategoryVolume("BGM", 1f);
		int n = pausedAudios.Count;
		while(n-->0)pausedAudios[n].Unpause();
	}
	
	/// <summary>
	/// On first launch it moves to the opening comic strip and preloads the shop; otherwise it goes
	/// to the hub. Music is stopped only when no transition page is already showing.
	/// </summary>
	public void TitleScreenStart(UIItem itm)
	{		
		
		if(SaveObject.Get <Progress> ().firstLaunch)
		{
			if(transitionAvailable)AudioController.StopMusic();
			
			TransitTo(()=>
			{
				UI.PreloadPage("sc_shop");
				
				AudioController.PlayMusic("shop");
				
				UI.GetPage("comicStrip_begin1").Show(true);
				UI.GetPage("sc_titleScreen").Hide();

			});
		}
		else
		{
			if(transitionAvailable)AudioController.StopMusic();
			
			TransitTo(GoToHub);
		}		
	}
	
	/// <summary>
	/// Shows the background and the shop immediately and refreshes the recipe counters.
	/// </summary>
	void GoToHub()
	{				
		AudioController.PlayMusic("shop");
		
		UI.GetPage("sc_mainBG").Show();
		UI.GetPage("sc_shop").Show(true);

		UpdateRecipeNumber();
	}
	
	
	public void GetGameInventory(UIItem itm)
	{
		KongregateGameObject.instance.GetGameInventoryMobile();
		Master.caller.Call("changedBuyWithMoneySectionImmediate");
	}
	
	/// <summary>
	/// The action runs inside afterPortalDisappears: control is re-enabled after a delay of 30,
	/// then act runs, then the rift bookkeeping, then either a save or a reload. The reset flags
	/// are cleared in every case, so each flag affects one transition only.
	/// </summary>
	public void TransitTo(System.Action act)
	{
		System.Action afterPortalDisappears = ()=>
		{
			
			PuppetMaster.WaitToDo(() =>
			                      {
				UIControl.canControl = true;
			}, 30
			);
			                      
			act();
			
			// The rift counter advances and this run's distance is added to the cumulative best.
			// Two distinct colors are then drawn: Random.Range(5, 14) on ints gives 5 to 13, and
			// the loop draws again until the second differs from the first.
			if(resetRiftDistance)
			{
				SaveObject.Get<Progress>().rift ++;
				SaveObject.Get<Progress>().bestDistanceCumulated += inst.totalDistance;
				resetRiftDistance = false;
				
				SaveObject.Get<Progress>().riftGummyColor1 = UnityEngine.Random.Range(5, 14);
				do
				{
					SaveObject.Get<Progress>().riftGummyColor2 = UnityEngine.Random.Range(5, 14);
				}
				while(SaveObject.Get<Progress>().riftGummyColor1 == SaveObject.Get<Progress>().riftGummyColor2);
			}
			
			// A save takes priority over a reset. While the opponent tutorial is active, saveMe
			// alone neither saves nor resets, unless resetMe is also set.
			if(saveMe && !firstOpponentTuto) SaveObject.Save();
			else 
			if(resetMe)
			{
				RealTimeClock.instance.doNotNewSession = true;

				// Values are copied before SaveObject.Load because the objects that Get returns
				// are replaced. After the reload they are fetched again and the copies written
				// back. Gold and unlocks from the unsaved run are discarded, while timers, sale
				// state, settings and willDoubleMoney survive.
				Progress prog = SaveObject.Get<Progress>();
				Times times = SaveObject.Get<Times>();
				Settings sett = SaveObject.Get<Settings>();
				
				//save all data needed
				ObscuredInt numTaco = prog.paparazziPepper;
				ObscuredInt numSal = prog.fuelFajita;
				ObscuredInt numChili = prog.chiliBomb;
				
				float now=times.now;
				float ad=times.adTime;
				float ab=times.adBias;
				float lc=times.lastChestUpdate;
				float ld=times.lastDoubleMoneyUpdate;
				float dt=times.doubleMoneyTimeLeft;
				float lco=times.lastChestOpened;
				float lpi=times.lastPinataTick;
				float ns=times.nextSale;
				float lns=times.lastNextSaleUpdate;
				float saf=times.saleFinish;
				float lsf=times.lastSaleFinishUpdate;
				float ltt=times.lastTotalTimeUpdate;
				bool is_=times.inSale;
				
				
				int qua = sett.quality;
				int lan = sett.language;
				float sfv = sett.SFXVol;
				float bvm = sett.BGMVol;
				float adt = times.addedTime;
				
				int will = prog.willDoubleMoney;
				
				SaveObject.Load(); //then reload save (reseting timer, chests, and shop)
				
				//restore the data
				prog = SaveObject.Get<Progress>();
				times = SaveObject.Get<Times>();
				sett = SaveObject.Get<Settings>();
				
				prog.willDoubleMoney = will;
				
				times.lastTotalTimeUpdate = ltt;
				times.inSale = is_;
				times.lastSaleFinishUpdate = lsf;
				times.saleFinish = saf;
				times.lastPinataTick = lpi;
				times.lastNextSaleUpdate = lns;
				times.nextSale = ns;
				times.lastChestOpened = lco;
				times.doubleMoneyTimeLeft = dt;
				times.lastDoubleMoneyUpdate = ld;
				times.lastChestUpdate = lc;
				times.adBias = ab;
				times.adTime = ad;
				times.now = now;
				
				times.addedTime = adt;
				
				
				sett.quality = qua;
				sett.language = lan;
				sett.SFXVol = sfv;
				sett.BGMVol = bvm;
				
				// Consumables are restored only on a soft reset such as leaving from pause;
				// OnTimeHasPassed sets realReset, so its reset keeps the reloaded counts.
				if(!realReset){
					prog.paparazziPepper = numTaco;
					prog.fuelFajita = numSal;
					prog.chiliBomb = numChili;
				}
			}
			
			realReset = resetMe = false;
			saveMe = false;
		};
		
		// With immediate set, the action runs in the same call and no transition is shown.
		// Otherwise control is locked, unless the transition page is already shown, and the
		// Transition component calls afterPortalDisappears back.
		if(immediate)
		{
			afterPortalDisappears();
			immediate = false;
		}
		else
		{
			if(!UI.GetPage("Transition").isShown)UIControl.canControl = false;
			UI.Get<Transition>("Transition").TransitTo(afterPortalDisappears);
		}
	}

	/// <summary>
	/// True while the transition page is not shown.
	/// </summary>
	public bool transitionAvailable{get{return !UI.Get<Transition>("Transition").isShown;}}
	
	public void GotoShopT(UIItem itm = null)
	{
		
	}
	
	/// <summary>
	/// The screen-building work runs after the transition: it hides everything, ends any session
	/// still in progress, shows the title and restores BGM. When purchased piñatas are pending (nP
	/// or nSP above 0), control is locked for 10 and then a piñata opens. It is a super piñata only
	/// when no normal piñatas remain.
	/// </summary>
	public void GotoTitleScreen(UIItem itm = null)
	{
		RealTimeClock.instance.fartherThanFirstScreen = false;

		TransitTo(()=>
		{
			ready = true;
						
			UI.caller.Call("hideEverything");
			
			if(GameMaster.ingame) GameMaster.EndSession();
			
			AudioController.PlayMusic("gameplay1");
			
			UI.GetPage("sc_titleScreen").Show();
			Master.caller.Call("Transition");
			
			
			AudioController.SetCategoryVolume("BGM", 1f);
			
			if(SaveObject.Get<KongStats>().nP>0||SaveObject.Get<KongStats>().nSP>0)
			{
				UIControl.canControl = false;
				
				PuppetMaster.WaitToDo(()=>
				{
					UIControl.canControl = true;
					
					if(SaveObject.Get<KongStats>().nP<=0)
					{
						BeginPinataBought(true);
					}
					else
					{
						BeginPinataBought(false);
					}
				},10);
			}
			
			
		});
	}
	
	public void UpdateShop(UIItem itm = null)
	{
		Master.caller.Call("shopUpdated");
	}
	
	/// <summary>
	/// Found lazily under sc_shop and cached. Unity's overloaded bool conversion also repeats the
	/// lookup after the cached component has been destroyed.
	/// </summary>
	public static ShopItemExtension shopItemExtension
	{
		get
		{
			if(_shopItemExtension) return _shopItemExtension;
			return _shopItemExtension = UI.GetPage("sc_shop").GetComponentInChildren<ShopItemExtension>();
		}
	}

	public void PlayGame(UIItem itm = null)
	{
		AudioController.StopMusic();
		
		TransitTo(()=>
		{

			GameMaster.BeginSession ();
		});
	}


	public void CallPause(UIItem itm)
	{
		GameMaster.Pause();
	}
	
	public void ResumeGame(UIItem itm)
	{
		GameMaster.Resume();
	}
	
	/// <summary>
	/// During the debrief the first press only finishes the debrief; a second press restarts the
	/// run.
	/// </summary>
	public void RestartGameInDebrief(UIItem itm)
	{
		if(Debrief.inst.InDebrief) Debrief.inst.FinishDebrief();
		else RestartGame(itm);
	}
	
	public void RestartGame(UIItem itm)
	{
		TransitTo(GameMaster.Restart);
	}
	
	
	
	public void EndGame(UIItem itm = null)
	{
		GameMaster.EndSession();
	}


	List<AudioObject> pausedAudios;


	
	/// <summary>
	/// Setting resetMe makes the transition reload the save, so an abandoned run's unsaved progress
	/// is lost while consumables are kept.
	/// </summary>
	public void GotoShopFromPause(UIItem itm)
	{
		resetMe = true;
		AudioController.StopMusic();
		TransitTo(GotoShopFromGameplayT);
	}
	
	public void GotoShopFromGameplay(UIItem itm)
	{
		if(!inst.firstOpponentTuto)
		{
			TransitTo(GotoShopFromGameplayT);
		}
		else
		{
			TransitTo(GotoShopFromGameplayTuto);
		}
	}
	
	/// <summary>
	/// Runs the normal shop entry, then points at the opponent tab and disables every other button
	/// so the tutorial can only go there.
	/// </summary>
	void GotoShopFromGameplayTuto()
	{
		AudioController.PlayMusic("shop");
		GotoShopFromGameplayT();
		UI.PointTo("tabOpponent", pointer);
		UIButton.DisableAllBut("tabOpponent");
	}
	
	void GotoShopFromGameplayT()
	{
		AudioController.PlayMusic("shop");
		
		EndGame();
		UI.GetPage("sc_mainBG").Show();
		UI.GetPage("sc_shop").Show(true);
	}

	
	public void SelectMe(UIItem itm)
	{
		Debug.Log("select me "+itm);
	}
	
	public void UnSelectMe(UIItem itm)
	{
		Debug.Log("unselect me "+itm);
	}
	
	
	internal void ShowDebrief()
	{
		UI.GetPage("sc_debrief").Show();
	}
	
	public void OnShowDebrief(UIItem itm)
	{
		Debrief.inst.OnShowDebrief();
	}
	
	
	public void ShowShopMain(UIItem itm)
	{
		UI.GetPage("mainShop").Show();
	}

	public void ShowShopMainInstant(UIItem itm)
	{
		UI.GetPage("mainShop").Show(true);
	}


	public void ShowShopEnemies(UIItem itm)
	{
		UI.GetPage("enemyShop").Show();
	}
	
	public static bool shopShown = false;
	
	/// <summary>
	/// Refreshes consumables, shop, keys, the double-money timer and the recipe display each time
	/// the shop opens, and restores BGM to full volume after a pause or flash sale lowered it.
	/// </summary>
	public void OnShowShop(UIItem itm)
	{
		shopShown = true;
		UpdateConsumableDisplay ();
		
		UpdateShop();
		ShowChestKeyStats();
		
		Loto.BeginTwiceMoneyForRealReal();
		RealTimeClock.instance.UpdateTimeInside();
		UpdateRecipeNumber ();
		UpdateRecipeButton ();
		AudioController.SetCategoryVolume("BGM", 1f);
	}

	void UpdateRecipeButton ()
	{
		if(SaveObject.Get<Progress>().reachedBag)
		{
			UI.Get ("recipeSectionLocked").gameObject.SetActive (false);
			UI.Get ("recipeSection").gameObject.SetActive (true);
		}
		else 
		{
			UI.Get ("recipeSectionLocked").gameObject.SetActive (true);
			UI.Get ("recipeSection").gameObject.SetActive (false);
		}

	}
	
	public void showComicStripBegin2(UIItem itm)
	{
		AudioController.Play("BB3_SFX_Comic_Page_Flip");
		UI.GetPage("comicStrip_begin2").Show();
	}
	
	public void showComicStripBegin3(UIItem itm)
	{
		AudioController.Play("BB3_SFX_Comic_Page_Flip");
		UI.GetPage("comicStrip_begin3").Show();
	}
	
	public void showComicStripEnd2(UIItem itm)
	{
		AudioController.Play("BB3_SFX_Comic_Page_Flip");
		UI.GetPage("comicStrip_end2").Show();
	}
	
	public void endComicEnd(UIItem itm)
	{
		RestartGame(itm);
	}

	public void OnHideShop(UIItem itm)
	{
		shopShown = false;
	}
	
	public void CallNewChar(UIItem itm)
	{
		GameHelper.instance.CallNewChar();
	}
	
	public void ShowTabConsumables(UIItem itm)
	{
		UI.GetPage("consumableShop").Show();
	}

	public void HideMe2(UIItem itm)
	{
	}
	
	/// <summary>
	/// Ignored while a piñata is on screen or when there is no item; otherwise it hides the nearest
	/// UIPage above the item.
	/// </summary>
	public void HideMe(UIItem itm)
	{
		if(Loto.pinataShown)return;//block that
		if(itm==null)
		{
			return;
		}
		
		itm.GetComponentInParent<UIPage>().Hide();
	}



	public void Flash()
	{
		UI.GetPage("WhiteFlash").Show(false, true);
	}

	public void ShowAd(UIItem itm = null)
	{
		UI.HideGroup("hud");
		KongregateGameObject.instance.ShowAd(0);
	}

	/// <summary>
	/// Shows the ad with argument 3 and closes the second-chance popup. If nothing else intervenes,
	/// NoAdAvailable runs after a delay of 60 under the "noAdLa" key.
	/// </summary>
	public void JustShowAd(UIItem itm = null)
	{
		KongregateGameObject.instance.ShowAd(3);
		UI.GetPage("pop_secondChance").Hide();
		PuppetMaster.WaitToDo(NoAdAvailable, 60, "noAdLa");
	}
	
	/// <summary>
	/// All three callbacks are assigned before ShowAd. The piñata-finish callback is assigned after
	/// ShowAd returns, so that it returns to the title screen when the piñata ends.
	/// </summary>
	public void ShowAdTest(UIItem itm = null)
	{
		afterAdCallback0 = ()=>
		{
			ShowPinata2();
		};
		
		inst.afterAdUnavailable = ()=>
		{
			inst.NoPinata(null);
		};
		
		afterAdCallbackFailed0 = ()=>
		{
			AdFailed();
		};
		ShowAd();
			loto.finishPinataCallback = ()=>
			{
				GotoTitleScreen();
			};
		
	}
	
	/// <summary>
	/// When ads are unavailable it reports that after a delay of 3; otherwise it offers the second
	/// chance again after the same delay.
	/// </summary>
	public void AdFailed()
	{
		UI.GetPage("FocusLost").Hide();
		
		if(!KongregateGameObject.adsAvailable)
		{
			PuppetMaster.WaitToDo(NoAdAvailable,3);
		}
		else PuppetMaster.WaitToDo(()=>{UI.GetPage("pop_secondChance").Show(false, true);},3);
	}
	
	public void NoAdAvailable()
	{
		UI.GetPage("pop_secondChance").Hide();
		UI.GetPage("pop_noAdavailable").Show();
	}
	
	
	
	public void ShowPinataAfter(UIItem itm = null)
	{
		ShowPinata(itm);
		HideMe(itm);
	}

	/// <summary>
	/// A super piñata is used when requested or when KongStats.sp is set, even if a normal one was
	/// requested.
	/// </summary>
	public void BeginPinataBought(bool isSuper)
	{
		PinataPage.isSuper = isSuper || SaveObject.Get<KongStats>().sp;
		UI.Get<PinataPage>("pop_getPinata").ShowPinataDirect();
	}
	
	public void BeginPinata(UIItem itm)
	{
		loto.BeginPinata(false);
	}	
	
	public void BeginSuperPinata(UIItem itm)
	{
		loto.BeginPinata(true);
	}

	public void HitPinata(UIItem itm)
	{
		loto.HitPinata();
	}

	public void PressFinishPinataButton(UIItem itm)
	{
		loto.FinishFinishPinata();
		
		UI.Get<PinataPage>("pop_getPinata").FinishedPinata();
	}

	internal void ChestMax()
	{
		UI.Get("fullClip").gameObject.SetActive(true);
	}
	
	public void GetChestMoney(UIItem itm)
	{
		Master.caller.Call("openChests");
		UI.GetPage("pop_getChest").Hide();
		UI.GetPage("pop_secondChance").Hide();
	}
	
	/// <summary>
	/// Chest gold is capped at RealTimeClock.chestMax and rounded. It is doubled once by
	/// doubleChest, which is consumed, and doubled again by KongStats.bc, so the factor is 1, 2 or
	/// 4. For example, 1234.6 with both doublings gives 1235 × 4 = 4940, which is added to golds
	/// and to the earnings stat before the chest is emptied and the game saved.
	/// </summary>
	public void GetChestMoney2(UIItem itm)
	{
		SaveObject.Get<Times>().lastChestUpdate= SaveObject.Get<Times>().now;
		if(SaveObject.Get<Progress>().goldsInChest >= RealTimeClock.chestMax)
		{
			SaveObject.Get<Progress>().goldsInChest = RealTimeClock.chestMax;
		}
		int bonus = 1;
		
		if(doubleChest)
		{
			bonus*=2;
			doubleChest = false;
		}
		
		if(SaveObject.Get<KongStats>().bc)
		{
			bonus*=2;
		}
		
		long addMoney = Mathf.RoundToInt(SaveObject.Get<Progress>().goldsInChest) * bonus;
		SaveObject.Get<Progress>().golds += addMoney;
		SaveObject.Get<KongStats>().earn += addMoney;//#hit
		
		SaveObject.Get<Progress>().goldsInChest = 0;
		RealTimeClock.resetChest();
		
		UpdateChestMoney();
		
		UI.Get("fullClip").gameObject.SetActive(false);
		Master.caller.Call("shopUpdated");
		Master.caller.Call("ResetChests");
		
		// A chest upgrade held back while gold was waiting is applied after collection.
		if(onUpgradeChest)
		{
			UpgradeChest2();
		}
		
		SaveObject.Get<KongStats>().numCollectedChests++;
		SaveObject.Save();
	}
		
	public void UpdateChestMoney()
	{
		Master.caller.Call("UpdateChestMoney");
	}
	
	/// <summary>
	/// At chest level 1 or below, the chest page is replaced by a popup: the unlock popup when
	/// enough keys are held, otherwise the need-more-keys popup.
	/// </summary>
	public void ShowChest(UIItem itm)
	{
		if(SaveObject.Get<Progress>().chestLevel <= 1)
		{
			if(ChestCanBeUpgraded())
			{
				UI.GetPage("pop_chestUnlockFirst").Show();
			}
			else
			{
				UI.GetPage("pop_chestNeedMoreKeys").Show();
			}
		}
		else
		{
			UI.GetPage("sc_chest").Show();
		}
	}
	
	public void UnlockFirstChest(UIItem itm)
	{
		UpgradeChest(itm);
		SaveObject.Save();
		HideMe(itm);
	}
	
	public void ShowAchievements(UIItem itm)
	{
		UI.GetPage("sc_achievements").Show();
	}

	public void ShowTabOpponents(UIItem itm)
	{
		UI.GetPage("opponentShop").Show();
		
		if(inst.firstOpponentTuto)
		{
			UI.PointTo(GameObject.Find("Slot2").transform.FindChild("inside").gameObject, pointer);
			UIButton.DisableAllBut("OpponentUnknown1");
		}
	}
	
	public void RestartGameFromPause(UIItem itm)
	{
		resetMe = true;
		RestartGame(itm);
	}
	
	public void ResetGame(UIItem itm)
	{
		HideMe(itm);
		UI.GetPage("sc_settings").Hide();
		
		if(GameMaster.ingame) GameMaster.EndSession();
		GotoTitleScreen();
		
		SaveObject.NewGame();
	}
	
	internal void ShowTutoPopupStomp(UIItem itm = null)
	{
		UI.GetPage("pop_tutoStomp").Show();
		MainChar.instance.stompPoints = 100;
		SaveObject.Get<Progress>().firstLaunch = false;
		UI.ShowGroup("hud");
	}
	
	public void BeginStompListenForPopup(UIItem itm)
	{
		Inputs.RegisterControl(InputPhase.down, ControllerButton.Mouse0, 1, ClosePopupAndStomp, 15, 10);
	}
	
	void ClosePopupAndStomp()
	{
		Inputs.UnRegisterControl(InputPhase.down, ControllerButton.Mouse0, 1, ClosePopupAndStomp);
		
		UI.GetPage("pop_tutoStomp").Hide();
		UI.ShowGroup("pauseHud");
		
		if(!MainChar.instance.stomping)
		{
			MainChar.instance.stompPoints = 100;
			MainChar.instance.TryToStompOnInput();
			
			MainChar.instance.SlowMoInstant(0.2f, 10, 0.2f);
		}
	}
	
	public void OnPressKong(UIItem itm)
	{
		KongregateAPI.GetAPI().Mobile.OpenKongregateWindow();
	}

	public void ShowHiScores(UIItem itm)
	{
		KongregateAPI.GetAPI().Mobile.OpenKongregateWindow("high_scores");
	}
	
	public void OnShowChest(UIItem itm)
	{
		RealTimeClock.Initialize();
		RealTimeClock.seeingChest = true;
		RealTimeClock.instance.UpdateTimeInside();

		// Shows how many keys the next level needs beyond the current threshold, or 0 at the top
		// level.
		UI.Get<tk2dTextMesh>("NumToUpgrade").text = GetNumKeysTargetToShow().ToString();
	}
	
	public void OnHideChest(UIItem itm)
	{
		RealTimeClock.seeingChest = false;
	}
	
	
	/// <summary>
	/// With KongStats.na the doubled amount is granted without an ad. With no video available the
	/// normal amount is collected at once. Otherwise the player gets the choice popup.
	/// </summary>
	public void GetChestMoneyPop(UIItem itm)
	{
		if(SaveObject.Get<KongStats>().na)
		{
			doubleChest = true;
			GetChestMoney(null);
		}
		else if(!KongregateGameObject.instance.CheckIfVideoAvailable())
		{
			GetChestMoney(null);
		}
		else
		{
			UI.GetPage("pop_getChest").Show();
		}
	}
	
	/// <summary>
	/// A successful ad doubles the chest, a failure goes to AdFailed, and an unavailable ad still
	/// pays the normal amount.
	/// </summary>
	public void ChestTwiceAd(UIItem itm)
	{
		afterAdCallback0 = GetChestMoneyDoubleOnAd;
		
		afterAdCallbackFailed0 = ()=>
		{
			AdFailed();
		};
		
		afterAdUnavailable = ()=>
		{
			GetChestMoney(null);
		};
		
		
		ShowAd(null);
	}
	
	public void GetChestMoneyDoubleOnAd()
	{
		GetChestMoneyDouble(null);
		Dictionary<string, object> paramsT = new Dictionary<string, object>();
		paramsT.Add("reward", "Double chest money");
		paramsT.Add("ad_type", "Rewarded Video");
		paramsT.Add("context_of_offer", "Double chest offer");
		KongregateGameObject.AddEvent("ad_end", paramsT);
	}
	
	public void OnShowHub(UIItem itm)
	{
		UI.Get("showChestPoster").gameObject.SetActive(true);
		UI.Get("noChestPoster").gameObject.SetActive(false);
		
		UI.Get("showRecipePoster").gameObject.SetActive(SaveObject.Get<Progress>().reachedBag);
		UI.Get("noRecipePoster").gameObject.SetActive(!SaveObject.Get<Progress>().reachedBag);
		
		UpdateRecipeNumber();
	}
	
	/// <summary>
	/// Raises Times.adTime to at least a random value between 80 and 160, never lowering it, then
	/// collects with the doubling flag set.
	/// </summary>
	public void GetChestMoneyDouble(UIItem itm)
	{
		doubleChest = true;
		SaveObject.Get<KongStats>().adsWatchedChest++;
		SaveObject.Get<Times>().adTime = Mathf.Max(SaveObject.Get<Times>().adTime, UnityEngine.Random.Range(80f,160f));
		GetChestMoney(itm);
	}
	
	public void ShowConsumableBuy(UIItem itm)
	{
		UI.GetPage("pop_consumableBuy").Show();
	}
	
	public bool resetRiftDistance=false;
	public float totalDistance;
	
	public bool OnCooldown = false;
	/// <summary>
	/// Presses are ignored until a cooldown of 50 ends. The cooldown is scheduled on
	/// GameMaster.allPlaysPuppet with UpdatePhase.unscaled, then the saved portal state is flipped
	/// and the matching open or close is called.
	/// </summary>
	public void TogglePortal(UIItem itm)
	{
		if(OnCooldown) return;	
		
		
		OnCooldown = true;
		GameMaster.allPlaysPuppet.WaitToDo(() =>
		{
			OnCooldown = false;
		}, 50, null, UpdatePhase.unscaled);
		
		SaveObject.Get<Progress>().portalOpen = !SaveObject.Get<Progress>().portalOpen;
		
		if(SaveObject.Get<Progress>().portalOpen)GameHelper.instance.OpenPortal();
		else GameHelper.instance.ClosePortal();
	}
	
	/// <summary>
	/// Adds 1000 plus a tenth of the current gold: 5000 gold becomes 6500.
	/// </summary>
	public void AddCash(UIItem itm)
	{
		SaveObject.Get<Progress>().golds+=1000+SaveObject.Get<Progress>().golds/10;
		SaveObject.Refresh();
	}
	
	public void ShowPinataAskTest(UIItem itm = null)
	{
		UI.GetPage("sc_settings").Hide();
		GameMaster.playerStats.specialEvents.Add(SpecialEvent.Ad);
		MainChar.instance.SpawnPinataFairy();
	}

	/// <summary>
	/// With KongStats.na the piñata starts directly and the next debrief screen is chosen after a
	/// delay of 10 when it ends; otherwise the piñata offer popup is shown.
	/// </summary>
	public void ShowPinataAsk(UIItem itm = null)
	{
		if(SaveObject.Get<KongStats>().na)
		{
			inst.loto.finishPinataCallback = ()=>
			{
				PuppetMaster.WaitToDo(Debrief.inst.DecideNextDebriefScreen, 10);
			};
			inst.BeginPinataBought(false);
		}
		else
		{
			PinataPage.isSuper = SaveObject.Get<KongStats>().sp;
			
			UI.GetPage("pop_getPinata").Show();
		}
	}
	
	public void ShowPinata(UIItem itm)
	{
		Debrief.inst.ShowAdFromGummy();
	}

	/// <summary>
	/// Hides the offer popups, then calls afterAdUnavailable, which whichever offer opened them
	/// must have set.
	/// </summary>
	public void NegativeSecondChance(UIItem itm)
	{
		HideMe(itm);
		UI.GetPage("pop_getPinata").Hide();
		UI.GetPage("pop_secondChance").Hide();
		afterAdUnavailable();
	}
	
	/// <summary>
	/// Control is locked for 15 so the dismiss tap cannot trigger something else. The debrief
	/// continues after a delay of 45 under the "nextDebriefOnPinata" key.
	/// </summary>
	public void NoPinata(UIItem itm)
	{
		UIControl.canControl = false;
		PuppetMaster.WaitToDo(()=>UIControl.canControl = true, 15);
		HideMe(itm);
		
		UI.GetPage("pop_getPinata").Hide();
		UI.GetPage("pop_secondChance").Hide();
		PuppetMaster.WaitToDo(()=>
		                      {
			Debrief.inst.DecideNextDebriefScreen();
		}, 45, "nextDebriefOnPinata");
	}
	
	public void ContinueToAfterAd(UIItem itm)
	{
		afterAdCallback();
	}

	/// <summary>
	/// Sets the piñata to continue the debrief when it ends, then opens it with forIntro set so
	/// that no ad-end event is logged.
	/// </summary>
	public void ShowAdIntro(UIItem itm = null)
	{
		inst.loto.finishPinataCallback = Debrief.inst.DecideNextDebriefScreen;
		ShowPinata2(null, true);
	}
	
	public void ShowPinata2(UIItem itm = null, bool forIntro = false)
	{
		UI.GetPage("pop_secondChance").Hide();
		UI.Get<PinataPage>("pop_getPinata").continueAfterAd();
		
		if(!forIntro)
		{
			Dictionary<string, object> paramsT = new Dictionary<string, object>();
			paramsT.Add("reward", "Pinata cards");
			paramsT.Add("ad_type", "Rewarded Video");
			paramsT.Add("context_of_offer", "Pinata offer");
			KongregateGameObject.AddEvent("ad_end", paramsT);
		}
	}

	public void buyFajita(UIItem itm)
	{
	}
	
	public void BuyChili(UIItem itm)
	{
	}
	
	public void BuyPaparazzi(UIItem itm)
	{
	}
	
	/// <summary>
	/// The language name is the part of the button's name after "Language":
	/// "btChangeLanguageFrench" gives "French", which is index 1. A name not in languages falls
	/// back to index 0.
	/// </summary>
	public void ChangeLanguage(UIItem itm)
	{
		string s = itm.name;
		string keyWord = "Language";
		s = s.Substring(s.IndexOf(keyWord) + keyWord.Length);
		SaveObject.Get<Settings>().language = System.Array.IndexOf(languages, s);
		if(SaveObject.Get<Settings>().language<0)SaveObject.Get<Settings>().language=0;
		SetLanguage();
	}
	
	/// <summary>
	/// Needs Settings.language to be a valid index; StartLanguage and ChangeLanguage keep it in
	/// range before calling this.
	/// </summary>
	void SetLanguage()
	{
		string lang = languages[SaveObject.Get<Settings>().language];
		LocalizationManager.CurrentLanguage = lang;
		
	}

	/// <summary>
	/// Skips exactly one call after GetXPinatas, and otherwise only acts while a run is in
	/// progress.
	/// </summary>
	public void DecideNextDebriefScreen(UIItem itm = null)
	{
		if(blockNextDebrief)
		{
			blockNextDebrief = false;
			return;
		}

		if(GameMaster.ingame)Debrief.inst.DecideNextDebriefScreen();
	}
	
	public void FinishGameClose(UIItem itm)
	{
		DecideNextDebriefScreen();
	}
	
	
	/// <summary>
	/// Does nothing once the chest is at its last level. At level 0 the key is counted at once; at
	/// other levels a KeyForChest object is spawned 400 units toward negative z. Control stays
	/// locked until OnSpawnKeyFinished runs.
	/// </summary>
	internal void SpawnKey(Vector3 pos)
	{
		if(SaveObject.Get<Progress>().chestLevel >= ShopStats.keysForChest.Length-1)return;
		UIControl.canControl = false;
		
		if(SaveObject.Get<Progress>().chestLevel == 0)
		{
			OnSpawnKeyFinished();
		}
		else
		{
			Puppet.instantiate("KeyForChest", pos + new Vector3(0,0,-400));
		}
	}
	
	/// <summary>
	/// Upgrades at most one level per key. When the keys already cover the level after that one as
	/// well, the unlock popup is shown so that the player can take it.
	/// </summary>
	public void OnSpawnKeyFinished()
	{
		ShowChestKeyStats();
		UIControl.canControl = true;
		if(ChestCanBeUpgraded())
		{
			UpgradeChest2();
			RealTimeClock.instance.UpdateTimeInside();
		}
		
		if(ChestCanBeUpgraded())
		{
			UI.GetPage("pop_chestUnlockFirst").Show();
		}

	}
	
	void ShowChestKeyStats()
	{
		if(SaveObject.Get<Progress>().chestLevel < ShopStats.keysForChest.Length-1)
		{
			UI.Get<tk2dTextMesh>("KeyText1").text = GetNumKeysToShow().ToString() + " / " + GetNumKeysTargetToShow().ToString();
			if(UI.Get("KeyText2", true))UI.Get<tk2dTextMesh>("KeyText2").text = GetNumKeysToShow().ToString() + " / " + GetNumKeysTargetToShow().ToString();
		}
		else
		{
			UI.Get<tk2dTextMesh>("KeyText1").text = "max";
		}
	}
	
	
	
	
	/// <summary>
	/// keysForChest holds cumulative key thresholds indexed by chest level. With {0,3,8,15}, level
	/// 1 and 8 keys give keysForChest[2] = 8, so an upgrade is possible. Level 3 is Length-1, the
	/// last level, so the result is false.
	/// </summary>
	public bool ChestCanBeUpgraded()
	{
		if(SaveObject.Get<Progress>().chestLevel >= ShopStats.keysForChest.Length-1)
			return false;
		if(SaveObject.Get<Progress>().numKeys < ShopStats.keysForChest[SaveObject.Get<Progress>().chestLevel+1])
			return false;
		return true;
	}
	
	/// <summary>
	/// Counts the keys earned past the current level's threshold; with {0,3,8,15}, level 1 and 5
	/// keys this gives 2.
	/// </summary>
	private int GetNumKeysToShow()
	{
		return SaveObject.Get<Progress>().numKeys - ShopStats.keysForChest[SaveObject.Get<Progress>().chestLevel];
	}
	
	/// <summary>
	/// The width of the current level's band: keysForChest[2]-keysForChest[1] = 5, so the label
	/// reads "2 / 5". At the last level it returns 0 and does not index past the array.
	/// </summary>
	private int GetNumKeysTargetToShow()
	{
		if(SaveObject.Get<Progress>().chestLevel >= ShopStats.keysForChest.Length-1)
			return 0;
		return ShopStats.keysForChest[SaveObject.Get<Progress>().chestLevel + 1] - ShopStats.keysForChest[SaveObject.Get<Progress>().chestLevel];
	}
	
	/// <summary>
	/// Counts grow by the amount added, but a stored count below zero is lifted to at least the new
	/// amount: nP 2 plus 3 gives 5, and nP -2 plus 1 gives max(1,-1) = 1. The game is saved only
	/// when no run stats exist or the run has no special events. A piñata opens at once only when
	/// none is showing and the controller is ready, with normal piñatas before super ones.
	/// </summary>
	public void GetXPinatas(int numPinatas, int numSuperPinatas)
	{		
		inst.blockNextDebrief = true;
		
		SaveObject.Get<KongStats>().nP = Mathf.Max(numPinatas, SaveObject.Get<KongStats>().nP + numPinatas);
		SaveObject.Get<KongStats>().nSP = Mathf.Max(numSuperPinatas, SaveObject.Get<KongStats>().nSP + numSuperPinatas);
		
		if(GameMaster.playerStats == null || GameMaster.playerStats.specialEvents.Count == 0)
		{
			SaveObject.Save();
		}
		
		if(!Loto.pinataShown && ready)
		{
			if(numPinatas <= 0)
			{
				if(numSuperPinatas >0)
				{
					BeginPinataBought(true);
				}
			}
			else
			{
				BeginPinataBought(false);
			}
		}
		
		// OnPurchase listens for this event and hides sc_newSale.
		Master.caller.Call("updateNewPurchase");
	}

	public void UpgradeChest(UIItem itm)
	{
		UpgradeChest2();
	}
	
	/// <summary>
	/// Reaching level 2 also sets flashUnlocked and shows the piñata-time popup; every other level
	/// shows the generic upgrade popup.
	/// </summary>
	public void UpgradeChest2(UIItem itm = null)
	{
		SaveObject.Get<Progress>().chestLevel++;
		onUpgradeChest = false;
		Master.caller.Call("updateUpgradeChest");
		if(SaveObject.Get<Progress>().chestLevel == 2)
		{
			SaveObject.Get<Progress>().flashUnlocked = true;
			UI.GetPage("pop_pinataTimeUnlocked").Show();
		}
		else
		{
			UI.GetPage("pop_pinataUpgraded").Show();
		}
	}
	
	
	internal static void EnterFlashSale()
	{
		FlashSale.DecideForADiscount();
	}

	static void DecideForADiscount()
	{
		
	}
	
	
	internal static void FinishSale()
	{
		FlashSale.FinishSale();
	}

	public void ShowMoneySection1(UIItem itm)//actually show section 2 but...
	{
		UI.GetPage("sc_BuyWithMoneySection1").Show();
	}
	
	public void ShowMoneySection2(UIItem itm)//actually show section 3
	{
		UI.GetPage("sc_BuyWithMoneySection2").Show();
	}

	
	public void ShowMoneySection2Instant(UIItem itm)//actually show section 3
	{
		UI.GetPage("sc_BuyWithMoneySection2").Show(true);
	}
	

	
	public void ShowBuyWithMoney(UIItem itm)//actually show section 1
	{
		UI.Get("bt_moneySection3").SetActive(SaveObject.Get<Progress>().currentSale != "");
		UI.GetPage("sc_BuyWithMoney").Show();
	}
	
	public void ShowMoneySection3(UIItem itm)// actually show flash CAST
	{
		UI.GetPage("sc_BuyWithMoneySection3").Show();
	}
	
	/// <summary>
	/// BGM drops to half volume for the sale screen; OnShowShop restores it later.
	/// </summary>
	public void GotoFlash(UIItem itm)
	{
		AudioController.SetCategoryVolume("BGM", 0.5f);
		TransitTo(()=>{
			GotoShopFromGameplayT();
			ShowBuyWithMoney(null);

		});
	}
	
	public void ShowSettings(UIItem itm)
	{
		UI.GetPage("sc_settings").Show();
	}


	
	
	/// <summary>
	/// The slider value is saved and applied to the master category at once, so the change is heard
	/// while dragging.
	/// </summary>
	public void OnSFXSliderUpdated(UISlider slider)
	{
		SaveObject.Get<Settings>().SFXVol = slider.percent;
		AudioController.SetCategoryVolume("SFXMaster", SaveObject.Get<Settings>().SFXVol);
	}
	
	public void OnBGMSliderUpdated(UISlider slider)
	{
		SaveObject.Get<Settings>().BGMVol = slider.percent;
		AudioController.SetCategoryVolume("BGMMaster", SaveObject.Get<Settings>().BGMVol);
	}
	
	/// <summary>
	/// If the saved language index does not find a button, the lookup throws. The language is then
	/// detected again with force and the lookup repeated.
	/// </summary>
	public void OnShowSettings(UIItem itm)
	{
		UI.Get<UISlider>("SFXSlider").percent = SaveObject.Get<Settings>().SFXVol;
		UI.Get<UISlider>("BGMSlider").percent = SaveObject.Get<Settings>().BGMVol;
		
		try
		{
			UI.Get<UIButton>("btChangeLanguage" + languages[SaveObject.Get<Settings>().language]).Select(true);
		}
		catch
		{
			StartLanguage(true);
			UI.Get<UIButton>("btChangeLanguage" + languages[SaveObject.Get<Settings>().language]).Select(true);
		}
	}
	
	public void ResetGameMaybePopup(UIItem itm)
	{
		UI.GetPage("sc_reallyReset").Show();
	}
	
	public void CreditPopup(UIItem itm)
	{
		UI.GetPage("sc_credits").Show();
	}
	
	/// <summary>
	/// Pack sizes: pack1 gives 1 normal piñata, pack2 gives 3 super, pack3 gives 5 super and pack4
	/// gives 10 super.
	/// </summary>
	public void pinataPack4(UIItem itm)
	{
		GetXPinatas(0, 10);
	}
	
	public void pinataPack3(UIItem itm)
	{
		GetXPinatas(0,5);
	}
	
	public void pinataPack2(UIItem itm)
	{
		GetXPinatas(0, 3);
	}
	
	public void pinataPack1(UIItem itm)
	{
		GetXPinatas(1,0);
	}
	
	public bool CardFlipPrevent = false;
	
	public void CardFlip(Component card)
	{
		CardFlip2(card, false);
	}
	
	/// <summary>
	/// The parent turns a half-flip in two tweens. The first eases in to the edge-on angle (90° or
	/// 270°) and calls OnCardFlipTransition there; the second, delayed by the first's duration,
	/// eases out to 180° or 360°. The parent's current y below 170 chooses the forward pair. The
	/// collider is off for the whole flip so the card cannot be clicked again mid-turn. The card
	/// lifts 10 (30 when large) and drops back over the same two durations.
	/// </summary>
	public void CardFlip2(Component card, bool isLarge)
	{
		if(!CardFlipPrevent)AudioController.Play("BB3_SFX_Card_Flips");
		
		Collider2D col = card.GetComponent<Collider2D>();
		float firstDur = UnityEngine.Random.Range(.1f,.15f);
		float secondDur = UnityEngine.Random.Range(.1f, .15f);
		
		if(col) col.enabled = false;
		
		if(card.transform.parent.rotation.eulerAngles.y < 170)
		{		   
			card.transform.parent.DORotate(new Vector3(0,90f,0), firstDur, RotateMode.FastBeyond360)
				.SetEase(Ease.InQuad)
				.OnComplete(()=>OnCardFlipTransition(card, false));
			
			card.transform.parent.DORotate(new Vector3(0,180f,0), secondDur, RotateMode.FastBeyond360)
				.SetEase(Ease.OutQuad)
				.SetDelay(firstDur)
				.OnComplete(()=>
				{
				if(col) col.enabled = true;
			})
				;
		}
		else
		{
			card.transform.parent.DORotate(new Vector3(0,270f,0), firstDur, RotateMode.FastBeyond360)
				.SetEase(Ease.InQuad)
				.OnComplete(()=>OnCardFlipTransition(card, true));
			
			card.transform.parent.DORotate(new Vector3(0,360f,0), secondDur, RotateMode.FastBeyond360)
				.SetEase(Ease.OutQuad)
				.SetDelay(firstDur)
				.OnComplete(()=>
				{
				if(col)col.enabled = true;
			});
		}
		
		
		card.transform.DOLocalMoveY(10 + (isLarge ? 20 : 0), firstDur) 
			.SetEase(Ease.OutQuad);
		
		
		card.transform.DOLocalMoveY(0, secondDur) 
			.SetEase(Ease.InQuad)
				.SetDelay(firstDur);
		
		
	}
	
	/// <summary>
	/// At the edge-on moment the parent's x and z scale are made negative when flipping to the back
	/// and positive when turning back, which mirrors the card. A tilt of ±2° is added. An inactive
	/// card is activated around the SendMessage call and then deactivated, keeping its active state
	/// as it was.
	/// </summary>
	void OnCardFlipTransition(Component card, bool straight)
	{
		Vector3 parentScale = card.transform.parent.localScale;
		parentScale.x = Mathf.Abs(parentScale.x);
		parentScale.z = Mathf.Abs(parentScale.z);
		
		if(!straight)
		{
			parentScale.x *= -1;
			parentScale.z *= -1;
		}
		
		Vector3 cardRot = card.transform.rotation.eulerAngles;
		cardRot.z = UnityEngine.Random.Range(-2f,2f);
		
		card.transform.rotation = Quaternion.Euler(cardRot);
		card.transform.parent.localScale = parentScale;
		
		
		bool wasActive = card.gameObject.activeSelf;
		if(!(wasActive)) card.gameObject.SetActive(true);
		
		card.SendMessage("FlipTransition", SendMessageOptions.DontRequireReceiver);
		if(!(wasActive)) card.gameObject.SetActive(false);
	}
	
	
	
	/// <summary>
	/// Stores the section so that listeners of the change event can read FPI.currentSection.
	/// </summary>
	public void OnShowShopSection(UIItem section)
	{
		currentSection = section.transform;
		
		Master.caller.Call("changedShopSection");
	}
	
	public void OnShowShopSectionImmediate(UIItem section)
	{
		currentSection = section.transform;
		
		Master.caller.Call("changedShopSectionImmediate");
	}
	
	
	
	public void OnShowShopBuySection(UIItem section)
	{
		currentBuySection = section.transform;
		
		Master.caller.Call("changedBuyWithMoneySection");
	}
	
	public void OnShowShopBuySectionImmediate(UIItem section)
	{
		currentBuySection = section.transform;
		
		Master.caller.Call("changedBuyWithMoneySectionImmediate");
	}
	
	public static Transform currentSection;
	public static Transform currentBuySection;
	
	public static GameObject pointer;
	
	
	bool onUpgradeChest = false;
	

	
	/// <summary>
	/// Cycles the quality setting 0 to 5, wrapping from 5 back to 0, and shows the number on the
	/// button.
	/// </summary>
	public void ChangeQuality(UIItem itm)
	{		
		SaveObject.Get<Settings>().quality++;
		if(SaveObject.Get<Settings>().quality >5)SaveObject.Get<Settings>().quality = 0;
		
		itm.GetComponentInChildren<tk2dTextMesh>().text = SaveObject.Get<Settings>().quality.ToString();
	}
	
	/// <summary>
	/// Mutes the card flip sound for 25 after a selection.
	/// </summary>
	public void ShowMySelectClip(UIItem itm)
	{
		itm.transform.FindChild("selected").GetComponent<Renderer>().enabled = true;
		CardFlipPrevent = true;
		PuppetMaster.WaitToDo(()=>{CardFlipPrevent = false;},25, "cardFlipPrevent");
	}
	
	public void HideMySelectClip(UIItem itm)
	{
		itm.transform.FindChild("selected").GetComponent<Renderer>().enabled = false;
	}
	
	/// <summary>
	/// Adds the remaining double-money time, floored at 0, to the pending doublers ×
	/// cashDoublerTime × 60. With 90 left, 2 pending and cashDoublerTime 30, this gives 90 + 3600 =
	/// 3690 before formatting; at 0 the label shows "--:--".
	/// </summary>
	public static void UpdateConsumableDisplay()
	{
		int time = Mathf.Max(0, (int)(float)SaveObject.Get<Times>().doubleMoneyTimeLeft) + (int)((int)SaveObject.Get<Progress>().willDoubleMoney * CharacterStats.cashDoublerTime * 60f);
		if(time>0) UI.Get<tk2dTextMesh>("doubleMoneyText").text = UI.Timify(time);
		else UI.Get<tk2dTextMesh>("doubleMoneyText").text = "--:--";

		UI.Get<tk2dTextMesh>("tacoText").text = SaveObject.Get<Progress>().paparazziPepper.ToString();
		UI.Get<tk2dTextMesh>("bombText").text = SaveObject.Get<Progress>().chiliBomb.ToString();
		UI.Get<tk2dTextMesh>("rocketText").text = SaveObject.Get<Progress>().fuelFajita.ToString();
	}
	
	/// <summary>
	/// The price reads "??" until the prices dictionary holds the product. During the matching
	/// flash sale the flash product's price is shown instead of the regular one.
	/// </summary>
	public void GetSecondChestFromChestPage(UIItem itm)
	{
		UI.GetPage("pop_buyChest").Show();
		
		tk2dTextMesh txtSimple = UI.Get<tk2dTextMesh>("textForChestBuy");
		txtSimple.text = "??";
		
		bool inSale = SaveObject.Get<Progress>().currentSale == "t05_doublechest";
		
		if(inSale)
		{
			if(KongregateGameObject.instance.prices.ContainsKey("t02_doublechest_flash"))
			{
				txtSimple.text = KongregateGameObject.instance.prices["t02_doublechest_flash"].ToString();
			}
		}
		else
		{
			if(KongregateGameObject.instance.prices.ContainsKey("t05_doublechest"))
			{
				txtSimple.text = KongregateGameObject.instance.prices["t05_doublechest"].ToString();
			}
		}
	}
	
	public void BuySecondChest(UIItem itm)
	{
		bool inSale = SaveObject.Get<Progress>().currentSale == "t05_doublechest";
		
		if(inSale)KongregateGameObject.instance.BuySomething("t02_doublechest_flash");
		else KongregateGameObject.instance.BuySomething("t05_doublechest");
		HideMe(itm);
	}
	
	public void ShowPinataTest(UIItem itm)
	{
		HideMe(itm);
		UI.GetPage("sc_pinata").Show();
	}
	
	
	
	public void GotoShopFromHub(UIItem itm)
	{
		UI.GetPage("sc_shop").Show();
	}
	
	/// <summary>
	/// Opens the shop instantly so that the default tab and item can be selected, then hides it
	/// again at once.
	/// </summary>
	internal static void ResetSelectionInShop()
	{
		UI.GetPage("sc_shop").Show(true);
		UI.Get<UIButton>("tabMainchar").Select();
		UI.Get<UIButton>("launch").Select();
		
		UI.GetPage("sc_shop").Hide(true);
	}
	
	public void AddTime(UIItem itm)
	{
		SaveObject.Get<Times>().addedTime += 60 * 60 * 4;//add four hour
		SaveObject.Refresh();
		
	}

	internal void ShowLastBossLifebar()
	{
		UI.Get<DisplayItems>("opponents").ShowLastBoss();
		UI.GetPage("bossHealth").Show();
		UI.GetPage("bossHealth").transform.FindChild("content").localPosition = new Vector3();
		
	}
	
	/// <summary>
	/// The analytics label depends on whether the sale name contains "_pinatas". The product is
	/// looked up by currentSale, so the sale needs an entry in buyWithMoneyItems. The debrief
	/// continues when the bought piñata ends.
	/// </summary>
	public void BuyInFlashSale(UIItem itm)
	{
		
		loto.finishPinataCallback = ()=>
		{
			DecideNextDebriefScreen();
		};
		KongregateGameObject.instance.SetStoreAnalytics("flash_pop", 
		                                                SaveObject.Get<Progress>().currentSale.Contains("_pinatas") ? "pinata pack" : "permanent premium");
		KongregateGameObject.instance.BuySomething(BuyWithMoneyButton.buyWithMoneyItems[SaveObject.Get<Progress>().currentSale].myBuyFlash);
	}
	
	public void RestartGameDebrief(UIItem itm)
	{}
	
	public void FastForwardDebrief(UIItem itm)
	{
		Debrief.inst.FinishDebrief();
	}
	
	public void GotoShopFromGameplayInDebrief(UIItem itm)
	{
		if(Debrief.inst.InDebrief) Debrief.inst.FinishDebrief();
		else GotoShopFromGameplay(itm);
	}
	
	public void ShowHiScoresInDebrief(UIItem itm)
	{
		if(Debrief.inst.InDebrief) Debrief.inst.FinishDebrief();
		else ShowHiScores(itm);
	}

	/// <summary>
	/// Acts only when p is the active sale and wasInSale is set; saleFinish is moved into the past
	/// before the sale is closed.
	/// </summary>
	internal void CheckFlashSale(string p)
	{
		if(SaveObject.Get<Progress>().currentSale == p &&SaveObject.Get<Progress>().wasInSale)
		{
			Master.caller.Call("NoMoreSale");
			
			{
				SaveObject.Get<Times>().saleFinish = -10;
				FlashSale.FinishSaleForReal();
			}
			
		}
	}
	
	public void PutMeInPinataAnim(UIItem itm)
	{
		UI.GetPage("sc_pinataEntity").Show();
		UI.Get<MovieClip>("sc_pinataEntity").gotoAndPlay("show");
		itm.transform.parent = UI.GetPage("sc_pinataEntity").transform.FindChild("popuptest/popup");
		itm.transform.localScale = new Vector3(1,1,1);
		itm.transform.localPosition = new Vector3(0,0,0);
	}

	public void SpawnFlashSale(UIItem itm)
	{
		SaveObject.Get<Times>().nextSale = 1f;//set in one minute !
	}
	
	public void GotoMainScreen(UIItem itm)
	{
		UI.GetPage("sc_hub").transform.localPosition = new Vector3(-2020,0,0);
		UI.GetPage("sc_hub").Show();
		
	}
	
	/// <summary>
	/// Draws two distinct colors from 5 to 13, as TransitTo does, then restarts after a delay of
	/// 60.
	/// </summary>
	public void FinishedGameRestart(UIItem itm)
	{
		HideMe(itm);
				SaveObject.Get<Progress>().riftGummyColor1 = UnityEngine.Random.Range(5, 14);
				do
				{
					SaveObject.Get<Progress>().riftGummyColor2 = UnityEngine.Random.Range(5, 14);
				}
				while(SaveObject.Get<Progress>().riftGummyColor1 == SaveObject.Get<Progress>().riftGummyColor2);
		
			PuppetMaster.WaitToDo(()=>RestartGame(itm), 60);
	}

	internal void ShowFocusLost()
	{
		UI.GetPage("FocusLost").Show();
	}
	
	internal void HideFocusLost()
	{
		UI.GetPage("FocusLost").Hide();
	}

	public void ShowClickMe(UIItem itm)
	{
		UIControl.canControl = false;
	}

	public void HideClickMe(UIItem itm)
	{
		PuppetMaster.WaitToDo(()=>UIControl.canControl = true, 3);
	}

	public void FullScreen(UIItem itm)
	{
		Screen.fullScreen = !Screen.fullScreen;
	}

	/// <summary>
	/// The clip is made active, restarted and made inactive, and is stopped again after delays of 1
	/// and 2. After 40 on the unscaled phase it is reactivated, played, advanced by 0.4 and shown
	/// with the card glow.
	/// </summary>
	internal void ShowUnlockPopup()
	{
		UI.Get("pop_forDebrief").transform.parent.parent.gameObject.SetActive(true);
		MovieClip clp = UI.Get("pop_forDebrief").transform.parent.parent.GetComponent<MovieClip>();

		clp.clip.stop();
		clp.clip.play();
		clp.gameObject.SetActive(false);
		PuppetMaster.WaitToDo(clp.clip.stop, 1);
		PuppetMaster.WaitToDo(clp.clip.stop, 2);

		PuppetMaster.WaitToDo(()=>
		{
			clp.gameObject.SetActive(true);
			clp.Play();
			clp.clip.OnUpdate(0.4f);
			UI.GetPage("card_glow").Show();
		},40, null, UpdatePhase.unscaled);
	}

	/// <summary>
	/// Forwards the click to the parent reaction and disables this button for 120 so that repeated
	/// taps are ignored.
	/// </summary>
	public void ClickParent(UIItem itm)
	{
		itm.GetComponentInParent<UIReactionShowLauncha>().OnClick();
		itm.GetComponent<UIButton>().available = false;
		PuppetMaster.WaitToDo(()=> itm.GetComponent<UIButton>().available = true, 120);
	}

	public void OnRecipesOpen(UIItem itm = null)
	{
		UpdateRecipeNumber();
		
		Master.caller.Call("UpdateRecipesUnlocked");
	}
	
	/// <summary>
	/// The chained assignment writes the same text to all three counters: the piece count once the
	/// bag is reached, otherwise "--".
	/// </summary>
	public void UpdateRecipeNumber()
	{
		if(SaveObject.Get<Progress>().reachedBag)
		{
			UI.Get<tk2dTextMesh>("numRecipesInMain1").text = UI.Get<tk2dTextMesh>("nbPieces").text = UI.Get<tk2dTextMesh>("numRecipesInMain").text = SaveObject.Get<Progress>().recipePieces.ToString();
		}
		else
		{
			UI.Get<tk2dTextMesh>("numRecipesInMain1").text = UI.Get<tk2dTextMesh>("nbPieces").text = UI.Get<tk2dTextMesh>("numRecipesInMain").text = "--";
		}
	}
	
	public void unlockRecipe(UIItem itm = null)
	{
		itm.GetComponentInParent<RecipeThumb>().UnlockMe();
	}
	
	public void openRecipe(UIItem itm = null)
	{
		UI.GetPage("sc_" + itm.GetComponentInParent<RecipeThumb>().myRecipe).Show();
	}
	
	public void ShowRecipes(UIItem itm)
	{
		UI.GetPage("sc_recipes").Show();
	}
	
	public void ShowRecipesLocked(UIItem itm)
	{
			UI.GetPage("pop_missingRecipeBook").Show();
		
	}

	/// <summary>
	/// On the first timed piñata the prompt for push notifications is queued to appear when the
	/// piñata ends. The timed offer is marked as used and the clock refreshed.
	/// </summary>
	public void GetSinglePinataFromTimed(UIItem itm)
	{
		if(!SaveObject.Get<Progress>().firstTimedPinata)
		{
			SaveObject.Get<Progress>().firstTimedPinata = true;
			
			loto.finishPinataCallback = ()=>
			{
				UI.GetPage("pop_pushNotif").Show();
			};
		}
		
		GetXPinatas(1, 0);
		UI.GetPage("sc_timedPinatas").Hide();
		
		SaveObject.Get<Times>().pinataReady = false;
		
		
		
		RealTimeClock.instance.UpdateTimeInside();
	}
	
	/// <summary>
	/// The timed offer is used up before the ad, whatever the result. Success gives 3 piñatas, an
	/// unavailable ad gives 1 and a failure gives none. The first-time prompt is queued after
	/// ShowAd returns.
	/// </summary>
	public void ThreePinatasAd(UIItem itm)
	{
		SaveObject.Get<Times>().pinataReady = false;
		
		afterAdCallback0 = ()=>
		{
			UI.GetPage("sc_timedPinatas").Hide();
			GetXPinatas(3, 0);
		};
		
		afterAdCallbackFailed0 = ()=>
		{
			UI.GetPage("sc_timedPinatas").Hide();
			AdFailed();
		};
		
		afterAdUnavailable = ()=>
		{
			UI.GetPage("sc_timedPinatas").Hide();
			GetXPinatas(1, 0);
		};
		
		ShowAd();
		
		if(!SaveObject.Get<Progress>().firstTimedPinata)
		{
			SaveObject.Get<Progress>().firstTimedPinata = true;
			
			loto.finishPinataCallback = ()=>
			{
				UI.GetPage("pop_pushNotif").Show();
			};
		}
		
		RealTimeClock.instance.UpdateTimeInside();
	}

	
	public void ThreePinatasNoAd()
	{
		
		UI.GetPage("sc_timedPinatas").Hide();
		SaveObject.Get<Times>().pinataReady = false;

		GetXPinatas(3, 0);
		
		RealTimeClock.instance.UpdateTimeInside();
	}
	
	/// <summary>
	/// The static text is hidden in every branch; the dynamic text shows the sale or regular price,
	/// or "??" when the price is not loaded.
	/// </summary>
	public void PopupBuySuperPinata(UIItem itm)
	{
		UI.GetPage("pop_buySuper").Show();
		
		tk2dTextMesh txtSimple = UI.Get<tk2dTextMesh>("textForPinataBuy");
		TextMesh txtDyn = UI.Get("textDynamicForPinataBuy", true).GetComponent<TextMesh>();
		
		txtSimple.text = "??";
		txtDyn.text = "??";
		
		bool inSale = SaveObject.Get<Progress>().currentSale == "t06_superpinatas";
		
		if(inSale)
		{
			if(KongregateGameObject.instance.prices.ContainsKey("t02_superpinatas_flash"))
			{
				txtSimple.gameObject.SetActive(false);
				txtDyn.text = KongregateGameObject.instance.prices["t02_superpinatas_flash"].ToString();
			}
			else
			{
				txtSimple.gameObject.SetActive(false);
				txtDyn.text = "??";
			}
		}
		else
		{
			if(KongregateGameObject.instance.prices.ContainsKey("t06_superpinatas"))
			{
				txtSimple.gameObject.SetActive(false);
				txtDyn.text = KongregateGameObject.instance.prices["t06_superpinatas"].ToString();
			}
			else
			{
				txtSimple.gameObject.SetActive(false);
				txtDyn.text = "??";
			}
		}
	}
	
	public void BuySuperPinata(UIItem itm)
	{
		bool inSale = SaveObject.Get<Progress>().currentSale == "t06_superpinatas";
		
		KongregateGameObject.instance.SetStoreAnalytics("timed pinata screen", "permanent premium");
		if(inSale)KongregateGameObject.instance.BuySomething("t02_superpinatas_flash");
		else KongregateGameObject.instance.BuySomething("t06_superpinatas");
		
		HideMe(itm);
	}
	
	public void ButtonReaction(UIItem itm)
	{
		AudioController.Play("click");
	}
	
	/// <summary>
	/// Locks control for 15 under the shared "RatingFlowDisabledControls" key before opening the
	/// rating popup; the feedback and end handlers use the same lock.
	/// </summary>
	public void GoRatePop(UIItem itm)
	{
		UIControl.canControl = false;
		PuppetMaster.WaitToDo(()=>UIControl.canControl = true, 15, "RatingFlowDisabledControls");
		UI.GetPage("sc_rateGamePop").Show();
	}

	public void GoFeedbackPop(UIItem itm)
	{
		UIControl.canControl = false;
		PuppetMaster.WaitToDo(()=>UIControl.canControl = true, 15, "RatingFlowDisabledControls");
		UI.GetPage("sc_feedbackGamePop").Show();
	}
	
	/// <summary>
	/// Shows the sad ending, closes the three flow pages after a delay of 18, and then closes the
	/// prompt after another 6.
	/// </summary>
	public void HideRatingFlow(UIItem itm)
	{
		UIControl.canControl = false;
		PuppetMaster.WaitToDo(()=>UIControl.canControl = true, 15, "RatingFlowDisabledControls");
		UI.GetPage("sc_sadRatingFlowEnd").Show();

		PuppetMaster.WaitToDo(()=>
		{
			UI.GetPage("sc_rateGamePop").Hide();
			UI.GetPage("sc_feedbackGamePop").Hide();
			UI.GetPage("sc_sadRatingFlowEnd").Hide();
			
			PuppetMaster.WaitToDo(()=>
			{
				UI.GetPage("pop_rateMe").Hide();
			}, 6, "RatingFlowInside");
		},18, "RatingFlowWTD");
	}

	public void startRatingFlowTest(UIItem itm)
	{
		UI.GetPage("pop_rateMe").Show();
	}

	public void GoRateOnline(UIItem itm)
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.bundleIdentifier);
		PuppetMaster.WaitToDo(()=>
		{
			UI.GetPage("sc_thanksRatingFlowEnd").Show();
			
		}, 5, "RatingFlowWTD");
	}

	public void GoRateOnlineAfterThanks(UIItem itm)
	{
		UI.GetPage("sc_rateGamePop").Hide();
		UI.GetPage("sc_feedbackGamePop").Hide();
		UI.GetPage("sc_thanksRatingFlowEnd").Hide();
			
		PuppetMaster.WaitToDo(()=>
		{
			UI.GetPage("pop_rateMe").Hide();
		}, 6, "RatingFlowWTD");
	}

	/// <summary>
	/// The button's shader child is drawn when notifications are off and hidden when they are on,
	/// so the button shows the saved choice.
	/// </summary>
	public void SetPushNotificationsOnStart()
	{
		if(SaveObject.Get<Settings>().pushNotifications)
		{
			UI.Get<UIButton>("bt_pushNoti").transform.FindChild("shader").GetComponent<Renderer>().enabled = false;
		}
		else
		{
			UI.Get<UIButton>("bt_pushNoti").transform.FindChild("shader").GetComponent<Renderer>().enabled = true;
		}
	}

	public void TooglePushNotifications(UIItem itm)
	{
		if(SaveObject.Get<Settings>().pushNotifications)
		{
			NoPushNotif(itm);
		}
		else
		{
			YesPushNotif(itm);
		}
	}

	/// <summary>
	/// The delay is the time until the next free piñata, lastPinataTick + hoursToFillPinatas × 3600
	/// − now in seconds. With a tick of 1000, 4 hours and a now of 5000, that is 1000 + 14400 −
	/// 5000 = 10400 seconds.
	/// </summary>
	public void SendPushNotification()
	{
		Assets.SimpleAndroidNotifications.NotificationManager.SendWithAppIcon(
			System.TimeSpan.FromSeconds( //time before call
				SaveObject.Get<Times>().lastPinataTick + RealTimeClock.hoursToFillPinatas* 60 * 60 - SaveObject.Get<Times>().now), //time left before the free piñata
			"Burrito Bison Launcha Libre", //tittle
			"Free piñata ready!",
			new Color(0.81f, 0.15f, 0.15f), 
			NotificationIcon.Star
			);
	}
	
	public void TestLocalNotifications(UIItem itm)
	{
		Assets.SimpleAndroidNotifications.NotificationManager.SendWithAppIcon(
			System.TimeSpan.FromSeconds(1),
			"Burrito Bison Launcha Libre", //tittle
			"Free piñata ready!",
			new Color(0.81f, 0.15f, 0.15f), 
			NotificationIcon.Star
			);
	}

	/// <summary>
	/// The restore button is hidden on every call. Restart moves to the credits button's x and push
	/// moves to the support button's x, both at the restart button's y and z, to close the gap.
	/// </summary>
	public void IsRestorePurchasesButtonRequired()
	{
			Transform btnRestart = UI.Get<UIButton>("bt_Restart").transform;
			Transform btnPush = UI.Get<UIButton>("bt_pushNoti").transform;
			Transform btnCredits = UI.Get<UIButton>("bt_credits").transform;
			Transform btnRestore = UI.Get<UIButton>("bt_restorePurchases").transform;
			Transform btnSupport = UI.Get<UIButton>("bt_support").transform;
			
			btnRestore.gameObject.SetActive(false);
			
			btnRestart.localPosition = new Vector3(btnCredits.localPosition.x, btnRestart.localPosition.y, btnRestart.localPosition.z);
			btnPush.localPosition = new Vector3(btnSupport.localPosition.x, btnRestart.localPosition.y, btnRestart.localPosition.z);
	}

	public void RestorePurchases(UIItem itm)
	{
	}

	public void SupportEmailUs(UIItem itm)
	{
		string email = "support@game.example";
		Application.OpenURL("mailto:"+email);
	}
	
	private string MyEscapeURL(string url)
	{
		return WWW.EscapeURL(url).Replace("+","%20");
	}

	public void TestUnlock3Launchadores(UIItem itm)
	{
		Debug.Log("Test: Unlocking 3 Launchadores!");
		// Reports full completion with 100, while the next test reports a progress of 1.0.
		Social.ReportProgress(androidAchievementsDictionairy["achiev_03_title"], 100.0f, AchievementReported);
	}
	
	public void TestIncrementMasterExploder(UIItem itm)
	{
		Debug.Log("Incrementing Master Exploder by 1.");
		Social.ReportProgress(androidAchievementsDictionairy["achiev_04_title"], 1.0f, AchievementReported);
	}

	public void YesPushNotif0(UIItem itm)
	{
		HideMe(itm);
		YesPushNotif(itm);
	}
	
	public void NoPushNotif0(UIItem itm)
	{
		HideMe(itm);
		NoPushNotif(itm);
	}

	/// <summary>
	/// A reminder is scheduled only from chest level 2, the level at which UpgradeChest2 shows the
	/// piñata-time popup.
	/// </summary>
	public void YesPushNotif(UIItem itm)
	{
		SaveObject.Get<Settings>().pushNotifications = true;
		UI.Get<UIButton>("bt_pushNoti").transform.FindChild("shader").GetComponent<Renderer>().enabled = false;
		Debug.Log("Enabling Push Notifications, Set time IF CHEST LVL >= 2 ("+SaveObject.Get<Progress>().chestLevel+") " +
		          "...time left before free pinata = "+(SaveObject.Get<Times>().lastPinataTick + RealTimeClock.hoursToFillPinatas * 60 * 60 - SaveObject.Get<Times>().now));
		
		if(SaveObject.Get<Progress>().chestLevel >= 2) SendPushNotification();
	}
	
	public void NoPushNotif(UIItem itm)
	{
		SaveObject.Get<Settings>().pushNotifications = false;
		UI.Get<UIButton>("bt_pushNoti").transform.FindChild("shader").GetComponent<Renderer>().enabled = true;
		Debug.Log("Disabling Push Notifications...");
		
		// Turning notifications off also cancels every notification already scheduled.
		NotificationManager.CancelAll();
	}
}
