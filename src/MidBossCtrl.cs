/*
 * Start finds the manager, player and camera, loads the arena points for its type and makes the
 * first leap. From then on Update runs a timer keyed on movedTime and the delay for the last point
 * reached. Each leap moves the boss along a two-node iTween path and rescales it for depth. It
 * also hides the shadow and makes the boss untargetable until shakeCamera runs on landing and
 * playIdle restores targeting. An attack coroutine is queued three seconds after every leap:
 * playAttack stages shockwave sprites and projectiles for BOSS1, and playShot fires a spread of
 * fire groups.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Drives one mid-boss: BOSS1 leaps between five arena points or onto the player and then fires
/// shockwaves, while any other type leaps between four points and breathes fire.
/// </summary>
public class MidBossCtrl : MonoBehaviour {
	
	/// <summary>
	/// Compared with "BOSS1" and "BOSS2"; any other value gets the four-point setup and first shot
	/// from Start, but no timed leaps in Update.
	/// </summary>
	public string 		type				= string.Empty;
	
	/// <summary>
	/// Overwritten in Start, so points assigned in the Inspector are replaced by scene lookups by
	/// name.
	/// </summary>
	public Transform[] 	movePoint;
	
	/// <summary>
	/// Update reads its hp every frame, and every leap, landing and attack goes through it, so it
	/// has to be assigned before the first frame.
	/// </summary>
	public MonsterCtrlSt2	mobCtrl;
	
	/// <summary>
	/// Indexed by lastMovePointNum, which reaches 5 after jumpToPlayer, so this array needs six
	/// entries for BOSS1's five points.
	/// </summary>
	private float[] moveDelay 				= new float[] {8f, 8f, 8f, 8f, 8f, 8f};
	/// <summary>
	/// BOSS2's delays between leaps, indexed by the point it last reached (0 to 3).
	/// </summary>
	private float[] moveDelay2 				= new float[] {6f, 6f, 6f, 6f};
	/// <summary>
	/// Time of the last leap. With a leap at 10 s and an 8 s delay, Update leaps again just after
	/// 18 s.
	/// </summary>
	private float movedTime					= 0f;
	
	/// <summary>
	/// Index of the point the boss last leapt to, or 5 after a player leap; jumpToOtherPoint never
	/// picks the same index twice in a row.
	/// </summary>
	private int lastMovePointNum 			= 0;
	
	/// <summary>
	/// Scale applied at each BOSS1 point; a smaller value makes the boss look farther away. Indices
	/// 0 to 4 match movePoint, and the player leap uses 1.0 instead.
	/// </summary>
	private float[] scaleOfPoint 			= new float[] {0.9f, 0.9f, 0.8f, 0.8f, 0.5f};
	/// <summary>
	/// Per-point scale for the four non-BOSS1 points, indexed like movePoint.
	/// </summary>
	private float[] scaleOfPoint2 			= new float[] {0.5f, 0.6f, 0.7f, 0.8f};
	
	private iTween.EaseType easeType 				= iTween.EaseType.linear;
	
	/// <summary>
	/// Cached in Start; shakeCamera looks it up again if it is null.
	/// </summary>
	private CameraCtrl playerCamera 		= null;
	private Transform player				= null;
	
	/// <summary>
	/// Set once hp drops below 1 and never cleared; the idle, shot and breath coroutines read it so
	/// a dead boss stops acting.
	/// </summary>
	private bool bossDead 					= false;
	
	// ATTACK1
	public Transform  firePos1		= null;
	/// <summary>
	/// firePos2 and firePos3 are the origins of the two BOSS1 shockwave projectiles, and firePos1
	/// is the origin of the breath volley.
	/// </summary>
	public Transform  firePos2		= null;
	public Transform  firePos3		= null;
	public GameObject breathPrefab		= null;
	
	public GameObject shockPrefab 		= null;
	/// <summary>
	/// Sprites staged by playAttack: 0 shows at once, 1 and 3 appear 0.8 s after their projectiles
	/// are queued, and 2 replaces 0 at 1.27 s; at least four entries are needed.
	/// </summary>
	public GameObject[] shockOBJ		= null;
	
	private GameManager01 gameMgr;
	
	private bool deathHandled				= false;
	
	void Start () {
		// All three objects are found by name, so the scene must contain GameManager, Player and
		// PlayerMainCamera.
		gameMgr 	= GameObject.Find("GameManager").GetComponent<GameManager01>();
		player		= GameObject.Find("Player").transform;
		playerCamera= GameObject.Find("PlayerMainCamera").GetComponent<CameraCtrl>();
		
		// BOSS1 gets five points and the other four, and jumpToOtherPoint relies on that length
		// when it picks an index.
		if(type == "BOSS1") {
			movePoint		= new Transform[5];
			movePoint[0] 	= GameObject.Find("Point_MidBoss_1").transform;
			movePoint[1] 	= GameObject.Find("Point_MidBoss_2").transform;
			movePoint[2] 	= GameObject.Find("Point_MidBoss_3").transform;
			movePoint[3] 	= GameObject.Find("Point_MidBoss_4").transform;
			movePoint[4] 	= GameObject.Find("Point_MidBoss_5").transform;
		} else {
			movePoint		= new Transform[4];
			movePoint[0] 	= GameObject.Find("Point_MidBoss_6").transform;
			movePoint[1] 	= GameObject.Find("Point_MidBoss_7").transform;
			movePoint[2] 	= GameObject.Find("Point_MidBoss_8").transform;
			movePoint[3] 	= GameObject.Find("Point_MidBoss_9").transform;
		}
		// Called only after movePoint is filled, because spawnBoss leaps to movePoint[0].
		spawnBoss();
	}

	void Update () {
		// Checked first so the death branch below runs on the same frame hp runs out; targeting is
		// switched off again every frame afterwards.
		if(mobCtrl.hp < 1) {
			bossDead = true;
			mobCtrl.setTargetPossible(false);
		}
		
		if(!bossDead) {
			if(type == "BOSS1") {
				// Right after a player leap this reads moveDelay[5], so the boss stays 8 s by the
				// player before leaping back to a random point.
				if(Time.time > movedTime + moveDelay[lastMovePointNum]) {
					movedTime	= Time.time;
					// After a landing on the fifth point the boss leaps onto the player, which
					// sets 5.
					if(lastMovePointNum == 4) {
						jumpToPlayer();
					} else {
						jumpToOtherPoint();
					}
					// The attack starts 3 s after the leap begins, about 1 s after the 2 s flight
					// (0.15 s delay plus 1.85 s) lands.
					StartCoroutine(playAttack(3f));
				}
			} else if(type == "BOSS2") {
				Utils.Log("BOSS2 lastMovePointNum="+lastMovePointNum);
				if(Time.time > movedTime + moveDelay2[lastMovePointNum]) {
					movedTime	= Time.time;
					jumpToOtherPoint();
					StartCoroutine(playShot(3f));
				}
			}
		} else {
			// deathHandled makes the death handling run once. The first mid-boss to die only sets
			// midbossDead, and the second one clears the stage.
			if(!deathHandled) {
				if(!gameMgr.midbossDead) {
					gameMgr.midbossDead = true;
				} else {
					gameMgr._StageClear();
				}
				Destroy(gameObject, 1f);
				deathHandled = true;
			}
		}
	}

	/// <summary>
	/// Resets movedTime so the first regular leap waits a full delay, then makes a 2 s leap with no
	/// start delay to movePoint[0], scales to the first entry of the type's table and queues the
	/// first attack.
	/// </summary>
	private void spawnBoss() {
		movedTime	= Time.time;
		Vector3[] pathNode = new Vector3[2];
		pathNode[0] = getPathPoint(transform.position, movePoint[0].position);
		pathNode[1] = movePoint[0].position;
		
		iTween.MoveTo(gameObject, iTween.Hash( "path", pathNode, "time", 2.0f, "easetype", easeType, "oncomplete", "shakeCamera"));
		
		if(type == "BOSS1") {
			Hashtable param1 = new Hashtable();
			param1.Add("scale", new Vector3(scaleOfPoint[0], scaleOfPoint[0], scaleOfPoint[0]));
			param1.Add("time", 2.0f);
			iTween.ScaleTo(gameObject, param1);
			
			StartCoroutine(playAttack(3f));
		} else {
			Hashtable param1 = new Hashtable();
			param1.Add("scale", new Vector3(scaleOfPoint2[0], scaleOfPoint2[0], scaleOfPoint2[0]));
			param1.Add("time", 2.0f);
			iTween.ScaleTo(gameObject, param1);
			
			StartCoroutine(playShot(3f));
		}
	}
	
	private void jumpToOtherPoint() {
		// The boss can't be targeted from takeoff until playIdle runs 0.5 s after landing.
		mobCtrl.setTargetPossible(false);
		
		// Integer Random.Range excludes the upper bound, so ranum runs from 0 to movePoint.Length
		// - 1. The loop rerolls until the result differs from the last point, which needs at least
		// two points to end. After a player leap lastMovePointNum is 5, so the first roll is
		// always taken.
		int ranum = Random.Range(0, movePoint.Length);
		while(lastMovePointNum == ranum) {
			ranum = Random.Range(0, movePoint.Length);
		}
		lastMovePointNum = ranum;
		Utils.Log(ranum+"");
		
		Vector3[] pathNode = new Vector3[2];
		pathNode[0] = getPathPoint(transform.position, movePoint[ranum].position);
		pathNode[1] = movePoint[ranum].position;
		
		// The 0.15 s delay matches disableShadow, and the boss lands 2 s after the call, when
		// shakeCamera runs.
		iTween.MoveTo(gameObject, iTween.Hash( "path", pathNode, "time", 1.85f, "easetype", easeType, "delay", 0.15f, "oncomplete", "shakeCamera"));
		
		Hashtable param = new Hashtable();
		if(type == "BOSS1") {
			param.Add("scale", new Vector3(scaleOfPoint[ranum], scaleOfPoint[ranum], scaleOfPoint[ranum]));
		} else {
			param.Add("scale", new Vector3(scaleOfPoint2[ranum], scaleOfPoint2[ranum], scaleOfPoint2[ranum]));
		}
		
		// Scaling starts 1 s in and runs 1.7 s, so it ends at 2.7 s, after the landing.
		param.Add("delay", 1.0f);
		param.Add("time", 1.7f);
		iTween.ScaleTo(gameObject, param);
		
		StartCoroutine(disableShadow());
		
		mobCtrl.playMidBossJump();
	}
	
	private void jumpToPlayer() {
		mobCtrl.setTargetPossible(false);
		
		// 5 is one past BOSS1's last point, so the next check uses moveDelay[5] and the following
		// jumpToOtherPoint can choose any of the five points.
		lastMovePointNum = 5;
		player = GameObject.Find("Player").transform;
		
		Vector3[] pathNode = new Vector3[2];
		pathNode[0] = getPathPoint(transform.position, player.position);
		Vector3 landPos = player.position;
		// The target is 0.5 above and 2.6 along z from where the player stands at takeoff; later
		// player movement doesn't change it.
		landPos.y += 0.5f;
		landPos.z += 2.6f;
		pathNode[1] = landPos;
		
		iTween.MoveTo(gameObject, iTween.Hash( "path", pathNode, "time", 1.85f, "easetype", easeType, "delay", 0.15f, "oncomplete", "shakeCamera"));
		
		Hashtable param = new Hashtable();
		// Full size, larger than any entry in scaleOfPoint, so the boss looks nearest here.
		param.Add("scale", new Vector3(1.0f, 1.0f, 1.0f));
		
		param.Add("delay", 1.0f);
		param.Add("time", 1.7f);
		iTween.ScaleTo(gameObject, param);
		
		StartCoroutine(disableShadow());
		
		mobCtrl.playMidBossJump();
	}
	
	/// <summary>
	/// Returns the midpoint raised by 5 as the top of the leap arc; from (0,0,0) to (4,0,2) it
	/// gives (2,5,1).
	/// </summary>
	private Vector3 getPathPoint(Vector3 fromP, Vector3 toP) {
		Vector3 center = (fromP+toP) / 2;
		center.y += 5.0f;
		return center;
	}
	
	/// <summary>
	/// Named as the oncomplete callback of each leap's MoveTo: shakes the camera for 0.3 s, shows
	/// the shadow hidden at takeoff and schedules playIdle.
	/// </summary>
	private void shakeCamera() {
		if(playerCamera == null) {
			playerCamera = GameObject.Find("PlayerMainCamera").GetComponent<CameraCtrl>();
		}
		playerCamera.shakeCamera(CameraCtrl._SHAKE_TYPE.NORMAL,0.3f);
		mobCtrl.monsterShadow.SetActive(true);
		StartCoroutine(playIdle(0.5f));
	}

	/// <summary>
	/// Restores targeting and the idle animation after the delay, unless the boss died in the
	/// meantime.
	/// </summary>
	private IEnumerator playIdle(float delay) {
		yield return new WaitForSeconds(delay);
		if(!bossDead) {
			mobCtrl.setTargetPossible(true);
			mobCtrl.playMidBossIdle();
		}
	}

	/// <summary>
	/// Timeline from the end of the 3 s wait: shockOBJ[0] at 0 and the first projectile from
	/// firePos2 at about 0.015 s. shockOBJ[1] appears at about 0.8 s, and 2 replaces 0 at 1.27 s.
	/// The second projectile from firePos3 follows at about 1.27 s and shockOBJ[3] at about 2.06 s.
	/// At 3 s sprites 2 and 3 are hidden and playIdle runs.
	/// </summary>
	private IEnumerator playAttack(float delay) {
		yield return new WaitForSeconds(delay);
		if(!bossDead) {
			// Looked up again so shakeCamera(float) reads the player's current position.
			player = GameObject.Find("Player").transform;
			mobCtrl.playMidBossAttack(1);
			StartCoroutine(playIdle(3f));
			
			StartCoroutine(shakeCamera(0.005f));
			shockOBJ[0].SetActive(true);
			shockOBJ[0].GetComponent<tk2dAnimatedSprite>().Play();
			
			StartCoroutine(shakeFireChange());
			
			StartCoroutine(shakeCamera(1.26f));
			StartCoroutine(shakeFireEnd());
					
		}
	}

	/// <summary>
	/// Plays attack animation 2 and launches the breath volley 1.2 s later; playIdle follows at 3.2
	/// s.
	/// </summary>
	private IEnumerator playShot(float delay) {
		yield return new WaitForSeconds(delay);
		
		if(!bossDead) {
			mobCtrl.playMidBossAttack(2);
			player = GameObject.Find("Player").transform;
			Vector3 targetPos	= new Vector3(firePos1.position.x, player.position.y, player.position.z);
			StartCoroutine(breathShot(firePos1.position ,targetPos, 1.2f));
			StartCoroutine(playIdle(3.2f));
		}
	}

	/// <summary>
	/// The delay value selects the shot: 0.005 fires from firePos2 with shockOBJ[1], 1.26 fires
	/// from firePos3 with shockOBJ[3], and any other value only waits. The comparison is exact, so
	/// callers must pass exactly these literals.
	/// </summary>
	private IEnumerator shakeCamera(float delay) {
		yield return new WaitForSeconds(delay);
		
		if(delay == 0.005f)
		{
			Vector3 targetPos	= new Vector3(firePos2.position.x, player.position.y, player.position.z);
			StartCoroutine(shockWaveAni(shockOBJ[1]));
			StartCoroutine(shockWaveShot(firePos2.position ,targetPos, 0.010f));
			
		}
		else if(delay == 1.26f)
		{
			Vector3 targetPos	= new Vector3(firePos3.position.x, player.position.y, player.position.z);
			StartCoroutine(shockWaveAni(shockOBJ[3]));
			StartCoroutine(shockWaveShot(firePos3.position ,targetPos, 0.010f));
		}
	}
	
	private IEnumerator shakeFireChange()
	{
		yield return new WaitForSeconds(1.27f);
		
		shockOBJ[0].SetActive(false);
		
		shockOBJ[2].SetActive(true);
		shockOBJ[2].GetComponent<tk2dAnimatedSprite>().Play();
	}
	
	private IEnumerator shakeFireEnd()
	{
		yield return new WaitForSeconds(3f);
		
		shockOBJ[3].SetActive(false);
		shockOBJ[2].SetActive(false);
	}
	
	/// <summary>
	/// Hides the shadow when the 0.15 s move delay ends, as the boss leaves the ground; shakeCamera
	/// shows it again on landing.
	/// </summary>
	private IEnumerator disableShadow() {
		yield return new WaitForSeconds(0.15f);
		mobCtrl.monsterShadow.SetActive(false);
	}

	private IEnumerator shockWaveAni(GameObject shock){
		
		yield return new WaitForSeconds(0.8f);
		
		shock.SetActive(true);
		shock.GetComponent<tk2dAnimatedSprite>().Play();
	}
	
	/// <summary>
	/// Spawns the projectile at firePos only; MidBossShockCtrl aims itself at the player.
	/// </summary>
	private IEnumerator shockWaveShot(Vector3 firePos, Vector3 targetPos, float delay){
		
		yield return new WaitForSeconds(delay);
		
		if(!bossDead) {
			Instantiate(shockPrefab, firePos, Quaternion.identity);
		}
	}
	
	private IEnumerator breathShot(Vector3 firePos, Vector3 targetPos, float delay) {
		
		yield return new WaitForSeconds(delay);
		
		if(!bossDead) {
			GameObject clone1 = (GameObject)Instantiate(breathPrefab, firePos, Quaternion.identity);
			GameObject clone2 = (GameObject)Instantiate(breathPrefab, firePos, Quaternion.identity);
			GameObject clone3 = (GameObject)Instantiate(breathPrefab, firePos, Quaternion.identity);
			GameObject clone4 = (GameObject)Instantiate(breathPrefab, firePos, Quaternion.identity);
			
			// 벡터 이동값 조정
			clone1.GetComponent<MidBossFireGroupCtrl>().startrotation 	= 15f;
			clone1.GetComponent<MidBossFireGroupCtrl>().startpostion 	= 0.2f;
			
			clone2.GetComponent<MidBossFireGroupCtrl>().startrotation 	= -15f;
			clone2.GetComponent<MidBossFireGroupCtrl>().startpostion 	= -0.2f;
			
			clone3.GetComponent<MidBossFireGroupCtrl>().startrotation 	= 25f;
			clone3.GetComponent<MidBossFireGroupCtrl>().startpostion 	= 0.6f;
			
			clone4.GetComponent<MidBossFireGroupCtrl>().startrotation 	= -25f;
			clone4.GetComponent<MidBossFireGroupCtrl>().startpostion 	= -0.6f;
		}
	}
}
