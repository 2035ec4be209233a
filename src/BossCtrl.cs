using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Create on 2014/05/29
/// Enemy.Boss 전용 컨트롤러
/// </summary>
public class BossCtrl : MonoBehaviour {
	//| Boss Ctrl 에서 사용하는 주요 컴포넌트
	
	/// <summary>보스 작은 대포</summary>
	public GameObject smallBomb;
	/// <summary>보스 큰 대포</summary>
	public GameObject bigBomb;
	/// <summary>보스 작은 대포 발사 이펙트</summary>
	public GameObject sparkPrefab;
	/// <summary>보스 큰 대포 발사 이펙트</summary>
	public GameObject sparkPrefabBig;
	/// <summary>비행기 소환 프리팹</summary>
	public GameObject pref_Airplane;
	/// <summary>한번에 Open 되는 나사</summary>
	public GameObject[] hatchs;
	/// <summary>큰 대포 용 Transform</summary>
	public Transform fireposBig;
	/// <summary>10개의 작은 대포</summary>
	public Transform[] fireposes;
	/// <summary>큰 대포 Cover</summary>
	public GameObject cannon_hatch;
	/// <summary>큰 대포 Body</summary>
	public GameObject cannon_body;
	
	/// <summary>큰 대포 망원</summary>
	public GameObject LockOnAim;
	/// <summary>폭발 이펙트</summary>
	public GameObject exposionEffect;
	/// <summary>보스 body Sprite</summary>
	public tk2dAnimatedSprite bodySprite;
	/// <summary>시한폭탄</summary>
	public GameObject demageFire;
	/// <summary>시한폭탄 animationSprite</summary>
	public tk2dAnimatedSprite[] demageFires;
	
	
	/// <summary>
	/// Row index into targetPoses, 0 or 1, flipped after each full sweep so alternate volleys land
	/// on the offset row.
	/// </summary>
	private int currentPoseSet = 1;
	/// <summary>작은 대포 발사 주기 체크</summary>
	private float smallCannonDelay = 10f;
	/// <summary>큰 대포 발사 주기 체크</summary>
	private float bigCannonDelay = 20f;
	/// <summary>Boss Spawn 체크 타이머</summary>
	private float spawnTime;
	/// <summary>Boss 어려움 업데이트 체크 타이머</summary>
	private float diffUpdateTime;
	/// <summary>작은 대포 발사 시간</summary>
	private float smallCannonShootTime;
	/// <summary>작은 대포가 열려있는지 체크</summary>
	private bool smallCannonIsOpened;
	/// <summary>큰 대포를 좌 -> 우로 쏠지 우 -> 좌로 쏠지 체크</summary>
	private bool shootLeftToRight = true;
	/// <summary>작은 대포의 발사 방향을 좌 <-> 우 번갈아주기 위한 배열</summary>
	private float[,] targetPoses;
	/// <summary>Boss가 플레이어를 Lock하기 위한 플레이어의 transform 정보</summary>
	private Transform playerTr;
	/// <summary>Boss가 플레이어 쉐도우를 Lock 하기위한 플레이어 쉐도우의 transform 정보</summary>
	private Transform playerShadowTr;
	/// <summary>Boss가 플레이어 쉐도우를 Lock 한 곳을 마지막으로 찍은 곳을 저장, 큰 포에서 발사할 대상 위치 값</summary>
	private Vector3 lastAimPos;
	/// <summary>큰 대포 쿨 체크 시간</summary>
	private float bigCannonFireTime;
	/// <summary>플레이어의 카메라 위치</summary>
	private CameraCtrl playerCamera;
	
	/// <summary>몬스터 Ctrl</summary>
	public MonsterCtrl monCtrl;
	
	/// <summary>보스가 Dead 시점이 되었는지에 대한 체크</summary>
	private bool dieAniPlay;
	/// <summary>보스가 Dead 했는지에 대한 체크</summary>
	private bool bossDead;
	/// <summary>보스 전체 HP</summary>
	private int totalHp;
	/// <summary>Player GameObject</summary>
	private GameObject player;
	/// <summary>화염 이펙트 점화 여부</summary>
	private bool[] igniteFlag;
	/// <summary>보스의 화염 설치 카운드</summary>
	private int igniteCount;
	
	
	/// <summary>
	/// Set once, 9 seconds after spawn, when the idle loop animation takes over.
	/// </summary>
	private bool pingpongStart;
	
	/// <summary>보스의 몸 체가 타는 방식에 대한 체크</summary>
	private bool changeDamegedSprite;
	
	
	
	//| 나사 Open / Close 처리 체크
	private bool hatchOpen;
	private bool hatchClose;
	/// <summary>
	/// Open and close steps run one hatch every 0.1 seconds, so all hatches take about 0.1 ×
	/// hatchs.Length seconds.
	/// </summary>
	private float hatchOpenTime;
	private float hatchCloseTime;
	
	/// <summary>
	/// Shared by the open and close sweeps, so both must not run at the same time.
	/// </summary>
	private int currentHatchNum;
	private int smallShootCnt;
	/// <summary>
	/// Counts small-cannon volleys; past 5 it resets and spawnAirplane starts.
	/// </summary>
	private int smallShootTurnCnt;
	
	//| 보스 큰 대포 열렸는지에 대한 체크
	private bool bigCannonIsOpenedFlag;
	
	//| 큰 대포가 플레이어를 락온했는지 체크
	private bool bigCannonLockOn;
	//| 큰 대포 쐈는지 체크
	private bool bigCannonShootCall;
	
	void Start () {
		hatchOpenTime	= Time.time;
		
		spawnTime		= Time.time;
		diffUpdateTime	= Time.time;
		smallCannonShootTime = Time.time;
		bigCannonFireTime    = Time.time;
		
		// Must run before any shootSmallCannon call, which indexes targetPoses.
		getTargetPoses();  
		   
		player = GameObject.Find("Player");
		/*스테이지 1-1 보스에 사용 */
		player.GetComponentInChildren<PlayerCtrl_Button>().bossSpawnFlag = true;
		playerTr = player.transform;
		playerShadowTr = GameObject.Find("PlayerShadow").transform;
		playerCamera = GameObject.Find("PlayerMainCamera").GetComponent<CameraCtrl>();
		
		//| 큰포 열기 1
		StartCoroutine(openBigCannonHatch());
		//| Boss등장 후 10 초 후에 타겟에 잡힘
		StartCoroutine(BossTargetPossible(true));
		
		
		// totalHp is captured once here, so the 30% sprite change and the fire thresholds scale
		// from starting hp.
		monCtrl = this.GetComponentInChildren<MonsterCtrl>();
		totalHp = monCtrl.hp;
		Debug.LogError(totalHp);
		
		
		// One flag per fire sprite; all start hidden (alpha 0, renderer off) and are shown one by
		// one as hp drops.
		igniteFlag = new bool[demageFires.Length];
		
		Debug.Log("Boss Start"+igniteFlag.Length);
		for(int i=0; i<igniteFlag.Length; i++)
		{
			igniteFlag[i] = false;	
			Color col = demageFires[i].color;
			col.a = 0.0f;
			demageFires[i].color = col;
			
			demageFires[i].gameObject.GetComponent<MeshRenderer>().enabled = false;
		}
	}
	
	/// <summary>
	/// Gets the target poses.
	/// 
	/// </summary>
	private void getTargetPoses(){
		// Row 0 steps 0.36 from -1.8: index 1 is -1.44, index 9 is 1.44; index 0 is set apart to
		// -1.75. Row 1 is row 0 shifted left by 0.18, e.g. index 1 is -1.62.
		targetPoses = new float[2, 10];
		float diff = 0.36f;
		for (int i = 1; i < 10; i++) {
			targetPoses[0, i] = -1.8f + diff * (i - 1 + 1);
		}
		targetPoses[0, 0] = -1.75f;
		
		for (int i = 0; i < 10; i++) {
			targetPoses[1, i] = targetPoses[0, i] - diff/2;
		}
	}
	
	/// <summary>
	/// 보스의 Update Logic 처리
	/// 1. 보스 HP 0 체크 (보스 사망)
	/// 2. 보스 격파 여부 체크
	/// 
	/// 
	/// 
	/// </summary>
	void Update () {
		// dieAniPlay makes this block run once even though hp stays below 1 on later frames.
		if(monCtrl.hp < 1 && !dieAniPlay){
			bossDead = true;	//| 보스 사망
			dieAniPlay = true;	//| 보스 사망 모션 호출 
			monCtrl.setTargetPossible(false);
			animation.CrossFade("BossDie");
			//| 스테이지클리어 호출 및 보스 객체 삭제
			StartCoroutine(explodeBoss());
		}
		
		if(!bossDead){
			if (Time.time > spawnTime + 9f && !pingpongStart) {
				
				pingpongStart = true;
				animation.CrossFade("BossIdleAni");
			}
			// Every 10 seconds both cannon delays drop by 1 until the small delay reaches 4 (from
			// 10 that is six steps; the big delay then ends at 14). The return then skips the rest
			// of Update for that frame.
			if (Time.time > diffUpdateTime + 10f) {
				diffUpdateTime = Time.time;
				if (smallCannonDelay == 4f) {
					return;
				}
				else {
					smallCannonDelay--;
					bigCannonDelay--;
				}
			}
			
			// Set once and never cleared here, so hatches open a single time; later volleys come
			// from the self-restarting shootSmallCannonStart.
			if (!smallCannonIsOpened &&
				Time.time > smallCannonShootTime + 10f) {
				smallCannonIsOpened = true;
				hatchOpen = true;
				smallCannonShootTime = Time.time;
			}
			
			if(hatchOpen && Time.time > hatchOpenTime+0.1f)
			{
				if(currentHatchNum < hatchs.Length)
				{
					hatchOpenTime = Time.time;
					
					openHatchs(hatchs[currentHatchNum]);
					currentHatchNum ++;
				}
				else{
					hatchOpen = false;
					currentHatchNum = 0;
					StartCoroutine(shootSmallCannonStart());
				}
					
			}
			
			if(hatchClose && Time.time > hatchCloseTime+0.1f)
			{
				if(currentHatchNum < hatchs.Length)
				{
					hatchCloseTime = Time.time;
					
					closeHatchs(hatchs[currentHatchNum]);
					currentHatchNum ++;
				}
				else{
					hatchClose = false;
					currentHatchNum = 0;
				}
					
			}
			// Cannon tracks the player's x only while open and not locked on: x = 1 gives 6.12
			// degrees.
			if(bigCannonIsOpenedFlag && !bigCannonLockOn)
			{
				cannon_body.transform.rotation = Quaternion.Euler(0f, 0f, playerTr.position.x * 6.12f);
			}
			// bigCannonShootCall blocks a second shot until setBigCannonLockOff clears it; the
			// idle animation is paused while aiming.
			if (Time.time > bigCannonFireTime + bigCannonDelay && !bigCannonShootCall) {
				bigCannonShootCall = true;
				if(animation.IsPlaying("BossIdleAni"))
				{
					animation["BossIdleAni"].speed = 0f;
				}
				StartCoroutine(bigCanonShoot());
			}
			
			if (smallShootTurnCnt > 5) {
				smallShootTurnCnt = 0;
				
				StartCoroutine(spawnAirplane());
			}
		}
		
		/// <summary>
		/// 보스의 Demaged 강도 변화 처리
		/// </summary>
		/// 
		if(monCtrl.hp < (totalHp*0.3f) && !changeDamegedSprite)
		{
			changeDamegedSprite = true;
			bodySprite.Play("Boss_demage_idle");	
		}
		
		/// <summary>
		/// 보스의 Demaged 강도 변화 처리에 따른 화염 이펙트 처리
		/// </summary>
		/// 
		if(igniteCount < igniteFlag.Length && !igniteFlag[igniteCount] && monCtrl.hp < (totalHp - (totalHp*0.1f*(igniteCount+1))))
		{
			igniteFlag[igniteCount] = true;
			
			demageFires[igniteCount].gameObject.GetComponent<MeshRenderer>().enabled = true;	
			
			Color col = demageFires[igniteCount].color;
			col.a = 1.0f;
			demageFires[igniteCount].color = col;
			
			if(igniteCount < igniteFlag.Length)
				igniteCount ++;
		}
		
	}
	
	
	void igniteFire()
	{
	}
	
	
	/// <summary>
	/// 보스가 죽을 시 터트리는 이펙트 처리 및 보스 객체 삭제 처리
	/// </summary>
	/// <returns></returns>
	IEnumerator explodeBoss()
	{
		// 3.1 seconds lets the BossDie crossfade play before the stage clear and removal.
		yield return new WaitForSeconds(3.1f);
		player.GetComponentInChildren<PlayerCtrl_Button>().bossSpawnFlag = false;
		
		
		GameObject.Find("GameManager").GetComponent<GameManager01>()._StageClear();
		Destroy(Instantiate(exposionEffect, 
			new Vector3(0f, 0f, 0f), Quaternion.identity), 3f);
		
		Destroy(gameObject, 0.3f);
	}
	
	IEnumerator callStageClear()
	{
		yield return new WaitForSeconds(2.0f);
		GameObject.Find("GameManager").GetComponent<GameManagerCtrl>()._StageClear();
	}
	
	/// <summary>
	/// 열리는 나사를 열리는 높이로 맞춤
	/// </summary>
	/// <param name="hatch">열리는 나사</param>
	void openHatchs(GameObject hatch)
	{
		Vector3 pos = hatch.transform.position;
		pos.z +=1.0f;
		hatch.transform.position = pos;
	}
	
	/// <summary>
	/// 닫히는 나사를 제자리 높이로 맞춤
	/// </summary>
	/// <param name="hatch">닫히는 나사</param>
	void closeHatchs(GameObject hatch)
	{
		Vector3 pos = hatch.transform.position;
		pos.z -=1.0f;
		hatch.transform.position = pos;
	}
	
	/// <summary>
	/// 몹의 총, 대포 사운드 파일 재생
	/// </summary>
	IEnumerator shootSmallCannonStart() {
		// Reads smallCannonDelay each time, so later volleys speed up as Update lowers it; the
		// chain stops once the boss is dead.
		yield return new WaitForSeconds(smallCannonDelay);
		if(!bossDead){
			SoundController.playSound(SoundController._SoundType.Mob_Bomb_1);
			smallShootTurnCnt++;
			StartCoroutine(shootSmallCannon());
			StartCoroutine(shootSmallCannonStart());
		}
	}
	
	/// <summary>
	/// 보스의 몬스터 콘트롤 Max HP 및 현재 HP 정보를 기반으로 한 보스가 플레이어에게 Target 처리됨
	/// </summary>
	/// <param name="flag">Boss 타겟팅 가능/불가능 flag</param>
	IEnumerator BossTargetPossible(bool flag){
		yield return new WaitForSeconds(10f);
		monCtrl.setTargetPossible(flag);
	}
	
	
	IEnumerator spawnAirplane() {
		yield return new WaitForSeconds(1f);
		
	}
	
	
	IEnumerator shootSmallCannon() {
		
		// Each shot schedules the next 0.3 seconds later, so a sweep of 10 shots takes about 3
		// seconds.
		yield return new WaitForSeconds(0.3f);
		
		//| 해당 트리거는 보스가 사망하지 않았을 경우에 처리된다 
		if(!bossDead){
			if (shootLeftToRight) {
				if (smallShootCnt < 10) {
					Transform firepos = fireposes[smallShootCnt];
					GameObject bomb = (GameObject)Instantiate(smallBomb, firepos.position,
			        Quaternion.Euler(new Vector3(0f, 0f, 0f)));
					bomb.GetComponent<MobBulletCtrl>().shootToPosition(targetPoses[currentPoseSet, smallShootCnt]);
					GameObject spark = (GameObject)Instantiate(sparkPrefab, firepos.position, firepos.rotation);
					smallShootCnt++;
					StartCoroutine(shootSmallCannon());
				} else {
					// Sweep back starts at index 9 and stops before index 0, so the return pass
					// fires 9 shots, not 10.
					shootLeftToRight = false;
					smallShootCnt = 9;
					if (currentPoseSet == 1) {
						currentPoseSet = 0;
					}
					else {
						currentPoseSet = 1;
					}
				}
			} else {
				if (smallShootCnt > 0) {
					Transform firepos = fireposes[smallShootCnt];
					GameObject bomb = (GameObject)Instantiate(smallBomb, firepos.position,
			        Quaternion.Euler(new Vector3(0f, 0f, 0f)));
					bomb.GetComponent<MobBulletCtrl>().shootToPosition(targetPoses[currentPoseSet, smallShootCnt]);
					GameObject spark = (GameObject)Instantiate(sparkPrefab, firepos.position, firepos.rotation);
					smallShootCnt--;
					
					StartCoroutine(shootSmallCannon());
				} else {
					shootLeftToRight = true;
					smallShootCnt = 0;
					if (currentPoseSet == 1) {
						currentPoseSet = 0;
					}
					else {
						currentPoseSet = 1;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// 큰 대포 Cover Open 코루틴 처리
	/// </summary>
	/// <returns>iTween 을 통한 열리고 있는 Cover 이펙트</returns>
	IEnumerator openBigCannonHatch() {
		// 15 s hatch wait, then 2.5 s body wait, then 2.5 s before aiming begins: the cannon
		// tracks about 20 seconds after spawn.
		yield return new WaitForSeconds(15f);
		
		StartCoroutine(openBigCannon());
		Vector3 pos = cannon_hatch.transform.position;
		pos.y += 0.2f;
		Hashtable hash2 = new Hashtable();
		hash2.Add("position", pos);
		hash2.Add("easetype", iTween.EaseType.linear);
		hash2.Add("looptype", iTween.LoopType.none);
		hash2.Add("time", 3);
		iTween.MoveTo(cannon_hatch, hash2);
	}
	
	/// <summary>
	/// 큰 대포 Open 코루틴 처리
	/// </summary>
	/// <returns>iTween 을 통한 열리고 있는 Body Open 이펙트</returns>
	IEnumerator openBigCannon() {
		yield return new WaitForSeconds(2.5f);
		Utils.Log("openBigCannon");
		
		StartCoroutine(bigCannonIsOpened());
		Vector3 pos = cannon_body.transform.position;
		pos.y -= 0.1f;
		Hashtable hash2 = new Hashtable();
		hash2.Add("position", pos);
		hash2.Add("easetype", iTween.EaseType.linear);
		hash2.Add("looptype", iTween.LoopType.none);
		hash2.Add("time", 2);
		iTween.MoveTo(cannon_body, hash2);
	}
	
	/// <summary>
	/// 큰 대포 Open 완료 코루틴 처리
	/// </summary>
	/// <returns></returns>
	IEnumerator bigCannonIsOpened() {
		yield return new WaitForSeconds(2.5f);
		bigCannonIsOpenedFlag = true;
	}
	
	/// <summary>
	/// 큰 대포 사격 트리거 코루틴 처리
	/// </summary>
	/// <returns></returns>
	IEnumerator bigCanonShoot() {
		yield return new WaitForSeconds(3.0f);
		//| 해당 트리거는 보스가 사망하지 않았을 경우에 처리된다 
		if(!bossDead){
			bigCannonLockOn = true;
			// Aim point is taken from the shadow once, so the shot lands where the player stood at
			// lock-on, not where they move to.
			lastAimPos = playerShadowTr.position;
			lastAimPos.z += 0.01f;
			GameObject aim = (GameObject)Instantiate(LockOnAim, lastAimPos, LockOnAim.transform.rotation);
			Destroy(aim, 3.1f);
			float _effectScale = 2f;
			aim.GetComponent<EffectController>().playAnimation("Target");
			aim.transform.localScale = new Vector3(aim.transform.localScale.x * _effectScale,
			                                        aim.transform.localScale.y * _effectScale,
			                                        aim.transform.localScale.z * _effectScale);
			
			Vector3 firepos = fireposBig.position;
			GameObject spark = (GameObject)Instantiate(sparkPrefabBig, firepos, Quaternion.identity);
			Utils.Log("fireposBig ="+firepos.ToString());
			Utils.Log("GameObject ="+spark.transform.position.ToString());
			Destroy(spark, 3.1f);
			
			StartCoroutine(setBigCannonLockOff(lastAimPos));
		}
	}
	
	/// <summary>
	/// 큰 대포 발사 처리
	/// </summary>
	/// <param name="pos">발사 대상 Position</param>
	IEnumerator setBigCannonLockOff(Vector3 pos)
	{
		// Matches the 3.1-second life of the lock-on marker and spark, so the shell lands as they
		// vanish.
		yield return new WaitForSeconds(3.1f);
		//| 해당 트리거는 보스가 사망하지 않았을 경우에 처리된다 
		if(!bossDead){
			
			pos.y -= 0.11f;
			pos.z -= 3.01f;
			GameObject bigBom = (GameObject)Instantiate(bigBomb, pos,
				bigBomb.transform.rotation);
			bigBom.GetComponentInChildren<BulletDmgCtrl>().razor = true;
			playerCamera.shakeCamera(CameraCtrl._SHAKE_TYPE.NORMAL, 2f);
			SoundController.playSound(SoundController._SoundType.Mob_Explosion_1);
			Destroy(bigBom, 1.0f);
			
			bigCannonLockOn = false;
			bigCannonShootCall = false;
			//| 다음 발사 쿨 타임 시작 시점을 갱신
			bigCannonFireTime = Time.time;
			if(animation.IsPlaying("BossIdleAni"))
			{
				animation["BossIdleAni"].speed = 1f;
			}
		}
	}
	float getAngle(float x1, float y1, float x2, float y2) {
		float diffX = x2 - x1;
		float diffY = y2 - y1;
		float ret = Mathf.Atan2(diffX, diffY);
		float angle = ret * 180f / Mathf.PI;
        angle = Mathf.Acos(x1*x2 + y1*y2);
		return angle;
	}
}
