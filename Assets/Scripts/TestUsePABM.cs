/*
 * Exercises PABM with HD mode on: instantiates an environment, requests its HD asset, and on the
 * callback instantiates it again at the opposite height. The other methods form a cycle timed with
 * PuppetMaster.WaitToDo: instantiate, unload the bundle, destroy, and repeat.
 */
using UnityEngine;

public class TestUsePABM : MonoBehaviour {

	GameObject go;

	// Use this for initialization
	void Start () {
        Application.targetFrameRate = 60;
        Debug.LogError("start");

		PuppetMaybeHD.HDMode = true;

        PuppetMaybeHD.instantiate("Backgrounds/Environment12", new Vector3(0, 4000, 0), null);

        // With downloadIfNotReady false, this never downloads by itself; if the instantiate above
        // started a download, this request waits in the queue, then hits the cache and calls
        // HeyLa.
        PABM.GetAssetFromExternalBundle("Environment12_HD", HeyLa, false);
	}

    void HeyLa(GameObject obj)
    {
        PuppetMaybeHD.instantiate("Backgrounds/Environment12", new Vector3(0, -4000, 0), null);
    }

    void StartInstantiate() {
        Debug.LogError("StartInstantiate");
        PABM.GetAssetFromExternalBundle("Environment12_HD", InstantiateIt, false);
    }

	void StartInstantiate2() {
		Debug.LogError("StartInstantiate2");
		PABM.GetAssetFromExternalBundle("Environment12_HD", InstantiateIt2, false);
	}

	void InstantiateIt2(GameObject obj){
		Debug.LogError("InstantiateIt2");
		go = Puppet.instantiate(obj, Vector3.zero, null);

		// Leads to DestroyNext2, which restarts the cycle at StartInstantiate.
		PuppetMaster.WaitToDo(DestroyNext2, 120);
	}

	void DestroyNext2() {
		Debug.LogError("DestroyNext2");
		GameObject.Destroy(go);
		go = null;

		PuppetMaster.WaitToDo(StartInstantiate, 120);
	}

	void Uninstantiate2(){
		Debug.LogError("Uninstantiate");
		// true also drops cached assets, so the next request must reload the bundle.
		PABM.UnloadBundleOfAsset("Environment12_HD", true);

		PuppetMaster.WaitToDo(DestroyNext, 120);
	}

    void InstantiateIt(GameObject obj) {
        Debug.LogError("InstantiateIt");
		go = Puppet.instantiate(obj, Vector3.zero, null);

        PuppetMaster.WaitToDo(Uninstantiate, 120);
    }

	void Uninstantiate(){
		Debug.LogError("Uninstantiate");
		// false keeps the cached prefab, so StartInstantiate2 gets it without the bundle.
		PABM.UnloadBundleOfAsset("Environment12_HD", false);

		PuppetMaster.WaitToDo(DestroyNext, 120);
	}

    void DestroyNext() {
        Debug.LogError("DestroyNext");
        GameObject.Destroy(go);
        go = null;

        PuppetMaster.WaitToDo(StartInstantiate2, 120);
    }
}
