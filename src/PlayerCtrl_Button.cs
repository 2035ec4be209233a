/*
 * Runs the player character each frame. Start copies HP, stamina, fever points and shot delays
 * from Constants and a new Player wrapper. Update then, in order, checks the aim controller's fire
 * state, handles death, fills the fever gauge, fires, plays the hit blink, and moves or rolls the
 * character. A shot picks a muzzle transform from the aim angle, advances the aim controller's
 * shot pattern and reload counters, and spawns bullets at once or from timed coroutines. A roll is
 * requested by rolling() and then run frame by frame by the selected character's rolling routine.
 * Effects come from two pools of six prebuilt objects that initEffect must fill before playEffect
 * is used.
 */
using System;
using System.Collections;
using UnityEngine;
using Random = UnityEngine.Random;

public class PlayerCtrl_Button : MonoBehaviour
{
	/// <summary>
	/// Degree limits that sort the aim angle from getAngle into bands: within 15 of straight up, 15
	/// to 50, and beyond 50.
	/// </summary>
	private const int _ANGLE_TOP = 15;
	private const int _ANGLE_LEFT = 50;
	/// <summary>
	/// Size of each effect pool; playEffect wraps its slot counters at this value.
	/// </summary>
	private const int _EFFECT_BUFFER_COUNT = 6;
	public string playerName = string.Empty;
	public SmoothMoves.BoneAnimation boneAnim;
	/// <summary>
	/// Earliest Time.time for the next normal shot; Start resets it and fire() moves it to now plus
	/// fireDelay after each shot.
	/// </summary>
	[HideInInspector] public float fireTime = 0.3f;
	public Transform tr;
	public Transform aimTr;
	public GameObject aim;
	public Player playerCtrl;
	public Transform LeftLimit, RightLimit;
	public Transform playerBottomTr;
	public Transform playerBottomTr2;
	public GameObject MassSkillPrefab1;
	public GameObject MassSkillPrefab2;
	public GameObject RollingEffectPrefab;
	public GameObject burningBulletPrefab;
	public GameObject[] bulletPrefab;
	[HideInInspector] public int hp = 0;
	[HideInInspector] public int totalHp = 0;
	/// <summary>
	/// Cast to int to give the move or roll sign: LEFT is -1, MIDDLE is 0 (no motion), RIGHT is 1.
	/// </summary>
	[HideInInspector] public PlayerCtrl_Button._ButtonType pressButtonType;
	[HideInInspector] public PlayerLifeController lifeController;
	public UISlider feverProgress;
	public UILabel feverTimerTxt;
	public UISprite feverProgressFore;
	public GameObject burningPrefab;
	public GameObject burningEffect;
	public GameObject feverStartEffect;
	public GameObject feverEndEffect;
	public AudioClip burningFx;
	public AudioClip[] rynRollingFx;
	public GameObject burningHitPrefab;
	public tk2dSprite shadow;
	public GameObject rynSmoke1;
	public GameObject rynSmoke2;
	public GameObject moveBtn;
	public GameObject fireBtn;
	public Transform firePos_L, firePos_R, firePos_L45, firePos_R45, firePos_L60, firePos_R60;
	public Transform flashPos_L, flashPos_R, flashPos_L45, flashPos_R45, flashPos_L60, flashPos_R60;
	public Transform MassSkillPos;
	public Transform MassSkillPos1;
	public Transform RollingEffectPos;
	private Color originColor;
	private bool isDie = false;
	private float fireDelay;
	private float burningFireDelay;
	[HideInInspector] public float totalBulletAmount;
	[HideInInspector] public float fireCnt;
	[HideInInspector] public float stamina;
	private AimCtrlAutoTarget aimCtrl;
	/// <summary>
	/// Earliest Time.time for the next shot while fever is on, kept separately from fireTime.
	/// </summary>
	private float burningFireTime;
	private float rollingDelay;
	public bool bossSpawnFlag;
	/// <summary>
	/// Time the last fever ground effect was spawned; Update spawns a new one every 0.15 s.
	/// </summary>
	private float burningRitualTime;
	public GameObject effectBasic;
	public GameObject effectAdditive;
	/// <summary>
	/// The two effect pools are filled by initEffect and reused in a ring by playEffect.
	/// </summary>
	private GameObject[] effectAdditiveObj = new GameObject[_EFFECT_BUFFER_COUNT];
	private GameObject[] effectBasicObj = new GameObject[_EFFECT_BUFFER_COUNT];
	public GameObject activeSkillBulletPrefeb;
	public GameObject activeSkillHitPrefeb;
	public GameObject loadingCtrl;
	public GameObject[] muzzleSmoke;
	private GameObject burningEffectObj;
	public GameObject noStemina;
	private CameraCtrl mainCamera;
	[HideInInspector] public PauseController pauseController;
	[HideInInspector] public bool isStun = false;
	public GameObject PlayerObj = null;
	public bool isPossibleTargeting = false;
	public GameObject saveOBJ;

	/// <summary>
	/// Which half of the hit blink was last applied: true means the mesh was last made transparent.
	/// </summary>
	private bool changeColorFlag;
	private float feverTime;
	private bool hitAnimPlayingFlag = false;
	private bool onThrowMassSkill = false;
	/// <summary>
	/// Meteors already spawned in the current volley, from 0 to 5; shotMeteo resets it after the
	/// sixth.
	/// </summary>
	private int meteoCnt = 0;
	private GameObject[] mobs;
	/// <summary>
	/// Each meteor clears this flag, and a pending damage pass runs only while it is clear, then
	/// sets it. Passes that come after another pass, with no new meteor in between, do nothing.
	/// </summary>
	private bool DmgChcak = false;
	/// <summary>
	/// Extra passes of destroyMobBullets already queued; it counts 0 to 3, giving four passes in
	/// all, 1 s apart.
	/// </summary>
	private int destroyMobBulletsCnt = 0;
	public bool onHit;
	/// <summary>
	/// Update blinks the character until Time.time passes hitTime plus 2 s.
	/// </summary>
	public float hitTime = 0f;
	public float playerAlphaChangedTime = 0f;
	public bool walking = false;
	public bool isPressing = false;
	/// <summary>
	/// Set once idle has been requested while standing, so movePlayerAndAim does not call playIdle
	/// again every frame.
	/// </summary>
	private bool playIdleFlag = false;
	/// <summary>
	/// setDirection writes direction and moveDirection together; movement and rolling later write
	/// them separately from pressButtonType.
	/// </summary>
	[HideInInspector] public int direction = 1;
	[HideInInspector] public int moveDirection = 0;
	private AnimationState anim;
	private int basicAnimationCount = 0;
	private int additiveAnimationCount = 0;
	private Transform[] boneTr;
	private float runSoundTime;
	private bool smoke1Flag;
	private bool smoke2Flag;
	private float rollingTime;
	private float feverStartTime;
	private float feverAlphaChangedTime;
	/// <summary>
	/// Whole seconds of fever left, shown in feverTimerTxt and on the slider.
	/// </summary>
	private int feverTimer = 0;
	[HideInInspector] public int feverCount = 0;
	public GameObject sparkPrefab;
	public bool onFire = false;
	[HideInInspector] public bool isReloading = false;
	[HideInInspector] public bool isActiveSkillPlay = false;
	/// <summary>
	/// Muzzle transform chosen by the last shot or skill; delayed coroutines read it when they
	/// spawn, not when they start.
	/// </summary>
	private Transform firePos;
	private Transform flashPos;
	private float smoke1SpawnTime;
	/// <summary>
	/// Z rotation used for muzzle smoke and some bullet and effect rotations; its sign is flipped
	/// for right-side aims in some character branches.
	/// </summary>
	private float muzzleZAngle;
	public bool onRolling = false;
	private bool rollingAniStart = false;
	private float rollStartTime;
	/// <summary>
	/// Horizontal speed in units per second: 1 plus Constants.getMoveSpeed(); rolling uses 3.5
	/// times this.
	/// </summary>
	private float moveSpeed = 1;
	/// <summary>
	/// While true, Update does not fire or play idle, and movePlayerAndAim only marks the character
	/// as walking.
	/// </summary>
	[HideInInspector] public bool moveLeftSideFlag;
	private float smokeDelay = 0.3f;



	public enum _ButtonType
	{
		LEFT = -1,
		MIDDLE,
		RIGHT
	};

	public enum _EffectType
	{
		ADDITIVE,
		BASIC
	};

	void Start()
	{
		print("1233213123");
		// Sets the target frame rate to 48 frames per second.
		Application.targetFrameRate = 48;
		isStun = false;
		aimCtrl = aim.GetComponent<AimCtrlAutoTarget>();
		Player ctrl = new Player(gameObject);
		playerCtrl = ctrl;
		// These delays are copied once and used by fire() and the rolling routines; playIdle and
		// the shot coroutines read the Player values directly.
		fireDelay = ctrl._FireDelay;
		burningFireDelay = ctrl._BurningFireDelay;
		rollingDelay = ctrl._RollingDelay;
		totalBulletAmount = Constants.getMagazine();
		totalHp = Constants.inGameTotalHP;
		hp = Constants.inGameCurrentHP;
		stamina = Constants.inGameCurrentStamina;
		feverCount = Constants.inGameCurrentBurning;
		Debug.LogError("hp / " + hp);
		lifeController = GameObject.FindGameObjectWithTag("PLAYERLIFEBAR").GetComponent<PlayerLifeController>();
		pauseController = GameObject.Find("PauseBtn").GetComponent<PauseController>();
		lifeController.init();
		boneAnim = gameObject.GetComponent<SmoothMoves.BoneAnimation>();
		boneAnim.SetMeshColor(Color.white);
		print("SDAFASDFA");
		// Both cooldowns start at the current time, so the first shot can go out on any later
		// frame.
		burningFireTime = fireTime = Time.time;
		feverProgress.sliderValue = 0.0f;
		feverTimerTxt.text = string.Empty;
		// Example: a bonus of 0.25 gives 1.25 units per second while walking and 4.375 while
		// rolling.
		moveSpeed = 1f + Constants.getMoveSpeed();
		mainCamera = GameObject.Find("PlayerMainCamera").GetComponent<CameraCtrl>();
		noStemina.SetActive(false);
		print("FSDAFGSDAGHA");
	}

	void Update()
	{
		// The first time HP is below full and the stored "Tutorial46" value is 0, the tutorial is
		// shown and the game freezes with timeScale 0. The value is stored as 1 first, so this
		// runs only once for that stored value.
		if (hp < totalHp)
		{
			if (PlayerPrefs.GetInt("Tutorial46") == 0)
			{
				PlayerPrefs.SetInt("Tutorial46", 1);
				MyTutorial.instance.tutorial46.gameObject.SetActive(true);
				Constants.isPause = true;
				Time.timeScale = (0f);
			}
		}
		// While the aim is not firing, the non-fire timer grows and the frame ends here, before
		// the death, fever and movement steps. Only on the frame the limit is passed are the
		// reload and shot counters cleared and the timer zeroed, so that frame continues.
		if (!aimCtrl.isFire)
		{
			aimCtrl.nonFireTime[0] += Time.deltaTime;
			if (aimCtrl.nonFireTime[0] > aimCtrl.nonFireLimitTime[0])
			{
				aimCtrl.reloadTime = 0;
				aimCtrl.fireCount = 0;
				aimCtrl.nonFireTime[0] = 0;
			}
			else
			{
				return;
			}
		}
		else
		{
			aimCtrl.nonFireTime[0] = 0;
		}
		// isDie makes sure the death sequence starts only once; playerRevival clears it.
		if (hp < 1 && !isDie)
		{
			isDie = true;
			playerDie();
			return;
		}
		// Outside fever, one point is added each time the time counter passes the constant at
		// index 51. Subtracting that constant, rather than zeroing the counter, carries the
		// leftover time into the next point.
		if (!Constants.feverFlag)
		{
			feverTime += Time.deltaTime;
			if (feverTime > WildShotConstController.constValueArray[51])
			{
				feverTime -= WildShotConstController.constValueArray[51];
				feverCount++;
			}
			checkFeverCount();
		}

		if (!isDie)
		{
			// A shot is tried only when not rolling, not in a mass skill, not in left-side mode,
			// and while the aim controller reports firing; otherwise onFire is cleared for the
			// idle check below.
			if (!onRolling && !onThrowMassSkill && aimCtrl.isFire && !moveLeftSideFlag)
			{
				onFire = fire();
			}
			else
			{
				onFire = false;
			}
			if (onHit)
			{
				// 2초간 화면이 번짝
				if (Time.time > hitTime + 2)
				{
					hitAnimPlayingFlag = false;
					onHit = false;
					changeColorFlag = false;
					Color c = Color.white;
					c.a = 1;
					boneAnim.SetMeshColor(c);
				}
				else
				{
					// The shake, facing and damage animation run once per hit, on its first blink
					// frame; the flag stays set until the 2 s window ends.
					if (!hitAnimPlayingFlag)
					{
						mainCamera.shakeCamera(CameraCtrl._SHAKE_TYPE.EASY, 0.5f);
						hitAnimPlayingFlag = true;
						StartCoroutine(disableHitAnimPlayingFlag());
						setDirection(0);
						playerCtrl.playDamaged();
					}

					Color c = Color.white;
					// Every 0.2 s the mesh switches between opaque white and fully transparent,
					// which makes the blink.
					if (Time.time > playerAlphaChangedTime + 0.2f)
					{
						if (changeColorFlag)
						{
							c.a = 1;
							boneAnim.SetMeshColor(new Color(1, 1, 1, 1));
							changeColorFlag = false;
							playerAlphaChangedTime = Time.time;
						}
						else
						{
							c.a = 0;
							boneAnim.SetMeshColor(new Color(0, 0, 0, 0));
							changeColorFlag = true;
							playerAlphaChangedTime = Time.time;
						}
					}
				}
			}
			movePlayerAndAim();
		}

		// Once per second, feverTimer drops by one and the slider shows feverTimer times 0.1; for
		// example, 7 s left gives 0.7. The fever itself ends through the resetFeverCount
		// coroutine, not this countdown.
		if (Constants.feverFlag)
		{
			if (Time.time > feverStartTime + 1.0f)
			{
				feverStartTime = Time.time;
				feverTimer--;
				feverTimerTxt.text = feverTimer + string.Empty;
				feverProgress.sliderValue = feverTimer * (0.1f);
			}

			if (Time.time > burningRitualTime + 0.15f)
			{
				burningRitualTime = Time.time;
				// Only the latest ground effect is kept in burningEffectObj, so that is the one
				// resetFever destroys.
				burningEffectObj = (GameObject)Instantiate(burningEffect, playerBottomTr2.position, Quaternion.identity);
			}
		}
		// Idle is requested only when every activity flag is clear; playIdle itself waits for
		// shot, burn or rolling animations to finish.
		if (!moveLeftSideFlag && !walking && !onFire && !onHit && !onRolling && !isPressing && !aimCtrl.isFire && !rollingAniStart && !isActiveSkillPlay)
		{
			playIdle();
		}
	}

	private IEnumerator disableHitAnimPlayingFlag()
	{
		// Requests idle 0.5 s after the damage reaction starts; hitAnimPlayingFlag is cleared in
		// Update.
		yield return new WaitForSeconds(0.5f);
		playIdle();
	}

	private void playerDie()
	{
		try
		{
			StartCoroutine(delayGameOverPause());
			playerCtrl.playDie();
			// checkFeverCount returns early once isDie is set, so this value does not start fever.
			feverCount = 99;
		}
		catch (Exception e)
		{
			Utils.Log("PlayerCtrl_Buttons playerDie : " + e.StackTrace);
		}
	}

	private IEnumerator delayGameOverPause()
	{
		Constants.isPause = true;
		// After 2 s, if the user has any Ruby, the game-over pause screen is shown; otherwise,
		// after 2 s more, GameManager01 is told the player died.
		yield return new WaitForSeconds(2);
		if (Constants.user.Ruby > 0)
			pauseController.gameOverPause();
		else
		{
			yield return new WaitForSeconds(2);
			GameManager01 gameMgr = GameObject.Find("GameManager").GetComponent<GameManager01>();
			PauseController.isPause = false;
			gameMgr.playerDie();
		}
	}

	public void playerRevival()
	{
		hp = totalHp;
		// Stamina is refilled to the magazine size from Constants, not to the value read at Start.
		stamina = Constants.getMagazine();
		isDie = false;
		playIdle();
		lifeController.lifeUpdate();
		Debug.Log("playerRevival");
	}

	public void fireMassSkill()
	{
		// onThrowMassSkill blocks firing for 0.3 s, set by disableOnThrowMassSkill. Skill numbers
		// other than 1 and 2 only set this flag.
		onThrowMassSkill = true;
		switch (Constants.SELECTED_MASS_SKILL)
		{
			case 1:
				StartCoroutine(shotMeteo());
				break;
			case 2:
				callIceWall();
				break;
		}
		StartCoroutine(disableOnThrowMassSkill());
	}

	private IEnumerator shotMeteo()
	{
		yield return new WaitForSeconds(.2f);
		DmgChcak = false;
		bool backFlag = false;
		// Odd-numbered meteors are the "back" size and use 0.5 spacing; even ones use 0.8. For
		// example, meteor 3 lands 1.5 to the right of MassSkillPos and meteor 4 lands 3.2 to the
		// right.
		if (meteoCnt % 2 == 1)
		{
			backFlag = true;
		}
		Vector3 pos = MassSkillPos.position;
		if (backFlag)
		{
			pos.x += 0.5f * meteoCnt;
		}
		else
		{
			pos.x += 0.8f * meteoCnt;
		}

		GameObject meteo = (GameObject)Instantiate(
			MassSkillPrefab1,
			pos,
			MassSkillPrefab1.transform.rotation);
		if (backFlag)
		{
			meteo.GetComponent<MeteoCtrl1>().setObjectSize("back");
		}
		// Monsters are captured when each meteor spawns; addMeteoDmg uses this list 1 s later and
		// skips entries destroyed in between.
		mobs = GameObject.FindGameObjectsWithTag("MONSTER");

		StartCoroutine(addMeteoDmg());
		meteoCnt++;
		// Each call spawns one meteor 0.2 s after it starts and then starts the next call, so a
		// volley is six meteors 0.2 s apart.
		if (meteoCnt < 6)
		{
			StartCoroutine(shotMeteo());
		}
		else
		{
			meteoCnt = 0;
		}
		Destroy(meteo, 1);
	}

	private IEnumerator addMeteoDmg()
	{
		yield return new WaitForSeconds(1);

		if (mobs.Length > 0 && !DmgChcak)
		{
			foreach (var mc in mobs)
			{
				if (mc == null)
					continue;
				// The stage name prefix decides which monster controller gets the 100 damage.
				if (Constants.SELECTED_STAGE_NAME.StartsWith("scStage01"))
					mc.GetComponentInChildren<MonsterCtrl>().HitMonster(100, false, false);
				else
					mc.GetComponentInChildren<MonsterCtrlSt2>().HitMonster(100, false, false);
			}
			DmgChcak = true;
		}
	}

	private IEnumerator disableOnThrowMassSkill()
	{
		yield return new WaitForSeconds(0.3f);
		onThrowMassSkill = false;
	}

	private void callIceWall()
	{
		Instantiate(
				MassSkillPrefab2,
				MassSkillPos1.position,
				MassSkillPos1.rotation);
		// Mob bullets are cleared right away and then once a second three more times.
		StartCoroutine(destroyMobBullets(0));
	}

	private IEnumerator destroyMobBullets(float delay)
	{
		yield return new WaitForSeconds(delay);
		GameObject[] mobBullets = GameObject.FindGameObjectsWithTag("MOB_BULLET_PARENT");
		if (mobBullets.Length > 0)
		{
			foreach (var bullet in mobBullets)
			{
				Destroy(bullet);
			}
		}
		if (destroyMobBulletsCnt < 3)
		{
			destroyMobBulletsCnt++;
			StartCoroutine(destroyMobBullets(1));
		}
		else
		{
			destroyMobBulletsCnt = 0;
		}
	}

	public void setDirection(int _direction)
	{
		// A nonzero value sets the x scale to that sign. With 0, the character faces the aim: a
		// negative getAngle, meaning the aim is left of the player, gives scale -1.
		moveDirection = direction = _direction;
		if (moveDirection != 0)
		{
			tr.localScale = new Vector3(moveDirection, 1, 1);
		}
		else if (direction != 0)
		{
			tr.localScale = new Vector3(direction, 1, 1);
		}
		else
		{
			tr.localScale = new Vector3((getAngle() < 0 ? -1 : 1), 1, 1);
		}
	}

	/// <summary>
	/// Rosy turns toward the aim before a shot or skill; the other three characters are always
	/// faced right.
	/// </summary>
	private void setDirection()
	{
		switch (Constants.selectedCharacterType)
		{
			case WildShotConstController._CharacterType.CHARACTER_TYPE_ROSY:
				setDirection(0);
				break;
			case WildShotConstController._CharacterType.CHARACTER_TYPE_MAX:
				setDirection(1);
				break;
			case WildShotConstController._CharacterType.CHARACTER_TYPE_RYN:
				setDirection(1);
				break;
			case WildShotConstController._CharacterType.CHARACTER_TYPE_RINA:
				setDirection(1);
				break;
		}
	}

	public void setStun()
	{
		isStun = true;
		playIdle();
		playEffect(_EffectType.BASIC, "Stun", gameObject.transform.position + new Vector3(0, 0.5f, 0), gameObject.transform.rotation, 0.002f);
	}

	private void movePlayerAndAim()
	{
		// isStun blocks all movement and rolling here; setStun sets it.
		if (isStun)
			return;
		if (!onFire)
		{
			// A roll runs the selected character's routine each frame until that routine clears
			// onRolling.
			if (onRolling)
			{
				switch ((WildShotConstController._CharacterType)Constants.selectedCharacter.Type)
				{
					case WildShotConstController._CharacterType.CHARACTER_TYPE_ROSY:
						_RosyRolling();
						break;
					case WildShotConstController._CharacterType.CHARACTER_TYPE_RYN:
						_RynRolling();
						break;
					case WildShotConstController._CharacterType.CHARACTER_TYPE_RINA:
						_RinaRolling();
						break;
					case WildShotConstController._CharacterType.CHARACTER_TYPE_MAX:
						_MaxRolling();
						break;
				}
			}
			else if (isActiveSkillPlay)
			{
				return;
			}
			else if (aimCtrl.isFire)
			{
				return;
			}
			else
			{
				float leftLimitX = LeftLimit.position.x;
				float rightLimitX = RightLimit.position.x;
				if (!moveLeftSideFlag)
				{
					if (isPressing && !onFire)
					{
						// A move sound plays every 0.3 s of held movement; subtracting 0.3, rather
						// than zeroing, keeps the timing even.
						runSoundTime += Time.deltaTime;
						if (runSoundTime > 0.3f)
						{
							switch (Constants.selectedCharacterType)
							{
								case WildShotConstController._CharacterType.CHARACTER_TYPE_ROSY:
									SoundController.playSound(SoundController._SoundType.Rosy_Move_1);
									break;
								case WildShotConstController._CharacterType.CHARACTER_TYPE_RYN:
									SoundController.playSound(SoundController._SoundType.Ryn_Move_1);
									break;
								case WildShotConstController._CharacterType.CHARACTER_TYPE_RINA:
									SoundController.playSound(SoundController._SoundType.Rina_Move_1);
									break;
								case WildShotConstController._CharacterType.CHARACTER_TYPE_MAX:
									SoundController.playSound(SoundController._SoundType.Max_Move_1);
									break;
							}
							runSoundTime -= 0.3f;
						}
						moveDirection = (int)pressButtonType;
						// 캐릭터의 이동 제한
						if (tr.position.x > leftLimitX && tr.position.x < rightLimitX)
						{
							tr.Translate(-Vector3.left * Time.deltaTime * moveDirection * moveSpeed);
						}
						else if (tr.position.x <= leftLimitX)
						{
							Vector3 p = tr.position;
							p.x += 0.05f;
							tr.position = p;
						}
						else if (tr.position.x >= rightLimitX)
						{
							Vector3 p = tr.position;
							p.x -= 0.05f;
							tr.position = p;
						}

						if (moveDirection != 0)
						{
							playIdleFlag = false;
							setDirection(moveDirection);

							// Starts the run animation if it is not playing, so it begins again
							// after a shot or hit animation.
							if (!playerCtrl.anim.IsPlaying("run"))
							{
								playerCtrl.playRun();
								walking = true;
							}

							if (!walking)
							{
								playerCtrl.playRun();
								walking = true;
							}
						}
					}
				}
				else
				{
					if (!walking)
						walking = true;
				}
				// Idle is requested once when the character stops; playIdleFlag is cleared again
				// when movement resumes.
				if (moveDirection == 0)
				{
					if (!playIdleFlag)
					{
						playIdleFlag = true;
						walking = false;
						playIdle();
					}
				}
				// Flips the no-stamina indicator to the move side; with moveDirection 0 its x
				// scale becomes 0.
				noStemina.transform.localScale = new Vector3(moveDirection, 1, 1);
			}
		}
	}

	private void playIdle()
	{
		if (moveLeftSideFlag) return;
		playIdleFlag = true;
		// While a shot, burn or rolling clip is playing, idle is tried again after that action's
		// delay. This repeats until none of those clips is playing.
		if ((playerCtrl.anim.IsPlaying("shot01") || playerCtrl.anim.IsPlaying("shot02") || playerCtrl.anim.IsPlaying("shot03")
			|| playerCtrl.anim.IsPlaying("shot04") || playerCtrl.anim.IsPlaying("shot05")))
		{
			StartCoroutine(delayShotAnimation(playerCtrl._FireDelay));
		}
		else if ((playerCtrl.anim.IsPlaying("burn01") || playerCtrl.anim.IsPlaying("burn02") || playerCtrl.anim.IsPlaying("burn03")
			|| playerCtrl.anim.IsPlaying("burn04") || playerCtrl.anim.IsPlaying("burn05")))
		{
			StartCoroutine(delayShotAnimation(playerCtrl._BurningFireDelay));
		}
		else if (playerCtrl.anim.IsPlaying("rolling"))
		{
			StartCoroutine(delayShotAnimation(playerCtrl._RollingDelay));
		}
		else
		{
			playerCtrl.playIdle();
		}
	}

	private IEnumerator delayShotAnimation(float duration)
	{
		yield return new WaitForSeconds(duration);
		playIdle();
	}

	private IEnumerator showRollingEffect(Vector3 pos)
	{
		yield return new WaitForSeconds(0.1f);
		GameObject rollingEffect = (GameObject)Instantiate(RollingEffectPrefab, pos, Quaternion.identity);
		// The dust is flipped to the side opposite the facing direction, appears 0.1 s after the
		// roll starts and lasts 0.3 s.
		rollingEffect.transform.localScale = new Vector3(-direction, 1, 1);
		Destroy(rollingEffect, 0.3f);
	}

	private void _RosyRolling()
	{
		if (!rollingAniStart)
		{
			// Each roll, outside fever, adds the constant at index 49 to the fever points,
			// truncated to int.
			if (!Constants.feverFlag)
				feverCount += (int)WildShotConstController.constValueArray[49];

			playIdleFlag = false;
			playerCtrl.playRolling();
			StartCoroutine(showRollingEffect(RollingEffectPos.position + new Vector3(0, -0.05f, 0)));
			rollingAniStart = true;
			walking = false;
		}

		rollingTime += Time.deltaTime;

		// Moves at 3.5 times moveSpeed in the pressed direction only for rollingDelay seconds. For
		// example, with a start of 10.0 and a delay of 0.4, movement stops at 10.4 and the roll
		// ends after 10.45, when the last check passes.
		if (rollStartTime + rollingDelay > Time.time)
		{
			float leftLimitX = LeftLimit.position.x;
			float rightLimitX = RightLimit.position.x;
			if (tr.position.x > leftLimitX && tr.position.x < rightLimitX)
			{
				direction = (int)pressButtonType;
				tr.Translate(-Vector3.left * Time.deltaTime * direction * (moveSpeed * 3.5f));
			}
			else if (tr.position.x <= leftLimitX)
			{
				Vector3 p = tr.position;
				p.x += 0.05f;
				tr.position = p;
			}
			else if (tr.position.x >= rightLimitX)
			{
				Vector3 p = tr.position;
				p.x -= 0.05f;
				tr.position = p;
			}
		}

		float playerRollTime = 0.05f;
		if (rollStartTime + rollingDelay + playerRollTime < Time.time)
		{
			rollingAniStart = false;
			onRolling = false;
		}
	}

	private void _RynRolling()
	{
		if (!rollingAniStart)
		{
			if (!Constants.feverFlag)
				feverCount += (int)WildShotConstController.constValueArray[49];
			playIdleFlag = false;
			playerCtrl.playRolling();
			StartCoroutine(showRollingEffect(RollingEffectPos.position));
			rollingAniStart = true;
			walking = false;
		}

		rollingTime += Time.deltaTime;

		// 그림자 표시 처리
		if (rollStartTime + rollingDelay <= Time.time)
		{
			Color co = shadow.color;
			co.a = 1;
			shadow.color = co;
		}
		if (rollStartTime + rollingDelay > Time.time)
		{
			// 그림자 표시 처리
			Color co = shadow.color;
			co.a = 0;
			shadow.color = co;
			float leftLimitX = LeftLimit.position.x;
			float rightLimitX = RightLimit.position.x;
			if (tr.position.x > leftLimitX && tr.position.x < rightLimitX)
			{
				direction = (int)pressButtonType;
				tr.Translate(-Vector3.left * Time.deltaTime * direction * (moveSpeed * 3.5f));
			}
			else if (tr.position.x <= leftLimitX)
			{
				Vector3 p = tr.position;
				p.x += 0.05f;
				tr.position = p;
			}
			else if (tr.position.x >= rightLimitX)
			{
				Vector3 p = tr.position;
				p.x -= 0.05f;
				tr.position = p;
			}
		}

		float playerRollTime = 0.05f;
		if (rollStartTime + rollingDelay + playerRollTime < Time.time)
		{
			rollingAniStart = false;
			onRolling = false;
			// Clears the smoke flags when this roll ends.
			smoke1Flag = false;
			smoke2Flag = false;
		}
	}

	private void _RinaRolling()
	{
		if (!rollingAniStart)
		{
			if (!Constants.feverFlag)
				feverCount += (int)WildShotConstController.constValueArray[49];
			playIdleFlag = false;
			playerCtrl.playRolling();
			StartCoroutine(showRollingEffect(RollingEffectPos.position));
			rollingAniStart = true;
			walking = false;
		}

		if (rollStartTime + rollingDelay > Time.time)
		{
			float leftLimitX = LeftLimit.position.x;
			float rightLimitX = RightLimit.position.x;
			if (tr.position.x > leftLimitX && tr.position.x < rightLimitX)
			{
				direction = (int)pressButtonType;
				tr.Translate(-Vector3.left * Time.deltaTime * direction * (moveSpeed * 3.5f));
			}
			else if (tr.position.x <= leftLimitX)
			{
				Vector3 p = tr.position;
				p.x += 0.05f;
				tr.position = p;
			}
			else if (tr.position.x >= rightLimitX)
			{
				Vector3 p = tr.position;
				p.x -= 0.05f;
				tr.position = p;
			}
		}

		float playerRollTime = 0.05f;
		if (rollStartTime + rollingDelay + playerRollTime < Time.time)
		{
			rollingAniStart = false;
			onRolling = false;
		}
	}

	private void _MaxRolling()
	{
		if (!rollingAniStart)
		{
			playIdleFlag = false;
			if (!Constants.feverFlag)
				feverCount += (int)WildShotConstController.constValueArray[49];
			playerCtrl.playRolling();
			StartCoroutine(showRollingEffect(RollingEffectPos.position));
			rollingAniStart = true;
			walking = false;
		}
		if (rollStartTime + rollingDelay > Time.time)
		{
			float leftLimitX = LeftLimit.position.x;
			float rightLimitX = RightLimit.position.x;
			if (tr.position.x > leftLimitX && tr.position.x < rightLimitX)
			{
				direction = (int)pressButtonType;
				tr.Translate(-Vector3.left * Time.deltaTime * direction * (moveSpeed * 3.5f));
			}
			else if (tr.position.x <= leftLimitX)
			{
				Vector3 p = tr.position;
				p.x += 0.05f;
				tr.position = p;
			}
			else if (tr.position.x >= rightLimitX)
			{
				Vector3 p = tr.position;
				p.x -= 0.05f;
				tr.position = p;
			}
		}

		float playerRollTime = 0.05f;
		if (rollStartTime + rollingDelay + playerRollTime < Time.time)
		{
			rollingAniStart = false;
			onRolling = false;
		}
	}

	private void checkFeverCount()
	{
		if (isDie) return;

		// Points are capped at 100; for example, 37 points show as 0.37 on the slider, and 100
		// starts fever.
		if (feverCount > 100)
		{
			feverCount = 100;
		}
		feverProgress.sliderValue = (float)feverCount / 100;
		NGUITools.MakePixelPerfect(feverProgress.transform);
		if (feverCount >= 100 && !Constants.feverFlag)
		{
			startBurning();
		}
	}

	private void startBurning()
	{
		Constants.feverFlag = true;
		aimCtrl.burningOn = true;
		feverStartTime = Time.time;

		// The burning time is truncated to whole seconds; that value drives both the on-screen
		// countdown and the coroutine that ends fever.
		feverTimer = (int)Constants.getBurningTime();
		Utils.Log("belrorix LOG : feverTimer=" + feverTimer);
		Destroy(Instantiate(burningPrefab, aimTr.position, Quaternion.identity), 3.5f);

		// Uses the AudioSource on this GameObject to play the fever sound once.
		audio.PlayOneShot(burningFx, 1);

		switch (Constants.selectedCharacterType)
		{
			case WildShotConstController._CharacterType.CHARACTER_TYPE_ROSY:
				SoundController.playSound(SoundController._SoundType.Rosy_Burn_1);
				break;
			case WildShotConstController._CharacterType.CHARACTER_TYPE_RYN:
				SoundController.playSound(SoundController._SoundType.Ryn_Burn_1);
				break;
			case WildShotConstController._CharacterType.CHARACTER_TYPE_RINA:
				SoundController.playSound(SoundController._SoundType.Rina_Burn_1);
				break;
			case WildShotConstController._CharacterType.CHARACTER_TYPE_MAX:
				SoundController.playSound(SoundController._SoundType.Max_Burn_1);
				break;
		}

		StartCoroutine(resetFeverCount(feverTimer));
	}

	private IEnumerator resetFeverCount(float time)
	{
		yield return new WaitForSeconds(time);
		resetFever();
	}

	public void resetFever()
	{
		// Public, so fever can also be ended from outside; it clears the gauge and points and
		// removes the latest ground effect.
		Utils.Log("belrorix Log = resetFever() feverTimer=" + feverTimer);
		Constants.feverFlag = false;
		feverCount = 0;
		aimCtrl.burningOn = false;
		feverProgress.sliderValue = 0;
		feverTimerTxt.text = string.Empty;
		Color c = feverProgressFore.color;
		c.a = 0.5f;
		feverProgressFore.color = c;
		Destroy(burningEffectObj);
	}

	/// <summary>
	/// Three burning bullets 0.1 s apart; each uses firePos as it is at that moment.
	/// </summary>
	private IEnumerator rinaBurningFire()
	{
		yield return new WaitForSeconds(0.1f);
		Instantiate(burningBulletPrefab, firePos.position, firePos.rotation);
		yield return new WaitForSeconds(0.1f);
		Instantiate(burningBulletPrefab, firePos.position, firePos.rotation);
		yield return new WaitForSeconds(0.1f);
		Instantiate(burningBulletPrefab, firePos.position, firePos.rotation);
	}

	private IEnumerator Delay(float duration, float agl)
	{
		// Only the size of the angle matters here. Below 15 uses the top muzzles, 15 to 50 uses
		// the 60 pair, and above 50 uses the 45 pair. Exactly 15 or 50 matches no band and keeps
		// the previous firePos.
		float angle = Mathf.Abs(agl);
		if (angle < 15)
		{
			firePos = firePos_L;
			flashPos = flashPos_L;
		}
		else if (angle > 15 && angle < 50)
		{
			firePos = firePos_L60;
			flashPos = flashPos_L60;
		}
		else if (angle > 50)
		{
			firePos = firePos_L45;
			flashPos = flashPos_L45;
		}
		float fireAngle = getAngle(firePos.position.x, firePos.position.y, aimTr.position.x, aimTr.position.y);
		if (!Constants.feverFlag)
		{
			// Bullet prefab by weapon grade: grade 1 is index 0. The bullet is turned to point
			// from the muzzle at the aim.
			Instantiate(bulletPrefab[Constants.constWeapon.Grade - 1], firePos.position, Quaternion.Euler(0f, 0f, -fireAngle));
			Instantiate(sparkPrefab, flashPos.position, flashPos.rotation);
		}
		else
		{
			Instantiate(burningHitPrefab, firePos.position, firePos.rotation);
		}
		// The second barrel fires after the delay, from the right-hand muzzle of the same band.
		yield return new WaitForSeconds(duration);
		if (angle < 15)
		{
			firePos = firePos_R;
			flashPos = flashPos_R;
		}
		else if (angle > 15 && angle < 50)
		{
			firePos = firePos_R60;
			flashPos = flashPos_R60;
		}
		else if (angle > 50)
		{
			firePos = firePos_R45;
			flashPos = flashPos_R45;
		}
		fireAngle = getAngle(firePos.position.x, firePos.position.y, aimTr.position.x, aimTr.position.y);
		if (!Constants.feverFlag)
		{
			Instantiate(bulletPrefab[Constants.constWeapon.Grade - 1], firePos.position, Quaternion.Euler(0f, 0f, -fireAngle));
			Instantiate(sparkPrefab, flashPos.position, flashPos.rotation);
		}
		else
		{
			Instantiate(burningHitPrefab, firePos.position, firePos.rotation);
		}
	}

	private IEnumerator baseFireMax(float duration, float angle)
	{
		Vector3 firePosition = Vector3.zero;

		// Bands use the signed angle, so negative angles pick left muzzles and positive angles
		// pick right ones; each band sets its own smoke angle and shot animation.
		if (angle > -15 && angle <= 15)
		{
			muzzleZAngle = 0;
			firePos = firePos_L;
			playerCtrl.playShot(Constants._ANGLE_TYPE._TOP);
		}
		else if (angle <= -15 && angle > -50)
		{
			muzzleZAngle = 42;
			firePos = firePos_L45;
			playerCtrl.playShot(Constants._ANGLE_TYPE._LEFT_60);
		}
		else if (angle <= -50)
		{
			muzzleZAngle = 60;
			firePos = firePos_L60;
			playerCtrl.playShot(Constants._ANGLE_TYPE._LEFT_45);
		}
		else if (angle > 15 && angle <= 50)
		{
			muzzleZAngle = -42;
			firePos = firePos_R45;
			playerCtrl.playShot(Constants._ANGLE_TYPE._RIGHT_60);
		}
		else if (angle > 50)
		{
			muzzleZAngle = -60;
			firePos = firePos_R60;
			playerCtrl.playShot(Constants._ANGLE_TYPE._RIGHT_45);
		}

		flashPos = firePos;
		firePosition = firePos.position;
		float fireAngle = getAngle(firePos.position.x, firePos.position.y, aimTr.position.x, aimTr.position.y);
		if (!Constants.feverFlag)
		{
			Instantiate(bulletPrefab[Constants.constWeapon.Grade - 1], firePos.position, firePos.rotation);

			Debug.Log("localFirePosition =" + firePosition);
			playEffect(_EffectType.BASIC, "MaxShot", firePosition, Quaternion.Euler(0, 0, -fireAngle), 0.004f);
		}
		else
		{
			Instantiate(burningHitPrefab, firePos.position, firePos.rotation);
		}
		// Max fires a second round from the same muzzle after the given delay, which fire() sets
		// to half the fire delay.
		yield return new WaitForSeconds(duration);
		if (!Constants.feverFlag)
		{
			Instantiate(bulletPrefab[Constants.constWeapon.Grade - 1], firePos.position, firePos.rotation);
		}
		else
		{
			Instantiate(burningHitPrefab, firePos.position, firePos.rotation);
		}
	}

	private IEnumerator reloadDelay()
	{
		float angle = getAngle();
		float agl = Mathf.Abs(angle);
		// Within 15 degrees of up plays the top reload, otherwise left or right by the sign of the
		// angle.
		playerCtrl.playReload(agl < 15 ? Constants._RELOAD_TYPE._TOP : (angle < 0 ? Constants._RELOAD_TYPE._LEFT : Constants._RELOAD_TYPE._RIGHT));
		isReloading = true;
		// isReloading makes fire() return false until both reload and pattern delays pass; the
		// shot pattern then starts over at step 0.
		yield return new WaitForSeconds(playerCtrl._ReloadDelay + playerCtrl._PatternDelay);
		isReloading = false;
		aimCtrl.patternStep = 0;
	}

	private IEnumerator finishAciveSkill(float duration)
	{
		yield return new WaitForSeconds(duration);
		isActiveSkillPlay = false;
		playIdle();
	}

	private IEnumerator doubleAciveSkillFire(float duration)
	{
		yield return new WaitForSeconds(duration);
		// Ryn's skill second bullet is offset 0.15 left and 0.15 up from the muzzle.
		Instantiate(
			activeSkillBulletPrefeb,
			new Vector3(firePos.position.x - 0.15f, firePos.position.y + 0.15f, firePos.position.z),
			firePos.rotation);
	}

	public void activeSkillFire()
	{
		// isActiveSkillPlay blocks firing, movement and idle until finishAciveSkill clears it
		// after the character's skill length.
		isActiveSkillPlay = true;
		float angle = getAngle();
		setDirection();
		float agl = Mathf.Abs(angle);
		Utils.Log("activeSkillFire angle=" + angle);
		// Exact angles of plus or minus 15 or 50 match no band, leaving firePos from the last
		// shot.
		if (-15 < angle && angle < 15)
		{
			muzzleZAngle = 0;
			firePos = firePos_L;
			playerCtrl.playShot(Constants._ANGLE_TYPE._SKILL_TOP);
		}
		else if (-50 < angle && angle < -15)
		{
			muzzleZAngle = 42;
			firePos = firePos_L60;
			playerCtrl.playShot(Constants._ANGLE_TYPE._SKILL_LEFT_60);
		}
		else if (-50 > angle)
		{
			muzzleZAngle = -60;
			firePos = firePos_L45;
			playerCtrl.playShot(Constants._ANGLE_TYPE._SKILL_LEFT_45);
		}
		else if (angle > 15 && angle < 50)
		{
			muzzleZAngle = -42;
			firePos = firePos_R60;
			playerCtrl.playShot(Constants._ANGLE_TYPE._SKILL_RIGHT_60);
		}
		else if (agl > 50)
		{
			muzzleZAngle = 60;
			firePos = firePos_R45;
			playerCtrl.playShot(angle < 0 ? Constants._ANGLE_TYPE._SKILL_LEFT_90 : Constants._ANGLE_TYPE._SKILL_RIGHT_90);
		}
		float fireAngle = getAngle(firePos.position.x, firePos.position.y, aimTr.position.x, aimTr.position.y);
		Instantiate(activeSkillBulletPrefeb, firePos.position, Quaternion.Euler(0, 0, -fireAngle));

		switch (Constants.selectedCharacterType)
		{
			case WildShotConstController._CharacterType.CHARACTER_TYPE_ROSY:
				playEffect(_EffectType.BASIC, "RozySkill01", firePos.position, Quaternion.Euler(0, 0, -fireAngle), 0.0022f);
				StartCoroutine(finishAciveSkill(0.48f));
				Destroy((GameObject)Instantiate(
					activeSkillHitPrefeb,
					new Vector3(aimTr.position.x, aimTr.position.y - 0.2f, aimTr.position.z),
					Quaternion.Euler(0, 0, 0)), 0.6f);
				break;
			case WildShotConstController._CharacterType.CHARACTER_TYPE_RYN:
				playEffect(_EffectType.ADDITIVE, "RynAttack", firePos.position, Quaternion.Euler(0, 0, -fireAngle), 0.002f);
				StartCoroutine(doubleAciveSkillFire(0f));
				StartCoroutine(finishAciveSkill(0.44f));
				Destroy((GameObject)Instantiate(
					activeSkillHitPrefeb,
					aimTr.position + new Vector3(0, 0, 2),
					Quaternion.Euler(0, 0, 0)), 0.6f);
				break;
			case WildShotConstController._CharacterType.CHARACTER_TYPE_RINA:
				StartCoroutine(finishAciveSkill(0.47f));
				Destroy((GameObject)Instantiate(
					activeSkillHitPrefeb,
					aimTr.position,
					Quaternion.Euler(0, 0, 0)), 0.6f);
				break;
			case WildShotConstController._CharacterType.CHARACTER_TYPE_MAX:
				StartCoroutine(finishAciveSkill(0.35f));
				playEffect(_EffectType.BASIC, "MaxAttack", firePos.position, Quaternion.Euler(0, 0, -fireAngle), 0.004f);
				break;
		}
	}

	public bool fire()
	{
		// Returns false while reloading or during a skill. Otherwise it returns true even when the
		// cooldown has not passed, so onFire stays set between shots.
		if (isReloading)
		{
			return false;
		}
		if (isActiveSkillPlay)
		{
			return false;
		}
		playIdleFlag = false;
		float agl = getAngle();
		setDirection();
		// The cooldown is checked against the fever or normal timestamp depending on fever state.
		if ((!Constants.feverFlag && Time.time > fireTime) || (Constants.feverFlag && Time.time > burningFireTime))
		{
			// Each character has a three-step pattern of shot counts; row index is character type
			// minus 1. When a step's count is reached, reloadTime grows. Steps 0 and 1 move on
			// after _PatternDelay; step 2 starts a reload instead. For example, {3,3,5} fires 3,
			// pauses, fires 3, pauses, fires 5, then reloads.
			if ((!Constants.feverFlag && aimCtrl.fireCount == aimCtrl.firePattern[(byte)Constants.selectedCharacterType - 1][aimCtrl.patternStep])
				|| (Constants.feverFlag && aimCtrl.fireCount == aimCtrl.burningFirePattern[(byte)Constants.selectedCharacterType - 1][aimCtrl.patternStep]))
			{
				aimCtrl.reloadTime += Time.deltaTime;
				if ((aimCtrl.patternStep < 2 && playerCtrl._PatternDelay < aimCtrl.reloadTime)
					|| aimCtrl.patternStep == 2)
				{
					aimCtrl.reloadTime = 0;
					aimCtrl.fireCount = 0;
					if (aimCtrl.patternStep == 2)
					{
						StartCoroutine(reloadDelay());
						return false;
					}
					else
					{
						aimCtrl.patternStep++;
					}
				}
				else
				{
					return false;
				}
			}
			aimCtrl.fireCount++;

			Vector3 smokePos = Vector3.zero;
			int smokenum = 0;
			switch (Constants.selectedCharacterType)
			{
				case WildShotConstController._CharacterType.CHARACTER_TYPE_ROSY:
					// Random.Range with ints excludes the upper bound, so normal smoke is index 0
					// or 1; fever uses index 3.
					smokenum = (!Constants.feverFlag ? Random.Range(0, 2) : 3);
					sparkPrefab.transform.localScale = new Vector3(1, 1, 1);

					float angle = Mathf.Abs(agl);
					if (angle < _ANGLE_TOP)
					{
						muzzleZAngle = 0;
						firePos = firePos_L;
						flashPos = flashPos_L;
						playerCtrl.playShot(!Constants.feverFlag ? Constants._ANGLE_TYPE._TOP : Constants._ANGLE_TYPE._BURN_TOP);
					}
					else if (angle > _ANGLE_TOP && angle < _ANGLE_LEFT)
					{
						muzzleZAngle = 42;
						firePos = firePos_L60;
						flashPos = flashPos_L60;
						playerCtrl.playShot(!Constants.feverFlag ? Constants._ANGLE_TYPE._LEFT_60 : Constants._ANGLE_TYPE._BURN_LEFT_60);
					}
					else if (angle > _ANGLE_LEFT)
					{
						muzzleZAngle = 60;
						firePos = firePos_L45;
						flashPos = flashPos_L45;
						playerCtrl.playShot(!Constants.feverFlag ? Constants._ANGLE_TYPE._LEFT_45 : Constants._ANGLE_TYPE._BURN_LEFT_45);
					}

					// A positive angle means the aim is to the right, so the smoke tilt is
					// mirrored.
					if (agl > 0)
					{
						muzzleZAngle *= -1;
					}

					smokePos = new Vector3(firePos.position.x, firePos.position.y, firePos.position.z - 0.1f);
					// One smoke spawns on every shot, and a second one when 0.3 s have passed
					// since the last extra smoke.
					if (Time.time > smoke1SpawnTime + smokeDelay)
					{
						Destroy((GameObject)Instantiate(muzzleSmoke[smokenum], smokePos, Quaternion.Euler(0, 0, muzzleZAngle)), smokeDelay);
						smoke1SpawnTime = Time.time;
					}

					Destroy((GameObject)Instantiate(muzzleSmoke[smokenum], smokePos, Quaternion.Euler(0, 0, muzzleZAngle)), smokeDelay);

					// The first barrel fires now and the second after half the fire delay.
					StartCoroutine(Delay(playerCtrl._FireDelay / 2f, agl));
					break;
				case WildShotConstController._CharacterType.CHARACTER_TYPE_RYN:
					if (Constants.feverFlag)
					{
						firePos = firePos_L;
						playerCtrl.playShot(Constants._ANGLE_TYPE._BURN_TOP);
						playEffect(_EffectType.ADDITIVE, "RynBurningAttack", firePos.position, Quaternion.Euler(0, 0, 0), 0.004f);
						// Fever shots always use the top muzzles: an angle of 0 puts Delay in its
						// top band.
						StartCoroutine(Delay(playerCtrl._BurningFireDelay / 2f, 0));
					}
					else
					{
						firePos = firePos_L;
						if (agl > -_ANGLE_TOP && agl <= _ANGLE_TOP)
						{
							muzzleZAngle = 0;
							firePos = firePos_L;
							flashPos = flashPos_L;
							playerCtrl.playShot(Constants._ANGLE_TYPE._LEFT_45);
						}
						else if (agl <= -_ANGLE_TOP && agl > -_ANGLE_LEFT)
						{
							muzzleZAngle = 42;
							firePos = firePos_L45;
							flashPos = flashPos_L45;
							playerCtrl.playShot(Constants._ANGLE_TYPE._LEFT_60);
						}
						else if (agl <= -_ANGLE_LEFT)
						{
							muzzleZAngle = 60;
							firePos = firePos_L60;
							flashPos = flashPos_L60;
							playerCtrl.playShot(Constants._ANGLE_TYPE._TOP);
						}
						else if (agl > _ANGLE_TOP && agl <= _ANGLE_LEFT)
						{
							muzzleZAngle = -42;
							firePos = firePos_R45;
							flashPos = flashPos_R45;
							playerCtrl.playShot(Constants._ANGLE_TYPE._RIGHT_60);
						}
						else if (agl > _ANGLE_LEFT)
						{
							muzzleZAngle = -60;
							firePos = firePos_R60;
							flashPos = flashPos_R60;
							playerCtrl.playShot(Constants._ANGLE_TYPE._TOP);
						}

						smokePos = flashPos.position;
						smokenum = Random.Range(0, 3);
						GameObject smoke = (GameObject)Instantiate(muzzleSmoke[smokenum], smokePos, Quaternion.Euler(0, 0, muzzleZAngle));
						// The smoke is mirrored to the side the aim is on.
						smoke.transform.localScale = new Vector3(agl < 0 ? -1 : 1, 1, 1);
						Destroy(smoke, smokeDelay);

						if (agl > 0)
						{
							muzzleZAngle *= -1;
						}

						flashPos = firePos;
						Instantiate(bulletPrefab[Constants.constWeapon.Grade - 1], firePos.position, firePos.rotation);
					}
					break;
				case WildShotConstController._CharacterType.CHARACTER_TYPE_RINA:
					if (Constants.feverFlag)
					{
						if (agl > -_ANGLE_TOP && agl <= _ANGLE_TOP)
						{
							firePos = firePos_L;
							playerCtrl.playShot(Constants._ANGLE_TYPE._BURN_TOP);
						}
						else if (agl <= -_ANGLE_TOP && agl > -_ANGLE_LEFT)
						{
							firePos = firePos_L45;
							playerCtrl.playShot(Constants._ANGLE_TYPE._BURN_LEFT_60);
						}
						else if (agl <= -_ANGLE_LEFT)
						{
							firePos = firePos_L60;
							playerCtrl.playShot(Constants._ANGLE_TYPE._BURN_LEFT_45);
						}
						else if (agl > _ANGLE_TOP && agl <= _ANGLE_LEFT)
						{
							firePos = firePos_R45;
							playerCtrl.playShot(Constants._ANGLE_TYPE._BURN_RIGHT_60);
						}
						else if (agl > _ANGLE_LEFT)
						{
							firePos = firePos_R60;
							playerCtrl.playShot(Constants._ANGLE_TYPE._BURN_RIGHT_45);
						}
						StartCoroutine(rinaBurningFire());
						// The fever effect and hit marker appear at the aim point; the hit marker
						// is placed 0.2 higher and removed after 0.6 s.
						playEffect(_EffectType.BASIC, "RinaBurnEff", aimTr.position, Quaternion.Euler(0, 0, 0), 0.006f);
						Destroy((GameObject)Instantiate(
							burningHitPrefab,
							new Vector3(aimTr.position.x, aimTr.position.y + 0.2f, aimTr.position.z),
							Quaternion.Euler(0, 0, 0)), 0.6f);
					}
					else
					{
						if (agl > -_ANGLE_TOP && agl <= _ANGLE_TOP)
						{
							muzzleZAngle = 0;
							firePos = firePos_L;
							playerCtrl.playShot(Constants._ANGLE_TYPE._TOP);
						}
						else if (agl <= -_ANGLE_TOP && agl > -_ANGLE_LEFT)
						{
							muzzleZAngle = -42;
							firePos = firePos_L45;
							playerCtrl.playShot(Constants._ANGLE_TYPE._LEFT_60);
						}
						else if (agl <= -_ANGLE_LEFT)
						{
							muzzleZAngle = -60;
							firePos = firePos_L60;
							playerCtrl.playShot(Constants._ANGLE_TYPE._LEFT_45);
						}
						else if (agl > _ANGLE_TOP && agl <= _ANGLE_LEFT)
						{
							muzzleZAngle = 42;
							firePos = firePos_R45;
							playerCtrl.playShot(Constants._ANGLE_TYPE._RIGHT_60);
						}
						else if (agl > _ANGLE_LEFT)
						{
							muzzleZAngle = 60;
							firePos = firePos_R60;
							playerCtrl.playShot(Constants._ANGLE_TYPE._RIGHT_45);
						}

						flashPos = firePos;
						Instantiate(bulletPrefab[Constants.constWeapon.Grade - 1], firePos.position, Quaternion.Euler(0f, 0f, -muzzleZAngle));
						playEffect(_EffectType.BASIC, "seffect01", firePos.position, Quaternion.Euler(0, 0, -muzzleZAngle), 0.003f);


					}

					break;
				case WildShotConstController._CharacterType.CHARACTER_TYPE_MAX:

					if (Constants.feverFlag)
					{
						if (agl > -_ANGLE_TOP && agl <= _ANGLE_TOP)
						{
							muzzleZAngle = 0;
							firePos = firePos_L;
							playerCtrl.playShot(Constants._ANGLE_TYPE._BURN_TOP);
						}
						else if (agl <= -_ANGLE_TOP && agl > -_ANGLE_LEFT)
						{
							muzzleZAngle = -42;
							firePos = firePos_L45;
							playerCtrl.playShot(Constants._ANGLE_TYPE._BURN_LEFT_60);
						}
						else if (agl <= -_ANGLE_LEFT)
						{
							muzzleZAngle = -60;
							firePos = firePos_L60;
							playerCtrl.playShot(Constants._ANGLE_TYPE._BURN_LEFT_45);
						}
						else if (agl > _ANGLE_TOP && agl <= _ANGLE_LEFT)
						{
							muzzleZAngle = 42;
							firePos = firePos_R45;
							playerCtrl.playShot(Constants._ANGLE_TYPE._BURN_RIGHT_60);
						}
						else if (agl > _ANGLE_LEFT)
						{
							muzzleZAngle = 60;
							firePos = firePos_R60;
							playerCtrl.playShot(Constants._ANGLE_TYPE._BURN_RIGHT_45);
						}

						flashPos = firePos;
						playEffect(_EffectType.ADDITIVE, "MaxEffect01", firePos.position, Quaternion.Euler(0, 0, -muzzleZAngle), 0.004f);
						playEffect(_EffectType.BASIC, "MaxAttack", firePos.position, Quaternion.Euler(0, 0, -muzzleZAngle), 0.004f);

						float effRange = 0.1f;
						// The hit effect is jittered by up to 0.05 in x and y around the aim
						// point.
						playEffect(_EffectType.ADDITIVE, "MaxEffect04", aimTr.position + new Vector3(UnityEngine.Random.Range(0, effRange) - effRange / 2, UnityEngine.Random.Range(0, effRange) - effRange / 2, 0), Quaternion.Euler(0, 0, 0), 0.004f);

						// Max's fever shot spawns three burning bullets at once from the same
						// muzzle.
						Instantiate(burningBulletPrefab, firePos.position, firePos.rotation);
						Instantiate(burningBulletPrefab, firePos.position, firePos.rotation);
						Instantiate(burningBulletPrefab, firePos.position, firePos.rotation);
					}
					else
					{
						StartCoroutine(baseFireMax(playerCtrl._FireDelay / 2f, agl));
					}
					break;

				default:
					break;
			}
			// Both timestamps move forward on every shot, so switching fever on or off
			// mid-cooldown still waits out a delay.
			burningFireTime = Time.time + burningFireDelay;
			fireTime = Time.time + fireDelay;
		}
		return true;
	}

	public float getMuzzleZAngle()
	{
		return muzzleZAngle;
	}

	public void rolling()
	{
		// A roll needs stamina above the constant at index 53; stamina is not reduced here. A roll
		// already running, or a skill, ignores the request.
		if (stamina > WildShotConstController.constValueArray[53])
		{
			if (!isActiveSkillPlay && !onRolling)
			{
				onRolling = true;
				rollStartTime = Time.time;
			}
		}
		else
		{
			// With too little stamina, the noStemina object is hidden 2 s later; it is not shown
			// here.
			StartCoroutine(unVisiableNoStemina());
		}

	}

	private IEnumerator unVisiableNoStemina()
	{
		yield return new WaitForSeconds(2);
		noStemina.SetActive(false);
	}

	public void moveLeftSide(bool flag)
	{
		// Entering the mode turns the character right and disables the fire and move button
		// colliders. Leaving it restores them, plays idle, and sets onFire back on if the aim is
		// still firing.
		if (flag)
		{
			moveLeftSideFlag = true;
			onFire = false;
			setDirection(1);
			fireBtn.GetComponent<BoxCollider>().enabled = false;
			foreach (BoxCollider b in moveBtn.GetComponentsInChildren<BoxCollider>())
			{
				b.enabled = false;
			}
		}
		else
		{
			moveLeftSideFlag = false;
			onFire = false;
			moveDirection = 0;
			playerCtrl.playIdle();
			if (aimCtrl.isFire)
			{
				onFire = true;
			}
			fireBtn.GetComponent<BoxCollider>().enabled = true;
			foreach (BoxCollider b in moveBtn.GetComponentsInChildren<BoxCollider>())
			{
				b.enabled = true;
			}
		}
	}

	public void initEffect()
	{
		for (int i = 0; i < _EFFECT_BUFFER_COUNT; i++)
		{
			// Pooled effects start hidden with zero scale and are shown by playEffect setting a
			// scale.
			effectAdditiveObj[i] = (GameObject)Instantiate(effectAdditive);
			effectAdditiveObj[i].transform.localScale = new Vector3(0, 0, 0);
			effectBasicObj[i] = (GameObject)Instantiate(effectBasic);
			effectBasicObj[i].transform.localScale = new Vector3(0, 0, 0);
		}
		basicAnimationCount = 0;
		additiveAnimationCount = 0;
	}

	private IEnumerator unVisibleEffect(GameObject obj, float duration)
	{
		yield return new WaitForSeconds(duration);
		// Hides the pooled effect and resets its transform so the slot can be reused.
		obj.transform.localScale = Vector3.zero;
		obj.transform.localPosition = Vector3.zero;
		obj.transform.eulerAngles = Vector3.zero;
	}

	public void playEffect(_EffectType _type, string animName, Vector3 location, Quaternion quaternion, float scale)
	{
		switch (_type)
		{
			case _EffectType.BASIC:
				// The counter is increased before use, so after initEffect the first effect uses
				// slot 1, then 2 to 5, then 0. The seventh effect reuses the first one's slot.
				basicAnimationCount++;
				if (basicAnimationCount >= _EFFECT_BUFFER_COUNT)
				{
					basicAnimationCount = 0;
				}
				anim = effectBasicObj[basicAnimationCount].animation[animName];
				// Bones are reset so a reused slot does not start from the last animation's pose.
				boneTr = effectBasicObj[basicAnimationCount].GetComponent<EffectController>().ba.mBoneTransforms;
				foreach (var t in boneTr)
				{
					t.localPosition = Vector3.zero;
					t.eulerAngles = Vector3.zero;
					t.localScale = new Vector3(1, 1, 1);
				}
				effectBasicObj[basicAnimationCount].transform.localPosition = location;
				effectBasicObj[basicAnimationCount].transform.localScale = new Vector3(scale, scale, scale);
				effectBasicObj[basicAnimationCount].transform.localRotation = quaternion;
				effectBasicObj[basicAnimationCount].GetComponent<EffectController>().playAnimation(animName);
				// The effect is hidden after clip length divided by speed; for example, 0.6 s at
				// speed 2 gives 0.3 s.
				StartCoroutine(unVisibleEffect(effectBasicObj[basicAnimationCount], anim.length / anim.speed));
				Utils.Log("animName=" + animName + "(" + anim.length + "/" + anim.speed + ")" + (anim.length / anim.speed) + "//anim.normalizedSpeed=" + anim.normalizedSpeed);
				break;
			case _EffectType.ADDITIVE:
				additiveAnimationCount++;
				if (additiveAnimationCount >= _EFFECT_BUFFER_COUNT)
				{
					additiveAnimationCount = 0;
				}
				anim = effectAdditiveObj[additiveAnimationCount].animation[animName];
				boneTr = effectAdditiveObj[additiveAnimationCount].GetComponent<EffectController>().ba.mBoneTransforms;
				foreach (var t in boneTr)
				{
					t.localPosition = Vector3.zero;
					t.eulerAngles = Vector3.zero;
					t.localScale = new Vector3(1, 1, 1);
				}
				effectAdditiveObj[additiveAnimationCount].transform.localPosition = location;
				effectAdditiveObj[additiveAnimationCount].transform.localScale = new Vector3(scale, scale, scale);
				effectAdditiveObj[additiveAnimationCount].transform.localRotation = quaternion;
				effectAdditiveObj[additiveAnimationCount].GetComponent<EffectController>().playAnimation(animName);
				Utils.Log("animName=" + animName);
				StartCoroutine(unVisibleEffect(effectAdditiveObj[additiveAnimationCount], anim.length / anim.speed));
				break;
		}
	}

	private float getAngle()
	{
		return getAngle(tr.position.x, tr.position.y, aimTr.position.x, aimTr.position.y);
	}

	private static float getAngle(float x1, float y1, float x2, float y2)
	{
		float diffX = x2 - x1;
		float diffY = y2 - y1;
		// Atan2 is given (dx, dy), so the angle is measured from straight up, positive to the
		// right. Straight up gives 0, right gives 90, left gives -90, and dx 1, dy 1 gives 45.
		float radians = Mathf.Atan2(diffX, diffY);
		return radians * 180 / Mathf.PI;
	}
}
