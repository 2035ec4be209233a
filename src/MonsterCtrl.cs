/*
 * Runs one enemy from spawn to death. Start reads MONSTER_TYPE, copies that type's stats from the
 * WildShotConstController tables through constSetting, and picks a MonsterInterface wrapper that
 * plays its animations. Each frame, Update runs the type's movement, firing timers and death
 * motion. Outside callers drive attacks through setIdle, setDirection and the Boss methods, which
 * set modeAttack and spAttType; Update then starts a shot coroutine and locks further attacks
 * until fireTimeDelay clears fireFlag. HitMonster takes damage and calls Die, and Die scores the
 * kill, rolls drops and plays the type's death effect once.
 */
using UnityEngine;
using System.Collections;
using System;

public class MonsterCtrl : MonoBehaviour
{
	/// <summary>
	/// Chooses every type-specific branch by exact, case-sensitive Equals, so "BossMop" must keep
	/// its casing. A value that no Start branch matches creates no mInterface.
	/// </summary>
	public string MONSTER_TYPE = "GUNNER";
	
	public int totalhp;				//캐릭터 전체체력	(몹 공통)
	public int hp;					//몬스터 체력			(몹 공통)
	/// <summary>
	/// Seconds between shots. It comes from the table's AttackSpeed, but balloon, turret and
	/// missile types replace it with their wrapper's own fireDelay.
	/// </summary>
	private float fireDelay;		//캐릭터 몹 공격딜레이 (몹 공통）

	/// <summary>
	/// Time.time at or after which the next shot may fire. The value 0 means no shot is scheduled
	/// yet, and INDIAN, MOLE and running check for it to set the first delay.
	/// </summary>
	private float fireTime;			//발사 땐 Time

	//발사할 총알 프리팹 연결
	public GameObject bulletPrefab;

	//총구에서 터지는 파편 이펙트
	public GameObject sparkPrefab;

	//코인프리팹
	public GameObject coinPrefab;

	//넓은범위 코인
	public GameObject coinPocketPrefab;

	//하트
	public GameObject heartPrefab;

	//몹총총 아이템
	public GameObject itemBulletPrefab;

	//총구 FirePoint01
	public Transform firePos;
	//총구 FirePoint02
	public Transform firePos2;

	//스프라이트 참조
	public tk2dSpriteAnimator sprite;
	/// <summary>
	/// When this is null, every hit tint goes to the boneAnime material instead of the sprite
	/// colour.
	/// </summary>
	private tk2dSprite baseSprite;
	//2D 본로 참조
	public SmoothMoves.BoneAnimation boneAnime;

	//Gold In
	private Transform goldLine;
	
	/// <summary>
	/// Read through isTargetPossible and written through setTargetPossible, which forces BossMop to
	/// stay false. MOLE switches it directly on its own timeline.
	/// </summary>
	public bool targetPossible;		//발사조건 만족 시 

	private MonsterInterface mInterface;
	/// <summary>
	/// Holds the x position from the previous call to running, so the difference gives this frame's
	/// movement.
	/// </summary>
	private float firstPosition_X;
	
	private Transform tr;
	private Vector3 myPos;

	/// <summary>
	/// Start of the MOLE timeline; Update measures every mole phase from this time.
	/// </summary>
	private float spwanTime;
	/// <summary>
	/// Latches for the mole phases, so each phase starts only once: shoot clip started, back clip
	/// started, and firing allowed.
	/// </summary>
	private bool moleShotFlag = false;
	private bool moleBackFlag = false;
	private bool moleFireModeFlag = false;

	public GameObject MessageBox;
	public bool BossMopFlag = false;
	
	public MonsterAiCtrl aiCtrl;

	private GameObject gameManager;
	/// <summary>
	/// Makes sure the kill counter goes up only once, even though HitMonster keeps running after hp
	/// reaches -1.
	/// </summary>
	private bool deadFlag = false;

	public GameObject dmgNum;
	
	//오토바이 및 마차 죽을 때 경로 고정 FLAG
	private bool myDeadTranformFlag = false;
	/// <summary>
	/// Makes sure the final death clip and the collision pose are set only once while the death
	/// motion keeps running.
	/// </summary>
	private bool myDeadAnimationFlag = false;
	private Vector3 myDeadTransform;

	//마차바퀴
	public GameObject[] wagonWheel;

	//마차용 총알카운트
	private int shotCount = 0;

	private HpBarCtrl hpCtrl;

	public GameObject[] otherOBJ;
	public GameObject bigExplosion;
	
	public int myBulletDmg;
	public float myBulletSpeed;
	public string myName;
	public int myScore;
	public int myExp;
	
	public float dropGoldRate;
	public float dropHugeRate;
	public float dropItemRate;
	public float dropHpRate;
	public float dropBulletRate;
	public float dropSkillRate;
	public float dropBurrningRate;
	public float dropFriendRate;
	
	public int myDropMinMoneyValue = 10;
	public int myDropMaxMoneyValue = 30;
	public float myMoveSpeed;

	private float deadtime;
	private bool transformFlag = false;
	private bool TurretShotFlag = false;
	/// <summary>
	/// Direction of the next wagon fan: 1 counts up, -1 counts down. Shot flips it at the ends.
	/// </summary>
	private int shotDir = 1;
	

	private bool modeAttack = false;			//발사조건 만족하여 공격 시
	/// <summary>
	/// True while an attack cooldown runs, so Update starts at most one attack per fireDelay.
	/// </summary>
	private bool fireFlag = false;
	/// <summary>
	/// setIdle(3) also gives the value 2, which starts the spider fly-boom volley, the turret
	/// machine gun, or an aimed shot.
	/// </summary>
	private int spAttType = 0;					//0 defaultshot 1 doubleshot

	private Transform playerTr;
	private Vector3 pPos;
	public bool notDummy = false;
	public bool testdieFlag = false;
	
	private MonsterSpwanExport monSE;
	/// <summary>
	/// Row in the monster stat table. Clones made by FlyBoomShot get this value shifted before
	/// their own Start reads it.
	/// </summary>
	public int getIdx = 0;

	public BulletDmgCtrl myBulletDMGCtrl;
	private bool headUpFlag = false;
	public st4BossCtrl bossCtrl;
	
	[HideInInspector]
	private GameObject playerMainCamera;
	private GameManager01 gameManager01;
	
	private bool playIndianShootAnim = false;

	
	/// <summary>
	/// Small x nudge: HitMonster moves the monster left by this much, and Update moves it back
	/// after 0.1 s, so hits look like a shake.
	/// </summary>
	private float bibeLength = 0.008f;

	private Color hitColor;
	private bool colorChanged = false;
	private float colorChangedTime;
	/// <summary>
	/// The scale pop at the end of Die runs only when this flag is set; scaleFlag then makes sure
	/// it runs only once.
	/// </summary>
	private bool criticalDamegedFlag = false;
	private bool scaleFlag = false;
	private float lostHpRate;
	private float tlife;
	private float life;
	/// <summary>
	/// Prefab picked by DropItem. In the gold path, a value that is already set skips the gold
	/// roll.
	/// </summary>
	private GameObject dropItem;
	private int myGold;
	public bool isDie = false;
	private float dropRate;
	private Vector3 originScale;
	/// <summary>
	/// Shared by every shot routine. Each coroutine rewrites it right before it spawns a bullet, so
	/// overlapping volleys do not depend on each other's values.
	/// </summary>
	private Vector3 bulletPosition;
	
	void Start()
	{
		// Scene lookups by name. The objects named "PlayerMainCamera", "MobHpBar", "GameManager"
		// and "Point_GoldLine" must exist, or the chained calls throw.
		playerMainCamera = GameObject.Find("PlayerMainCamera");
		hpCtrl = GameObject.Find("MobHpBar").GetComponent<HpBarCtrl>(); 
		gameManager = GameObject.Find("GameManager");
		gameManager01 = gameManager.GetComponent<GameManager01>();
		monSE = GameObject.Find("GameManager").GetComponent<MonsterSpwanExport> ();
		tr = this.transform;		
		goldLine = GameObject.Find("Point_GoldLine").transform;
		// 몹에 애니메이션이 붙어있지 않은 경우도 있어서 있으면 가지고 오고 없으면 넘어간다
		try {
			// Unity's GetComponent returns null for a missing component, so mobs that use bones
			// end up with a null sprite and a null baseSprite. Later code checks baseSprite for
			// this.
			sprite  = this.GetComponent<tk2dSpriteAnimator>();
			baseSprite  = this.GetComponent<tk2dSprite>();
		} catch(Exception e) {
			Utils.LogErrer(e.Message+"/"+ e.StackTrace);
		}
		// The colour is given in 0–255 steps and divided by 255f to get Unity's 0–1 range.
		hitColor = new Color(137/255f, 87/255f, 161/255f);
		
		if (MONSTER_TYPE.Equals("GUNNER"))
		{
			// Most branches do the same three steps: load stats row getIdx, build the type's
			// wrapper around the sprite, and start its first clip.
			ConstMonster constMonster = WildShotConstController.constMonsterArray[getIdx];
			constSetting(constMonster);
			
			mInterface = new MonsterGuner(sprite);
			
			mInterface.playIdle ();
			
		} 
		else if(MONSTER_TYPE.Equals("INDIAN")) 
		{
			ConstMonster constMonster = WildShotConstController.constMonsterArray[getIdx];
			constSetting(constMonster);
			
			mInterface = new MonsterIndian(sprite);
			
			mInterface.playJump ();
		}
		else if(MONSTER_TYPE.Equals("BIRD")) 
		{
			ConstMonster constMonster = WildShotConstController.constMonsterArray[getIdx];
			constSetting(constMonster);
			
			mInterface = new MonsterBird(sprite);
			
			mInterface.playRun ();
		} 
		else if(MONSTER_TYPE.Equals("LADY")) 
		{
			ConstMonster constMonster = WildShotConstController.constMonsterArray[getIdx];
			constSetting(constMonster);
			
			mInterface = new MonsterLady(sprite);
			
			mInterface.playRun ();
		} 
		else if(MONSTER_TYPE.Equals("MOLE")) 
		{
			ConstMonster constMonster = WildShotConstController.constMonsterArray[getIdx];
			constSetting(constMonster);
			
			mInterface = new MonsterMole(sprite);
			
			mInterface.playRun ();
			spwanTime = Time.time;
		} 
		else if(MONSTER_TYPE.Equals("BossMop")) 
		{
			ConstMonster constMonster = WildShotConstController.constMonsterArray[getIdx];
			// BossMop stores getIdx+1, TURRET getIdx+4 and RACE getIdx+8 as myStageBossIdx.
			// ST3MISSILE later subtracts 3 from it to find its own row; for example, a turret with
			// getIdx 5 stores 9, so a missile reads row 6.
			gameManager.GetComponent<GameManager01>().myStageBossIdx = getIdx + 1;
			
			constSetting(constMonster);
			
			mInterface = new MonsterBossMop(sprite);
			
			mInterface.playIdle ();
		} 
		else if(MONSTER_TYPE.Equals("BOSS")) 
		{
			Debug.Log(Constants.NowLev);
			
			ConstMonster constMonster = WildShotConstController.constMonsterArray[getIdx];
			constSetting(constMonster);
			
			if(Constants.stageNumber == 2){// Hell
				// On stage 2 the boss sprite is doubled on every axis.
				sprite.transform.localScale = new  Vector3(sprite.transform.localScale.x*2,sprite.transform.localScale.y*2,sprite.transform.localScale.z*2);
			}
			
			MonsterBoss mBoss = new MonsterBoss(sprite);
			Debug.LogError("Boss HP = "+totalhp );
			mInterface = mBoss;
			
			mInterface.playRun ();
			
			// When the boss spawns, the stage buildings are removed.
			GameObject.Find("Buildings").GetComponent<BuildingsCtrl>().DestroyBuildings();
		} 
		else if(MONSTER_TYPE.Equals("RIDERGUNNER")) 
		{
			ConstMonster constMonster = WildShotConstController.constMonsterArray[getIdx];
			constSetting(constMonster);
			
			mInterface = new MonsterRiderGuner(sprite);
			
			mInterface.playIdle ();
		} 
		else if(MONSTER_TYPE.Equals("RIDERINDIAN")) 
		{
			ConstMonster constMonster = WildShotConstController.constMonsterArray[getIdx];
			constSetting(constMonster);
			
			mInterface = new MonsterRiderIndian(sprite);
			
			mInterface.playIdle ();
		} 
		else if(MONSTER_TYPE.Equals("RUMBLEBOOM")) 
		{
			ConstMonster constMonster = WildShotConstController.constMonsterArray[getIdx];
			constSetting(constMonster);
			
			mInterface = new MonsterRumbleBoom(sprite);
			
			mInterface.playIdle ();
		}
		 else if(MONSTER_TYPE.Equals("WAGON")) 
		 { 
			 ConstMonster constMonster = WildShotConstController.constMonsterArray[getIdx];
			 constSetting(constMonster);
			 
			 firePos2 = GameObject.Find("WagonShot").transform;
			 
			 mInterface = new MonsterWagon(sprite);
			 
			 mInterface.playIdle();
		} 
		 else if(MONSTER_TYPE.Equals("BULLOON") || MONSTER_TYPE.Equals("ANIMALBULLOON")) 
		 {
			 // Balloons skip constSetting. Their hp and fireDelay come from the wrapper, and
			 // score, damage and drop rates keep their inspector values.
			 MonsterBulloon mBulloon = new MonsterBulloon(sprite);
			 totalhp = mBulloon.hp;
			 this.hp = mBulloon.hp;
			 fireDelay = mBulloon.fireDelay;
			 mInterface = mBulloon;
			 
			 mInterface.playIdle();
			 
			 if(MONSTER_TYPE.Equals("ANIMALBULLOON")) 
			 {
				 // Unity's integer Random.Range leaves out the upper bound. Animal balloons pick
				 // clip Mop1–Mop3_idle and plain ones Mop5–Mop8_idle.
				 int ran = UnityEngine.Random.Range(1,4);
				 sprite.Play("Mop"+ran+"_idle");
			 } 
			 else
			 {
				 int ran = UnityEngine.Random.Range(5,9);
				 sprite.Play("Mop"+ran+"_idle");
			 }
		} 
		 else if(MONSTER_TYPE.Equals("GUNNERGIRL")) 
		 {
			 ConstMonster constMonster = WildShotConstController.constMonsterArray[getIdx];
			 
			 constSetting(constMonster);
			 
			 mInterface = new MonsterGunerGirl(sprite);
			 
			 mInterface.playJump();
		} 
		 else if(MONSTER_TYPE.Equals("FLYMAN")) 
		 {
			 ConstMonster constMonster = WildShotConstController.constMonsterArray[getIdx];
			 
			 constSetting(constMonster);
			 
			 mInterface = new MonsterFlyMan(sprite);
			 
			 mInterface.playJump();
		} 
		 else if(MONSTER_TYPE.Equals("SPIDER")) 
		 {
			 ConstMonster constMonster = WildShotConstController.constMonsterArray[getIdx];
			 
			 constSetting(constMonster);
			 
			 mInterface = new MonsterSpider(sprite);
			 
			 mInterface.playJump();
		} 
		 else if(MONSTER_TYPE.Equals("FLYBOOM")) 
		 {
			 // This type reads the list form of the table, starts untargetable and plays no
			 // opening clip.
			 ConstMonster constMonster = WildShotConstController.constMonsterList.ToArray()[getIdx];
			 
			 constSetting(constMonster);
			 
			 MonsterFlyBoom mFlyboom = new MonsterFlyBoom(sprite);
			 
			 this.setTargetPossible(false);
			 
			 mInterface = mFlyboom;
		} 
		 else if(MONSTER_TYPE.Equals("TURRET")) 
		 {
			 ConstMonster constMonster = WildShotConstController.constMonsterArray[getIdx];
			 gameManager.GetComponent<GameManager01>().myStageBossIdx = getIdx+4;
			 constSetting(constMonster);
			 // The turret keeps the player's transform; Update turns otherOBJ[6] toward the
			 // player's x.
			 playerTr = GameObject.Find("Player").transform;
			 
			 MonsterTurret mTurret = new MonsterTurret(sprite);
			 
			 fireDelay = mTurret.fireDelay;
			 
			 mInterface = mTurret;
		} 
		 else if(MONSTER_TYPE.Equals("ST3BOSS")) 
		 {
			 ConstMonster constMonster = WildShotConstController.constMonsterArray[getIdx];
			 
			 constSetting(constMonster);
			 
			 MonsterST3BOSS mST3BOSS = new MonsterST3BOSS(sprite);
			 
			 mInterface = mST3BOSS;
		} 
		 else if(MONSTER_TYPE.Equals("ST3MISSILE")) 
		 {
			 // Uses the myStageBossIdx that a TURRET stored earlier, so a turret must have started
			 // before this missile.
			 ConstMonster constMonster = WildShotConstController.constMonsterArray[gameManager.GetComponent<GameManager01>().myStageBossIdx -3 ];
			 
			 constSetting(constMonster);
			 
			 MonsterST3MISSILE mST3MISSILE = new MonsterST3MISSILE(sprite);
			 totalhp = constMonster.HP;
			 hp = constMonster.HP;
			 fireDelay = mST3MISSILE.fireDelay;
			 
			 mInterface = mST3MISSILE;
		} 
		 else if(MONSTER_TYPE.Equals("SKULLARCHER")) 
		 {
			 ConstMonster constMonster = WildShotConstController.constMonsterArray[getIdx];
			 
			 constSetting(constMonster);
			 
			 MonsterSkullArcher skullArcher = new MonsterSkullArcher(sprite);
			 
			 // The skull family scales the tk2dSprite itself, so these types need a baseSprite.
			 baseSprite.scale = new Vector3(2, 2, 2);	// 몹스프라이트에 스케일 조절 
			 
			 mInterface = skullArcher;
		} 
		 else if(MONSTER_TYPE.Equals("SKULLARCHERARMORED")) 
		 {
			 ConstMonster constMonster = WildShotConstController.constMonsterArray[getIdx];
			 constSetting(constMonster);
			 
			 MonsterSkullArcherArmored skullArcheramored = new MonsterSkullArcherArmored(sprite);
			 
			 baseSprite.scale = new Vector3(2, 2, 2);	// 몹스프라이트에 스케일 조절 
			 
			 mInterface = skullArcheramored;
		} 
		 else if(MONSTER_TYPE.Equals("ZOMBIE")) 
		 {
			 ConstMonster constMonster = WildShotConstController.constMonsterArray[getIdx];
			 constSetting(constMonster);
			 
			 MonsterZombie zombie = new MonsterZombie(sprite);
			 
			 baseSprite.scale = new Vector3(2, 2, 2);	// 몹스프라이트에 스케일 조절 
			 
			 mInterface = zombie;
		} 
		 else if(MONSTER_TYPE.Equals("SKULL")) 
		 {
			 ConstMonster constMonster = WildShotConstController.constMonsterArray[getIdx];
			 constSetting(constMonster);
			 
			 MonsterSkull skull = new MonsterSkull(sprite);
			 
			 baseSprite.scale = new Vector3(2, 2, 2);	// 몹스프라이트에 스케일 조절 

			 mInterface = skull;
		} 
		 else if(MONSTER_TYPE.Equals("GHOSTWITCH")) 
		 {
			 ConstMonster constMonster = WildShotConstController.constMonsterArray[getIdx];
			 constSetting(constMonster);
			 
			 // GhostWitch and Race use the bone animation in place of the tk2d sprite.
			 MonsterGhostWitch ghostWitch = new MonsterGhostWitch(boneAnime);
			 
			 mInterface = ghostWitch;
		} 
		 else if(MONSTER_TYPE.Equals("RACE")) 
		 {
			 ConstMonster constMonster = WildShotConstController.constMonsterArray[getIdx];
			 gameManager.GetComponent<GameManager01>().myStageBossIdx = getIdx+8;
			 constSetting(constMonster);
			 
			 MonsterRace monsterRace = new MonsterRace(boneAnime);
			 
			 mInterface = monsterRace;
		} 
		 else if(MONSTER_TYPE.Equals("DRAGON")) 
		 {
			 ConstMonster constMonster = WildShotConstController.constMonsterArray[getIdx];
			 // DRAGON gets stats only and no wrapper. Because of this, Die sends its death to
			 // bossCtrl and skips playDie.
			 constSetting(constMonster);
		}
		// Set after all setup, so the first call to running sees zero movement unless something
		// has already moved the monster.
		firstPosition_X = tr.position.x;
	}
	
	/// <summary>
	/// Copies one stat row into the fields and refills hp to full. Rates and speeds are cast to
	/// float.
	/// </summary>
	private void constSetting(ConstMonster cm)
	{
		this.myName = WildShotConstController.getText(cm.NameStringIdx);
		this.totalhp = cm.HP;
		this.hp = this.totalhp;
		this.fireDelay = (float)cm.AttackSpeed;
		this.myBulletDmg = cm.AttackPower;
		this.myBulletSpeed = (float)cm.BulletSpeed;
		this.myScore = cm.Score;
		this.myDropMinMoneyValue = cm.DropMinGold;
		this.myDropMaxMoneyValue = cm.DropMaxGold;
		this.dropGoldRate = (float)cm.GoldDropRate;
		this.dropHugeRate = (float)cm.DropHugeRate;
		this.dropItemRate = (float)cm.ItemDropRate;
		this.dropHpRate = (float)cm.HPDropRate;
		this.dropBulletRate = (float)cm.BulletDropRate;
		this.dropSkillRate = (float)cm.SkillDropRate;
		this.dropBurrningRate = (float)cm.BurrningDropRate;
		this.dropFriendRate = (float)cm.FriendDropRate;
		this.myMoveSpeed = (float)cm.MoveSpeed;
	}
	void Update()
	{
		// While paused, all per-frame logic stops: timers, movement, death motion and attack
		// dispatch.
		if(Constants.isPause)
		{
			return;
		}
		
		// 테스트용...
		if(testdieFlag) 
		{
			Die ();
			testdieFlag = false;
		}
		
		//인디언 타입일때 발사 0.5초 전 에 멈춤 
		if (MONSTER_TYPE.Equals("GUNNER"))
		{
			running();
		} 
		else if(MONSTER_TYPE.Equals("BossMop") || MONSTER_TYPE.Equals("BossComming"))
		{
			running();
		} 
		else if(MONSTER_TYPE.Equals("INDIAN")) 
		{
			if(!isDie)
			{
				// The INDIAN's first shot is due 1.6 s after its first frame, and the shoot clip
				// starts 0.5 s before that, at 1.1 s. The latch means the clip starts only for
				// this first shot.
				if(fireTime == 0 ) 
				{
					fireTime = Time.time + 1.6f;
				}
				
				if(Time.time >  fireTime - 0.5f && playIndianShootAnim == false)
				{
					playIndianShootAnim = true;
					mInterface.playShoot ();
					
				}
				fire();
				
			}
			
		}
		else if(MONSTER_TYPE.Equals("MOLE"))
		{
			if(!isDie)
			{
				// Setting fireTime to now means fire() can shoot the mole's bullet fireDelay
				// seconds later, but only after moleFireModeFlag turns on.
				if(fireTime == 0) 
				{
					fireTime = Time.time;
				}
				fire ();
			}
		} 
		else if(MONSTER_TYPE.Equals("TURRET")) 
		{
			if(transformFlag && !TurretShotFlag)
			{
				// Only after startATT has set transformFlag, and never during a burst, the barrel
				// turns by the player's x times 6.12 degrees; a player at x = 2 gives 12.24°.
				pPos = playerTr.position;
				otherOBJ[6].transform.rotation = Quaternion.Euler(0, 0, pPos.x * 6.12f);
				
			}
			if(!isDie)
			{
				// A living turret dies as soon as the game manager raises buildinngFlag.
				if(GameObject.Find("GameManager").GetComponent<GameManager01>().buildinngFlag)
				{
					Die();	
				}
			}
		}
		
		//2D 본 색채 원복
		if( Time.time > colorChangedTime + 0.1f && colorChanged) 
		{
			colorChanged = false;
			// 애니메이션이 있을 때
			if(baseSprite != null ) {
				baseSprite.color = Color.white;
			}
			// 본 애니메이션이 있을 때
			else {
				boneAnime.gameObject.renderer.material.SetColor("_TintColor", Color.gray);
			}
			myPos = tr.position;
			myPos.x = myPos.x + bibeLength;
			tr.position = myPos;
		}
		
		
		// Mole timeline after spawn: targetable from 1.3 s to 7 s, shoot clip at 3.5 s, bullets
		// allowed from 5.5 s, back clip at 8 s, and removal 2 s after that through moleDie.
		if(MONSTER_TYPE.Equals("MOLE")) 
		{
			if(Time.time > spwanTime + 1.3f && !targetPossible) 
			{
				targetPossible = true;
			}
			
			if(Time.time > spwanTime + 3.5f && !moleShotFlag && !isDie) 
			{
				moleShotFlag = true;
				mInterface.playShoot();
			}
			
			if(Time.time > spwanTime + 5.5f && moleShotFlag && !isDie) 
			{
				moleFireModeFlag = true;
			}
			
			if(Time.time > spwanTime + 7f && targetPossible) 
			{
				targetPossible = false;
			}
			
			if(Time.time > spwanTime + 8f && !moleBackFlag && !isDie) 
			{
				moleBackFlag = true;
				mInterface.playCustom("Mob5_back");
				StartCoroutine(moleDie());
			}
			
			if(isDie) 
			{
				StartCoroutine(moleDie());
			}
		} 
		
		if(isDie)
		{
			// Rider death: the position is stored on the first dead frame. Once the rider has
			// dropped 0.22 below it, the second die clip plays once, physics freezes and
			// MessageBox appears.
			if(MONSTER_TYPE.Equals("RIDERGUNNER")&&isDie || MONSTER_TYPE.Equals("RIDERINDIAN")) 
			{
				if(!myDeadTranformFlag) 
				{
					myDeadTransform = this.transform.position;
					myDeadTranformFlag = true;
				}
				if(this.transform.position.y <= myDeadTransform.y - 0.22f) 
				{
					if(!myDeadAnimationFlag)
					{
						if(MONSTER_TYPE.Equals("RIDERGUNNER")) 
						{
							sprite.Play("MobRider_die2");			
						} 
						else 
						{
							sprite.Play("MobRiderIndian_die2");
						}
						myDeadAnimationFlag = true;
					}
					this.gameObject.GetComponent<Rigidbody>().isKinematic = true;
					MessageBox.SetActive(true);
					
					// On stage scStage01 a dead RIDERGUNNER keeps drifting left each frame unless
					// its AI point is "Point18".
					if(Constants.SELECTED_STAGE_NAME.Equals("scStage01") && MONSTER_TYPE.Equals("RIDERGUNNER") && aiCtrl.pName != "Point18") 
					{
						transform.position += new Vector3(-0.005f * Time.timeScale, 0, 0);
					}
				}
			} 
			else if(MONSTER_TYPE.Equals("FLYMAN")) 
			{
				// Like the rider, but it must drop 0.52. While buildinngFlag is set, only the z
				// value is pinned.
				if(!GameObject.Find("GameManager").GetComponent<GameManager01>().buildinngFlag)
				{
					if(!myDeadTranformFlag) 
					{
						myDeadTransform = this.transform.position;
						myDeadTranformFlag = true;
					}
					
					if(this.transform.position.y <= myDeadTransform.y - 0.52f) 
					{
						if(!myDeadAnimationFlag)
						{
							sprite.Play("Mob2_Die");
							myDeadAnimationFlag = true;
						}
						
						this.gameObject.GetComponent<Rigidbody>().isKinematic = true;
						MessageBox.SetActive(true);
					}	
				}
				else 
				{
					this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, 4.747572f);
				}
			} 
			else if(MONSTER_TYPE.Equals("SPIDER")) 
			{
				if(!GameObject.Find("GameManager").GetComponent<GameManager01>().buildinngFlag)
				{
					
					// The spider spins for 0.9 s after death, then plays its die clip once and
					// freezes. The camera shake below is asked for on every dead frame.
					if(!myDeadTranformFlag) 
					{
						deadtime = Time.time + 0.9f;
						myDeadTranformFlag = true;
					}
					
					if(deadtime <= Time.time) 
					{
						
						if(!myDeadAnimationFlag)
						{
							sprite.Play("Mob1_CustomDie");
							myDeadAnimationFlag = true;
						}
						
						this.gameObject.GetComponent<Rigidbody>().isKinematic = true;
					}
					else 
					{
						this.transform.Rotate(Vector3.back * 3 * Time.timeScale);
					}
				}
				else 
				{
					this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, 6.000000f);
				}
				playerMainCamera.GetComponent<CameraCtrl>().shakeCamera(CameraCtrl._SHAKE_TYPE.EASY,1.0f);
			} 
			else if(MONSTER_TYPE.Equals("WAGON")) 
			{
				this.transform.Rotate(Vector3.back * 3 * Time.timeScale);
				
				// The wagon's target height is 0.4 times timeScale above where it died. When it
				// reaches that height, z is set once; it keeps spinning and drifting left.
				if(!myDeadTranformFlag) 
				{	
					myDeadTransform = this.transform.position;
					myDeadTransform.y += 0.4f * Time.timeScale;
					myDeadTranformFlag = true;
				}
				
				if(this.transform.position.y >= myDeadTransform.y && !myDeadAnimationFlag) {
					this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, 4.590169f);
					myDeadAnimationFlag = true;
				}
				this.transform.position += new Vector3(-0.01f * Time.timeScale, 0, 0);
			} 
			else if(MONSTER_TYPE.Equals("RACE") && !notDummy) {
				// notDummy serves as a latch, so the bone object is scheduled for removal only
				// once.
				Destroy(boneAnime.gameObject,0.5f);
				notDummy = true;
			} 
			else if(MONSTER_TYPE.Equals("TURRET")) 
			{
				this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, 4.589113f);
				this.transform.Rotate(Vector3.back * 3 * Time.timeScale);
				playerMainCamera.GetComponent<CameraCtrl>().shakeCamera(CameraCtrl._SHAKE_TYPE.NORMAL,2.0f);
			}
		}
		else 
		{
			// Attack dispatch, which runs once per cooldown. spAttType 0 gives a normal Shot, or
			// the skull/zombie melee clip. 1 gives spider head-up, a two-bullet turret pair, or an
			// aimed shot. 2 gives spider fly-booms, the turret machine gun, or shoot clip plus
			// aimed shot.
			if(modeAttack && !fireFlag) 
			{
				if(spAttType == 0) 
				{
					if(MONSTER_TYPE.Equals("SPIDER")) {
						otherOBJ[0].SetActive(true);
						otherOBJ[1].SetActive(false);
						otherOBJ[2].SetActive(false);
					}
					
					if(MONSTER_TYPE.Equals("SKULL") || MONSTER_TYPE.Equals("ZOMBIE"))
					{
						mInterface.playShoot();
						otherOBJ[0].SetActive(true);
						modeAttack = true;
					} 
					else 
					{
						Shot ();
					}
				} 
				else if(spAttType == 1)
				{
					if(MONSTER_TYPE.Equals("SPIDER")) 
					{
						if(!headUpFlag)
						{
							otherOBJ[0].SetActive(true);
							otherOBJ[1].SetActive(true);
							otherOBJ[1].animation.Play("HeadUp");
							otherOBJ[2].SetActive(false);
							headUpFlag = true;
						}
					}
					else if(MONSTER_TYPE.Equals("TURRET")) 
					{
						StartCoroutine(DoubleShot(2));
					} 
					else 
					{
						StartCoroutine(IndianShotDelay());
					}
				} 
				else if(MONSTER_TYPE.Equals("SPIDER")) 
				{
					otherOBJ[0].SetActive(true);
					otherOBJ[1].SetActive(true);
					otherOBJ[2].SetActive(false);
					Debug.Log("Spider Bug Shot!!!");
					StartCoroutine(FlyBoomShot());
				} 
				else if(MONSTER_TYPE.Equals("TURRET")) 
				{						
					StartCoroutine(turretMachinGun(0));
				} 
				else 
				{
					mInterface.playShoot();
					StartCoroutine(IndianShotDelay());
				}
				
				// fireFlag blocks this block until fireTimeDelay clears it fireDelay seconds
				// later.
				StartCoroutine(fireTimeDelay());
				fireFlag = true;
			}

			// Idle motion for living monsters: balloons and rumble booms spin, and riders and
			// wagons loop a shake clip. Wagons also turn their wheels.
			if(MONSTER_TYPE.Equals("ANIMALBULLOON")) 
			{
				transform.Rotate(Vector3.forward * 1 * Time.timeScale);
			}
			else if(MONSTER_TYPE.Equals("RUMBLEBOOM"))
			{
				transform.Rotate(Vector3.forward * 5 * Time.timeScale);
			}
			else if(MONSTER_TYPE.Equals("RIDERGUNNER") && !isDie || MONSTER_TYPE.Equals("RIDERINDIAN")) 
			{
				animation.Play("RiderShake");
			}	
			else if(MONSTER_TYPE.Equals("WAGON")) 
			{
				animation.Play("WagonShake");
				
				foreach(GameObject go in wagonWheel) 
				{
					go.transform.Rotate(Vector3.back * 5 * Time.timeScale);
				}
			}
		}
	}
	
	
	/// <summary>
	/// Removal goes through the AI controller after 2 s; a mole with no aiCtrl stays in the scene.
	/// </summary>
	IEnumerator moleDie() 
	{
		yield return new WaitForSeconds(2.0f);
		
		if(aiCtrl != null)
			aiCtrl.DestoryObject();
	}
	
	float speed = 0;
	
	bool speedSetFlag = false;
	/// <summary>
	/// Picks the speed once per instance from the range, then moves by that much on every call.
	/// Time is not taken into account, so the speed is distance per call. After death it drifts
	/// left by 0.007.
	/// </summary>
	public void skullRun(Transform mytransform, float minspeed, float maxspeed) {
		if(!speedSetFlag) {
			speed = UnityEngine.Random.Range(minspeed, maxspeed);
			speedSetFlag = true;	
		} 
		
		if(!isDie) {
			mytransform.position += new Vector3(speed, 0, 0);
		} 
		else 
		{
			mytransform.position += new Vector3(-0.007f, 0, 0);
		}
		
	}
	
	public void HitMonster(int dmg, bool isCritical, bool isActiveSkill) {
		// Points the shared HP bar at this monster before anything else, so the bar shows the
		// monster that was hit last.
		hpCtrl.charactor = this.gameObject;
		
		// BossMop and TURRET lose no hp here; only other code can kill them.
		if (MONSTER_TYPE.Equals("BossMop") || MONSTER_TYPE.Equals("TURRET")) {
		} else {
			hp = hp - dmg;
		}
		// lostHpRate is the fraction of hp lost. For example, totalhp 1000 and hp 350 give 0.65, which
		// selects pattern 2 on level value 0 and pattern 3 otherwise. Over 0.3 selects 1 or 2.
		// Once pattern 3 is set it is never lowered here.
		if(MONSTER_TYPE.Equals("DRAGON")) {
			tlife = totalhp;
			life = hp;
			lostHpRate = (tlife-life) / tlife;
			
			if(lostHpRate > 0.6f) {
				if(bossCtrl.myPatternValue != 3) 
				{
					if(monSE.levelValue == 0 ) {
						bossCtrl.myPatternValue = 2;
					} else {
						bossCtrl.myPatternValue = 3;
					}
				}
			} else if(lostHpRate > 0.3f) {
				if(bossCtrl.myPatternValue != 3) 
				{
					if(monSE.levelValue == 0 ) {
						bossCtrl.myPatternValue = 1;
					} else {
						bossCtrl.myPatternValue = 2;
					}
				}
			}
		}
		// hp is clamped to -1. deadFlag counts the kill only once, in GameManagerCtrl on stage 2
		// and in GameManager01 elsewhere. Die is called on every later hit, but its own isDie
		// guard makes it do nothing.
		if(hp <= 0) 
		{
			hp = -1;
			
			if(!deadFlag) {
				if(Constants.stageNumber == 2 ) {
					gameManager.GetComponent<GameManagerCtrl>().huntingMonster++;
				} else {
					gameManager.GetComponent<GameManager01>().huntingMonster++;
				}
				deadFlag = true;
			}
			Die();
		}
		
		
		// Starts a flash only when none is running. The left nudge and tint here are undone by
		// Update after 0.1 s.
		if(!colorChanged) 
		{
			myPos = tr.position;
			myPos.x = myPos.x - bibeLength;
			tr.position = myPos;		
			colorChanged = true;
			if(baseSprite != null ) {
				baseSprite.color = hitColor;
			} else {
				boneAnime.gameObject.renderer.material.SetColor("_TintColor", hitColor);
			}
			colorChangedTime = Time.time;
		}
		
		//데미지 넘버 생성 
		if(dmgNum != null ) {
			// Damage number colours: red for skills (scaled 1.5 on a critical hit, 1.2 otherwise),
			// gold scaled 1.2 for normal critical hits, and white otherwise. Each number is
			// removed after 0.5 s.
			GameObject clone = (GameObject)Instantiate(dmgNum, this.gameObject.transform.position, Quaternion.identity);
			clone.GetComponent<DmgNumCtrl>().setNum(dmg);
			
			//스킬 발동 시 
			if(isActiveSkill) 
			{
				clone.GetComponent<DmgNumCtrl>().text.color = new Color(1, 0, 0, 1);
				
				//스킬 치명타 시 
				if(isCritical)
				{
					clone.GetComponent<DmgNumCtrl>().transform.localScale = new Vector3(clone.GetComponent<DmgNumCtrl>().transform.localScale.x*1.5f,clone.GetComponent<DmgNumCtrl>().transform.localScale.y*1.5f,clone.GetComponent<DmgNumCtrl>().transform.localScale.z*1.5f);
				} else 
				{
					clone.GetComponent<DmgNumCtrl>().transform.localScale = new Vector3(clone.GetComponent<DmgNumCtrl>().transform.localScale.x*1.2f,clone.GetComponent<DmgNumCtrl>().transform.localScale.y*1.2f,clone.GetComponent<DmgNumCtrl>().transform.localScale.z*1.2f);
				}
			} else if(isCritical) 
			{
				clone.GetComponent<DmgNumCtrl>().text.color = new Color(1, 0.8f, 0, 1);
				clone.GetComponent<DmgNumCtrl>().transform.localScale = new Vector3(clone.GetComponent<DmgNumCtrl>().transform.localScale.x *1.2f,clone.GetComponent<DmgNumCtrl>().transform.localScale.y*1.2f,clone.GetComponent<DmgNumCtrl>().transform.localScale.z*1.2f);
			} else 
			{
				clone.GetComponent<DmgNumCtrl>().text.color = new Color(1, 1, 1, 1);
			}
			
			Destroy (clone,0.5f);
		}
	}
	/// <summary>
	/// dropKind = 0 rolls a heart or a bullet item; dropKind = 1 drops gold.
	/// </summary>
	void DropItem(int dropKind) 
	{
		// Drops appear at the muzzle point but on the gold line's z plane.
		Vector3 p = firePos.position;
		p.z = goldLine.position.z;
		
		if(dropKind == 0) {
			
			// Worked example: dropHpRate 0.2 and dropBulletRate 0.3 give a roll in 0–0.5. Below
			// 0.2 gives a heart, and 0.2 to 0.5 gives a bullet item.
			float roll = UnityEngine.Random.Range(0.0F, dropHpRate+dropBulletRate);
			if(roll < dropHpRate) 
			{
				this.dropItem = heartPrefab;
			} 
			else if(dropHpRate < roll  && roll < (dropHpRate+dropBulletRate)) 
			{
				this.dropItem = itemBulletPrefab;
			}
			if(this.dropItem != null ) {
				Instantiate(this.dropItem, p, Quaternion.identity); 
			}
		} else if(dropKind == 1) {
			if(dropItem == null) {
				// The +1 makes the maximum reachable, because integer Range leaves it out. The
				// huge roll in 0–0.8 succeeds when it is at most dropHugeRate. Then the amount is
				// multiplied by table value 52 and the pocket prefab is used; for example, 20 gold
				// with a multiplier of 3 gives 60.
				myGold = UnityEngine.Random.Range(myDropMinMoneyValue, myDropMaxMoneyValue + 1);
				if(UnityEngine.Random.Range(0.0F, 0.8F) <= dropHugeRate)
				{
					myGold = myGold*(int)WildShotConstController.constValueArray[52];
					this.dropItem = coinPocketPrefab;
				} 
				else 
				{
					this.dropItem = coinPrefab;
				}
			}
			
			if(this.dropItem != null ) {
				GameObject clone = (GameObject)Instantiate(this.dropItem, p, Quaternion.identity);
				
				// The coin prefab must carry CoinCtrl, which receives the rolled amount.
				clone.GetComponent<CoinCtrl>().coinValue = myGold;
			}
			
			
		}
	}
	private void diesound() {
		
		// These are separate ifs, but the type groups do not overlap, so at most one sound plays.
		// Types not listed, such as balloons and BossMop, play none.
		if(MONSTER_TYPE.Equals("GUNNER") || MONSTER_TYPE.Equals("INDIAN") || MONSTER_TYPE.Equals("RIDERGUNNER") || MONSTER_TYPE.Equals("RIDERINDIAN") || MONSTER_TYPE.Equals("FLYMAN")) {
			SoundController.playSound(SoundController._SoundType.Mob_ManDead_1);
		} if(MONSTER_TYPE.Equals("WAGON") || MONSTER_TYPE.Equals("SPIDER") || MONSTER_TYPE.Equals("TURRET") || MONSTER_TYPE.Equals("ST3MISSILE")) {
			SoundController.playSound(SoundController._SoundType.Mob_MechanicDead_1);
		} if(MONSTER_TYPE.Equals("RUMBLEBOOM")) {
			SoundController.playSound(SoundController._SoundType.Mob_Explosion_1);
		} if(MONSTER_TYPE.Equals("BIRD")) {
			SoundController.playSound(SoundController._SoundType.Mob_BirdDead_1);
		} if(MONSTER_TYPE.Equals("MOLE")) {
			SoundController.playSound(SoundController._SoundType.Mob_AnimalDead_1);
		} if(MONSTER_TYPE.Equals("LADY") || MONSTER_TYPE.Equals("GUNNERGIRL")) {
			SoundController.playSound(SoundController._SoundType.Mob_GirlDead_1);
		} if(MONSTER_TYPE.Equals("BOSS")) {
			SoundController.playSound(SoundController._SoundType.Mob_MechanicBossDead_1);
		} if(MONSTER_TYPE.Equals("RACE")) {
			SoundController.playSound(SoundController._SoundType.Mob_Scream_1);
		} if(MONSTER_TYPE.Equals("SKULL")) {
			SoundController.playSound(SoundController._SoundType.Mob_SkullDead_1);
		} if(MONSTER_TYPE.Equals("ZOMBIE")) {
			SoundController.playSound(SoundController._SoundType.Mob_ZombieScream_1);
		} if(MONSTER_TYPE.Equals("GHOSTWITCH")) {
			SoundController.playSound(SoundController._SoundType.Mob_GhostDead_1);
		}
	}
	void Die() 
	{	
		// Everything up to the scale pop runs only on the first call, so repeated hits after death
		// never score again or roll drops again.
		if(!this.isDie) {
			
			gameManager.GetComponent<GameManager01>().DispScore(myScore);
			isDie = true;
			
			
			if(MONSTER_TYPE.Equals("ZOMBIE") || MONSTER_TYPE.Equals("SKULL")) {
			} else if(MONSTER_TYPE.Equals("DRAGON")) {
				targetPossible = false;
				bossCtrl.dragonDie();
			} else {
				mInterface.playDie ();
			}
			
			// Drops use two rolls. First, a 0–1 roll below dropItemRate gives an item. Otherwise a
			// 0–0.4 roll at or below dropGoldRate gives gold. With dropItemRate 0.1 and
			// dropGoldRate 0.2, that is a 10% item chance and a 45% gold chance.
			dropRate = UnityEngine.Random.Range(0.0f, 1.0f);
			if( dropRate < dropItemRate) 
			{
				Debug.Log("Item Drop In");
				DropItem(0);	
			} 
			else 
			{
				dropRate = UnityEngine.Random.Range(0f, 0.4f);
				if(dropRate <= dropGoldRate) 
				{	
					DropItem(1);
				} else 
				{
					Debug.Log("not drop ");
				}
			}
			diesound();
			if(MONSTER_TYPE.Equals("BIRD"))
			{
			} else if(MONSTER_TYPE.Equals("LADY")) {
			} else if(MONSTER_TYPE.Equals("RIDERGUNNER") || MONSTER_TYPE.Equals("RIDERINDIAN")) {
				transform.Rotate(new Vector3(0, 0, 0));
				animation.Stop();
				// Riders get a force up and to the left and start falling under gravity. Update
				// then watches the fall until the 0.22 drop is reached.
				this.gameObject.GetComponent<Rigidbody>().AddForce(new Vector3(-0.4f,0.8f,0) * 200);
				this.gameObject.GetComponent<Rigidbody>().useGravity = true;
			} else if(MONSTER_TYPE.Equals("WAGON")) 
			{
				MessageBox.SetActive(false);
				
				animation.Stop();
				this.gameObject.GetComponent<Rigidbody>().AddForce(new Vector3(0,0.8f,0) * 150);
				this.gameObject.GetComponent<Rigidbody>().useGravity = true;
				GameObject clone = (GameObject)Instantiate(bigExplosion, new Vector3(this.transform.position.x - 0.3f, this.transform.position.y - 0.3f, this.transform.position.z - 0.05f), this.transform.rotation);
				
				playerMainCamera.GetComponent<CameraCtrl>().shakeCamera(CameraCtrl._SHAKE_TYPE.EASY,0.6f);
				
				Destroy(clone, 1.1f);
			}  else if(MONSTER_TYPE.Equals("RUMBLEBOOM")) 
			{
				targetPossible = false;
				bulletPrefab.SetActive(false);
				MessageBox.SetActive(false);
				// The blast object receives this monster's bullet damage through RumbleBoomDie, so
				// the explosion hurts with the monster's own attack power.
				GameObject clone = (GameObject)Instantiate(bigExplosion, this.transform.position, Quaternion.identity);
				clone.GetComponent<RumbleBoomDie>().dmg = myBulletDmg;
				Destroy(clone, 2);
			}  else if(MONSTER_TYPE.Equals("ANIMALBULLOON") || MONSTER_TYPE.Equals("BULLOON")) 
			{
				sprite.Play ("Mob_idle");
				GameObject clone = (GameObject)Instantiate(sparkPrefab,this.transform.position, Quaternion.identity);
				Destroy (clone,2);
			} else if(MONSTER_TYPE.Equals("BOSS")) 
			{
			} else if(MONSTER_TYPE.Equals("FLYMAN")) {
				bigExplosion.SetActive(false);
				Debug.Log("ASDASD");
				this.gameObject.GetComponent<Rigidbody>().AddForce(new Vector3(0, 0.8f,0) * 50);
				this.gameObject.GetComponent<Rigidbody>().useGravity = true;
			} else if (MONSTER_TYPE.Equals("SPIDER"))
			{
				otherOBJ[0].SetActive(false);
				
				otherOBJ[1].SetActive(false);
				otherOBJ[2].SetActive(false);
				
				Vector3 pos = this.transform.position;
				
				pos.z -= 0.3f;
				
				this.transform.position = pos;
				
				this.gameObject.GetComponent<Rigidbody>().AddForce(new Vector3(-0.01f, 1f, 0) * 110);
				this.gameObject.GetComponent<Rigidbody>().useGravity = true;
				GameObject clone = (GameObject)Instantiate(bigExplosion, new Vector3(this.transform.position.x - 0.3f, this.transform.position.y - 0.3f, this.transform.position.z - 0.05f), this.transform.rotation);
				
				playerMainCamera.GetComponent<CameraCtrl>().shakeCamera(CameraCtrl._SHAKE_TYPE.NORMAL,1.0f);
				
				Destroy(clone, 1.1f);
			} else if(MONSTER_TYPE.Equals("TURRET")) {
				this.gameObject.GetComponent<Rigidbody>().AddForce(new Vector3(0,0.8f,0) * 150);
				this.gameObject.GetComponent<Rigidbody>().useGravity = true;
				GameObject clone = (GameObject)Instantiate(bigExplosion, new Vector3(this.transform.position.x - 0.3f, this.transform.position.y - 0.3f, this.transform.position.z - 0.05f), this.transform.rotation);
				
				playerMainCamera.GetComponent<CameraCtrl>().shakeCamera(CameraCtrl._SHAKE_TYPE.NORMAL,1.0f);
				
				Destroy(clone, 1.1f);
			} else if(MONSTER_TYPE.Equals("ST3MISSILE")) {
				GameObject clone = (GameObject)Instantiate(bigExplosion, this.transform.position, this.transform.rotation);
				
				playerMainCamera.GetComponent<CameraCtrl>().shakeCamera(CameraCtrl._SHAKE_TYPE.NORMAL,1.0f);
				// The boss plays a hit clip that matches the missile's facing, which is read from
				// the sign of its x scale.
				if(transform.localScale.x < 0) {
					otherOBJ[3].GetComponent<MonsterSt3BossCtrl>().playAnimation("HitRight");
				} else {
					otherOBJ[3].GetComponent<MonsterSt3BossCtrl>().playAnimation("HitLeft");
				}
				Destroy(clone, 1.1f);
				Destroy(MessageBox);
			} else if(MONSTER_TYPE.Equals("ST3BOSS")) {
				MessageBox.GetComponent<MonsterSt3BossCtrl>().playAnimation("Die");
				Destroy(MessageBox,10);
			} else if(MONSTER_TYPE.Equals("FLYBOOM"))
			{
			} else if(MONSTER_TYPE.Equals("GHOSTWITCH"))
			{
				// Moves the fire point onto the witch, hides MessageBox, and spawns the explosion
				// 0.3 s later in ghostDiefireOn.
				firePos = this.transform;
				MessageBox.SetActive(false);
				StartCoroutine(ghostDiefireOn());
			}
			
			// After any first death the monster can no longer be targeted (BossMop is already
			// false).
			setTargetPossible(false);
		}
		
		if(criticalDamegedFlag && !scaleFlag) {
			scaleFlag = true;
			originScale = this.gameObject.transform.localScale;
			
			// Grows the object by 1.5 on x and y over 0.3 s with iTween, then calls returnScale to
			// shrink it back to originScale.
			Hashtable ht = new Hashtable();
			ht.Add("amount",new Vector3(1.5f,1.5f,1f));
			ht.Add("time",.3f);
			ht.Add("oncomplete","returnScale");
			
			iTween.ScaleBy(this.gameObject,ht);
		}
	}
	private IEnumerator ghostDiefireOn() {
		yield return new WaitForSeconds(0.3f);
		// Hides the bone model just before the explosion is spawned.
		boneAnime.gameObject.SetActive(false);
		GameObject clone = (GameObject)Instantiate(bigExplosion, new Vector3(this.transform.position.x , this.transform.position.y - 0.1f, this.transform.position.z - 0.05f), this.transform.rotation);
		Destroy(clone, 1f);
	}
	private void returnScale() {
		iTween.ScaleTo(this.gameObject,originScale,0.5f);
	}
	
	
	private bool moleFireFlag = false;
	private GameObject Clone;
	private bool isRunning;
	private float movedX = 0f;
	
	public void fire() 
	{
		// No shot fires until the game manager reports moveMapClearFlag, as long as a
		// GameManager01 exists.
		if(gameManager01 != null )
			if(gameManager01.moveMapClearFlag == false) return ;
		
		bulletPosition = firePos.position;
		// Every bullet this class spawns is put at the same fixed z value.
		bulletPosition.z = 0.5314498f;
		
		if(MONSTER_TYPE.Equals("MOLE")) 
		{
			// A mole fires only once per life. moleShot2nd then fires a second bullet from
			// firePos2 0.5 s later and pushes fireTime 10 s ahead.
			if(Time.time > fireTime + fireDelay && !moleFireFlag && !isDie && moleFireModeFlag) 
			{
				moleFireFlag = true;
				Clone = (GameObject)Instantiate(bulletPrefab, bulletPosition, Quaternion.identity);
				Clone.GetComponentInChildren<BulletDmgCtrl>().bulletDmg = this.myBulletDmg;
				
				Instantiate(sparkPrefab,firePos.position,firePos.rotation);
				StartCoroutine(moleShot2nd());
			}
		} 
		else if(MONSTER_TYPE.Equals("BossMop")) 
		{
			
			if(Time.time > fireTime) 
			{
				// BossMop fires three bullets at once, with ShootRota 1 to 3, and then waits
				// fireDelay.
				for(int i = 1; i <= 3; i ++)
				{
					Clone = (GameObject)Instantiate(bulletPrefab, bulletPosition, Quaternion.identity);
					
					Clone.GetComponent<MobBulletCtrl>().ShootRota = i;
					
					Clone.GetComponentInChildren<BulletDmgCtrl>().bulletDmg = this.myBulletDmg;
				}
				
				Instantiate(sparkPrefab,firePos.position,firePos.rotation);
				fireTime = Time.time + fireDelay;
			}
		}
		else if(Time.time > fireTime && !isDie) 
		{
			// Default path: one bullet and one spark, then the next shot is due fireDelay seconds
			// later.
			Clone = (GameObject)Instantiate(bulletPrefab, bulletPosition, Quaternion.identity);
			
			Clone.GetComponentInChildren<BulletDmgCtrl>().bulletDmg = this.myBulletDmg;
			
			Instantiate(sparkPrefab,firePos.position,firePos.rotation);
			fireTime = Time.time + fireDelay;
		}
		
	}
	
	private IEnumerator moleShot2nd() 
	{
		yield return new WaitForSeconds(0.5f);
		
		bulletPosition = firePos2.position;
		bulletPosition.z = 0.5314498f;
		
		if(!isDie) 
		{
			Instantiate(bulletPrefab,bulletPosition, Quaternion.identity);
			Instantiate(sparkPrefab,firePos2.position, firePos2.rotation);
			fireTime = Time.time + 10.0f;
		}
	}
	
	
	
	
	/// <summary>
	/// movedX is this frame's x movement. Exactly zero means the monster is standing still, so it
	/// idles and shoots. Any movement switches to the run animation once until it stops again.
	/// </summary>
	void running() 
	{
		movedX = tr.position.x - firstPosition_X;
		firstPosition_X = tr.position.x;
		
		if(movedX == 0) 
		{
			// BossMopFlag stops firing while standing but still lets the monster idle.
			if(!this.BossMopFlag) {
				if(fireTime == 0) 
				{
					// The first shot comes 1 s after the monster first stands still.
					fireTime = Time.time + 1.0f;
				}
				//발사
				fire();		
			}
			if(!isDie) 
			{
				mInterface.playIdle ();
			}
			
			isRunning = false;
		} 
		else if( !isRunning && !isDie)
		{
			mInterface.playRun ();
			//do running 
			isRunning = true;
		}
		
	}
		
	public void playEvent() 
	{
		// Only LADY reacts, with the dance clip; every other type ignores this event.
		if(MONSTER_TYPE.Equals("LADY"))
		{
			mInterface.playCustom("Mob4_dance");
		}
	}
	
	
	public void setTargetPossible(bool flag) 
	{
		if(this.MONSTER_TYPE.Equals("BossMop")) 
		{
			targetPossible = false;
		}
		else 
		{
			targetPossible = flag;
		}
	}
	
	
	public bool isTargetPossible() 
	{
		return targetPossible;
	}
	
	public void DestoryObject() 
	{	
		if(this.gameObject != null ) {
			Destroy(this.gameObject, 0.1f);
		}
	}
	
	/// <summary>
	/// d = -1 mirrors the monster on x and d = 1 keeps its facing. Any attack mode is cancelled and
	/// the run clip plays.
	/// </summary>
	public void setDirection(int d) {
		modeAttack = false;
		if(MONSTER_TYPE.Equals("SPIDER"))
		{
			otherOBJ[0].SetActive(true);
			otherOBJ[1].SetActive(false);
			otherOBJ[2].SetActive(false);
		}
		Vector3 theScale = tr.localScale;
		tr.localScale = new Vector3(theScale.x * d, theScale.y, theScale.z);
		
		mInterface.playRun ();
	}
	public void JumpShot() {
		modeAttack = false;
		// Two volleys of three bullets each, from firePos and then firePos2 (see DoubleShot).
		StartCoroutine(DoubleShot(3));
	}
	
	public void playFrontJump() {
		modeAttack = false;
		if(MONSTER_TYPE.Equals("SPIDER"))
		{
			otherOBJ[0].SetActive(false);
			otherOBJ[1].SetActive(false);
			otherOBJ[2].SetActive(true);
			// The spider shows its flying part, otherOBJ[2], and resets that part's flag before
			// the jump clip plays.
			otherOBJ[2].GetComponent<StageSpiderFly>().flag = false;	
		}
		mInterface.playJump ();
	}
	
	public void setIdle(int a) {
		
		// Command codes: 0 means idle (a random idle/run for skull/zombie, an arrow shot for
		// race), 1, 2 and 3 arm an attack with spAttType 0, 1 and 2, and -1 ends attacking. Dead
		// monsters ignore every code.
		if(a == 0 && !isDie) {
			modeAttack = false;
			if(MONSTER_TYPE.Equals("SPIDER"))
			{
				otherOBJ[0].SetActive(true);
				otherOBJ[1].SetActive(true);
				otherOBJ[2].SetActive(false);
			}
			
			if(MONSTER_TYPE.Equals("SKULL") || MONSTER_TYPE.Equals("ZOMBIE"))
			{
				int rand = UnityEngine.Random.Range(0,2);
				if(rand == 0) 
				{
					mInterface.playIdle();
				} else 
				{
					mInterface.playRun();
				}
			} else if(MONSTER_TYPE.Equals("RACE"))
			{
				mInterface.playShoot();
				SoundController.playSound(SoundController._SoundType.Mob_Arrow_1);
				// The race monster is moved to a fixed z while it shoots, and otherOBJ[0] is
				// shown.
				this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, -3.084999f);
				
				otherOBJ[0].SetActive(true);
			}
			else 
			{
				mInterface.playIdle();
			}
		} else if(a == 1 && !isDie) {
			
			spAttType = 0;
			modeAttack = true;
			
		} else if(a == 2 && !isDie) {
			
			modeAttack = true;
			spAttType = 1;
			
		} else if(a == 3 && !isDie) {
			
			modeAttack = true;
			spAttType = 2;
			
		} else if(a == -1 && !isDie)
		{
			modeAttack = false;
			if(MONSTER_TYPE.Equals("SPIDER"))
			{
				if(headUpFlag)
				{
					otherOBJ[0].SetActive(true);
					// The head-down clip plays only when the head is up, so repeated -1 commands
					// do not replay it.
					otherOBJ[1].SetActive(true);
					otherOBJ[1].animation.Play("HeadDown");
					otherOBJ[2].SetActive(false);
					headUpFlag = false;
				}
			} 
			else 
			{
				mInterface.playIdle();
			}
		}
	}
	
	private void Shot() {
		bool realFlag = false;
		if(MONSTER_TYPE.Equals("WAGON")) 
		{
			// The fan turns at its ends: three or more steps makes it count down, zero or less
			// makes it count up.
			if(shotCount >= 3) 
			{
				shotDir = -1;
			}
			else if(shotCount <= 0) 
			{
				shotDir = 1;
			}
			if(!realFlag) 
			{
				mInterface.playShoot();
				StartCoroutine(ShotWagonDelay(shotDir));
				
				realFlag = true;
			}
		} 
		else if(MONSTER_TYPE.Equals("SPIDER")) 
		{
			mInterface.playShoot();
			StartCoroutine(DoubleShot(3));
		} 
		else if(MONSTER_TYPE.StartsWith("SKULLARCHER")) 
		{
			// Skull archers outside the 0–1024 pixel x range of the camera do not shoot. The
			// armored kind fires two bullets and the plain kind one.
			Vector3 v =playerMainCamera.camera.WorldToScreenPoint(this.gameObject.transform.position);
			if(v.x < 0 || v.x > 1024) return;
			if(MONSTER_TYPE.EndsWith("ARMORED")) {
				mInterface.playShoot();
				StartCoroutine(skulShot(1));
			} else {
				mInterface.playShoot();
				StartCoroutine(skulShot(0));
			}
		} 
		else if (MONSTER_TYPE.StartsWith("TURRET")) 
		{
			// A turret's normal shot only clears modeAttack; turrets fire through DoubleShot and
			// turretMachinGun.
			modeAttack = false;
		} 
		else if(!realFlag) 
		{
			mInterface.playShoot();
			StartCoroutine(ShotDelay());
			realFlag = true;
		}
	}
	
	private IEnumerator FlyBoomShot() 
	{
		yield return new WaitForSeconds(0.43f);
		
		
		Vector3[] movepath = new Vector3[3];
		
		if(!isDie) {
			// The clone's getIdx is set right after Instantiate and before its Start runs, so the
			// clone loads stats row getIdx+3 for a spider or getIdx-2 otherwise.
			GameObject clone = (GameObject)Instantiate(otherOBJ[8],otherOBJ[3].transform.position,Quaternion.identity);
			if(MONSTER_TYPE.Equals("SPIDER"))
			{
				clone.GetComponentInChildren<MonsterCtrl>().getIdx = getIdx + 3;
			}
			else
			{
				clone.GetComponentInChildren<MonsterCtrl>().getIdx = getIdx - 2;
			}
			// Three-point path: an arc point above the midpoint, the target, then a point 0.5
			// below the arc point, flown linearly over 4.5 s. A second bomb to otherOBJ[7] follows
			// 0.43 s later.
			movepath[0] = getPathPoint(clone.transform.position, otherOBJ[6].transform.position,-1);
			movepath[1].Set (otherOBJ[6].transform.position.x,otherOBJ[6].transform.position.y,otherOBJ[6].transform.position.z);
			movepath[2] = movepath[0];
			movepath[2].y -= 0.5f;
			
			iTween.MoveTo(clone,iTween.Hash("path",movepath,"time",4.5f,"easetype",iTween.EaseType.linear));
			StartCoroutine(FlyBoomDealy());
		}
	}
	
	
	private IEnumerator FlyBoomDealy() 
	{
		yield return new WaitForSeconds(0.43f);
		
		
		Vector3[] movepath = new Vector3[3];
		
		if(!isDie) {
			GameObject clone = (GameObject)Instantiate(otherOBJ[8],otherOBJ[3].transform.position,Quaternion.identity);
			
			if(MONSTER_TYPE.Equals("SPIDER"))
			{
				Debug.Log("Spider!!!@@#");
				clone.GetComponentInChildren<MonsterCtrl>().getIdx = getIdx + 3;
			}
			else
			{
				clone.GetComponentInChildren<MonsterCtrl>().getIdx = getIdx - 2;
			}
			// The arc is pushed the other way on x (+1) than in FlyBoomShot (-1), so the two bombs
			// curve apart.
			movepath[0] = getPathPoint(clone.transform.position, otherOBJ[7].transform.position,1);
			movepath[1].Set (otherOBJ[7].transform.position.x,otherOBJ[7].transform.position.y,otherOBJ[7].transform.position.z);
			movepath[2] = movepath[0];
			movepath[2].y -= 0.5f;
			
			iTween.MoveTo(clone,iTween.Hash("path",movepath,"time",4.5f,"easetype",iTween.EaseType.linear));
			
		}
	}
	
	
	private IEnumerator turretMachinGun(int i) 
	{
		yield return new WaitForSeconds(0.2f);
		
		// One shot every 0.2 s for i = 0 to 20, 21 bullets in all. Each aim point is above the
		// player position stored by Update, by 1 - 0.04i: 1.0 above at i = 0, down to 0.2 above at
		// i = 20.
		float t = 1;
		
		t -= i * 0.04f;
		
		Vector3 v = pPos;
		v.y += t * 1f;
		
		bulletPosition = otherOBJ[7].transform.position;
		bulletPosition.z = 0.5314498f;
		
		if(i <= 20 && !isDie) {
			// Stays true until the burst ends, which freezes the barrel aim in Update.
			TurretShotFlag = true;
			GameObject clone = (GameObject)Instantiate(bulletPrefab,bulletPosition,Quaternion.identity);
			clone.GetComponent<MobBulletCtrl>().ShootRota = 4;
			clone.GetComponentInChildren<BulletDmgCtrl>().bulletDmg = this.myBulletDmg;
			clone.GetComponentInChildren<MobBulletCtrl>().bulletspeed = this.myBulletSpeed;
			clone.GetComponent<MobBulletCtrl>().targetDir = v;
			Instantiate(sparkPrefab,otherOBJ[7].transform.position, otherOBJ[7].transform.rotation);
			
			i++;
			StartCoroutine(turretMachinGun(i));				
		} else 
		{
			TurretShotFlag = false;
		}
	}
	
	public void turretAnimaion() 
	{
		MessageBox.SetActive(true);
		
		// Plays clips "0" to "3" on otherOBJ[0..3] and "4" on the barrel. Aiming starts 2.5 s
		// later, when startATT sets transformFlag.
		for(int i=0; i<= 3; i++)
		{
			otherOBJ[i].animation.Play(i.ToString());	
		}
		
		otherOBJ[6].animation.Play("4");
		
		StartCoroutine(startATT());
	}
	
	private IEnumerator startATT() 
	{
		yield return new WaitForSeconds(2.5f);
		transformFlag = true;
	}
	
	private Vector3 getPathPoint(Vector3 fromP, Vector3 toP, int x) 
	{
		// Midpoint of the two points, moved 0.1 along x times the x argument and raised 0.3. From
		// (0,0,0) to (2,0,0) with x = -1 this gives (0.9,0.3,0).
		Vector3 center = (fromP + toP) / 2;
		center.x += 0.1f * x;
		center.y += 0.3f;
		return center;
	}
	
	private IEnumerator DoubleShot(int c) 
	{
		yield return new WaitForSeconds(0.43f);
		
		bulletPosition = firePos.position;
		bulletPosition.z = 0.5314498f;
		
		if(!isDie){
			// Lowering c first makes both volleys the same size: DoubleShot(3) loops 0..2 here for
			// three bullets aimed at otherOBJ[4], and DoubleShotDelay(2) loops 0..2 for three more
			// from firePos2 aimed at otherOBJ[5].
			c = c - 1;
			for(int i=0; i<= c;i++) 
			{
				GameObject clone = (GameObject)Instantiate(bulletPrefab,bulletPosition,Quaternion.identity);
				clone.GetComponent<MobBulletCtrl>().ShootRota = i;
				clone.GetComponentInChildren<BulletDmgCtrl>().bulletDmg = this.myBulletDmg;
				clone.GetComponentInChildren<MobBulletCtrl>().bulletspeed = this.myBulletSpeed;
				clone.GetComponent<MobBulletCtrl>().targetDir = otherOBJ[4].transform.position;
			}
			Instantiate(sparkPrefab,firePos.position,firePos.rotation);
			
			
			StartCoroutine(DoubleShotDelay(c));
		}
	}
	
	private IEnumerator DoubleShotDelay(int c) 
	{
		yield return new WaitForSeconds(0.43f);
		
		bulletPosition = firePos2.position;
		bulletPosition.z = 0.5314498f;
		
		if(!isDie) 
		{
			for(int i=0; i<= c; i++) 
			{
				GameObject clone = (GameObject)Instantiate(bulletPrefab,bulletPosition,Quaternion.identity);
				clone.GetComponent<MobBulletCtrl>().ShootRota = i;
				clone.GetComponentInChildren<BulletDmgCtrl>().bulletDmg = this.myBulletDmg;
				clone.GetComponentInChildren<MobBulletCtrl>().bulletspeed = this.myBulletSpeed;
				clone.GetComponent<MobBulletCtrl>().targetDir = otherOBJ[5].transform.position;
			}
			Instantiate(sparkPrefab,firePos2.position,firePos2.rotation);
		}
	}
	
	private IEnumerator skulShot(int n) 
	{
		yield return new WaitForSeconds(0.7f);
		
		bulletPosition = firePos.position;
		bulletPosition.z = 0.5314498f;
		// n = 0 fires one straight bullet. n = 1 fires two from the same point with ShootRota 1
		// and 2. Both wait 0.7 s for the shoot clip.
		if(n == 0) 
		{
			GameObject clone = (GameObject)Instantiate(bulletPrefab,bulletPosition,Quaternion.identity);
			clone.GetComponentInChildren<BulletDmgCtrl>().bulletDmg = this.myBulletDmg;
			clone.GetComponentInChildren<MobBulletCtrl>().bulletspeed = this.myBulletSpeed;
			
			Instantiate(sparkPrefab,firePos.position,firePos.rotation);
			fireTime = Time.time + fireDelay;
		} else if(n == 1) 
		{
			GameObject clone = (GameObject)Instantiate(bulletPrefab,bulletPosition,Quaternion.identity);
			clone.GetComponent<MobBulletCtrl>().ShootRota = 1;
			clone.GetComponentInChildren<BulletDmgCtrl>().bulletDmg = this.myBulletDmg;
			clone.GetComponentInChildren<MobBulletCtrl>().bulletspeed = this.myBulletSpeed;
			
			Instantiate(sparkPrefab,firePos.position,firePos.rotation);
			fireTime = Time.time + fireDelay;
			
			GameObject clone2 = (GameObject)Instantiate(bulletPrefab,bulletPosition,Quaternion.identity);
			clone2.GetComponent<MobBulletCtrl>().ShootRota = 2;
			clone2.GetComponentInChildren<BulletDmgCtrl>().bulletDmg = this.myBulletDmg;
			clone2.GetComponentInChildren<MobBulletCtrl>().bulletspeed = this.myBulletSpeed;
			
			Instantiate(sparkPrefab,firePos.position,firePos.rotation);
			fireTime = Time.time + fireDelay;
		}
	}
	
	
	private IEnumerator ShotDelay() 
	{
		// The 0.43 s wait lines the bullet up with the shoot clip started by the caller.
		yield return new WaitForSeconds(0.43f);
		
		bulletPosition = firePos.position;
		bulletPosition.z = 0.5314498f;
		
		GameObject clone = (GameObject)Instantiate(bulletPrefab,bulletPosition,Quaternion.identity);
		
		clone.GetComponentInChildren<BulletDmgCtrl>().bulletDmg = this.myBulletDmg;
		clone.GetComponentInChildren<MobBulletCtrl>().bulletspeed = this.myBulletSpeed;
		
		Instantiate(sparkPrefab,firePos.position,firePos.rotation);
		fireTime = Time.time + fireDelay;
	}
	
	private IEnumerator IndianShotDelay() 
	{
		yield return new WaitForSeconds(0.43f);
		
		
		
		bulletPosition = firePos.position;
		bulletPosition.z = 0.5314498f;
		
		GameObject clone = (GameObject)Instantiate(bulletPrefab,bulletPosition,Quaternion.identity);
		// Aimed shot: the bullet heads toward firePos2 with ShootRota 1.
		clone.GetComponent<MobBulletCtrl>().targetDir = firePos2.transform.position;
		clone.GetComponent<MobBulletCtrl>().ShootRota = 1;
		clone.GetComponentInChildren<BulletDmgCtrl>().bulletDmg = this.myBulletDmg;
		clone.GetComponentInChildren<MobBulletCtrl>().bulletspeed = this.myBulletSpeed;
		
		Instantiate(sparkPrefab,firePos.position,firePos.rotation);
		fireTime = Time.time + fireDelay;
	}
	
	#region 몹 샷딜레이 모음 
	/// <summary>
	/// Wagon fan volley: each step waits 0.6 s and moves shotCount by step. Going up it fires while
	/// shotCount ≤ 3 (ShootRota 0, 1, 2). Going down it fires while shotCount ≥ 1. shotCount is
	/// shared with the boss missile routine.
	/// </summary>
	private IEnumerator ShotWagonDelay(int step) 
	{
		yield return new WaitForSeconds(0.6f);
		
		// Trace from Shot with shotCount 0: counts 1, 2 and 3 fire ShootRota 0 to 2 and the run
		// stops at 4. The next Shot then counts down: 3, 2 and 1 fire ShootRota 2 to 0, and it
		// stops at 0.
		shotCount = shotCount + step;
		bulletPosition = firePos.position;
		bulletPosition.z = 0.5314498f;
		
		if(!isDie) 
		{
			if(step > 0) 
			{
				if(shotCount <= 3) 
				{
					GameObject clone = (GameObject)Instantiate(bulletPrefab,bulletPosition,Quaternion.identity);
					clone.GetComponentInChildren<BulletDmgCtrl>().bulletDmg = this.myBulletDmg;
					clone.GetComponentInChildren<MobBulletCtrl>().bulletspeed = this.myBulletSpeed;
					clone.GetComponent<MobBulletCtrl>().targetDir = firePos2.transform.position;
					clone.GetComponent<MobBulletCtrl>().ShootRota = shotCount - 1;
					Instantiate(sparkPrefab,firePos.position,firePos.rotation);
					fireTime = Time.time + fireDelay;
					StartCoroutine(ShotWagonDelay(1));
				}
			} 
			else 
			{
				if(shotCount >= 1)
				{
					GameObject clone = (GameObject)Instantiate(bulletPrefab,bulletPosition,Quaternion.identity);
					clone.GetComponentInChildren<BulletDmgCtrl>().bulletDmg = this.myBulletDmg;
					clone.GetComponentInChildren<MobBulletCtrl>().bulletspeed = this.myBulletSpeed;
					clone.GetComponent<MobBulletCtrl>().targetDir = firePos2.transform.position;
					clone.GetComponent<MobBulletCtrl>().ShootRota = shotCount - 1;
					Instantiate(sparkPrefab,firePos.position,firePos.rotation);
					fireTime = Time.time + fireDelay;
					StartCoroutine(ShotWagonDelay(-1));
				}
			}
		}
	}
	
	public void BossSpiderBoom() {
		StartCoroutine(FlyBoomShot());
	}
	
	public void BossMissile(int a) 
	{
		// The direction is the integer part of the x scale, so a mirrored boss (scale -1) fires
		// the falling sequence.
		StartCoroutine(ShotBossMissileDelay (a, (int)transform.localScale.x));
	}
	
	/// <summary>
	/// Fires one missile per step, 0.6 s apart, walking through the launch points in otherOBJ.
	/// shotCount accumulates start plus direction each step. Rising (dir = 1, start 0) it goes 1, 2,
	/// 3 and fires from otherOBJ[0..2] with ShootRota 0..2, then stops at 4. Falling (dir = -1, start
	/// 3) it goes 2, 1, 0 and fires from otherOBJ[2..0], then stops at -1. Both ends reset
	/// shotCount to 0 for the next volley.
	/// </summary>
	private IEnumerator ShotBossMissileDelay(int start, int dir) 
	{
		yield return new WaitForSeconds(0.6f);
		
		shotCount = shotCount + start + dir;
		
		if(!isDie) 
		{
			if(dir < 0) 
			{
				if(shotCount != -1) 
				{
					// Falling uses index shotCount and rising uses shotCount - 1, so both sides
					// walk through launch points 0 to 2.
					bulletPosition = otherOBJ[shotCount].transform.position;
					bulletPosition.z = 0.5314498f;
					GameObject clone = (GameObject)Instantiate(bulletPrefab,bulletPosition,Quaternion.identity);
					clone.GetComponentInChildren<BulletDmgCtrl>().bulletDmg = this.myBulletDmg;
					clone.GetComponentInChildren<MobBulletCtrl>().bulletspeed = this.myBulletSpeed;
					clone.GetComponent<MobBulletCtrl>().targetDir = firePos2.transform.position;
					clone.GetComponent<MobBulletCtrl>().ShootRota = shotCount;
					Instantiate(sparkPrefab,otherOBJ[shotCount].transform.position,otherOBJ[shotCount].transform.rotation);
					fireTime = Time.time + fireDelay;
					
					StartCoroutine(ShotBossMissileDelay(0, -1));
				} 
				else 
				{
					shotCount = 0;
				}
			} 
			else 
			{
				if(shotCount != 4)
				{					
					bulletPosition = otherOBJ[shotCount -1 ].transform.position;
					bulletPosition.z = 0.5314498f;
					GameObject clone = (GameObject)Instantiate(bulletPrefab,bulletPosition,Quaternion.identity);
					clone.GetComponentInChildren<BulletDmgCtrl>().bulletDmg = this.myBulletDmg;
					clone.GetComponentInChildren<MobBulletCtrl>().bulletspeed = this.myBulletSpeed;
					clone.GetComponent<MobBulletCtrl>().targetDir = firePos2.transform.position;
					clone.GetComponent<MobBulletCtrl>().ShootRota = shotCount - 1;
					Instantiate(sparkPrefab,otherOBJ[shotCount -1].transform.position,otherOBJ[shotCount - 1].transform.rotation);
					fireTime = Time.time + fireDelay;
					StartCoroutine(ShotBossMissileDelay(0, 1));
				} else 
				{
					shotCount = 0;
				}
			}
		}
	}
	#endregion
	
	private IEnumerator fireTimeDelay() 
	{
		// Clears the attack lock that Update set, fireDelay seconds after the attack started.
		yield return new WaitForSeconds(fireDelay);
		fireFlag = false;
	}
	

	public void dieAniPlay() {
		// Plays the wrapper's death clip on request, without the scoring or drops in Die.
		mInterface.playDie ();
	}
	
	
	private float getAngle(float x1, float y1, float x2, float y2)
	{
		float Delta_x = x2 - x1;
		float Delta_y = y2 - y1;
		float radians = Mathf.Atan2(Delta_x,Delta_y);
		float angle = radians*160/3.14159f;
		angle = Mathf.Acos(x1*x2+y1*y2);
		return angle; 
	}
	
	
}
