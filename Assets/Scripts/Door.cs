/// <summary>
/// A door across the run: the hero reaching it hits it once. A door it breaks is gone; one that stops it stays.
/// </summary>
public class Door : Base
{
	bool hit;

	void OnInstantiate()
	{
		hit = false;
	}

	void Update()
	{
		if (hit || PuppetMaster.gameState != GameState.Play || MainChar.instance.x < x)
			return;
		hit = true;
		MainChar.instance.HitDoor();
		if (MainChar.instance.generalSpeed > 0)
			pup.Pool();
	}
}
