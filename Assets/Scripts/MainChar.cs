using UnityEngine;
using DG.Tweening;

/// <summary>
/// The hero: flies at generalSpeed and vY under gravity, bounces on the ground until it rests, and
/// runs its current MainCharState. zoom and camOffset are what the camera (GameHelper) follows.
/// On a first launch it stops at the top of its launch for the stomp tutorial, which a tap ends.
/// </summary>
public class MainChar : MonoBehaviour
{
	public static MainChar instance { get; private set; }
	public bool isLaunching;
	public bool savedByChili2;
	public bool isPollo;
	public bool isPineapple;
	public bool onLastBoss;
	public bool inNormalState = true;
	public bool stomping;
	public bool canControl = true;
	public int stompPoints;
	public float vY;
	public float generalSpeed;
	public float groundHeight;
	public float groundHeightMod;
	public float gravity = 1;
	public float camLead = 400;
	public float camOffset = 400;
	public float zoom = 1;
	public float timeScale = 1;
	public string anim;
	public Speedometer speedometer;
	MainCharState state;
	MainCharState normal = new MainCharState();
	Puppet pup;
	FakeCollider col;
	int verticalStop;
	int hurtFrames;
	float prevSpeed;
	bool resting;

	public float x { get { return transform.position.x; } }
	public float y { get { return transform.position.y; } }
	float ground { get { return groundHeight + groundHeightMod; } }

	void Awake()
	{
		instance = MainCharState.myChar = this;
		pup = MainCharState.pup = GetComponent<Puppet>();
		col = GetComponent<FakeCollider>();
		col.attachedRigidbody = transform;
		speedometer = UI.Get<Speedometer>("speedometer");
		state = normal;
		Inputs.RegisterControl(InputPhase.down, ControllerButton.Mouse0, 0, OnClick, 0, 0);
	}

	void Update()
	{
		if (PuppetMaster.gameState != GameState.Play || onLastBoss)
			return;
		state.OnUpdate();
		transform.position = new Vector3(x + generalSpeed * timeScale, y + vY * timeScale, 0);
		if (y <= ground && vY <= 0)
		{
			transform.position = new Vector3(x, ground, 0);
			isLaunching = false;
			state.OnLand();
		}
		if (isLaunching && vY <= 0 && SaveObject.Get<Progress>().firstLaunch)
		{
			timeScale = 0;
			FPI.inst.ShowTutoPopupStomp();
		}
		col.CheckCollisions();
		speedometer.SetSpeed(generalSpeed, prevSpeed);
		prevSpeed = generalSpeed;
		if (generalSpeed <= 0 && !resting)
		{
			resting = true;
			pup.WaitToDo(CompileRun, 60, "CompileRun");
		}
	}

	public void Launch(float power)
	{
		pup.CancelWaitToDo("CompileRun");
		resting = false;
		isLaunching = true;
		stompPoints = 100;
		generalSpeed = vY = power;
	}

	/// <summary>
	/// The run is over: its distance goes to the player's stats and the best one to the save, then the debrief shows.
	/// </summary>
	void CompileRun()
	{
		Progress prog = SaveObject.Get<Progress>();
		GameMaster.playerStats.distance = x;
		if (GameHelper.instance.riftLevel == 0)
			prog.bestDistance = Mathf.Max(prog.bestDistance, x);
		else
			prog.bestDistanceRift = Mathf.Max(prog.bestDistanceRift, x);
		FPI.saveMe = true;
		UI.HideGroup("pauseHud");
		FPI.inst.ShowDebrief();
	}

	/// <summary>
	/// Unregisters the tap and removes the hero at the end of a session.
	/// </summary>
	public void Remove()
	{
		Inputs.UnRegisterControl(InputPhase.down, ControllerButton.Mouse0, 0, OnClick);
		gameObject.SetActive(false);
		Destroy(gameObject);
	}

	void OnClick()
	{
		if (canControl && timeScale > 0 && PuppetMaster.gameState == GameState.Play)
			state.OnClick();
	}

	/// <summary>
	/// Leaves the current special state, if any, and starts this one, as a power-up gummy gives it.
	/// </summary>
	public void EnterState(MainCharState special)
	{
		QuitSpecial();
		state = special;
		special.OnStart();
	}

	public void QuitSpecial()
	{
		MainCharState special = state;
		state = normal;
		if (special != normal)
			special.OnFinish();
	}

	public void LandOnGummy(BasicEnemy enem) { state.OnLandOnGummy(enem); }
	public void HitDoor() { state.OnDoor(); }

	public void playAnim(string anim)
	{
		if (state.IsAnimOk(anim))
			this.anim = anim;
	}

	public void GetStar(string id) { GameMaster.playerStats.stars.Add(id); }
	public void midExplosion() { Explode("midExplosion", 40); }
	public void bigExplosion() { Explode("bigExplosion", 100); }

	void Explode(string particles, float amplitude)
	{
		GameHelper.instance.spawnParticles(this, "enemies/02_particles/" + particles, 0, 0, 0);
		GameHelper.instance.shaker.Shock(.2f, new Vector2(amplitude, amplitude), 20, 0.1f);
	}

	public void EndBounce() { playAnim("fly"); }
	public void activateBoucaneAfterBurn() { GameHelper.instance.spawnParticles(this, "enemies/02_particles/AfterBurn", -60, 0, 0); }

	/// <summary>
	/// Zooms to zoom over duration, then back to 1 after back seconds.
	/// </summary>
	public void ZoomTo(float zoom, float duration, float back, Ease ease)
	{
		pup.Tween("zoom", DOTween.To(() => this.zoom, z => this.zoom = z, zoom, duration).SetEase(ease).OnComplete(() =>
			pup.Tween("zoom", DOTween.To(() => this.zoom, z => this.zoom = z, 1, duration).SetDelay(back))));
	}

	void Center(float offset, float duration)
	{
		pup.Tween("center", DOTween.To(() => camOffset, o => camOffset = o, offset, duration));
	}

	public void FocusOnBurrito(float zoom, float duration)
	{
		Center(0, duration);
		pup.Tween("zoom", DOTween.To(() => this.zoom, z => this.zoom = z, zoom, duration));
	}

	public void UnFocusOnBurrito(float zoom, float duration, float back)
	{
		Center(camLead, back);
		ZoomTo(zoom, duration, back, Ease.OutQuad);
	}

	public void centerBurrito(int tenths) { Center(0, tenths / 10f); }

	/// <summary>
	/// Stops vertical movement for some frames; -1 until the next boost.
	/// </summary>
	public void stopVerticalFor(int frames)
	{
		vY = 0;
		verticalStop = frames;
	}

	public void updateGravity()
	{
		if (verticalStop > 0)
			verticalStop--;
		else if (verticalStop == 0)
			vY -= gravity * timeScale;
	}

	/// <summary>
	/// Most of the fall speed comes back, a little more with bounciness, and the ground slows the hero
	/// down; a stomp landing adds the ground speed bonus.
	/// </summary>
	public void CalculateReboundOnGround()
	{
		vY = -vY * (0.7f + CharacterStats.bounciness);
		generalSpeed *= 0.95f + CharacterStats.bounciness;
		if (stomping)
		{
			stomping = false;
			generalSpeed += CharacterStats.speedAddGround + CharacterStats.helpBoostSpd;
		}
		if (vY < 2)
			vY = 0;
		if (generalSpeed < 1)
			generalSpeed = 0;
	}

	/// <summary>
	/// The fall turns into a rise (less bounceAbsorb of it) plus the boost, at least minBounce. Only a forced
	/// boost ends a vertical stop.
	/// </summary>
	public void receiveVerticalBoost(float boost, float minBounce = 18, bool isBigBoost = false, bool forceBoost = false, float bounceAbsorb = 0)
	{
		if (verticalStop != 0 && !forceBoost)
			return;
		verticalStop = 0;
		vY = Mathf.Max(Mathf.Abs(vY) * (1 - bounceAbsorb) + boost, minBounce);
		if (isBigBoost)
			playAnim("bigBoost");
	}

	/// <summary>
	/// A hero slower than its launch power also gets strugglHelpPercent of the missing speed. Only a
	/// forced boost moves a hero held by the last boss.
	/// </summary>
	public void receiveHorizontalBoost(float boost, float strugglHelpPercent = 0.5f, bool forceBoost = false)
	{
		if (onLastBoss && !forceBoost)
			return;
		generalSpeed += boost + Mathf.Max(CharacterStats.launchPower - generalSpeed, 0) * strugglHelpPercent;
	}

	public void StoppedByLastBoss(LastBoss boss, bool killed)
	{
		QuitSpecial();
		onLastBoss = true;
		stopVerticalFor(-1);
		transform.position = new Vector3(boss.x, y, 0);
		if (!killed)
			pup.WaitToDo(CompileRun, 180, "CompileRun");
	}

	public void EndChili()
	{
		savedByChili2 = false;
		QuitSpecial();
	}

	/// <summary>
	/// Blinks the hero while it is hurt.
	/// </summary>
	public void HurtUpdate()
	{
		if (hurtFrames > 0)
			GetComponent<Renderer>().enabled = --hurtFrames % 10 < 5;
	}

	/// <summary>
	/// The hero is thrown back into the air, or stopped when stop is set.
	/// </summary>
	public void OnHurt(bool stop)
	{
		hurtFrames = 60;
		if (stop)
		{
			generalSpeed = 0;
			return;
		}
		receiveVerticalBoost(40, 18, true, true);
		receiveHorizontalBoost(0, 1, true);
	}

	public void TryToStompOnInput()
	{
		if (stomping || stompPoints <= 0 || y <= ground)
			return;
		stomping = true;
		stompPoints -= 100 / CharacterStats.maxStomp;
		vY = Mathf.Min(vY, -40);
	}

	public void SlowMoInstant(float scale, int frames, float back)
	{
		timeScale = scale;
		pup.WaitToDo(() => pup.Tween("slowMo", DOTween.To(() => timeScale, t => timeScale = t, 1, back)), frames, "slowMo");
	}

	public void SpawnPinataFairy()
	{
		Puppet.instantiate("enemies/PinataFairy", transform.position + new Vector3(800, 300, 0)).GetComponent<EnemyVictim>().StartLife(false);
	}
}
