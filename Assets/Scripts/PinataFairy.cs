using UnityEngine;

/// <summary>
/// The pinata fairy of a run: it flies at the hero's height, and the hero reaching it earns the debrief's pinata-for-an-ad offer.
/// </summary>
public class PinataFairy : Base
{
	void Update()
	{
		if (PuppetMaster.gameState != GameState.Play)
			return;
		MainChar hero = MainChar.instance;
		transform.position = new Vector3(x, hero.y, 0);
		if (x > hero.x)
			return;
		GameMaster.playerStats.specialEvents.Add(SpecialEvent.Ad);
		pup.Pool();
	}
}
