/*
 * Runs one stage scene: it scrolls the layered background, spawns enemies, bosses and clouds,
 * keeps the stage's gold and score, and grades the stage when it is cleared. Start hides the
 * result panel and sets the scroll vectors through mapSpeed. Update waits for the loading object
 * and the player to appear and sets each up once, then moves the layers every frame and hands
 * recycled pieces from deletePoint back to their owners. _StageClear runs the pauseGame coroutine,
 * which applies the grade's multiplier to this stage's earnings, adds them to the totals in
 * Constants, and then loads the next scene.
 */
using UnityEngine;
using System.Collections;

public class GameManager01 : MonoBehaviour
{
	public GameObject landLow;
	public GameObject landMiddle;
	public GameObject landTop;
	public GameObject landMount;
	public GameObject landCloud;
	public GameObject landWave;
	
	/// <summary>
	/// Distances moved per frame, not per second, because Update adds them without Time.deltaTime;
	/// mapSpeed turns them into the offset vectors below.
	/// </summary>
	public float lowSpeed;
	public float middleSpeed;
	public float topSpeed;
	public float mountSpeed;
	public float waveSpeed;
	
	/// <summary>
	/// Holds layer pieces that have reached the delete point; Update handles each filled slot once
	/// and sets it back to null.
	/// </summary>
	public MapDelete deletePoint;
	
	public Transform lowReset;
	public Transform middleReset;
	public Transform topReset;
	public Transform mountReset;
	public Transform cloudReset;
	public Transform waveReset;
	
	//LifeStageGage
	public UISlider stageLifeSlider;
	
	//LifeStageClear
	public GameObject stageClearSplite;
	
	//Cloud
	public GameObject pref_Cloud;
	//STAGE MONSTER
	public GameObject[] pref_Enemy;
	/// <summary>
	/// Indexed with the 1-based spawn number minus one, so point 1 is element 0.
	/// </summary>
	public Transform[] SpawnPoint_Enemy;
	public  Transform SpawnPoint_Cloud;
	
	private float cloudSpwanDelay = 2f;
	/// <summary>
	/// Starts at 0, so the first cloud comes once Time.time passes the first 2 second delay.
	/// </summary>
	private float cloud_spwanTime;
	
	private int score;
	private int goldCount;
	/// <summary>
	/// Totals carried in from Constants at load; the labels show these plus what this stage has
	/// earned.
	/// </summary>
	private int carriedScore;
	private int carriedGold;
	public int totalExp = 0;

	public UILabel scoreLabel;
	public UILabel goldLabel;		//게임 중 가지고 있는 총 골드
	
	//보스 데미지
	public float stageTotalDamage;
	//스테이지 몬스터 전체 마리수
	private int totalMonsterInStage = 0;
	//스테이지 몬스터 처치 수
	public int huntingMonster = 0;
	/// <summary>
	/// Set by _StageClear so a second call gives no second result screen or stage change.
	/// </summary>
	public bool clearFlag = false;
	
	//playerPrefab
	private GameObject player;
	private GameObject aim;
	private GameObject pet;
	private GameObject  loadingPlayer;
	
	
	public bool monsterScan = false;
	private GameObject[] taggedGameObjects;
	/// <summary>
	/// dataFlag and moveFlag make the two one-time setup steps in Update run only once, on the
	/// first frame their objects are found.
	/// </summary>
	private bool dataFlag = false;
	private bool moveFlag=false;
	
	
	private GameMgrChangeCtrl gameMgrCC;
	
	public bool bossSpwanFlag = false;
	public bool bossClearFlag = false;
	
	
	public bool buildinngFlag = false;
	public bool buildingEndFlag = false;
	
	public bool moveMapClearFlag = false;	//스테이지1 끝나고 배경 다 나왔을 경우
	private GameObject buildingCtrl;
	
	
	//MapRollSpeed
	private Vector3 lowX;
	private Vector3 middleX;
	private Vector3 topX;
	private Vector3 mountX;
	private Vector3 waveX;
	private Vector3 cloudX;
	
	//MapRollPosition
	private Transform landLowPosition;
	private Transform landMiddlePosition;
	private Transform landTopPosition;
	private Transform landMountPosition;
	private Transform landWavePosition;
	private Transform landCloudPosition;
	
	public bool dontMove = false;
	
	public int myStageBossIdx = 0;
	public CameraCtrl playerCamera;
	public AudioClip bossAudioClip;
	
	public UISprite stageResultSprite;
	public UILabel stageResultGold;
	public UILabel stageResultScore;
	public UILabel stageResultTotalGold;
	public UILabel stageResultTotalScore;
	
	public UILabel Gold;
	public UILabel Gold2;
	public UILabel Score;
	public UILabel Score2;
	public UISprite stageResultBackSprite;
	public UISprite stageResultLabelBackSprite;
	public UISprite stageResultLabelBackSprite2;
	public UISprite stageResultLabelBackSprite3;
	public UISlicedSprite BAR;
	public UISlicedSprite BAR2;
	public UISprite STAGE;
	public UISprite TOTAL;
	
	
	
	public bool midbossDead = false;
	
	/// <summary>
	/// The stage's music is chosen by Constants.stageNumber; any value other than 1 to 4 leaves the
	/// current music playing.
	/// </summary>
	void Start ()
	{
		buildingCtrl = GameObject.Find("GroundOBJ_1");
		gameMgrCC = GameObject.Find("GameManagerChangeCtrl").GetComponent<GameMgrChangeCtrl>();
		Constants.LAST_STAGE_NAME = Application.loadedLevelName;
		Constants.SELECTED_STAGE_NAME = Application.loadedLevelName;
		
		this.totalMonsterInStage = 0;
		mapSpeed();
		switch(Constants.stageNumber)
		{
		case 1:
			BGMController.Instance.PlayBGM(SoundController._SoundType.Stage1);
			break;
		case 2:
			BGMController.Instance.PlayBGM(SoundController._SoundType.Stage2);
			break;
		case 3:
			BGMController.Instance.PlayBGM(SoundController._SoundType.Stage3);
			break;
		case 4:
			BGMController.Instance.PlayBGM(SoundController._SoundType.Stage4);
			break;
		}
		
		stageResultSprite.enabled = false;
		stageResultGold.enabled = false;
		stageResultTotalGold.enabled = false;
		stageResultScore.enabled = false;
		stageResultTotalScore.enabled = false;
		stageResultBackSprite.enabled = false;
		stageResultLabelBackSprite.enabled = false;
		stageResultLabelBackSprite2.enabled = false;
		stageResultLabelBackSprite3.enabled = false;
		BAR.enabled = false;
		BAR2.enabled = false;
		STAGE.enabled = false;
		TOTAL.enabled = false;
		
		
		Gold.enabled = false;
		Gold2.enabled = false;
		Score.enabled = false;
		Score2.enabled = false;
		
		
		Gold.enabled = false;
		Gold2.enabled = false;
		Score.enabled = false;
		Score2.enabled = false;
		
		
	}
	
	
	
	/// <summary>
	/// Rebuilds the per-frame offsets from the speed fields, so it must run again after any speed
	/// changes. scStage03 scrolls downward on y, and the other stages scroll left on x. The cloud
	/// always moves left slightly faster than the top layer: with topSpeed 0.01 it moves by
	/// (-0.0105, 0, 0). GetComponentInChildren finds the object's own Transform first, so each
	/// position field is the layer root.
	/// </summary>
	public void mapSpeed()
	{
		if(!Application.loadedLevelName.Equals("scStage03"))
		{
			
			lowX = new Vector3(-lowSpeed,0,0);
			middleX = new Vector3(-middleSpeed,0,0);
			topX = new Vector3(-topSpeed,0,0);
			mountX = new Vector3(-mountSpeed,0,0);
			waveX = new Vector3(-waveSpeed,0,0);
			
		}else{
			lowX = new Vector3(0,-lowSpeed,0);
			middleX = new Vector3(0,-middleSpeed,0);
			topX = new Vector3(0,-topSpeed,0);
			mountX = new Vector3(0,-mountSpeed,0);
			waveX = new Vector3(0,-waveSpeed,0);
		}
		cloudX = new Vector3(-topSpeed-0.0005f,0,0);
		
		landLowPosition = landLow.GetComponentInChildren<Transform>();
		landMiddlePosition = landMiddle.GetComponentInChildren<Transform>();
		landTopPosition = landTop.GetComponentInChildren<Transform>();
		landMountPosition = landMount.GetComponentInChildren<Transform>();
		landWavePosition = landWave.GetComponentInChildren<Transform>();
		landCloudPosition = landCloud.GetComponentInChildren<Transform>();
	}
	
	
	
	/// <summary>
	/// Pushes the player and aim to z -5 and the pet to z -4. The aim is looked up by tag and its
	/// position used with no null check, so it must exist by now.
	/// </summary>
	private void setPlayersPosToBack()
	{
		aim = GameObject.FindGameObjectWithTag("AIM");
		pet = GameObject.Find("PetSystem");//PetSystem

		
		Vector3 playerPos = player.transform.position;
		playerPos.z = -5f;
		player.transform.position = playerPos;
		
		Vector3 aimPos = aim.transform.position;
		aimPos.z = -5;
		aim.transform.position = aimPos;
		
		if(pet != null)
		{
			Vector3 petPos = pet.transform.position;
			petPos.z = -4;
			pet.transform.position = petPos;
			pet.GetComponent<PetSystem>().reStartStatePlay();
		}
		
	
		
	}
	
	void Update()
	{
		// Nothing moves, spawns or is handed back while the game is paused.
		if(Constants.isPause) return;
		// In scStage03 the flag stays set and keeps the building object's BuildingDestroy enabled.
		// In other stages the flag is passed once to GameMgrChangeCtrl and then cleared.
		if(buildinngFlag)
		{
			if(Application.loadedLevelName.Equals("scStage03")) {
				buildingCtrl.GetComponent<BuildingDestroy>().enabled = true;
			   } else {
					gameMgrCC.flag = true;
			  		buildinngFlag = false;
			  }
			
			
		}

		// Slows the lowest layer after stage 1 is finished. Starting from 0.01, it takes 52 frames
		// of subtracting 0.000155 to drop below 0.002, and then it stops.
		if(moveMapClearFlag && Application.loadedLevelName.Equals("scStage01") && lowSpeed >= 0.002f)
		{
			lowSpeed -= 0.000155f;
			
			mapSpeed();
		}
		
		
		if(loadingPlayer == null)
		{
			loadingPlayer = GameObject.Find("PlayerLoadingCtrl");
		}
		
		// Runs once when the loading object appears. It carries the totals over, zeroes this
		// stage's counts, and calls both adders with 0 so the labels show the carried totals.
		if((loadingPlayer!=null) && (dataFlag == false))
		{
			loadingPlayer.GetComponent<LoadnigPlayer>().setActiveSwitch(true);
			
			this.carriedScore = Constants.score;
			this.score = 0;
			this.carriedGold = Constants.gold;
			this.goldCount = 0;
			DispScore(0);
			getGold(0, null);
			dataFlag = true;
		}
		
		if(player == null)
		{
			player = GameObject.Find("Player");
		}
		
		// Needs both the player and the loading object, so this can run a frame or more after the
		// data setup above.
		if((player!=null) && (loadingPlayer!=null) && (moveFlag == false))
		{
			
			player.GetComponentInChildren<PlayerCtrl_Button>().initEffect();
			playerCamera = GameObject.Find("PlayerMainCamera").GetComponent<CameraCtrl>();
			setPlayersPosToBack();
			moveFlag = true;
		}
		
		
		// scStage03 scrolls only while buildinngFlag is set, and it is the only stage that moves
		// the middle layer. Other stages scroll unless dontMove is set.
		if(Application.loadedLevelName.Equals("scStage03")  && buildinngFlag)
		{
			landLowPosition.position += lowX;
			landMiddlePosition.position += middleX;
			landTopPosition.position += topX;
			landMountPosition.position += mountX;
			landWavePosition.position += waveX;
		}
		else if( (Application.loadedLevelName.Equals("scStage03") == false) && dontMove == false)
		{
			landLowPosition.position += lowX;
			landTopPosition.position += topX;
			landMountPosition.position += mountX;
			landWavePosition.position += waveX;
		}

		if(landCloud != null)
		{
			landCloudPosition.position += cloudX;
		}
		
		
		// A low piece gets no switchRender call in scStage04. The top piece below gets none in
		// scStageEvent, scStage04 or scStage01. The mount and cloud pieces never get one.
		if(deletePoint.low != null)
		{
			deletePoint.low.GetComponent<MapSwap>().swapStart();
			if(!Application.loadedLevelName.Equals("scStage04"))
			deletePoint.low.GetComponent<MapObjectCtrl>().switchRender();
			
			deletePoint.low = null;
		}
		if(deletePoint.middle != null)
		{
			deletePoint.middle.GetComponent<MapSwap>().swapStart();
			deletePoint.middle.GetComponent<MapObjectCtrl>().switchRender();
			
			deletePoint.middle = null;
		}
		
		if(deletePoint.top != null)
		{
			deletePoint.top.GetComponent<MapSwap>().swapStart();
			if(!Application.loadedLevelName.Equals("scStageEvent"))
			if(!Application.loadedLevelName.Equals("scStage04"))
			if(!Application.loadedLevelName.Equals("scStage01"))
			deletePoint.top.GetComponent<MapObjectCtrl>().switchRender();
			
			deletePoint.top = null;
		}
		
		if(deletePoint.wave != null)
		{

			deletePoint.wave.GetComponent<MapSwap>().swapStart();
			deletePoint.wave.GetComponent<MapObjectCtrl>().switchRender();
			
			deletePoint.wave = null;
		}
		
		if(deletePoint.mount != null)
		{
			deletePoint.mount.GetComponent<MapSwap>().swapStart();
			
			deletePoint.mount = null;
		}
		
		if(deletePoint.cloud != null)
		{
			deletePoint.cloud.GetComponent<MapSwap>().swapStart();
			deletePoint.cloud = null;
		}
		
		// Random.Range with int arguments returns 0, 1 or 2, so clouds come every 8, 9 or 10
		// seconds. The timer restarts even in stages where spwanCloud creates nothing.
		if((SpawnPoint_Cloud != null) && Time.time > (cloud_spwanTime + this.cloudSpwanDelay))
		{
			cloudSpwanDelay = 10f - UnityEngine.Random.Range(0,3);
			spwanCloud();
			cloud_spwanTime = Time.time;
		}
		
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// Returns at once, though this is already the last step of the frame.
			player.GetComponentInChildren<PlayerCtrl_Button>().pauseController.gameExitPopup();
			return;
		}
	   
	} //update
	
	/// <summary>
	/// Both arguments are 1-based. idx picks the monster entry and type picks the spawn point, and
	/// the entry's AIType, also 1-based, picks the prefab. For example, idx 3 and type 5 read
	/// constMonsterArray[2] and spawn at SpawnPoint_Enemy[4]. The catch only logs the values.
	/// </summary>
	public void spwanEnemy(int idx, int type)
	{
		type -= 1;
		idx -= 1;
		
		ConstMonster cm = WildShotConstController.constMonsterArray[idx];
		int prefapNum = cm.AIType-1;
		string pName = null;
		try{
			pName = SpawnPoint_Enemy[type].name;
		}catch(System.Exception e)
		{
			Debug.LogError("idx="+ idx + "/type="+ type + "prefapNum=" + prefapNum + "/cm.Name=" + WildShotConstController.getText(cm.NameStringIdx) + "/pName=" + pName);
			Debug.LogError("e.message" + e.Message + "/" + e.StackTrace);
		}
		
		GameObject enemy = (GameObject) Instantiate(pref_Enemy[prefapNum],
												SpawnPoint_Enemy[type].position,
												Quaternion.identity);
		// In scStage04, the first two prefabs spawned at points whose names end in 04 to 08 become
		// children of the middle layer, so they move with it.
		if(Application.loadedLevelName.Equals("scStage04") && prefapNum<=1)
		{
			if(
			pName.EndsWith("05") || pName.EndsWith("06") ||
			pName.EndsWith("04") ||
			pName.EndsWith("07") || pName.EndsWith("08")
			)
			{
				enemy.transform.parent = landMiddle.transform;
			}
		}
		
		
		// Only counted monsters make up the denominator of the clear rate in pauseGame. Types
		// BossMop, TURRET and BossComming are left out, while every scStage02 enemy is counted.
		if(!Application.loadedLevelName.Equals("scStage02"))
		{
			enemy.GetComponentInChildren<MonsterCtrl>().getIdx = idx;
		
			if(enemy.GetComponentInChildren<MonsterCtrl>().MONSTER_TYPE.Equals("BossMop") 
			|| enemy.GetComponentInChildren<MonsterCtrl>().MONSTER_TYPE.Equals("TURRET") ||
			enemy.GetComponentInChildren<MonsterCtrl>().MONSTER_TYPE.Equals("BossComming"))
			{
			}
			else
			{
				totalMonsterInStage += 1;
			}
		}
		else{
			enemy.GetComponentInChildren<MonsterCtrlSt2>().getIdx = idx;
			totalMonsterInStage += 1;
		}
		enemy.GetComponent<MonsterAiCtrl>().setGenPositionName(pName);
		
	}
	
	/// <summary>
	/// The argument order here is the prefab number, then the spawn point, both 1-based; spwanEnemy
	/// uses its second argument for the spawn point. In scStage03 with ChangeLev.open at 0 the
	/// stage clears at once and no boss spawns. Otherwise the boss music starts now and the boss
	/// appears 2 seconds later.
	/// </summary>
	public void spwanBoss(int type, int idx)
	{
		if( (Application.loadedLevelName.Equals("scStage03")) && ChangeLev.open == 0)
		{
			_StageClear();
			return;
		}
		StartCoroutine(bossDealy(2f, type, idx));
		BGMController.Instance.PlayBGM(SoundController._SoundType.BossBattle);
	}
	
	/// <summary>
	/// Spawns prefabs 11 and 12 at spawn points 28 and 29, both given the stage boss index. If the
	/// first spawn throws, the method returns before the second spawn and the music change.
	/// </summary>
	public void spwanMidBoss()
	{
		try{
			GameObject enemy = (GameObject) Instantiate(pref_Enemy[11],
												SpawnPoint_Enemy[28].position,
												Quaternion.identity);
			enemy.GetComponentInChildren<MonsterCtrlSt2>().getIdx = this.myStageBossIdx;
		}catch(System.Exception)
		{
			return;
		}
		
		GameObject enemy2 = (GameObject) Instantiate(pref_Enemy[12],
												SpawnPoint_Enemy[29].position,
												Quaternion.identity);
		enemy2.GetComponentInChildren<MonsterCtrlSt2>().getIdx = this.myStageBossIdx;
		
		BGMController.Instance.PlayBGM(SoundController._SoundType.BossBattle);
	}
	
	IEnumerator bossDealy(float time, int type, int idx)
	{
		yield return new WaitForSeconds(time);
		
		type -= 1;
		idx -= 1;
		
		
		GameObject enemy = (GameObject) Instantiate(pref_Enemy[type],
												SpawnPoint_Enemy[idx].position,
												Quaternion.identity);
		
		enemy.GetComponentInChildren<MonsterCtrl>().getIdx = this.myStageBossIdx;
	}
	
	//구름 생성
	void spwanCloud() {
		if(Constants.stageNumber != 1) return;
		GameObject cloud = (GameObject) Instantiate(pref_Cloud,
												SpawnPoint_Cloud.position,
												Quaternion.identity);
		// Each cloud is removed 100 seconds after it is made.
		Destroy(cloud, 100);
	}
	
	
	/// <summary>
	/// The music stops on every call, but the stage change runs only on the first. Each stage sets
	/// the next stage number and starts the result coroutine with it. scStage04 wraps back to stage
	/// 1 and raises gameLevel. Player and pet are detached from any parent in stages 1, 3 and 4.
	/// </summary>
	public void _StageClear()
	{
		BGMController.Instance.StopBGM();
		Utils.Log("_StageClear");
		if(clearFlag == false)
		{
			if(Application.loadedLevelName.Equals("scStage01"))
			{
				if(player!=null) player.transform.parent = null;
				if(pet!=null) pet.transform.parent = null;
				Constants.killBossForMedal();
				Constants.stageNumber = 2;
				StartCoroutine(pauseGame(5f, 2));
			}
			
			if(Application.loadedLevelName.Equals("scStage02"))
			{
				// Moves stageMapColorState from 0 to 1 only; any other value is left as it is.
				if(loadingPlayer.GetComponent<LoadnigPlayer>().stageMapColorState == 0)
					loadingPlayer.GetComponent<LoadnigPlayer>().stageMapColorState ++;
				Constants.killBossForMedal();
				Constants.stageNumber = 3;
				StartCoroutine(pauseGame(5f, 3));
			}
			
			if(Application.loadedLevelName.Equals("scStage03"))
			{
				if(player!=null) player.transform.parent = null;
				if(pet!=null) pet.transform.parent = null;
				StartCoroutine(pauseGame(5f, 4));
				clearFlag = true;
				Constants.killBossForMedal();
				Constants.stageNumber = 4;
			}
			
			if(Application.loadedLevelName.Equals("scStage04"))
			{
				if(player!=null) player.transform.parent = null;
				if(pet!=null) pet.transform.parent = null;
				StartCoroutine(pauseGame(5f, 1));
				clearFlag = true;
				Constants.killBossForMedal();
				Constants.gameLevel ++;
				Constants.stageNumber = 1;
			}
			else
			{
				
			}
			clearFlag = true;
		}
	}
	
	/// <summary>
	/// Shows the result and applies the grade, waits time seconds, then leaves the scene. A relay
	/// game shows the full panel, and a normal game shows only the grade sprite and its backing.
	/// </summary>
	IEnumerator pauseGame(float time, int nextStage)
	{
		playerCamera.shakeCamera(CameraCtrl._SHAKE_TYPE.NORMAL, 0.5f);
		
		if(Constants.isNormalGame == false)
		{//STAGE RESULT.
			stageResultSprite.enabled = true;
			stageResultGold.enabled = true;
			stageResultTotalGold.enabled = true;
			stageResultScore.enabled = true;
			stageResultTotalScore.enabled = true;
			stageResultBackSprite.enabled = true;
			stageResultLabelBackSprite.enabled = true;
			stageResultLabelBackSprite2.enabled = true;
			stageResultLabelBackSprite3.enabled = true;
			BAR.enabled = true;
			BAR2.enabled = true;
			STAGE.enabled = true;
			TOTAL.enabled = true;
			
			Gold.enabled = true;
			Gold2.enabled = true;
			Score.enabled = true;
			Score2.enabled = true;
			
		}
		else
		{//RELAY.
			stageResultSprite.enabled = true;
			stageResultBackSprite.enabled = true;
		}
		
		int resultType = 68;
		
		//각 요구 점수이상 받을 경우....
		float clearRateForMonster = huntingMonster / (float)totalMonsterInStage;
		
		// The first grade is reached at the configured value or above (a boss level kills one more
		// than its count); the next two grades use strict greater-than.
		if(clearRateForMonster >= WildShotConstController.constValueArray[64])
		{
			stageResultSprite.spriteName = "font_perfect";
			resultType = 68;
			// Every grade, bad included, unlocks the next level when the player is on the highest
			// level reached so far.
			if(Constants.NowLev == Constants.user.LevNum)
			{
				Constants.user.LevNum += 1;
				UserLocalStorage.setUserInfo();
			}
		}
		else if(clearRateForMonster > WildShotConstController.constValueArray[65])
		{
			stageResultSprite.spriteName = "font_great";
			resultType = 69;
			if(Constants.NowLev == Constants.user.LevNum)
			{
				Constants.user.LevNum += 1;
				UserLocalStorage.setUserInfo();
			}
		}
		else if(clearRateForMonster > WildShotConstController.constValueArray[66])
		{
			stageResultSprite.spriteName = "font_good";
			resultType = 70;
			if(Constants.NowLev == Constants.user.LevNum)
			{
				Constants.user.LevNum += 1;
				UserLocalStorage.setUserInfo();
			}
		}
		else
		{
			stageResultSprite.spriteName = "font_bad";
			resultType = 71;
			if(Constants.NowLev == Constants.user.LevNum)
			{
				Constants.user.LevNum += 1;
				UserLocalStorage.setUserInfo();
			}
		}
		
		// resultType indexes a multiplier in constValueArray. If that entry were 1.5, a stage
		// score of 1000 would add 1500.
		goldLabel.text = "" + (int)(carriedGold + (goldCount*WildShotConstController.constValueArray[resultType]));
		scoreLabel.text = "" + (int)(carriedScore + (score*WildShotConstController.constValueArray[resultType]));
			
		stageResultGold.text = ((int)(goldCount*WildShotConstController.constValueArray[resultType])).ToString();
		stageResultScore.text = ((int)(score*WildShotConstController.constValueArray[resultType])).ToString();
		// The totals are read from Constants before the stage's earnings are added to them further
		// down. Moving that addition up would count this stage twice in these labels.
		stageResultTotalGold.text = ((int)(Constants.gold + (goldCount*WildShotConstController.constValueArray[resultType]))).ToString();
		stageResultTotalScore.text = ((int)(Constants.score + (score*WildShotConstController.constValueArray[resultType]))).ToString();
		
		stageResultGold.transform.localScale = new Vector3(20, 20, 1);
		stageResultScore.transform.localScale = new Vector3(20, 20, 1);
		stageResultTotalGold.transform.localScale = new Vector3(20, 20, 1);
		stageResultTotalScore.transform.localScale = new Vector3(20, 20, 1);
		
		
		Gold.transform.localScale = new Vector3(20, 20, 1);
		Gold2.transform.localScale = new Vector3(20, 20, 1);
		Score.transform.localScale = new Vector3(20, 20, 1);
		Score2.transform.localScale = new Vector3(20, 20, 1);
			
		Constants.score += (int)(score*WildShotConstController.constValueArray[resultType]);
		Constants.gold += (int)(goldCount*WildShotConstController.constValueArray[resultType]);
		
		yield return new WaitForSeconds(time);
		
		stageResultSprite.enabled = false;
		stageResultGold.enabled = false;
		stageResultTotalGold.enabled = false;
		stageResultScore.enabled = false;
		stageResultTotalScore.enabled = false;
		stageResultBackSprite.enabled = false;
		stageResultLabelBackSprite.enabled = false;
		stageResultLabelBackSprite2.enabled = false;
		stageResultLabelBackSprite3.enabled = false;
		BAR.enabled = false;
		BAR2.enabled = false;
		STAGE.enabled = false;
		TOTAL.enabled = false;
		
		// The normal path ends the run and goes to the splash scene for guests or the ranking
		// scene otherwise. Only the non-guest branch hides the Gold and Score labels.
		if(Constants.isNormalGame == true)
		{//NORMAL GAMEPLAY
			Constants.isGameResult = true;
			PauseController.isPause = false;
			loadingPlayer.GetComponent<LoadnigPlayer>().destroyPlayer();
			if(Constants.isGuest == true)
			{
				Application.LoadLevel("scSplash");
			}
			else
			{
				Gold.enabled = false;
				Gold2.enabled = false;
				Score.enabled = false;
				Score2.enabled = false;
				Application.LoadLevel("scRanking_N");
				Constants.LAST_STAGE_NAME = "scStage01";
				Constants.SELECTED_STAGE_NAME = "scStage01";
			}
		}
		else
		{//RELAY GAMEPLAY
			// Relay play keeps HP, stamina and fever in Constants so the next stage can start with
			// them, then goes through the loading scene.
			PlayerCtrl_Button playerCtrl = this.player.GetComponentInChildren<PlayerCtrl_Button>();
			Constants.inGameCurrentHP = playerCtrl.hp;
			Constants.inGameCurrentStamina = (int)playerCtrl.stamina;
			Constants.inGameCurrentBurning = playerCtrl.feverCount;
			
			Debug.LogError("playerCtrl.feverCount / " + playerCtrl.feverCount);
			
			Constants.LAST_STAGE_NAME = Constants.SELECTED_STAGE_NAME;
			// The argument nextStage is the next stage number from _StageClear, so 2 gives "scStage02";
			// the scene name only works for single-digit stages.
			Constants.SELECTED_STAGE_NAME = "scStage0" + nextStage;
			
			Application.LoadLevel("scLoading");
		}
	}
	
	/// <summary>
	/// Adds the stage's earnings without any grade multiplier. It also resets Time.timeScale to 1
	/// in case something slowed time.
	/// </summary>
	public void playerDie()
	{
		Constants.score += this.score;
		Constants.gold += this.goldCount;
		
		
		loadingPlayer.GetComponent<LoadnigPlayer>().setActiveSwitch(false);
		Time.timeScale = 1;
		Constants.isGameResult = true;
		loadingPlayer.GetComponent<LoadnigPlayer>().destroyPlayer();
		PopUpManger.QiangXiaoShou = true;
		if(Constants.isGuest == true) {
				Application.LoadLevel("scSplash");
				} else {
				Application.LoadLevel("scRanking_N");
				}
		
	}
	
	/// <summary>
	/// Clears all carried score, gold and exp and marks no result before going to the ranking
	/// scene.
	/// </summary>
	public void gameExit()
	{
		loadingPlayer.GetComponent<LoadnigPlayer>().setActiveSwitch(false);
		Time.timeScale = 1;
		
		Constants.score = 0;
		Constants.gold = 0;
		Constants.exp = 0;
		
	  	Gold.enabled = false;
		Gold2.enabled = false;
		Score.enabled = false;
		Score2.enabled = false;
		
		Constants.isGameResult = false;
		loadingPlayer.GetComponent<LoadnigPlayer>().destroyPlayer();
		
		Application.LoadLevel("scRanking_N");
		
	}
	
	
	/// <summary>
	/// Called with amount 0 and a null coin to refresh the label only. A coin is made kinematic so
	/// physics no longer moves it, is sent toward a fixed point over 1 second, and is destroyed
	/// after 0.8 seconds.
	/// </summary>
	public void getGold(int amount, GameObject coin)
	{
		if(coin!=null)
		{
			Hashtable tAction = new Hashtable();
			tAction.Add("x", 1.675022f);
			tAction.Add("y", 0.8249592);
			tAction.Add( "time", 1.0f);
			iTween.MoveTo(coin,tAction);
			coin.GetComponent<Rigidbody>().isKinematic = true;
			Destroy(coin, 0.8f);	
		}
		goldCount += amount;	
		goldLabel.text = (carriedGold + goldCount).ToString()+"";
		goldLabel.GetComponent<GoldLabelCtrl>().playGettingEffect();
	}
	
	/// <summary>
	/// Like getGold, it adds to the stage's own score and shows it on top of the carried total.
	/// </summary>
	public void DispScore(int _score)
	{
		score += _score;
		scoreLabel.text = (carriedScore + score).ToString()+"";
		scoreLabel.GetComponent<GoldLabelCtrl>().playGettingEffect();
	}
	
	/// <summary>
	/// Runs for both pausing and resuming, because pauseStatus is not checked. It does nothing on
	/// desktop or before the player is found.
	/// </summary>
	private void OnApplicationPause(bool pauseStatus)
	{
		if(SystemInfo.deviceType != DeviceType.Desktop && player != null)
		player.GetComponentInChildren<PlayerCtrl_Button>().pauseController.PhoneHomeBtnClick();
	}
}
