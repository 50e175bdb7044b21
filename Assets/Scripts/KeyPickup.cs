using UnityEngine;

/// <summary>
/// A chest key in the run: the hero reaching it adds it to the keys and sends it to the chest's key count, and it is gone.
/// </summary>
public class KeyPickup : Base
{
	public float radius = 60;

	void Update()
	{
		MainChar hero = MainChar.instance;
		if (PuppetMaster.gameState != GameState.Play || Mathf.Abs(hero.x - x) >= radius || Mathf.Abs(hero.y - transform.position.y) >= radius)
			return;
		SaveObject.Get<Progress>().numKeys++;
		FPI.inst.SpawnKey(transform.position);
		pup.Pool();
	}
}
