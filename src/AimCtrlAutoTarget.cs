/*
 * Moves the aim reticle toward a monster each frame and, when a bullet collides with it, rolls
 * damage and applies it to the monster hit by a set of forward raycasts. Update runs in one of two
 * modes. With autoTargetOn it follows the target of the NotAutoTargetting component on aimCamera.
 * Otherwise it keeps its own target, picks the nearest live, targetable MONSTER through
 * getNearestTaggedObject2, and drops that target once it leaves the viewport horizontally.
 * OnCollisionEnter stores the rolled damage in bulletDmg for hitMonster to read, and hitMonster
 * clears target when the monster dies so that Update searches again.
 */
using UnityEngine;

public class AimCtrlAutoTarget : MonoBehaviour {

	private const float _CONST_UPDATE_TIME = 0.05f;
	
	/// <summary>
	/// Upper bound of the random roll compared with Constants.bulletCriticalRate, so that rate is
	/// read as a fraction of 1.
	/// </summary>
	private const float _RATE_100_MAX = 1.0f;
	
	/// <summary>
	/// Origin and direction of the central raycast, and the spawn point for every hit effect.
	/// </summary>
	public Transform aimPos;
	/// <summary>
	/// Fallback ray origins tried in order 0 to 3 when the central ray misses; needs at least four
	/// entries, since those indices are read whenever the earlier rays miss.
	/// </summary>
	public Transform[] rayPos;
	
	public GameObject sparkPrefab;
	public GameObject rynScarPrefab;
	
	/// <summary>
	/// Set in Start to the starting z minus 3, and kept as the reticle's z while it chases a
	/// target.
	/// </summary>
	private float dZ;					// 에임 위치 Z
	
	[HideInInspector]
	public bool isFire = true;			// 에임 발사 여부
	[HideInInspector]
	public float[] nonFireTime = new float[2];			// 에임 미발사 FOLLOW 타입 이동 시간
	[HideInInspector]
	public float[] nonFireLimitTime = new float[2];		// 에임 미발사 FOLLOW 타입 이동 시간 한계
	
	[HideInInspector]
	public int[][] firePattern = new int[][]{new int[]{2,2,2},new int[]{2,3,4},new int[]{1,1,1},new int[]{5,5,5}
						};	// 에임 발사 패턴 - 몬스터 패턴 연계
	
	[HideInInspector]
	public int[][] burningFirePattern = new int[][]{new int[]{4,4,4},new int[]{2,2,4},new int[]{1,1,1},new int[]{1,1,1},
						};	// 버닝효과 애임 발사 패턴 - 몬스터 패턴 연계

	/// <summary>
	/// Holds the isDie flag of the last monster examined by a nearest-target scan, which is not
	/// necessarily the chosen one; getTargetIsDie returns it.
	/// </summary>
	bool isDie;
	
	public GameObject aimCamera;
	/// <summary>
	/// Taken from aimCamera in Start; its mTarget position drives the reticle in auto-target mode.
	/// </summary>
	private NotAutoTargetting aimUnautotargetCtrl;

	[HideInInspector]
	public int monsterCnt;
	[HideInInspector]
	public bool targetOn;
	[HideInInspector]
	public bool autoTargetOn;
	[HideInInspector]
	public bool burningOn;
	
	/// <summary>
	/// Remembers which burning scale was last requested, so each iTween.ScaleTo starts once per
	/// change of burningOn rather than every frame.
	/// </summary>
	private bool colorChangeFlag;
	private Color originColor;
	
	[HideInInspector]
	public bool isTargeted;
	[HideInInspector]
	public int fireCount;		// 에임 발사 카운트
	[HideInInspector]
	public float reloadTime;	// 에임 재장전 시간
	[HideInInspector]
	public int patternStep;		// 에임 현재 패턴
	
	public PlayerCtrl_Button playerController;
	
	public GameObject effectActiveSkillHit;
	
	/// <summary>
	/// aimCamera must carry a NotAutoTargetting component, since auto-target mode reads mTarget
	/// through it.
	/// </summary>
	void Start () {
		
		aimUnautotargetCtrl = aimCamera.GetComponent<NotAutoTargetting>();
		
		dZ = transform.position.z;
		// Example: a reticle starting at z = 10 follows targets at z = 7.
		dZ = dZ - 3;
		
		burningOn = false;
	}
	
	/// <summary>
	/// Seconds since the current chase began; doubled as the Slerp fraction, so the reticle reaches
	/// the target after about half a second. It is reset to 0 when there is nothing to follow.
	/// </summary>
	private float searchTime = 0f;
	
	GameObject preTarget;
	GameObject target;
	/// <summary>
	/// MONSTER list cached for the manual path; the auto-target path uses a local of the same name.
	/// </summary>
	GameObject[] taggedGameObjects;
	
	void Update() { 
		
		// Auto-target mode follows whatever NotAutoTargetting has chosen.
		if(autoTargetOn) {
			
			GameObject[] taggedGameObjects = GameObject.FindGameObjectsWithTag("MONSTER");
			monsterCnt = taggedGameObjects.Length;
			
			Vector3 pos = aimUnautotargetCtrl.mTarget.transform.position;
			
			// A zero position counts as no target: the chase timer resets and the reticle stays
			// where it is.
			if(pos != Vector3.zero) {
				searchTime += Time.deltaTime;
				// Only x and y follow the target; z stays at dZ.
				transform.position = Vector3.Slerp(transform.position, new Vector3(pos.x, pos.y, dZ), (searchTime) * 2.0f);
				
				isTargeted = true;
			}
			else {
				searchTime = 0f;
			}
		}
		else {
			// Manual mode keeps its own target and only searches again when that target is missing
			// or off screen.
			taggedGameObjects = GameObject.FindGameObjectsWithTag("MONSTER");
			
			// Without a target, firing is switched off and the nearest candidate is searched; the
			// search sets isFire back to true only if it finds one.
			if(target == null) {
				isFire = false;
				
				target = getNearestTaggedObject2(taggedGameObjects, preTarget);
				
			} else {
				
				// Viewport x runs from 0 to 1 across the screen; a target beyond either side is
				// replaced, and vertical position is not checked.
				Vector3 scrPos = aimCamera.camera.WorldToViewportPoint(target.transform.position);
				
				if(scrPos.x < 0f || scrPos.x > 1f) {
					isFire = false;
					target = getNearestTaggedObject2(taggedGameObjects, preTarget);
				}
			}
			
			monsterCnt = taggedGameObjects.Length;
			
			if(target != null) {
				
				searchTime += Time.deltaTime;
				transform.position = Vector3.Slerp(transform.position, new Vector3(target.transform.position.x, target.transform.position.y, dZ), (searchTime) * 2.0f);
				
				// preTarget remembers this target for the next search.
				preTarget = target;
				isTargeted = true;
			} else {
				searchTime = 0f;
			}
		}
		
		
		// Burning grows the reticle to 1.3 on every axis over 1 second; when burning ends, x and y
		// stay at 1.3 and z returns to 1 over 0.4 seconds.
		if(burningOn && !colorChangeFlag) {
			colorChangeFlag = true;
			
			iTween.ScaleTo(this.gameObject, iTween.Hash("scale", new Vector3(1.3f,1.3f,1.3f), "time", 1f));
				
		} else if(!burningOn && colorChangeFlag) {
			colorChangeFlag = false;
			
			iTween.ScaleTo(this.gameObject,iTween.Hash("scale", new Vector3(1.3f,1.3f,1f), "time", 0.4f));
		}
	} 
	
	/// <summary>
	/// Only BULLET and ACTIVE_SKILL_BULLET collisions count; any other collider is ignored and left
	/// alive.
	/// </summary>
	void OnCollisionEnter(Collision coll) {
		bool isCritical = false;
		bool isActiveSkill = false;
		
		if((coll.gameObject.tag == "BULLET")	|| 
			(coll.gameObject.tag == "ACTIVE_SKILL_BULLET")) {
			
			// Example: with bulletCriticalRate 0.2, a roll of 0.15 takes damage from the critical
			// range, and a roll of 0.5 takes it from the normal range.
			if(UnityEngine.Random.Range(0f,_RATE_100_MAX) < Constants.bulletCriticalRate) {
				bulletDmg = UnityEngine.Random.Range(Constants.bulletCriticalDmgMin, Constants.bulletCriticalDmgMax);
				isCritical = true;
			} else {
				bulletDmg = UnityEngine.Random.Range(Constants.bulletDmgMin, Constants.bulletDmgMax);
				isCritical = false;
			}
			
			// Fever quadruples damage, but only for the CHARACTER_TYPE_MAX character.
			if(Constants.feverFlag && (Constants.selectedCharacterType == WildShotConstController._CharacterType.CHARACTER_TYPE_MAX)) {
				bulletDmg *= 4;
			}

			if(coll.gameObject.tag == "ACTIVE_SKILL_BULLET") {
				isActiveSkill = true;
				
				ConstItem ITEM = null;
				switch(Constants.selectedCharacterType) {
					case WildShotConstController._CharacterType.CHARACTER_TYPE_ROSY:
						ITEM = WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item, 376);
						break;
					
					case WildShotConstController._CharacterType.CHARACTER_TYPE_RYN:
						ITEM = WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item, 377);
						break;
					
					case WildShotConstController._CharacterType.CHARACTER_TYPE_RINA:
						ITEM = WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item, 378);
						break;
					
					case WildShotConstController._CharacterType.CHARACTER_TYPE_MAX:
						ITEM = WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item, 379);
						break;
				} 
				
				// Active-skill damage is scaled by the selected character's item Value2 divided by
				// 1000; for example, Value2 1500 turns 20 damage into 30.
				bulletDmg *= (ITEM.Value2/1000f);

			}
			
			// Rays of up to 10 units are cast from aimPos first, then from rayPos[0] to rayPos[3].
			// Only the first ray that hits anything is used, and that object goes to hitMonster,
			// which ignores anything that is not a monster.
			RaycastHit hit;
			
			// 중앙 레이
			if (Physics.Raycast(aimPos.position,aimPos.forward ,out hit, 10)) {
				currentHitingMob = hit.collider.gameObject;
				hitMonster(currentHitingMob, isCritical, isActiveSkill);
			}  
			else if (Physics.Raycast(rayPos[0].position,rayPos[0].forward ,out hit, 10)) {
				currentHitingMob = hit.collider.gameObject;
				hitMonster(currentHitingMob, isCritical, isActiveSkill);
			}  
			else if (Physics.Raycast(rayPos[1].position,rayPos[1].forward ,out hit, 10)) {
				currentHitingMob = hit.collider.gameObject;
				hitMonster(currentHitingMob, isCritical, isActiveSkill);
			}  
			else if (Physics.Raycast(rayPos[2].position,rayPos[2].forward ,out hit, 10)) {
				currentHitingMob = hit.collider.gameObject;
				hitMonster(currentHitingMob, isCritical, isActiveSkill);
			}  
			else if (Physics.Raycast(rayPos[3].position,rayPos[3].forward ,out hit, 10)) {
				currentHitingMob = hit.collider.gameObject;
				hitMonster(currentHitingMob, isCritical, isActiveSkill);
			}
			
			// A RynSwordScar hit shows the scar prefab at one of 12 rotations 30 degrees apart (0
			// to 330). FeverBuletPrefab shows it at the aim rotation, and any other bullet gets a
			// per-character effect.
			if(coll.gameObject.name.StartsWith("RynSwordScar")) {
				Vector3 v = new Vector3(0,0,0);
				v.z = 30 * UnityEngine.Random.Range(0,12);
				
				Destroy(Instantiate(rynScarPrefab, aimPos.position, Quaternion.Euler(v)), 0.5f);
			}
			else if(coll.gameObject.name.StartsWith("FeverBuletPrefab")) {
				Utils.Log("FeverBuletPrefab !!!!!!!!!!!!!!!!!!!!!!!");
				Destroy(Instantiate(rynScarPrefab, aimPos.position, aimPos.rotation), 0.5f);
			}
			else {
				// Width of the random offset for MAX effects: x and y each shift by between -0.05
				// and 0.05.
				float range = 0.1f;
				switch(Constants.selectedCharacterType) {
					case WildShotConstController._CharacterType.CHARACTER_TYPE_ROSY:
						Destroy(Instantiate(sparkPrefab, aimPos.position, aimPos.rotation), 0.3f);
						break;
					
					case WildShotConstController._CharacterType.CHARACTER_TYPE_RYN:
						Destroy(Instantiate(sparkPrefab, aimPos.position, aimPos.rotation), 0.3f);
						break;
					
					case WildShotConstController._CharacterType.CHARACTER_TYPE_RINA:
						// Rina's plain bullets play seffect02 only when burning is off. They
						// detach their dust so it is destroyed 0.3 seconds later instead of
						// together with the bullet.
						if(coll.gameObject.tag == "BULLET" && !burningOn) {
							playerController.playEffect(PlayerCtrl_Button._EffectType.BASIC, "seffect02", aimPos.position, aimPos.rotation, 0.004f);
							
							// remove dust
							if(coll.gameObject.GetComponent<BulletController>().myDust != null) {
								coll.gameObject.GetComponent<BulletController>().myDust.parent = null;
								Destroy(coll.gameObject.GetComponent<BulletController>().myDust.gameObject, 0.3f);
							}
						}
						break;
					
					case WildShotConstController._CharacterType.CHARACTER_TYPE_MAX:
						if(coll.gameObject.tag == "ACTIVE_SKILL_BULLET") {
							GameObject effect = (GameObject)Instantiate(effectActiveSkillHit, aimPos.position + new Vector3(UnityEngine.Random.Range(0,range) - range/2, UnityEngine.Random.Range(0,range) - range/2, 0), aimPos.rotation);
							effect.transform.localScale = new Vector3(effect.transform.localScale.x * 0.5f, effect.transform.localScale.y * 0.5f, effect.transform.localScale.z * 0.5f);
							Destroy (effect, 1f);
						} else {
							// Random.Range(2,4) on ints picks 2 or 3, so the effect name is
							// MaxEffect02 or MaxEffect03.
							playerController.playEffect(PlayerCtrl_Button._EffectType.ADDITIVE, "MaxEffect0" + UnityEngine.Random.Range(2,4), aimPos.position + new Vector3(UnityEngine.Random.Range(0,range) - range/2, UnityEngine.Random.Range(0,range) - range/2, 0), aimPos.rotation, 0.004f);
						}
						break;
				}
			}
			// The bullet is destroyed after every counted collision, whether or not a ray found a
			// monster.
			Destroy(coll.gameObject);
			
			if(isActiveSkill) {
				aimCamera.GetComponent<CameraCtrl>().shakeCamera(CameraCtrl._SHAKE_TYPE.EASY, 0.5f);
			}
		}
	}
	
	/// <summary>
	/// Passes bulletDmg, truncated to int, to the boss controller or to the stage-specific monster
	/// controller. The controller is chosen by stage name prefix, so on stages other than scStage01
	/// and scStage02 only the boss takes damage.
	/// </summary>
	void hitMonster(GameObject mob, bool isCritical, bool isActiveSkill) {
		if(mob.tag == "MONSTER") {
			if(mob.name == "BossCollider") {
				mob.GetComponentInChildren<BossCollCtrl>().HitMonster((int)bulletDmg, isCritical, isActiveSkill);
			} else {
				if(Constants.SELECTED_STAGE_NAME.StartsWith("scStage01")) {
					mob.GetComponentInChildren<MonsterCtrl>().HitMonster((int)bulletDmg, isCritical, isActiveSkill);
					// A monster killed by this hit is retagged Untagged, so later
					// FindGameObjectsWithTag calls skip it, and target is cleared so Update
					// searches again.
					if(mob.GetComponentInChildren<MonsterCtrl>().isDie) {
						isTargeted = false;
						target = null;
						mob.tag = "Untagged";
					}
				} else if(Constants.SELECTED_STAGE_NAME.StartsWith("scStage02")) {
					mob.GetComponentInChildren<MonsterCtrlSt2>().HitMonster((int)bulletDmg, isCritical, isActiveSkill);
					if(mob.GetComponentInChildren<MonsterCtrlSt2>().isDie) {
						isTargeted = false;
						target = null;
						mob.tag = "Untagged";
					}
				}
			}
		}
	}
	
	
	/// <summary>
	/// Runs the same nearest live, targetable scan as getNearestTaggedObject2 but returns a
	/// Transform, falling back to this object's own transform when nothing qualifies.
	/// </summary>
	Transform getNearestTaggedObject(GameObject[] taggedGameObjects) {
		float minDist = Mathf.Infinity;
		Transform nearestSoFar = transform;
		
		foreach (GameObject taggedGameObject in taggedGameObjects) {
			
			if(Constants.SELECTED_STAGE_NAME.StartsWith("scStage01")) {
				
				MonsterCtrl monCtrl = null;
				if(taggedGameObject.name == "BossCollider") {
					monCtrl = taggedGameObject.GetComponent<BossCollCtrl>().getMonsterCtrl();
				} else {
					monCtrl = taggedGameObject.GetComponentInChildren<MonsterCtrl>();
				}
				
				if(monCtrl != null) {
					
					bool isAppear = monCtrl.isTargetPossible();
					
					Vector3 taggedObjectPosition = taggedGameObject.transform.position;
					// Squared distance is enough to order candidates and avoids a square root.
					float taggedObjectDistance = (taggedObjectPosition - transform.position).sqrMagnitude;
					
					isDie = monCtrl.isDie;
					
					if(!isDie && taggedObjectDistance < minDist && isAppear) { 
						targetOn = true;	
						nearestSoFar = taggedGameObject.transform;
						minDist = taggedObjectDistance;
						isDie = monCtrl.isDie;
					} else { 
						targetOn = false;
					}
				}
				
			} else if(Constants.SELECTED_STAGE_NAME.StartsWith("scStage02")) {
				
				MonsterCtrlSt2 monCtrl = null;
				if(taggedGameObject.name == "BossCollider") {
					monCtrl = taggedGameObject.GetComponentInChildren<MonsterCtrlSt2>();
				} else {
					monCtrl = taggedGameObject.GetComponentInChildren<MonsterCtrlSt2>();
				}
				
				if(monCtrl != null) {
					
					bool isAppear = monCtrl.isTargetPossible();
					
					Vector3 taggedObjectPosition = taggedGameObject.transform.position;
					float taggedObjectDistance = (taggedObjectPosition - transform.position).sqrMagnitude;
					
					isDie = monCtrl.isDie;
					
					if(!isDie && taggedObjectDistance < minDist && isAppear) { 
						targetOn = true;	
						nearestSoFar = taggedGameObject.transform;
						minDist = taggedObjectDistance;
						isDie = monCtrl.isDie;
					} else { 
						targetOn = false;
					}
				}
				
			}
		}

		return nearestSoFar;
	}
	
	public GameObject currentHitingMob;
	float bulletDmg;
	
	
	/// <summary>
	/// Returns preTarget when isFire is true and that monster is still alive. Otherwise it scans
	/// for the nearest live monster whose isTargetPossible is true, setting isFire to true when one
	/// is found, or returns null when none is.
	/// </summary>
	GameObject getNearestTaggedObject2(GameObject[] taggedGameObjects, GameObject preTarget) {
		float minDist = Mathf.Infinity;
		GameObject target = null;
		Vector3 screenPosition = Vector3.zero;

		if(preTarget != null && isFire) {
			if(Constants.SELECTED_STAGE_NAME.StartsWith("scStage01")) {

				MonsterCtrl monCtrl = null;
				if(preTarget.name == "BossCollider") {
					monCtrl = preTarget.GetComponent<BossCollCtrl>().getMonsterCtrl();
				} else {
					monCtrl = preTarget.GetComponentInChildren<MonsterCtrl>();
				}	
				
				if(!monCtrl.isDie) 
					return preTarget;
					
			} else if(Constants.SELECTED_STAGE_NAME.StartsWith("scStage02")) {
						
				MonsterCtrlSt2 monCtrl = null;
				if(preTarget.name == "BossCollider") {
					monCtrl = preTarget.GetComponentInChildren<MonsterCtrlSt2>();
				} else {
					monCtrl = preTarget.GetComponentInChildren<MonsterCtrlSt2>();
				}
				
				if(!monCtrl.isDie) 
					return preTarget;
						
			}
		} 	

		foreach (GameObject taggedGameObject in taggedGameObjects) {
			
			if(Constants.SELECTED_STAGE_NAME.StartsWith("scStage01")) {
				
				MonsterCtrl monCtrl = null;
				if(taggedGameObject.name == "BossCollider") {
					monCtrl = taggedGameObject.GetComponent<BossCollCtrl>().getMonsterCtrl();
				} else {
					monCtrl = taggedGameObject.GetComponentInChildren<MonsterCtrl>();
				}
				
				
				if(monCtrl != null) {
					// On stage number 4 only, stage-one monsters whose screen x lies outside 0 to
					// 1280 pixels are skipped before any other check.
					if(Constants.stageNumber == 4) {
						screenPosition = aimCamera.camera.WorldToScreenPoint(taggedGameObject.transform.position);
						
						if(screenPosition.x < 0f	|| screenPosition.x > 1280f)	continue;
					}
					
					bool isAppear = monCtrl.isTargetPossible();
					
					Vector3 taggedObjectPosition = taggedGameObject.transform.position;
					float taggedObjectDistance = (taggedObjectPosition - transform.position).sqrMagnitude;
					
					isDie = monCtrl.isDie;
					
					// Example: live, targetable monsters at squared distances 4, 1 and 9 leave the
					// one at 1 chosen, while targetOn ends false because the last one examined did
					// not win.
					if(!isDie && taggedObjectDistance < minDist && isAppear) { 
						targetOn = true;	
						isFire = true;
						target = taggedGameObject;
						minDist = taggedObjectDistance;
						isDie = monCtrl.isDie;
					} else { 
						targetOn = false;
					}
				}
				
			} else if(Constants.SELECTED_STAGE_NAME.StartsWith("scStage02")) {
				
				MonsterCtrlSt2 monCtrl = null;
				if(taggedGameObject.name == "BossCollider") {
					monCtrl = taggedGameObject.GetComponentInChildren<MonsterCtrlSt2>();
				} else {
					monCtrl = taggedGameObject.GetComponentInChildren<MonsterCtrlSt2>();
				}
				
				if(monCtrl != null) {
					
					bool isAppear = monCtrl.isTargetPossible();
					
					Vector3 taggedObjectPosition = taggedGameObject.transform.position;
					float taggedObjectDistance = (taggedObjectPosition - transform.position).sqrMagnitude;
					
					isDie = monCtrl.isDie;
					
					if(!isDie && taggedObjectDistance < minDist && isAppear) { 
						targetOn = true;	
						isFire = true;
						target = taggedGameObject;
						minDist = taggedObjectDistance;
						isDie = monCtrl.isDie;
					} else { 
						targetOn = false;
					}
				}
				
			}
		}

		return target;
	}
	
	/// <summary>
	/// Reports isDie as left by the latest scan.
	/// </summary>
	public bool getTargetIsDie() {
		return isDie;
	}
}
