using UnityEngine;
using DG.Tweening;

/// <summary>
/// The run's helper and camera: it follows the hero (its lead, zoom and the shaker's shake), keeps the
/// run's step and rift level for FieldStats, the life bars, the particles, and spawns the pinata
/// fairy when the run's play time reaches the ad time and the last boss at the end of the story.
/// </summary>
public class GameHelper : MonoBehaviour
{
	public static GameHelper instance { get; private set; }
	public static int riftLevelMultiplier = 1;
	static float adSpawnTime;
	public Shaker shaker = new Shaker();
	public int riftLevel;
	public int currentStep;
	float playTime;

	public float generalSpeed { get { return MainChar.instance.generalSpeed; } }

	void Awake()
	{
		instance = this;
		if (SaveObject.Get<Progress>().portalOpen)
			OpenPortal();
		else
			ClosePortal();
		currentStep = Mathf.Min(SaveObject.Get<Progress>().numDoors, 4);
	}

	void Start()
	{
		if (SaveObject.Get<Progress>().numDoors >= 5)
			Puppet.instantiate("LastBoss", new Vector3(10000, 0, 0));
	}

	void Update()
	{
		if (PuppetMaster.gameState != GameState.Play)
			return;
		playTime += Time.deltaTime;
		if (playTime > adSpawnTime && playTime - Time.deltaTime <= adSpawnTime)
			MainChar.instance.SpawnPinataFairy();
	}

	void LateUpdate()
	{
		MainChar hero = MainChar.instance;
		shaker.Update();
		transform.position = new Vector3(hero.x + hero.camOffset + shaker.offset.x, hero.y / 2 + shaker.offset.y, -10);
		transform.localScale = new Vector3(hero.zoom, hero.zoom, 1);
	}

	public void UpdateLastBossHealth(float fraction, bool instant = false)
	{
		SetBar("content/bossBar", fraction, instant);
	}

	public void UpdateMyHealth(float value)
	{
		SetBar("content/myBar", value, false);
	}

	void SetBar(string path, float fraction, bool instant)
	{
		Transform bar = UI.GetPage("bossHealth").transform.FindChild(path);
		PuppetMaster.Tween(path, DOTween.To(() => bar.localScale.x, s => bar.localScale = new Vector3(s, 1, 1), fraction, instant ? 0 : 0.3f));
	}

	public void spawnParticles(MainChar target, string path, float offsetX, float offsetY, float offsetZ, int delay = 0)
	{
		target.GetComponent<Puppet>().WaitToDo(() => Puppet.instantiate(path, target.transform.position + new Vector3(offsetX, offsetY, offsetZ)).GetComponent<EnemyVictim>().StartLife(false), delay);
	}

	public void OpenPortal() { riftLevel = SaveObject.Get<Progress>().rift; }
	public void ClosePortal() { riftLevel = 0; }
	public void CallNewChar() { MainChar.instance.Launch(CharacterStats.launchPower); }

	public static void SetupAdSpawnTime() { adSpawnTime = SaveObject.Get<Times>().adTime; }
}
