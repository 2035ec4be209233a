/*
 * Runs one stage. Each frame it first restores score, gold and hunt count from the loading-player
 * object once, and moves the player, aim and pet to z = -5 once. It then spawns monsters on timers
 * while the stage life lasts. Hits reported through hitStage add damage and swap building sprites
 * to broken ones by damage band. Once damage passes the total stage life, the boss phase starts: a
 * warning mop appears, the boss follows five seconds later, and the life bar rewinds. _StageClear
 * writes the totals back to the loading player and loads the loading scene after five seconds.
 */
using UnityEngine;
using System.Collections;

public class GameManagerCtrl : MonoBehaviour {

	/// <summary>
	/// Names of occupied spawn points. Before instantiating, each ground spawn method adds the
	/// chosen point's name here, and it returns early when that name is already listed.
	/// </summary>
	public System.Collections.ArrayList spwanList; // 몬스터 Spwan 값
	/// <summary>
	/// Each *_spawnTime is an absolute Time.time deadline. Each *Delay is the gap added to
	/// Time.time whenever that deadline passes.
	/// </summary>
	float gunner_spawnTime = 5.0f;	// gunner 스폰 시간
	float indian_spawnTime = 6.0f;
	float gunner_spawnDelay = 5.0f;
	float indian_spawnDelay = 7.0f;
	float ridergunner_spawnTime = 10.0f;
	float ridergunner_spawnDelay = 9.0f;
	float mole_spawnTime = 7.0f;
	float moleSpwanDelay = 6.0f;
	float bossmop_spawnTime = 10.0f;
	float bossmop_spawnDelay = 8.0f;
	/// <summary>
	/// Cap on MONSTER-tagged objects for gunner, rider gunner and mop spawns. It starts at 2 and
	/// rises by one every 20 seconds until it reaches 10.
	/// </summary>
	int maxMobCount = 2; // 최대 몬스터 스폰수
	
	/// <summary>
	/// Denominator of the life bar. The field initialiser reads Constants.STAGE_LIFE before Start
	/// sets it to 2000, and spwanBoss replaces this value with the boss's hp.
	/// </summary>
	float totalStageLife = Constants.STAGE_LIFE;	// 총 스테이지 라이프 = 몬스터를 다 잡을 때까지 맞추어야 하는 데미지량
	/// <summary>
	/// Bird, lady and barrel delays are counted from the time of the last spawn (bird_spwanTime and
	/// so on), not stored as deadlines.
	/// </summary>
	float birdSpwanDelay = 23.0f;	// 새 스폰시간
	float ladySpwanDelay = 45.0f;	// 숙녀 스폰시간
	float barrelSpwanDelay = 30.0f;	// 구르는 폭탄 스폰시간
	float cloudSpwanDelay = 3.0f;
		
	public GameObject pref_Gunner;	// 총잡이
	public GameObject pref_Indian;	// 인디언
	public GameObject pref_Mole;	// 두더지
	public GameObject pref_BossMop;	// 청소부
	public GameObject pref_Bird;	// 새
	public GameObject pref_Lady;	// 숙녀
	public GameObject pref_RollingBarrel;	// 통
	public GameObject pref_Cloud;
	public GameObject pref_Boss;
	public GameObject pref_RiderGunner;
	private GameObject BossMopPoket;
	bool Spawnflag;
	public Transform[] SpawnPoint_Gunner;	// 총잡이 스폰포인트
	public Transform[] SpawnPoint_Indian;	// 인디언 스폰포인트
	public Transform[] SpawnPoint_Mole;	// 두더지 스폰포인트
	public Transform[] SpawnPoint_BossMop;	// 보스
	public Transform SpawnPoint_Bird;	// 새 스폰포인트
	public Transform SpawnPoint_Lady;	// 숙녀 스폰포인트
	public Transform SpawnPoint_RollingBarrel;	// 통 스폰포인트
	public Transform SpawnPoint_Cloud;	// 구름 스폰 포인트
	public Transform SpawnPoint_BossComming;  // 보스 경고시 스폰포인트
	public Transform SpawnPoint_RiderGunner;
	
	
	public UILabel scoreLabel;	// 레이블 스코어
	public UILabel goldLabel;	// 레이블 골드
	
	public UISlider stageLifeSlider;	// 스테이지 라이프 게이지
	
	int score;	// 스코어 값
	int goldCount;	// 골드 값
	/// <summary>
	/// Damage summed by hitStage. The slider shows 1 - stageTotalDamage / totalStageLife, so 500 of
	/// 2000 shows 0.75.
	/// </summary>
	float stageTotalDamage;	// 총 입은 데미지량
	float startTime;	// 게임 시작 후의 시간 변수
	float levelUpTime;
	
	float bird_spwanTime = 0;
	float lady_spwanTime = 0;
	float barrel_spwanTime = 0;
	float cloud_spwanTime = 0;
	
	/// <summary>
	/// Lets only the first _StageClear call copy score data to the loading player.
	/// </summary>
	bool dataGoFlag = false;
	
	public int huntingMonster;

	/// <summary>
	/// One-shot guards: dataFlag for the restore from the loading player, moveFlag for
	/// setPlayersPosToBack.
	/// </summary>
	bool dataFlag = false;
	bool moveFlag = false;
	//게임메니저가 처리할 건물을 캐쉬해둠
	public tk2dSprite building1;
	public tk2dSprite building2;
	public tk2dSprite building3;
	public tk2dSprite building4;
	public tk2dSprite building5;

	/// <summary>
	/// Each flag keeps its building's sprite swap to a single time.
	/// </summary>
	bool building1Damaged = false;
	bool building2Damaged = false;
	bool building3Damaged = false;
	bool building4Damaged = false;
	bool building5Damaged = false;

	public bool clearFlag = false;//STAGE CLEAR FLAG

	public AudioClip bossBg; //보스전 BGM

	/// <summary>
	/// While set, Update calls rewindLifeBar instead of computing the slider directly.
	/// </summary>
	bool rewindLifeBarFlag = false;
	/// <summary>
	/// Set by destoryBuildings. It stops the normal spawn timers and switches Update to the boss
	/// phase.
	/// </summary>
	bool destoryBuildingsFlag = false;

	/// <summary>
	/// Zero means no boss spawn is pending.
	/// </summary>
	float destoryBuildingsStartTime = 0f;

	public GameObject stageClearSplite;
	
	public GameObject restartBtn;
	
	void Start () {

		Constants.STAGE_LIFE = 2000;

		Constants.LAST_STAGE_NAME = Application.loadedLevelName; // 마지막 맵 저장 
		
		spwanList = new System.Collections.ArrayList();
		// Replaces the mole points with the transforms under MoleSpawnPoints.
		// GetComponentsInChildren includes the parent's own transform, which the spawn methods
		// reject by name.
		SpawnPoint_Mole = GameObject.Find("MoleSpawnPoints").GetComponentsInChildren<Transform>();
		
		startTime = Time.time; // 게임 시작 시간	
		bird_spwanTime = Time.time;
		lady_spwanTime = Time.time;
		// Backdating by 8 seconds makes the first barrel come 22 seconds in instead of 30.
		barrel_spwanTime = Time.time-8;
		levelUpTime = startTime;
	}

	/// <summary>
	/// Needs player already found and an object named Aim. The pet is optional.
	/// </summary>
	void setPlayersPosToBack(){
		aim = GameObject.Find("Aim");
		pet = GameObject.Find("PetSystem");
		Vector3 playerPos = player.transform.position;
		playerPos.z = -5;
		player.transform.position = playerPos;
		Vector3 aimPos = aim.transform.position;
		aimPos.z = -5;
		aim.transform.position = aimPos;
		
		if(pet != null){
			Vector3 petPos = pet.transform.position;
			petPos.z = -5;
			pet.transform.position = petPos;
		}

	}
	
	
	// Update is called once per frame

	GameObject player;	// 플레이어
	GameObject aim;	// 에임
	GameObject pet;
	GameObject loadingPlayer;	// 로딩 플레이어 
	
	/// <summary>
	/// Order each frame: one-time restore, one-time depth move, then spawn timers or the boss
	/// phase, clouds, the difficulty ramp, Escape to quit, and last the life bar.
	/// </summary>
	void Update () {
		if(loadingPlayer == null) {
			loadingPlayer = GameObject.Find("PlayerLoadingCtrl");
		}
		// Runs on the first frame the loading player exists. DispScore(0) and getGold(0, null)
		// only refresh the labels and play their effects.
		if(loadingPlayer != null && !dataFlag){
			loadingPlayer.GetComponent<LoadnigPlayer>().setActiveSwitch(true); // 로딩 온!!		
			score = loadingPlayer.GetComponent<LoadnigPlayer>().last_Score;
			goldCount = loadingPlayer.GetComponent<LoadnigPlayer>().last_Gold;			
			huntingMonster = loadingPlayer.GetComponent<LoadnigPlayer>().last_HuntCnt;
			DispScore(0);
			getGold(0,null);
			dataFlag = true;
	
		}
		
		if (player == null) player = GameObject.Find("Player");
		if(player != null && loadingPlayer!=null && !moveFlag)	{
			setPlayersPosToBack();
			moveFlag = true;
		}
		
		// 경과 시간이 스포문 시간을 넘었는가?
		
		if(!destoryBuildingsFlag)
		{
		
			// A passed deadline is reset even when the cap blocks the spawn, so a blocked spawn
			// waits a full delay before it tries again.
			if( Time.time > gunner_spawnTime )	{
				if(GameObject.FindGameObjectsWithTag("MONSTER").Length < maxMobCount) {	
					spwanGunner();	// 총잡이 스폰
				}
				gunner_spawnTime = Time.time + gunner_spawnDelay;	// 스폰 타임 갱신
			}
			if( Time.time > ridergunner_spawnTime )	{
				if(GameObject.FindGameObjectsWithTag("MONSTER").Length < maxMobCount) {	
					spwanRiderGunner();
				}
				ridergunner_spawnTime = Time.time + ridergunner_spawnDelay;	// 스폰 타임 갱신
			}
			// The mop comes only when the bar is at or below 0.2, meaning at least 80% of stage
			// life has been dealt, and only while no mop from spwanBossMop still exists.
			if( Time.time > bossmop_spawnTime && BossMopPoket == null && stageLifeSlider.sliderValue <= 0.2f)	{
				if(GameObject.FindGameObjectsWithTag("MONSTER").Length < maxMobCount) {
					spwanBossMop();
				}
				bossmop_spawnTime = Time.time + bossmop_spawnDelay;	// 스폰 타임 갱신
			}
			if( Time.time > indian_spawnTime )	{
				// Indians and moles use a fixed cap of 3, not maxMobCount.
				if(GameObject.FindGameObjectsWithTag("MONSTER").Length < 3) {	
					spwanIndian();	// 인디언 스폰
				}
				indian_spawnTime = Time.time + indian_spawnDelay;	// 스폰 타임 갱신
			}
			if( Time.time > mole_spawnTime)	{
				if(GameObject.FindGameObjectsWithTag("MONSTER").Length < 3) {
					spwanMole();
				}
				mole_spawnTime = Time.time + moleSpwanDelay;	// 스폰 타임 갱신
			}
			if( Time.time > bird_spwanTime + birdSpwanDelay)	{
				spwanBird();
				bird_spwanTime = Time.time;	// 스폰 타임 갱신
			}
			if( Time.time > lady_spwanTime + ladySpwanDelay)	{
				spwanLady();
				lady_spwanTime = Time.time;	// 스폰 타임 갱신
			}
			if(Time.time > barrel_spwanTime + barrelSpwanDelay) {
				spwanBarrel();
				barrel_spwanTime = Time.time;	// 스폰 타임 갱신
			}
		}
		else
		{
			// Spawns the warning mop once, on the first frame after the buildings are destroyed.
			if(destoryBuildingsFlag && !Spawnflag)
			{
				Utils.Log("SpawnBossMopOn");
				spwanBossComming();
				Spawnflag = true;
			}
			// Five seconds after destoryBuildings stored the time, the boss spawns. The stored
			// time is then zeroed so the boss spawns only once.
			if(destoryBuildingsStartTime != 0f)
			if(Time.time > destoryBuildingsStartTime + 5f)
			{
				destoryBuildingsStartTime = 0f;
				spwanBoss();
			}
		}
		if(Time.time > cloud_spwanTime + cloudSpwanDelay)	{
				// The next cloud gap is 7, 6 or 5 seconds, because the int Random.Range(0,3)
				// returns 0 to 2.
				cloudSpwanDelay = 7 - Random.Range(0,3);
				spwanCloud();
				cloud_spwanTime = Time.time;	// 스폰 타임 갱신
		}
		// Every 20 seconds the gunner and indian delays each drop by 0.1 and the cap rises by one.
		// After 60 seconds, for example, the gunner delay is 4.7 and the cap is 5.
		if(Time.time > levelUpTime + 20.0f)	{
				levelUpTime = Time.time;
				if(gunner_spawnDelay>0.4f) {
					gunner_spawnDelay = gunner_spawnDelay - 0.1f;
				}
				if(indian_spawnDelay > 1.5f) {
					indian_spawnDelay = indian_spawnDelay - 0.1f;
				}
				if(maxMobCount < 10) {
					maxMobCount = maxMobCount + 1 ;
				}
		}
		
		// The return skips the life-bar update on this frame.
		if( Input.GetKeyDown(KeyCode.Escape) ) {
			Application.Quit();
			return;
		}
		
		if(!rewindLifeBarFlag)
		stageLifeSlider.sliderValue = 1.0f -  stageTotalDamage / totalStageLife;
		else {
			rewindLifeBar();
		}
	}
	
	/// <summary>
	/// Drains damage by 50 per frame, so after spwanBoss sets damage equal to the boss's hp the bar
	/// climbs from 0 back toward 1. When damage is no longer positive, it clamps to 0 and rewinding
	/// ends.
	/// </summary>
	void rewindLifeBar() {
		if(stageTotalDamage > 0)
		{
			stageTotalDamage -= 50;
			stageLifeSlider.sliderValue = 1.0f -  stageTotalDamage / totalStageLife;
		}
		else
		{
			stageTotalDamage = 0;
			rewindLifeBarFlag = false;
		}
	}
	
	/// <summary>
	/// Uses the single rider point. While its name is listed in spwanList, no rider gunner spawns.
	/// </summary>
	void spwanRiderGunner() {
		string pointName = SpawnPoint_RiderGunner.name;
		// Rejects the container name MoleSpawnPoints, which GetComponentsInChildren returns along
		// with its children, and the name SpawnPoint.
		if(pointName.Equals("SpawnPoint") || pointName.Equals("MoleSpawnPoints")) {
			return;
		}
		if(spwanList.Contains(pointName)) {
			return;
		}
		spwanList.Add(pointName);
		
		GameObject RiderGunner = (GameObject)Instantiate( pref_RiderGunner,SpawnPoint_RiderGunner.position, Quaternion.identity );	// 원 인스턴스화
		RiderGunner.GetComponent<MonsterAiCtrl>().setGenPositionName(pointName);
	}
	
	void spwanGunner()	// 총잡이 스폰
	{
		// The int Random.Range excludes the upper bound, so any index from 0 to Length-1 can come
		// up. A taken point makes the call return without trying another one.
		int pointIdx = Random.Range(0,SpawnPoint_Gunner.Length);
		string pointName = SpawnPoint_Gunner[pointIdx].name;
		if(pointName.Equals("SpawnPoint") || pointName.Equals("MoleSpawnPoints")) {
			return;
		}
		if(spwanList.Contains(pointName)) {
			return;
		}
		spwanList.Add(pointName);
		
		GameObject Gunner = (GameObject)Instantiate( pref_Gunner,SpawnPoint_Gunner[pointIdx].position, Quaternion.identity );	// 원 인스턴스화
		Gunner.GetComponent<MonsterAiCtrl>().setGenPositionName(pointName);
	}
	void spwanBossMop()	// 청소부 스폰
	{
		int pointIdx = Random.Range(0,SpawnPoint_BossMop.Length);
		string pointName = SpawnPoint_BossMop[pointIdx].name;
		if(pointName.Equals("SpawnPoint") || pointName.Equals("MoleSpawnPoints")) {
			return;
		}
		if(spwanList.Contains(pointName)) {
			return;
		}
		spwanList.Add(pointName);
		
		// Keeping this reference lets Update hold back further mops while this one exists.
		BossMopPoket = (GameObject)Instantiate( pref_BossMop,SpawnPoint_BossMop[pointIdx].position, Quaternion.identity );	// 원 인스턴스화
		BossMopPoket.GetComponent<MonsterAiCtrl>().setGenPositionName(pointName);
	}
	
	/// <summary>
	/// Spawns at the warning point only when Constants.NowLev is 5 or more. It bypasses both
	/// spwanList and BossMopPoket.
	/// </summary>
	void spwanBossComming()	// 청소부 스폰
	{
		if(Constants.NowLev < 5) return;
		string pointName = "BossComming";

		GameObject BossMopPoket1 = (GameObject)Instantiate( pref_BossMop,SpawnPoint_BossComming.position, Quaternion.identity );	// 원 인스턴스화
		BossMopPoket1.GetComponent<MonsterAiCtrl>().setGenPositionName(pointName);
	}
	
	void spwanIndian()	// 인디언 스폰
	{
		int pointIdx = Random.Range(0,SpawnPoint_Indian.Length);
		string pointName = SpawnPoint_Indian[pointIdx].name;
		if(pointName.Equals("SpawnPoint") || pointName.Equals("MoleSpawnPoints")) {
			return;
		}
		if(spwanList.Contains(pointName)) {
			return;
		}
		spwanList.Add(pointName);
		
		GameObject Indian = (GameObject)Instantiate( pref_Indian,SpawnPoint_Indian[pointIdx].position, Quaternion.identity );	// 원 인스턴스화
		Indian.GetComponent<MonsterAiCtrl>().setGenPositionName(pointName);
	}
	
	void spwanMole()	// 두더지 스폰
	{
		int pointIdx = Random.Range(0,SpawnPoint_Mole.Length);
		string pointName = SpawnPoint_Mole[pointIdx].name;
		if(pointName.Equals("SpawnPoint") || pointName.Equals("MoleSpawnPoints")) {
			return;
		}
		if(spwanList.Contains(pointName)) {
			return;
		}
		spwanList.Add(pointName);
		GameObject Mole = (GameObject)Instantiate( pref_Mole,SpawnPoint_Mole[pointIdx].position, Quaternion.identity );	// 원 인스턴스화
		Mole.GetComponent<MonsterAiCtrl>().setGenPositionName(pointName);
	}

	
	/// <summary>
	/// Bird and lady spawns have no occupancy check or cap.
	/// </summary>
	void spwanBird()	// 새 스폰
	{
		GameObject Bird = (GameObject)Instantiate( pref_Bird,SpawnPoint_Bird.position, Quaternion.identity );	// 원 인스턴스화
		Bird.GetComponent<MonsterAiCtrl>().setGenPositionName(SpawnPoint_Bird.name);		
	}
	
	void spwanLady()	// 숙녀 스폰
	{
		GameObject Lady = (GameObject)Instantiate( pref_Lady,SpawnPoint_Lady.position, Quaternion.identity );	// 원 인스턴스화	
		Lady.GetComponent<MonsterAiCtrl>().setGenPositionName(SpawnPoint_Lady.name);
	}
	
	
	void spwanBarrel()	// 폭탄 통 스폰
	{
		GameObject Barrel = (GameObject)Instantiate( pref_RollingBarrel,SpawnPoint_RollingBarrel.position, Quaternion.identity );	// 원 인스턴스화
		// The barrel is removed after 10 seconds and the cloud after 50.
		Destroy(Barrel,10f); // 10초뒤에 정리행
	}
	
		
	void spwanCloud()	// 구름 스폰
	{
		GameObject Cloud = (GameObject)Instantiate( pref_Cloud,SpawnPoint_Cloud.position, Quaternion.identity );	// 원 인스턴스화
		Destroy(Cloud, 50f); // 50초뒤에 정리행
	}
	
	/// <summary>
	/// Clears all MONSTER-tagged objects, switches to the boss music at full volume and spawns the
	/// boss at the barrel point. From then on the bar tracks the boss: total life becomes its
	/// MonsterCtrl hp, and damage starts equal to that hp so rewindLifeBar refills the bar.
	/// </summary>
	void spwanBoss()	// 보스 스폰
	{
		GameObject[] monsters = GameObject.FindGameObjectsWithTag("MONSTER");
		foreach(GameObject monster in monsters) {
			Destroy(monster);
		}
		audio.Stop();
		audio.clip = bossBg;
		audio.Play();
		audio.volume = 1;
		rewindLifeBarFlag = true;
		GameObject Boss = (GameObject)Instantiate( pref_Boss,SpawnPoint_RollingBarrel.position, Quaternion.identity );	// 원 인스턴스화
		totalStageLife = (Boss.GetComponentInChildren<MonsterCtrl>()).hp;
		stageTotalDamage = totalStageLife;
	}
	
	/// <summary>
	/// Adds _score and refreshes the label. The label needs a GoldLabelCtrl for its effect.
	/// </summary>
	public void DispScore(int _score)	// 스코어 누적 함수
	{
		score = score + _score;
		scoreLabel.text = score.ToString()+ string.Empty;
		scoreLabel.GetComponent<GoldLabelCtrl>().playGettingEffect();	// 이펙트 실행
	}
	
	public void hitStage(int dmg)	// 몬스터 피격시 UISlider 갱신
	{
		// Hits of 200 or more add no damage, but the building and destroy checks below still run.
		if(dmg < 200)
		stageTotalDamage += dmg;
		
		if(!destoryBuildingsFlag)
		{	//건물의 체력에따라,변신해주기, 변신은 sprite의 sprite원리를 이용하자
			// Each hit breaks at most one building, chosen by the damage band: (0,10%], (10,30%],
			// (30,50%], (50,70%] or (70,90%] of total life. With 2000 life, damage of 700 falls in
			// (600,1000] and breaks building3.
			if(stageTotalDamage <= totalStageLife * 0.1f && stageTotalDamage > totalStageLife * 0 && !building1Damaged)
			{
				building1Damaged = true;
				building1.spriteId = building1.GetSpriteIdByName("stage01_obj01_broken");
			}
			else if(stageTotalDamage <= totalStageLife * 0.3f && stageTotalDamage > totalStageLife * 0.1f && !building2Damaged)
			{
				building2Damaged = true;
				building2.spriteId = building2.GetSpriteIdByName("stage01_obj02_broken");
			}
			else if(stageTotalDamage <= totalStageLife * 0.5f && stageTotalDamage > totalStageLife * 0.3f && !building3Damaged)
			{
				building3Damaged = true;
				building3.spriteId = building3.GetSpriteIdByName("stage01_obj03_broken");
			}
			else if(stageTotalDamage <= totalStageLife * 0.7f && stageTotalDamage > totalStageLife * 0.5f && !building4Damaged)
			{
				building4Damaged = true;
				building4.spriteId = building4.GetSpriteIdByName("stage01_obj04_broken");
			}
			else if(stageTotalDamage <= totalStageLife * 0.9f && stageTotalDamage > totalStageLife * 0.7f && !building5Damaged)
			{
				building5Damaged = true;
				building5.spriteId = building5.GetSpriteIdByName("stage01_obj05_broken");
			}
		}
		
		// Damage must exceed total life, not just reach it. The flag makes this fire once.
		if(stageTotalDamage > totalStageLife && !destoryBuildingsFlag)
		{
			destoryBuildings();	
		}
	}
	
	/// <summary>
	/// A given coin is tweened by iTween to the fixed point (1.675, 0.825) over one second. It is
	/// made kinematic so physics stops moving it, and it is destroyed at 0.8 seconds.
	/// </summary>
	public void getGold(int amount, GameObject coin)	// 코인 획득 
	{
		Hashtable moveparam = new Hashtable();
		if(coin != null)
		{
			moveparam.Add ("x", 1.675022f);
			moveparam.Add ("y", 0.8249592);
			moveparam.Add ("time", 1.0f);
			iTween.MoveTo (coin, moveparam);
			coin.GetComponent<Rigidbody>().isKinematic = true;
			Destroy(coin, 0.8f);
		}
		goldCount = goldCount + amount;	// 획득 코인량 갱신
		goldLabel.text = goldCount.ToString()+ string.Empty;	// 레이블 코인 텍스트 갱신
		goldLabel.GetComponent<GoldLabelCtrl>().playGettingEffect();	// 이펙트 실행
	}
	
		/// <summary>
		/// Needs an object named Buildings with a BuildingsCtrl. The stored time starts the
		/// five-second boss wait in Update.
		/// </summary>
		void destoryBuildings() {
		destoryBuildingsFlag = true;
		destoryBuildingsStartTime = Time.time;
		GameObject.Find("Buildings").GetComponent<BuildingsCtrl>().DestroyBuildings();
	}
	
	/// <summary>
	/// The first call detaches the player and pet, resets fever, sets the next stage name and
	/// copies score, gold and hunt count to loadingPlayer, which must exist. Every call spawns the
	/// clear sprite at the origin and loads scLoading after five seconds.
	/// </summary>
	public void _StageClear(){//스테이지(레벨) 클리어
		Utils.Log("_StageClear");
		clearFlag = true;
		if(dataGoFlag == false) {
			if(player != null ) {
				player.transform.parent = null;
				player.GetComponentInChildren<PlayerCtrl_Button>().resetFever();
			}
			if(pet != null){
				pet.transform.parent = null;
			}
			Constants.SELECTED_STAGE_NAME = "scStage02";
			loadingPlayer.GetComponent<LoadnigPlayer>().last_Score = score;
			loadingPlayer.GetComponent<LoadnigPlayer>().last_Gold = goldCount;
			loadingPlayer.GetComponent<LoadnigPlayer>().last_HuntCnt = huntingMonster;
			dataGoFlag = true;
		}
		Instantiate(stageClearSplite, new Vector3(0,0,0), Quaternion.identity );
		StartCoroutine(pauseGame(5f));
	}
	
	/// <summary>
	/// Destroys coins and mob bullet parents. Every monster except the one named BossCollider is
	/// told through its MonsterCtrl to destroy itself.
	/// </summary>
	void stageReset() {
		Utils.Log("reset start");
		GameObject[] coins = GameObject.FindGameObjectsWithTag("COIN");
		GameObject[] bulletParents = GameObject.FindGameObjectsWithTag("MOB_BULLET_PARENT");
		GameObject[] monsters = GameObject.FindGameObjectsWithTag("MONSTER");

		if(bulletParents.Length >= 1) {
			foreach(GameObject bulletParent in bulletParents) {
				Destroy(bulletParent);
			}
		}
		if(coins.Length >= 1) {
			foreach(GameObject coin in coins) {
				Destroy(coin);
			}
		}

		
		if(monsters.Length >= 1) {
			foreach(GameObject monster in monsters) {
				if(!monster.name.Equals("BossCollider"))
				monster.GetComponentInChildren<MonsterCtrl>().DestoryObject();
			}
		}
	}
	
	IEnumerator pauseGame (float time) {
			
			yield return new WaitForSeconds(time);
			Application.LoadLevel("scLoading");
	}
}
