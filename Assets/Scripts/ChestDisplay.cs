/*
 * Listens on Master.caller from Awake until OnDestroy. A money update writes the chest's gold to
 * this text mesh and shows fullClip at the chest maximum; openChests collects the chest.
 */
using UnityEngine;

public class ChestDisplay : MonoBehaviour
{
	void Awake()
	{
		Master.caller.Listen("UpdateChestMoney", UpdateChestMoney);
		Master.caller.Listen("openChests", OpenChest);
	}

	void OnDestroy()
	{
		Master.caller.CancelListen("UpdateChestMoney", UpdateChestMoney);
		Master.caller.CancelListen("openChests", OpenChest);
	}

	void UpdateChestMoney()
	{
		Progress prog = SaveObject.Get<Progress>();
		GetComponent<tk2dTextMesh>().text = prog.goldsInChest.ToString();
		UI.Get("fullClip").SetActive(prog.goldsInChest >= RealTimeClock.chestMax);
	}

	void OpenChest()
	{
		FPI.inst.GetChestMoney2(null);
	}
}
