/*
 * Loads GameObject prefabs from asset bundles on demand, using a Resources database that maps
 * asset names to bundle names and bundles to versions. A request checks the asset cache first,
 * then bundles already loaded, and otherwise goes to Download. Download either loads the bundle
 * from Unity's cache or logs into PlayFab, asks for a content URL and downloads it in a coroutine
 * on a hidden helper object. While inQueue is set, new requests wait in downloadQueue, and
 * ContinueDownloadQueue replays one through GetAssetFromExternalBundle after each load finishes or
 * fails. Callbacks receive the asset once it is in cache.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using System.Net;
using System.Net.Security;
using System;
using PlayFab;
using PlayFab.ClientModels;

/// <summary>
/// Closed subclasses give Unity a non-generic type to serialize on the database asset.
/// </summary>
[System.Serializable]
public class DictionaryStringString : SerializedDictionary<string, string> { }
[System.Serializable]
public class DictionaryStringInt : SerializedDictionary<string, int> { }

/// <summary>
/// lookup maps asset name to bundle name; versions maps bundle name to the version used in cache
/// checks and storage keys.
/// </summary>
[System.Serializable]
public class AssetBundleMyDataBase : ScriptableObject
{
	public DictionaryStringString lookup;
	public DictionaryStringInt versions;
}

public static class PABM {


	private static AssetBundleMyDataBase db;
	/// <summary>
	/// Loaded from Resources on first use; if the asset is missing, db stays null, the load is
	/// retried on the next access, and callers throw on .lookup.
	/// </summary>
	static AssetBundleMyDataBase database {
		get {
			if (db == null) {
				db = Resources.Load<AssetBundleMyDataBase>(dbName);
				Debug.LogError("" + db + " is loaded");
			}
			return db;
		}
	}

	/// <summary>
	/// This method will look for a Bundle that contains an asset with the provided name,
	/// and then it will look for the bundle, again, if any AssetBundle matches, then unload it.
	/// If destroyAllLinkedAssets = true, it will also look for assets in the provided bundles
	/// and then it will remove such assets if present
	/// </summary>
	/// <param name="assetName">Asset name.</param>
	/// <param name="destroyAllLinkedAssets">If set to <c>true</c> destroy all linked assets.</param>
	public static void UnloadBundleOfAsset(string assetName, bool destroyAllLinkedAssets = false)
	{
		// Does nothing for unknown assets or bundles not in bundles.
		var bundleName = GetBundleOfAsset(assetName);
		if (bundleName != string.Empty)
		{
			AssetBundle bundle;
			if (bundles.TryGetValue(bundleName, out bundle))
			{
				bundle.Unload(destroyAllLinkedAssets);
				bundles.Remove (bundleName);

				// Drops every cached asset mapped to this bundle, so later requests reload the
				// bundle instead of returning objects Unload(true) destroyed; with false, cached
				// prefabs stay usable.
				if (destroyAllLinkedAssets)
				{
					foreach (var item in database.lookup.lud)
					{
						if (item.Value == bundleName)
							cache.Remove(item.Key);
					}
				}
			}
		}
	}


	static Dictionary<string, AssetBundle> bundles = new Dictionary<string, AssetBundle>();
	/// <summary>
	/// Keeps one login in flight; reset on failure so a later request can try again.
	/// </summary>
	static bool loginStarted = false;
	static string currentPlatform;
	static Queue<PABMDownloadRequest> downloadQueue = new Queue<PABMDownloadRequest>();
	/// <summary>
	/// Kept in step with downloadQueue: each enqueue and dequeue here pairs with one there.
	/// </summary>
	static Queue<System.Action<GameObject>> actionQueue = new Queue<System.Action<GameObject>>();

	/// <summary>
	/// On success, installs the certificate callback for .NET web requests and resumes the queue,
	/// which holds the request that triggered the login. On failure, queued requests stay parked
	/// until a later request starts another login.
	/// </summary>
	static void ConnectWithPlayfab(){
		if (!loginStarted) {
			Debug.Log("Connect With Playfab");
			loginStarted = true;
			var request = new LoginWithCustomIDRequest{
				CustomId = DeviceID.id,
				CreateAccount = true,
				TitleId = PlayFabSettings.TitleId
			};
			PlayFabClientAPI.LoginWithCustomID(request, result => {
				downloadReady = true;

				ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(MyRemoteCertificateValidationCallback);

				inQueue = false;
				ContinueDownloadQueue();
			}, e => {
				PlayFabErrorHandler.HandlePlayFabError(e);
				loginStarted = false;
				inQueue = false;
			});
		}
	}

	/// <summary>
	/// Warms the cache without a callback, downloading by default.
	/// </summary>
	public static void PrepareAsset(string assetName, bool downloadIfNotReady = true)
	{
		//Get Bundle 
		GetAssetFromExternalBundle(assetName, callback: null, downloadIfNotReady: downloadIfNotReady);
	}

	/// <summary>
	/// Returns the prefab synchronously only when cached or its bundle is already loaded; otherwise
	/// it starts a download, returns null, and a later call finds it in cache.
	/// </summary>
	public static GameObject GetAsset(string assetName){
		if (!PuppetMaybeHD.HDMode)
			return null;

		if (cache.ContainsKey(assetName)) {
			return cache [assetName];
		}


		return GetAssetFromExternalBundle(assetName, downloadIfNotReady: true);
	}

	static MonoBehaviour _go;
	
	/// <summary>
	/// Static classes cannot run coroutines, so a hidden GameObject hosts them; Unity's null check
	/// also recreates it after it is destroyed.
	/// </summary>
	static MonoBehaviour go{
		get{
			if (_go == null) {
				GameObject tmpGo = new GameObject();
				_go = tmpGo.AddComponent<PABMBehaviour>();
				tmpGo.hideFlags = HideFlags.HideInHierarchy | HideFlags.HideInInspector;
			}

			return _go;
		}
	}

	static Dictionary<string, GameObject> cache = new Dictionary<string, GameObject>();

	static string dbPath = "Assets/Resources/";
	/// <summary>
	/// Resources path of the database asset.
	/// </summary>
	static string dbName = "-AssetBundles";

	/// <summary>
	/// Set while a bundle load or URL request is in flight.
	/// </summary>
	static bool inQueue = false;
	/// <summary>
	/// Set once a PlayFab login has succeeded.
	/// </summary>
	static bool downloadReady = false;

	// METHODS
	public static GameObject GetAssetFromExternalBundle(
		string assetName, 
		System.Action<GameObject> callback = null, 
		bool downloadIfNotReady = false)
	{
		//Check if It's HD so so
		if (!PuppetMaybeHD.HDMode)
			return null;


		//If it's already loaded, call the action with the asset returned
		if (cache.ContainsKey(assetName))
		{
			// Cache hit: the callback runs before this returns, then the queue advances, so each
			// finished request pulls in the next waiting one.
			var asset = cache[assetName];

			if (callback != null) callback(asset);
			Debug.Log("1");
			ContinueDownloadQueue();
			return asset;
		}

		string bundle = GetBundleOfAsset(assetName);
		// Assets missing from the database return null and never call the callback.
		if (bundle == string.Empty) { ContinueDownloadQueue(); return null; }

		GameObject loadedObj = GetAssetFromCachedBundle(assetName, bundle);
		if (loadedObj != null)
		{
			if (callback != null) callback(loadedObj);
			Debug.Log("2");
			ContinueDownloadQueue();
			return loadedObj;
		}

		// The callback fires later, and only if the load succeeds.
		Download(bundle, new PABMDownloadRequest(assetName, callback, downloadIfNotReady));

		return null;
	}

	// METHODS
	static void Download(string bundle, PABMDownloadRequest request)
	{
		// Parked while another load runs or Unity's cache isn't ready. Otherwise: a cached bundle
		// version is loaded; an uncached one is fetched if downloads are allowed, after a login if
		// needed; if downloads are not allowed, the request is dropped without its callback and
		// the queue advances.
		if (inQueue || !Caching.ready) {
			downloadQueue.Enqueue (request);
			actionQueue.Enqueue(request.callback);

		} else {
			//Checl if it's already cached, if so, just load it up
			if (Caching.IsVersionCached (PlatformLink(bundle), GetVersionOfBundle(bundle))) {
				inQueue = true;
				LoadBundleFromCache (bundle, request.assetName, request.callback);
			} else {
				if (request.downloadIfNotReady) {
					if (downloadReady) {
						inQueue = true;
						GetContentDownloadURL (bundle, request.assetName, request.callback);
					} else {
						// Queued before the login so the login success handler replays this
						// request.
						inQueue = true;
						downloadQueue.Enqueue (request);
						actionQueue.Enqueue (request.callback);
						ConnectWithPlayfab ();
					}
				} else {
					ContinueDownloadQueue ();
				}
			}
		}
	}

	/// <summary>
	/// Clears inQueue before replaying, so the replayed request can start; if it parks again it
	/// goes to the back of the queue.
	/// </summary>
	static void ContinueDownloadQueue(){
		if (downloadQueue.Count > 0) {
			PABMDownloadRequest request = downloadQueue.Dequeue();
			actionQueue.Dequeue();
			inQueue = false;
			GetAssetFromExternalBundle(request.assetName, request.callback, request.downloadIfNotReady);
		} else {
			inQueue = false;
		}
	}

	public static string GetBundleOfAsset(string name)
	{
		string returned;
		if (database.lookup.TryGetValue(name, out returned))
		{
			return database.lookup[name];
		}
		else 
			return string.Empty;
	}

	/// <summary>
	/// Throws KeyNotFoundException for a bundle not listed in versions.
	/// </summary>
	public static int GetVersionOfBundle(string bundleName)
	{
		return database.versions[bundleName];
	}

	static GameObject GetAssetFromCachedBundle(string assetName, string bundle)
	{
		// Loads the asset from an already loaded bundle into cache, so later requests hit the
		// cache directly.
		if (bundles.ContainsKey(bundle))
		{
			CacheAsset(assetName, bundle);
			if (cache.ContainsKey(assetName)) //cache check
				return cache[assetName];
			Debug.LogError("Bundle with name: " + bundle + " does not contain asset with name: " + assetName);
		}
		return null;
	}

	/// <summary>
	/// Builds the PlayFab content key and cache name, e.g. platform "a", bundle "forest", version 3
	/// gives "a_forest_v3".
	/// </summary>
	static string PlatformLink(string bundle){
		if(string.IsNullOrEmpty(currentPlatform)) currentPlatform = "a";
		return currentPlatform + "_" + bundle + "_v" + GetVersionOfBundle(bundle);
	}

	// HELPER METHODS
	static void LoadBundleFromCache(string bundleName, string assetName, System.Action<GameObject> callback)
	{
		inQueue = true;
		Debug.Log("Load bundle from cache " + bundleName);
		go.StartCoroutine(LoadBundleFromCacheRoutine(bundleName, assetName, callback));
	}

	/// <summary>
	/// Loads the bundle version Unity already caches; on error it clears inQueue and advances the
	/// queue without calling the callback.
	/// </summary>
	static IEnumerator LoadBundleFromCacheRoutine(string bundleName, string assetName, System.Action<GameObject> callback)
	{
		yield return Caching.ready;

		string url = "http://saveme.com/" + PlatformLink(bundleName);

		var www = WWW.LoadFromCacheOrDownload(url, GetVersionOfBundle(bundleName));
		yield return www;

		if (!string.IsNullOrEmpty(www.error))
		{
			www.Dispose();
			inQueue = false;
			ContinueDownloadQueue();
			yield break;
		}

		FinishDownload(bundleName, www.assetBundle, assetName, callback);
		www.Dispose();
	}


	/// <summary>
	/// inQueue is cleared before the callback, so a request the callback makes can start
	/// immediately; the queue advances afterwards.
	/// </summary>
	static void FinishDownload(string bundleName, AssetBundle assetBundle, string assetName, System.Action<GameObject> callback){
		bundles.Add(bundleName, assetBundle);
		cache.Add(assetName, GetAssetInBundle(assetBundle, assetName));
		inQueue = false;

		if (callback != null) callback(cache[assetName]);
		ContinueDownloadQueue();
	}

	static void CacheAsset(string assetName, string bundle)
	{
		cache.Add(assetName, GetAssetInBundle(bundles[bundle], assetName));
	}

	/// <summary>
	/// Returns null when the bundle has no GameObject of that name.
	/// </summary>
	static GameObject GetAssetInBundle(AssetBundle assetBundle, string assetName)
	{

		GameObject obj = assetBundle.LoadAsset(assetName, typeof(GameObject)) as GameObject;
		return assetBundle.LoadAsset(assetName, typeof(GameObject)) as GameObject;
	}

	/// <summary>
	/// Rejects name mismatches and missing certificates. For other policy errors, each chain status
	/// besides RevocationStatusUnknown triggers a rebuild with online revocation checks over the
	/// whole chain and a one-minute timeout; any failed rebuild returns false.
	/// </summary>
	static bool MyRemoteCertificateValidationCallback(System.Object sender,
		X509Certificate certificate,
		X509Chain chain,
		SslPolicyErrors sslPolicyErrors)
	{
		bool isOk = true;
		if ((sslPolicyErrors & (SslPolicyErrors.RemoteCertificateNameMismatch | SslPolicyErrors.RemoteCertificateNotAvailable)) != SslPolicyErrors.None)
			return false;
		// If there are errors in the certificate chain,
		// look at each error to determine the cause.
		if (sslPolicyErrors != SslPolicyErrors.None) {
			for (int i=0; i<chain.ChainStatus.Length; i++) {
				if (chain.ChainStatus[i].Status != X509ChainStatusFlags.RevocationStatusUnknown) {
					chain.ChainPolicy.RevocationFlag = X509RevocationFlag.EntireChain;
					chain.ChainPolicy.RevocationMode = X509RevocationMode.Online;
					chain.ChainPolicy.UrlRetrievalTimeout = new TimeSpan (0, 1, 0);
					chain.ChainPolicy.VerificationFlags = X509VerificationFlags.NoFlag;
					bool chainIsValid = chain.Build ((X509Certificate2)certificate);
					if (!chainIsValid) {
					isOk = false;
				}
			}
			}
		}
		return isOk;
	}

	/// <summary>
	/// Call before the first request, since the login reads TitleId from PlayFabSettings.
	/// </summary>
	public static void SetPlayfabConnection(string TitleId, string DeveloperSecretKey){
		PlayFab.PlayFabSettings.TitleId = TitleId;
		PlayFab.PlayFabSettings.DeveloperSecretKey = DeveloperSecretKey;
	}

	/// <summary>
	/// Success starts GetFile with the returned URL; errors go to OnPlayFabError.
	/// </summary>
	static void GetContentDownloadURL(string bundleName, string assetName, System.Action<GameObject> callback){
		inQueue = true;
		GetContentDownloadUrlRequest request = new GetContentDownloadUrlRequest();
		request.Key = PlatformLink(bundleName);
		Debug.Log("DOWNLOAD FROM URl " + request.Key);
		PlayFabClientAPI.GetContentDownloadUrl(request, (result) => {
			OnGetContentDownloadURLSuccess(result, bundleName, assetName, callback);
		}, OnPlayFabError);
	}

	static void OnGetContentDownloadURLSuccess(GetContentDownloadUrlResult result, string bundleName, string assetName, System.Action<GameObject> callback)
	{
		Debug.Log("OnGetCOntentSuccess " + result);
		go.StartCoroutine(GetFile(result.URL, bundleName, assetName, callback));
	}

	/// <summary>
	/// The failed request's callback never runs; the queue moves on.
	/// </summary>
	static void OnPlayFabError(PlayFabError error)
	{
		Debug.LogWarning(string.Format("ERROR: [{0}] -- {1}", error.Error, error.ErrorMessage));
		inQueue = false;
		ContinueDownloadQueue();
	}

	static System.Action<LoginResult> gv;
	static System.Action<PlayFabError> gw;

	/// <summary>
	/// Downloads under the bundle's version, so later loads of the same version are served from
	/// Unity's cache.
	/// </summary>
	static IEnumerator GetFile(string url, string bundleName, string assetName, System.Action<GameObject> callback){
		yield return Caching.ready;
		

		WWW www = WWW.LoadFromCacheOrDownload (url, GetVersionOfBundle (bundleName));

		yield return www;
		if(!string.IsNullOrEmpty(www.error))
		{
			www.Dispose();
			inQueue = false;
			ContinueDownloadQueue();
			yield break;
		}

		FinishDownload(bundleName, www.assetBundle, assetName, callback);
		www.Dispose();

	}

}

/// <summary>
/// Empty component; it only gives the helper object a MonoBehaviour to start coroutines on.
/// </summary>
public class PABMBehaviour : MonoBehaviour{
}

/// <summary>
/// Arguments of a deferred GetAssetFromExternalBundle call, kept so ContinueDownloadQueue can
/// replay it.
/// </summary>
public class PABMDownloadRequest{
	public string assetName;
	public Action<GameObject> callback;
	public bool downloadIfNotReady;

	public PABMDownloadRequest(string assetName, Action<GameObject> callback, bool downloadIfNotReady){
		this.assetName = assetName;
		this.callback = callback;
		this.downloadIfNotReady = downloadIfNotReady;
	}
}
