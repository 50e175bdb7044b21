using UnityEngine;
using System;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.SocialPlatforms;
using UnityEngine.Purchasing;
using UnityEngine.SocialPlatforms.GameCenter;
using System.Security;
using GooglePlayGames;
using System.Linq;
using System.Security.Cryptography;
using GooglePlayGames.BasicApi;

public class KongregateGameObject : MonoBehaviour , IStoreListener
{

	public static bool isExpoMode = false;
	public static string[] iapConsumableIDs = { "t01_pinatas1_super", "t01_pinatas1", "t03_pinatas2", "t01_pinatas2_flash", "t05_pinatas3", "t02_pinatas3_flash", "t07_pinatas4", "t03_pinatas4_flash" };
	public static string[] iapNonConsumableIDs = { "t10_doublegolds", "t04_doublegolds_flash", "t08_noad", "t03_noad_flash", "t06_superpinatas", "t02_superpinatas_flash" };
	private static string platformIdentifierApple = "com.kongregate.mobile.burritobison3.";
	private static string platformIdentifierAndroid = "com.kongregate.mobile.burritobison3.google.";

	private string gameAuthToken = string.Empty;
	private bool isKongregate = false;
	private int userId = 0;
	public static KongregateAPI kongregate;
	public static KongregateGameObject instance;
	public static Action nextFocusCallback;
	public Dictionary<string, string> prices = new Dictionary<string, string>();
	private string uniqueUserId;
	public bool rewardedVideoAvailability = false;
	public static bool adsAvailable = true;
	private string appKey = "YOUR_SUPERSONIC_APP_KEY";
	private bool inventoryUpToDate = false;
	public bool hasGameInventory = false;
	public bool IAPInitialized = false;
	public bool hasMobileGameInventory = false;
	private static IStoreController m_StoreController;          // The Unity Purchasing system.
	private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.
	private bool requesting = false;
	private string bid;
	public static bool focused;

	private Dictionary<string, object> purchaseFields = new Dictionary<string, object>();

	private bool rewarded;

	private void OnKredPurchaseResult( string result ) {
		kongregate.Mtx.RequestUserItemList();
	}

	private Dictionary<string, object> getPurchaseFields() {
		Dictionary<string, object> purchaseFields = new Dictionary<string, object>();
		purchaseFields.Add("type", "double cash");
		return purchaseFields;
	}

	internal void scrollToMe() {
	}

	public UnityEngine.Purchasing.PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args) {
		bool isDCState = SaveObject.Get<KongStats>().bc;
		string productID = args.purchasedProduct.definition.id;
		KongregateAPI.GetAPI().Analytics.FinishPurchase("SUCCESS", productID, purchaseFields);
		productID = productID.Substring(productID.LastIndexOf(".") + 1);

		if (string.Equals(productID, "t05_doublechest", StringComparison.Ordinal) || string.Equals(productID, "t02_doublechest_flash", StringComparison.Ordinal)) {
			SaveObject.Get<KongStats>().bc = true;
		}

		if (!isDCState) {
			Master.caller.Call("UpdateHasDoubleChestStatus");
		}

		if (string.Equals(productID, "t10_doublegolds", StringComparison.Ordinal) || string.Equals(productID, "t04_doublegolds_flash", StringComparison.Ordinal)) {
			SaveObject.Get<KongStats>().bg = true;
		}

		if (string.Equals(productID, "t08_noad", StringComparison.Ordinal) || string.Equals(productID, "t03_noad_flash", StringComparison.Ordinal)) {
			SaveObject.Get<KongStats>().na = true;
		}

		bool isSuperPinataState = SaveObject.Get<KongStats>().sp;
		if (string.Equals(productID, "t06_superpinatas", StringComparison.Ordinal) || string.Equals(productID, "t02_superpinatas_flash", StringComparison.Ordinal)) {
			SaveObject.Get<KongStats>().sp = true;
		}

		// Don't update the UI everytime we buy something, just when it changes
		if (!isSuperPinataState) {
			Master.caller.Call("SuperPinataStateChanged" );
		}

		// Check flash sale status
		if (SaveObject.Get<KongStats>().bc) {
			FPI.inst.CheckFlashSale("t05_doublechest");
		}
		if (SaveObject.Get<KongStats>().na ) {
			FPI.inst.CheckFlashSale("t08_noad");
		}
		if (SaveObject.Get<KongStats>().bg) {
			FPI.inst.CheckFlashSale("t10_doublegolds");
		}
		if (SaveObject.Get<KongStats>().sp ) {
			FPI.inst.CheckFlashSale("t06_superpinatas");
		}

		OnPinataUse(productID);
		Master.caller.Call("updateNewPurchase");

		SaveObject.Save();

		// Completing removes the transaction from the pending transactions of the native store
		return UnityEngine.Purchasing.PurchaseProcessingResult.Complete;
	}

	void Awake() {
		bid = Application.bundleIdentifier + ".";

		KongregateAPI.Settings.Debug = false;

		// Secretly handle duplicate instances here
		if (instance != null) {
			Destroy(gameObject);
			return;
		}
		instance = this;
		// Need this early because we'll check flags that could have been toggled in Debug Options but we haven't loaded workspace yet


		SaveObject.Initialize("_save_");
		SaveObject.Load("player");


		// Set the special flag that will keep us safe after the level ends or whatever
		DontDestroyOnLoad(gameObject);

		string apiKey = "YOUR_KONGREGATE_API_KEY_A";
		KongregateAPI.Settings.SwrveAppId = 0;
		KongregateAPI.Settings.SwrveApiKey = "YOUR_SWRVE_API_KEY";
		KongregateAPI.Settings.AdjustEnvironment = "production";


		apiKey = "YOUR_KONGREGATE_API_KEY_B";
		KongregateAPI.Settings.AdjustAppToken = "YOUR_ADJUST_APP_TOKEN";

		Dictionary<string, object> eventTokens = new Dictionary<string, object>();
		eventTokens.Add("sale", "YOUR_SALE_EVENT_TOKEN");
		eventTokens.Add("session", "YOUR_SESSION_EVENT_TOKEN");
		eventTokens.Add("install", "YOUR_INSTALL_EVENT_TOKEN");
		KongregateAPI.Settings.AdjustEventTokenMap = eventTokens;

		uniqueUserId = DeviceID.id;


		kongregate = KongregateAPI.Initialize(0L, apiKey);

		StartSupersonic();
		kongregate.Mobile.ButtonSetNativeRendering(false);
		if (m_StoreController == null) {
			InitializePurchasing(iapConsumableIDs, iapNonConsumableIDs);

			GooglePlayGames.BasicApi.PlayGamesClientConfiguration config = new GooglePlayGames.BasicApi.PlayGamesClientConfiguration.Builder().Build();

			PlayGamesPlatform.InitializeInstance(config);
			// recommended for debugging:
			PlayGamesPlatform.DebugLogEnabled = true;
			// Activate the Google Play Games platform
			PlayGamesPlatform.Activate();
			SocialLogin();
		}

		if (kongregate.IsReady()) {
			OnAPIReady();
		}
		kongregate.SetEventListener(name, "EventCallback");
		KongregateAPI.GetAPI().Analytics.SetCommonPropsCallback(delegate () {
			Dictionary<string, object> commonProps = new Dictionary<string, object>() { 
			{ "game_username", username }, 
			{ "doors_passed", numDoorsPassed }, 
			{ "max_distance", maxDistance },
			{ "soft_currency_balance", currencyBalance }, 
			{ "soft_currency_spent", currencySpent },
			{ "soft_currency_earned", currencyEarn },
			{ "soft_currency_2_balance", currencyBalance2 },
			{ "soft_currency_2_spent", currencySpent2 },
			{ "soft_currency_2_earned", currencyEarn2 }
			};
			return commonProps;
		});
	}

	void SocialLogin() {
		Social.localUser.Authenticate((bool success) => {
			if (success) {
				string userInfo = "Username: " + Social.localUser.userName +
				"\nUser ID: " + Social.localUser.id +
				"\nIsUnderage: " + Social.localUser.underage;

				Social.LoadAchievementDescriptions((IAchievementDescription[] descriptions) => {
					if (descriptions.Length > 0) {
						string achievmentDescriptions = "Achievement Descriptions:\n";
						foreach (var d in descriptions) {
							achievmentDescriptions = achievmentDescriptions + "\t" + d.id + " " + d.title +
							" " + d.unachievedDescription + "\n";
						}
					}
				});

				Social.LoadAchievements((IAchievement[] achievements) => {
				});
			} else
				Debug.Log("Authentication failed");
		});
	}

	void iosAchievementReportStatus(bool result) {
	}


	public void InitializePurchasing(string[] iapC, string[] iapNC) {

		// If we have already connected to Purchasing ...
		if (IsInitialized()) {
			// ... we are done here.
			return;
		}

		// Create a builder, first passing in a suite of Unity provided stores.
		var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());



		// Add a product to sell / restore by way of its identifier, associating the general identifier
		// with its store-specific identifiers.
		for (int i = 0; i < iapC.Length; i++) {
			builder.AddProduct(bid + iapC[i], ProductType.Consumable);// type must be consumable
		}
		for (int i = 0; i < iapNC.Length; i++) {
			builder.AddProduct(bid + iapNC[i], ProductType.NonConsumable);// type must be non consumable
		}

		// Kick off the remainder of the set-up with an asynchrounous call, passing the configuration 
		// and this class's instance. Expect a response either in OnInitialized or OnInitializeFailed.
		UnityPurchasing.Initialize(this, builder);
	}

	public void BuySomething(string toBuy) {

		bool isAtHome = false;
		if (isExpoMode || isAtHome) {
			bool isDCState = SaveObject.Get<KongStats>().bc;
			if (toBuy == "t02_doublechest_flash" || toBuy == "t05_doublechest") {
				SaveObject.Get<KongStats>().bc = true;
			}

			if (!isDCState) {
				Master.caller.Call("UpdateHasDoubleChestStatus");
			}
			if (toBuy == "t04_doublegolds_flash" || toBuy == "t10_doublegolds") {
				SaveObject.Get<KongStats>().bg = true;
			}
			if (toBuy == "t03_noad_flash" || toBuy == "t08_noad") {
				SaveObject.Get<KongStats>().na = true;
			}

			bool isSuperPinataState = SaveObject.Get<KongStats>().sp;
			if (toBuy == "t02_superpinatas_flash" || toBuy == "t06_superpinatas") {
				SaveObject.Get<KongStats>().sp = true;
			}

			// Don't update the UI everytime we buy something, just when it changes
			if (!isSuperPinataState) {
				Master.caller.Call("SuperPinataStateChanged");
			}

			// Check flash sale status
			if (SaveObject.Get<KongStats>().bc) {
				FPI.inst.CheckFlashSale("t05_doublechest");
			}
			if (SaveObject.Get<KongStats>().na) {
				FPI.inst.CheckFlashSale("t08_noad");
			}
			if (SaveObject.Get<KongStats>().bg) {
				FPI.inst.CheckFlashSale("t10_doublegolds");
			}
			if (SaveObject.Get<KongStats>().sp) {
				FPI.inst.CheckFlashSale("t06_superpinatas");
			}

			
			this.OnPinataUse(toBuy);
			Master.caller.Call( "updateNewPurchase" );
			SaveObject.Save();
		} else {
			Dictionary<string, object> purchaseFields = new Dictionary<string, object>() {
				{ "type", toBuy},
			};
			// Analytics handled in BuyProductID
			BuyProductID(toBuy);
		}

	}

	public void SetStoreAnalytics(string context, string type) {
		purchaseFields["context_of_offer"] = context;
		purchaseFields["type"] = type;
	}

	public long currencyEarn2 {
		get {
			return SaveObject.Get<Progress>().numKeys;
		}
	}

	public long currencySpent2 {
		get {
			return ShopStats.keysForChest[SaveObject.Get<Progress>().chestLevel];
		}
	}
	public long currencyBalance2 {
		get {
			return SaveObject.Get<Progress>().numKeys - ShopStats.keysForChest[SaveObject.Get<Progress>().chestLevel];
		}
	}

	public long currencyEarn {
		get {
			return SaveObject.Get<KongStats>().earn;
		}
	}

	public long currencySpent {
		get {
			return SaveObject.Get<KongStats>().spent;
		}
	}

	public long currencyBalance {
		get {
			return SaveObject.Get<Progress>().golds;
		}
	}

	public float maxDistance {
		get {
			return SaveObject.Get<Progress>().bestDistanceRift > 0 ? SaveObject.Get<Progress>().bestDistanceRift * 0.01f : SaveObject.Get<Progress>().bestDistance * 0.01f;
		}
	}

	public int numDoorsPassed {
		get {
			return SaveObject.Get<Progress>().numDoors + SaveObject.Get<Progress>().rift;
		}
	}

	public string username {
		get {
			return kongregate.Services.GetUsername();
		}
	}

	internal void Submit(string name, long value) {
		kongregate.Stats.Submit(name, value);
	}

	internal void ShowAd(int reason) {
		if (CheckIfVideoAvailable()) {
			if (FPI.inst.afterAdCallback0 != new Action(FPI.inst.GetChestMoneyDoubleOnAd)) {
				KongregateGameObject.AddEvent("ad_start", new Dictionary<string, object>()
					{
						{"is_optional", true},
						{"ad_type", reason==3?"Retry":"Rewarded Video"},
						{"context_of_offer", "Pinata offer"}
					});
			} else {
				KongregateGameObject.AddEvent("ad_start", new Dictionary<string, object>()
					{
						{"is_optional", true},
						{"ad_type", reason==3?"Retry":"Rewarded Video"},
						{"context_of_offer", "Double chest offer"}
					});
			}
			if (isExpoMode) {
				FPI.inst.afterAdCallback();
			} else {
				Supersonic.Agent.showRewardedVideo();
			}
		} else {
			FPI.inst.NoAdAvailable();
		}
	}

	public void UsePinata() {
		Application.ExternalEval( @"kongregate.mtx.requestUserItemList( null ,function(result){
		if( result.success ){
			var i = result.data.length;
			while(i-- >0){
				var item = result.data[i];
				if(item.remaining_uses>0){
					var theItem = item;
					kongregate.mtx.useItemInstance(item.id, function(result){
						if(result.success){
							kongregateUnitySupport.getUnityObject().SendMessage('" + name + @"', 'OnPinataUse', theItem.identifier);
						}
					});
				}
			}
		}
	});" );
	}

	public void OnPinataUse( string identifier ) {
		if( identifier == "t01_pinatas1_super_flash" ||
		        identifier == "t01_pinatas1_super" ||
		        identifier == "t01_pinatas1" ||
		        identifier == "t01_pinatas1_flash" ) {
			FPI.inst.GetXPinatas( 1, 0 );
		} else if( identifier == "t03_pinatas2" ||
		           identifier == "t01_pinatas2_flash"
		         ) {
			FPI.inst.GetXPinatas( 0, 3 );
		} else if( identifier == "t05_pinatas3" ||
		           identifier == "t02_pinatas3_flash"
		         ) {
			FPI.inst.GetXPinatas( 0, 6 );
		} else if( identifier == "t07_pinatas4" ||
		           identifier == "t03_pinatas4_flash"
		         ) {
			FPI.inst.GetXPinatas( 0, 10 );
		}
	}

	public void TrackEconomyTransactions( string type, string resources_summary, int soft_currency_change, string context_of_offer ) {
		AddEvent( "economy_transactions",
		          new Dictionary<string, object>() 
			{ { "type", type },
			    {
			        "resources_summary",
			        resources_summary
			    },
			    {
			        "soft_currency_change",
			        soft_currency_change
			    },
			    {
			        "context_of_offer",
			        context_of_offer
			    }
			} );
	}

	public static void AddEvent( string eventName, Dictionary<string, object> dict ) {
		KongregateAPI.GetAPI().Analytics.SetCommonPropsCallback(
		    delegate () {
		        Dictionary<string, object> commonProps = new Dictionary<string, object>() { 
			{ "game_username", instance.username }, 
			{ "doors_passed", instance.numDoorsPassed }, 
			{ "max_distance", instance.maxDistance },
			{ "soft_currency_balance", instance.currencyBalance }, 
			{ "soft_currency_spent", instance.currencySpent },
			{ "soft_currency_earned", instance.currencyEarn },
			{ "soft_currency_2_balance", instance.currencyBalance2 },
			{ "soft_currency_2_spent", instance.currencySpent2 },
			{ "soft_currency_2_earned", instance.currencyEarn2 }
		        };
		        return commonProps;
		    } );
		kongregate.Analytics.AddEvent( eventName, dict );
	}

	internal void SubmitStat( string stat, long value ) {
		kongregate.Stats.Submit( stat, value );
	}

	private void StartSupersonic() {
		// Start SDK
		Supersonic.Agent.start();

		// Rewarded Video
		Supersonic.Agent.initRewardedVideo(appKey, uniqueUserId);

		SupersonicEvents.onRewardedVideoInitSuccessEvent += RewardedVideoInitSuccessEvent;
		SupersonicEvents.onRewardedVideoInitFailEvent += RewardedVideoInitFailEvent;
		SupersonicEvents.onRewardedVideoAdOpenedEvent += RewardedVideoAdOpenedEvent;
		SupersonicEvents.onRewardedVideoAdRewardedEvent += RewardedVideoAdRewardedEvent;
		SupersonicEvents.onRewardedVideoAdClosedEvent += RewardedVideoAdClosedEvent;
		SupersonicEvents.onVideoAvailabilityChangedEvent += VideoAvailabilityChangedEvent;
		SupersonicEvents.onVideoStartEvent += VideoStartEvent;
		SupersonicEvents.onVideoEndEvent += VideoEndEvent;

		CheckIfVideoAvailable();

		Supersonic.Agent.shouldTrackNetworkState(true);

		// Call Integration Helper to check all the SDK requirments
		Supersonic.Agent.validateIntegration();
	}

	// Simple method for checking RVs, call this where you wish to check if RVs are available (e.g. on Start)
	public bool CheckIfVideoAvailable() {


		// If Rewarded Video is available in cache then allow user to play it

		if (isExpoMode) {
			rewardedVideoAvailability = true;
		} else {
			rewardedVideoAvailability = Supersonic.Agent.isRewardedVideoAvailable();
		}

		return rewardedVideoAvailability;
	}

	private void VideoEndEvent() {
	}

	private void VideoStartEvent() {
	}

	void VideoAvailabilityChangedEvent( bool available ) {
		rewardedVideoAvailability = available;
	}

	void RewardedVideoAdClosedEvent() {
		if (rewarded) {
			FPI.inst.afterAdCallback();
			rewarded = false;
			AudioController.SetCategoryVolume("BGM", 1);
		} else {
			AudioController.SetCategoryVolume("BGM", 1);
		}

	}

	void RewardedVideoAdRewardedEvent(SupersonicPlacement obj) {
		rewarded = true;
	}

	void RewardedVideoAdOpenedEvent() {
		PuppetMaster.CancelWaitToDo("noAdLa");
		AudioController.SetCategoryVolume("BGM", 0);

	}

	void RewardedVideoInitFailEvent(SupersonicError obj) {
		AudioController.SetCategoryVolume("BGM", 1);
	}

	void RewardedVideoInitSuccessEvent() {
	}

	void EventCallback( string eventName ) {

		switch( eventName ) {
		case "KONG_API_EVENT_READY":
			OnAPIReady();
			break;
		case "KONG_API_EVENT_USER_CHANGED":
			OnUserChanged(false);
			break;
		case "KONG_API_EVENT_USER_INVENTORY":
			UpdateInventory();
			break;
		}



		if (!hasGameInventory) {
			GetGameInventory();
		}
	}

	public void GetGameInventory() {
	}

	public void GetGameInventoryMobile() {
		if (hasMobileGameInventory) {
			return;     // stop multiple initializations
		}

		if (Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.OSXPlayer && Application.platform != RuntimePlatform.Android) {
			return;     // Only initialize if on Android or iOS
		}
		if (!IAPInitialized) {
			return;     // verify that Unity Purchasing has been initialized
		}


		AddEntriesFromDictionary( iapConsumableIDs );
		AddEntriesFromDictionary( iapNonConsumableIDs );

		hasMobileGameInventory = true;
	}

	void AddEntriesFromDictionary(string[] dic)
	{
		for(int i = 0; i < dic.Length; i++){
			string iapItemID = dic[i];
			if(m_StoreController.products.WithID(bid+iapItemID) != null){
			string localizedPriceString = m_StoreController.products.WithID(bid+iapItemID).metadata.localizedPriceString;
			prices.Add( iapItemID, localizedPriceString );
			}
		}

	}

	void StopRequest(string nothing) {
		requesting = false;
	}

	void ReceiveItemPrice( string item ) {
		hasGameInventory = true;
		int colonIndex = item.IndexOf( ':' );
		string identifier = item.Substring( 0, colonIndex );

		// parse the item and add it to our list
		if( prices.ContainsKey( identifier ) )
			return;
		string price = item.Substring( colonIndex + 1 );

		prices.Add( identifier, price );
	}

	private void UpdateInventory() {

		inventoryUpToDate = true;
		bool isDCState = SaveObject.Get<KongStats>().bc;
		SaveObject.Get<KongStats>().bc = kongregate.Mtx.HasItem( "t02_doublechest_flash" ) ||
		kongregate.Mtx.HasItem( "t05_doublechest" );

		if (isDCState != SaveObject.Get<KongStats>().bc) {
			Master.caller.Call("UpdateHasDoubleChestStatus");
		}

		SaveObject.Get<KongStats>().bg = kongregate.Mtx.HasItem( "t04_doublegolds_flash" ) ||
		kongregate.Mtx.HasItem( "t10_doublegolds" );

		SaveObject.Get<KongStats>().na = kongregate.Mtx.HasItem( "t03_noad_flash" ) ||
		kongregate.Mtx.HasItem( "t08_noad" );

		bool isSuperPinataState = SaveObject.Get<KongStats>().sp;
		SaveObject.Get<KongStats>().sp = kongregate.Mtx.HasItem( "t02_superpinatas_flash" ) ||
		kongregate.Mtx.HasItem( "t06_superpinatas" );

		// Don't update the UI everytime we buy something, just when it changes
		if (isSuperPinataState != SaveObject.Get<KongStats>().sp) {
			Master.caller.Call("SuperPinataStateChanged" );
		}

		// Check flash sale status
		if (SaveObject.Get<KongStats>().bc) {
			FPI.inst.CheckFlashSale("t05_doublechest");
		}
		if (SaveObject.Get<KongStats>().na ) {
			FPI.inst.CheckFlashSale("t08_noad");
		}
		if (SaveObject.Get<KongStats>().bg) {
			FPI.inst.CheckFlashSale("t10_doublegolds");
		}
		if (SaveObject.Get<KongStats>().sp ) {
			FPI.inst.CheckFlashSale("t06_superpinatas");
		}

		SaveObject.Save();
		Master.caller.Call("updateNewPurchase");

		// Use any consumable we have
		UsePinata();
	}

	public void KongregateAdsAvailable(string param) {
		adsAvailable = true;
	}
	public void KongregateAdsUnavailable(string param) {
		adsAvailable = false;
	}

	public void KongregateAdOpened(string param) {     
		FPI.inst.ShowFocusLost();
		PuppetMaster.CancelWaitToDo("noAdLa");
		AudioController.SetCategoryVolume("BGM", 0);
	}
	public void KongregateAdCompleted(string param) {
		FPI.inst.afterAdCallback();

		AudioController.SetCategoryVolume("BGM", 1);
	}
	public void KongregateAdAbandoned(string param) {
		if (FPI.inst.afterAdCallbackFailed0 != null) {
			FPI.inst.afterAdCallbackFailed();
		}
		AudioController.SetCategoryVolume("BGM", 1);
	}
	public void OnUserChanged( bool uponRefresh ) {
	}

	private void OnAPIReady() {
		PuppetMaster.WaitToDo(() => {
			AddEvent("initialized", new Dictionary<string, object>() { { "value", 1 } });
			SubmitStat("initialized", 1);
		}, 10);
	}

	private void OnKongregateAPILoaded( string userInfoString ) {
		isKongregate = true;

		string[] userInfoParams = userInfoString.Split( new char[] { '|' } );
		userId = int.Parse( userInfoParams[ 0 ] );
		gameAuthToken = userInfoParams[ 2 ];
	}

	private bool IsInitialized() {
		// Only say we are initialized if both the Purchasing references are set.
		return m_StoreController != null && m_StoreExtensionProvider != null;
	}

	void OnApplicationFocus( bool focusStatus ) {
		focused = focusStatus;
		if( KongregateAPI.GetAPI() == null )
			return;

		if (focusStatus) {
			if (UI.ready) {
				PuppetMaster.WaitToDo(() => {
					UI.GetPage("FocusLost").Hide(false);
				}, 3);
			}
			KongregateAPI.GetAPI().OnResume();
			Supersonic.Agent.onResume();
			if (nextFocusCallback != null) {
				nextFocusCallback();
				nextFocusCallback = null;
			}
		} else {
			KongregateAPI.GetAPI().OnPause();
			Supersonic.Agent.onPause();
		}
	}

	public void OnInitialized(IStoreController controller, IExtensionProvider extensions) {
		IAPInitialized = true;
		// Called when Unity Purchasing has been initialized and should be treated as 
		// the conventional Awake function(only needed if on Android or iOS)
		// Overall Purchasing system, configured with products for this application.
		m_StoreController = controller;
		// Store specific subsystem, for accessing device-specific store features.
		m_StoreExtensionProvider = extensions;


		if (Application.platform == RuntimePlatform.IPhonePlayer ||
		        Application.platform == RuntimePlatform.OSXPlayer ||
		        Application.platform == RuntimePlatform.Android) {
			// If Unity Purchasing has been initialized, parse the items and add them to our prices
			GetGameInventoryMobile();
		}


	}


	public void OnPurchaseFailed(UnityEngine.Purchasing.Product product, UnityEngine.Purchasing.PurchaseFailureReason failureReason) {
		Kongregate.IAnalytics analytics = KongregateAPI.GetAPI().Analytics;
		analytics.FinishPurchase("FAIL", product.definition.id, new Dictionary<string, object>() { { "fail_reason", failureReason.ToString() } });
	}





	/// <summary>
	/// Called when Unity IAP encounters an unrecoverable initialization error.
	///
	/// Note that this will not be called if Internet is unavailable; Unity IAP
	/// will attempt initialization until it becomes available.
	/// </summary>
	/// <param name="error">The initialization error.</param>
	public void OnInitializeFailed(InitializationFailureReason error) {
	}

	#region Purchasing

	void BuyProductID(string productId) {
		productId = bid + productId;
		// If Purchasing has been initialized ...
		if (IsInitialized()) {
			// ... look up the Product reference with the general product identifier and the Purchasing 
			// system's products collection.
			KongregateAPI.GetAPI().Analytics.StartPurchase( productId, 1, purchaseFields);
			UnityEngine.Purchasing.Product product = m_StoreController.products.WithID(productId);

			// If the look up found a product for this device's store and that product is ready to be sold ... 
			if (product != null && product.availableToPurchase) {
				// ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed asynchronously.
				m_StoreController.InitiatePurchase(product);
			} else {
				Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
			}
		}
			// Otherwise ...
		else {
			// ... report the product look-up failure situation  
			Debug.Log("BuyProductID FAIL. Not initialized.");
		}
	}

	// Restore purchases previously made by this customer. Some platforms automatically restore purchases, like Google. 
	// Apple currently requires explicit purchase restoration for IAP.
	public void RestorePurchases() {
		// If Purchasing has not yet been set up ...
		if (!IsInitialized()) {
			// ... report the situation and stop restoring. Consider either waiting longer, or retrying initialization.
			Debug.Log("RestorePurchases FAIL. Not initialized.");
			return;
		}

		// If we are running on an Apple device ... 
		if (Application.platform == RuntimePlatform.IPhonePlayer ||
		        Application.platform == RuntimePlatform.OSXPlayer) {
			// ... begin restoring purchases
			// Fetch the Apple store-specific subsystem.
			var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
			// Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
			// the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
			apple.RestoreTransactions((bool result) => {
				// The first phase of restoration. If no more responses are received on ProcessPurchase then 
				// no purchases are available to be restored.
			});
		} else {
			// We are not running on an Apple device. No work is necessary to restore purchases.
			Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
		}
	}
	#endregion
}
