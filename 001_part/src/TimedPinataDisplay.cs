using UnityEngine;

public class TimedPinataDisplay : MonoBehaviour
{
	void Awake()
	{
		Master.caller.Listen<float>("UpdatePinataTime", UpdatePinataTime);
	}

	void OnDestroy()
	{
		Master.caller.CancelListen<float>("UpdatePinataTime", UpdatePinataTime);
	}

	void UpdatePinataTime(float timeLeft)
	{
		bool ready = SaveObject.Get<Times>().pinataReady;
		GetComponent<tk2dTextMesh>().text = ready ? "pinata ready" : UI.Timify((int)timeLeft);
		UI.Get<UIButton>("bt_singlePinata").available = ready;
		UI.Get<UIButton>("bt_threePinatasAd").available = ready;
	}

	public void Show()
	{
		UI.GetPage("sc_timedPinatas").Show();
	}
}
