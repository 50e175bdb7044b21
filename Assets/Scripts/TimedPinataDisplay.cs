/*
 * Writes the pinata countdown, or "pinata ready", into its text mesh on each UpdatePinataTime
 * message and sets its sibling buttons. The single and three-pinata buttons are available only
 * while the saved pinataReady holds, and the na flag shows the no-ad three-pinata button in place
 * of the ad one.
 */
using UnityEngine;

public class TimedPinataDisplay : MonoBehaviour
{
	void Awake()
	{
		Master.caller.Listen<float>("UpdatePinataTime", UpdatePinataTime);
		EnableButtons();
	}

	void OnDestroy()
	{
		Master.caller.CancelListen<float>("UpdatePinataTime", UpdatePinataTime);
	}

	void UpdatePinataTime(float timeLeft)
	{
		// Truncated to whole seconds, so 75.9 shows 1:15.
		GetComponent<tk2dTextMesh>().text = SaveObject.Get<Times>().pinataReady ? "pinata ready" : UI.Timify((int)timeLeft);
		EnableButtons();
	}

	void EnableButtons()
	{
		bool ready = SaveObject.Get<Times>().pinataReady, noAd = SaveObject.Get<KongStats>().na;
		transform.parent.FindChild("bt_singlePinata").GetComponent<UIButton>().available = ready;
		Transform ad = transform.parent.FindChild("bt_threePinatasAd"), free = transform.parent.FindChild("bt_threePinatasNoAd");
		ad.GetComponent<UIButton>().available = free.GetComponent<UIButton>().available = ready;
		ad.gameObject.SetActive(!noAd);
		free.gameObject.SetActive(noAd);
	}

	public void Show()
	{
		UI.GetPage("sc_timedPinatas").Show();
	}
}
