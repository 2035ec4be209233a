/*
 * Drives the stage-4 dragon boss. Start caches scene objects, destroys the castle and starts a 360
 * s timer that switches to sequence 3 on level 2 or higher. The first startPlayIdle starts
 * patternReader, which plays a pattern through patternChange and then schedules the next id from
 * patternV[myPatternValue], looping the sequence. Pattern 0 is idle with a bone volley, 1 is
 * breath, 2 is scream and 3 is a claw attack. Attack coroutines return to idle through resetIdle
 * unless deadFlag is set. dragonDie sets deadFlag and forces the scream, which leads into the
 * death run and stage clear.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class PatternV{

	/// <summary>
	/// The pattern ids that patternReader plays in order.
	/// </summary>
	public int[] patterNum = new int[4];
}

[System.Serializable]
public class st4BossCtrl : MonoBehaviour {
	
	public Transform[] outOBJ;
	/// <summary>
	/// This array is indexed by myPatternValue, which is 0 at first and 3 later, and each used row
	/// needs at least one id.
	/// </summary>
	public PatternV[] patternV = new PatternV[5];
	public float nextpatternDelay;
	public SmoothMoves.BoneAnimation boneAni;
	public ParticleEmitter[] dragonWind;
	public GameObject myShout;
	public Transform shoutPosition;
	public Transform breasthPosition;
	/// <summary>
	/// Indexes 0 to 6 are read, and index 3 is replaced in Start by the player body, which serves
	/// as the player position.
	/// </summary>
	public Transform[] dragonPositoin;
	/// <summary>
	/// A value of -1 means no sequence. It must be 0 or more whenever patternReader continues the
	/// chain.
	/// </summary>
	public int myPatternValue = -1;
	public GameObject brethPrefeb;
	
	Vector3 myScale = new Vector3(1.321959f,1.321959f,1.321959f);   
	Vector3 clothScale = new Vector3(1.5f,1.5f,1.5f);   
	
	private CameraCtrl cS;
	/// <summary>
	/// This is a 1-based cursor into the current sequence.
	/// </summary>
	int pCount = 1;
	bool firstChack = false;
	BuildingsCtrl destroyBuilding;
	public GameObject[] handColiender;
	
	public GameObject boneBullet;
	public GameObject boneDumy;
	public Transform boneFirePos;
	public Transform[] boneBulletPosition;
	bool boneAttackFlag = false;
	
	public GameObject groundEffect;
	MonsterCtrl mymonsterCtrl;
	MonsterSpwanExport monSE;
	
	bool deadFlag;
	public GameObject deadBoom;
	
	GameManager01 gamemanager;
	PlayerCtrl_Button playerController;
	
	/// <summary>
	/// count is the number of shouts in the current scream, bCount is the next bone dummy slot, and
	/// sCount is the next real bone shot slot.
	/// </summary>
	int count,bCount,sCount;
	Vector3 targetDir;
	int attCount;
	
	int playingP,nextP;
	bool groundATTFlag =false;
	// Use this for initialization
	void Start () {
		gamemanager = GameObject.Find("GameManager").GetComponent<GameManager01>();
		monSE = GameObject.Find("GameManager").GetComponent<MonsterSpwanExport>();
		StartCoroutine(mypatternChane());
		mymonsterCtrl = gameObject.GetComponentInChildren<MonsterCtrl>();
		foreach(Transform a in outOBJ)
		{
			// The objects are detached to the scene root and reset.
			a.parent = null;
			a.localScale = new Vector3(1,1,1);
			a.position = new Vector3(0,0,0);
		}
		
		outOBJ[2].position = new Vector3(0,-0.3843355f, -0.3497796f);
		
		dragonPositoin[3] = GameObject.Find("PlayerBody_0").transform;
		
		cS = GameObject.Find("PlayerMainCamera").GetComponent<CameraCtrl>();
		
		destroyBuilding = GameObject.Find("Castle_1").GetComponent<BuildingsCtrl>();
		destroyBuilding.DestroyCastle();
		
		handColiender[0].SetActive(false);
		handColiender[1].SetActive(false);
		
		playerController = GameObject.FindGameObjectWithTag("PLAYER").GetComponent<PlayerCtrl_Button>();
		
	}

	public void opening()
	{
		boneAni.Play("Opening");
	}

	public void comeBackPattern()
	{
		boneAni.CrossFade("Stand");
		animation.Play("ComeBack");
		GameObject.Find("PlayerMainCamera").GetComponent<CameraCtrl>().shakeCamera(CameraCtrl._SHAKE_TYPE.NORMAL, 1.5f);
		
	}
	
	IEnumerator mypatternChane()
	{
		yield return new WaitForSeconds(360);
		// From this point the chain switches to sequence 3 while pCount carries on, and
		// patternReader also starts the ground attack.
		if(monSE.levelValue>=2)
		{
			myPatternValue = 3;
		}
		
	}

	void deadBoomOn()
	{
		Instantiate(deadBoom,dragonPositoin[4].position,Quaternion.identity);
		GameObject clone = (GameObject)Instantiate(deadBoom,dragonPositoin[5].position,Quaternion.identity);
		// Only the second blast is given type 1.
		clone.GetComponent<GraoundATT>().type = 1;
	}

	public void dragonDie()
	{
		deadFlag =true;
		myPatternValue = -1;
		// With deadFlag set, pattern 2 runs the death branch of screamOn.
		patternChange(2);	

	}

	IEnumerator screamOn(float delay)
	{
		yield return new WaitForSeconds(delay);
		boneAni.CrossFade("Scream");
		// The shake follows 0.8 s after the scream starts. During death, delayCamera also spawns
		// the dead explosions.
		StartCoroutine(delayCamera(0.8f,1.2f));
		// This produces six shout prefabs, one at 0.8 s and then one every 0.3 s. setStun is
		// called seven times, the last at 2.6 s, and freeStun clears the stun at 4 s.
		StartCoroutine(shoutOn(0.8f));
		StartCoroutine(freeStun());
		if(!deadFlag)
		{
			StartCoroutine(resetIdle(2));
		}
		else
		{
			// In the death branch the boss moves to slot 2 and scales back. Then dragonRun plays
			// Death after 1.6 s, moves the boss to slot 6, clears the stage 3 s later and destroys
			// the boss after 7 s.
			defaltMove(dragonPositoin[2].position,1);
			iTween.ScaleTo(gameObject,myScale,0.5f);
			StartCoroutine(dragonRun());
		}
	}
	
	IEnumerator freeStun()
	{
		yield return new WaitForSeconds(4);
		playerController.isStun = false;
	}

	IEnumerator shoutOn(float delay)
	{
		
		SoundController.playSound(SoundController._SoundType.Mob_Howling_1);
		yield return new WaitForSeconds(delay);
		playerController.setStun();
		if(count != 6)
		{
			Instantiate(myShout,shoutPosition.position,shoutPosition.rotation);		
			StartCoroutine(shoutOn(0.3f));
			count++;
		}
		else{
			
			count = 0;
		}
		
	}

	IEnumerator dragonRun()
	{
		yield return new WaitForSeconds(1.6f);
		boneAni.CrossFade("Death");
		Hashtable hash = new Hashtable();
        hash.Add("islocal", true);
        hash.Add("easetype", iTween.EaseType.easeInOutQuad);
        hash.Add("position", dragonPositoin[6]);
        hash.Add("speed", 0.5f);
        iTween.MoveTo(gameObject,hash);
		StartCoroutine(delayClear());
		Destroy(gameObject, 7.0f);
	}
	
	IEnumerator delayClear()
	{
		yield return new WaitForSeconds(3);
		gamemanager._StageClear();	
	}

	void startPlayIdle()
	{
		// The first call starts the chain with pattern 0. Later calls move the boss to slot 0 and
		// fire one bone volley per loop of the sequence, because boneAttackFlag is cleared only
		// when the sequence wraps.
		if(!firstChack)
		{
			myPatternValue = 0;
			StartCoroutine(patternReader(1,0));
			firstChack = true;
		}
		else
		{
			defaltMove(dragonPositoin[0].position,2.5f);
			if(!boneAttackFlag)
			{
				StartCoroutine(boneDummyShot(0.2f));
				boneAttackFlag = true;
			}
		}
		boneAni.CrossFade("Stand");
		smallShake(0.5f);
		dragonWindOn();
	}

	IEnumerator boneDummyShot(float time)
	{
		yield return new WaitForSeconds(time);
		SoundController.playSound(SoundController._SoundType.Mob_BoneAttack_1);
		// One dummy is fired per boneBulletPosition slot, 0.2 s apart, and then bCount starts
		// over.
		if(bCount < boneBulletPosition.Length)
		{
			GameObject clone = (GameObject)Instantiate(boneDumy, boneFirePos.position, Quaternion.identity);
			dummyShot(clone,bCount);
			StartCoroutine(boneDummyShot(0.2f));
			bCount++;
			
		}
		else
		{
			bCount = 0;
		}
	}


	void dummyShot(GameObject dummy, int slot)
	{
		Hashtable hash = new Hashtable();
        hash.Add("islocal", true);
        hash.Add("easetype", iTween.EaseType.easeInOutQuad);
        hash.Add("position", boneBulletPosition[slot].position);
        hash.Add("speed", 3f);

        iTween.MoveTo(dummy,hash);
		
		
        // getAngle measures from +y toward +x. For a target straight above, it gives 0, so the
        // dummy is rotated 180.
        float angle = (-getAngle(dummy.transform.position.x, dummy.transform.position.y, boneBulletPosition[slot].position.x, boneBulletPosition[slot].position.y)+180);
		dummy.transform.rotation = Quaternion.Euler(0,0,angle);
		Destroy(dummy, 3.0f);
		// Each dummy schedules one real bone 2 s later. That shot uses sCount, not slot, and since
		// sCount wraps only after index 6, at least seven slots are needed.
		StartCoroutine(shotBoneReal(2));
			
	}
	
	IEnumerator shotBoneReal(float time)
	{
		yield return new WaitForSeconds(time);
		// For sequences 0 to 2, bones fly level at the player's height. For higher values, they
		// aim straight at the player.
		if(myPatternValue <= 2)
		{
			targetDir = boneBulletPosition[sCount].position;
			targetDir.y = dragonPositoin[3].position.y;
		}
		else
		{
			targetDir = dragonPositoin[3].position;
		}
		if(sCount == 6)
		{
			GameObject clone = (GameObject)Instantiate(boneBullet, boneBulletPosition[sCount].position, Quaternion.identity);
			clone.GetComponent<MobBulletCtrl>().targetDir = targetDir;
			clone.GetComponent<MobBulletCtrl>().bulletspeed = 5;
			clone.GetComponentInChildren<BulletDmgCtrl>().bulletDmg = mymonsterCtrl.myBulletDmg;
			sCount = 0;
		}
		else
		{
			GameObject clone = (GameObject)Instantiate(boneBullet, boneBulletPosition[sCount].position, Quaternion.identity);
			clone.GetComponent<MobBulletCtrl>().targetDir = targetDir;
			clone.GetComponent<MobBulletCtrl>().bulletspeed = 5;
			clone.GetComponentInChildren<BulletDmgCtrl>().bulletDmg = mymonsterCtrl.myBulletDmg;
			
			sCount++;
		}
	}


	private float getAngle(float aX, float aY, float bX, float bY) { 
     	
		float dx = bX - aX;
		float dy = bY - aY;
		// The x offset is passed first, so the angle is measured from the +y axis. For example,
		// dx=1 and dy=0 gives 90.
		float rad = Mathf.Atan2(dx,dy);
		return rad * 180 / Mathf.PI;
	}
	
	
	public void dragonWindOn()
	{
		foreach(ParticleEmitter a in dragonWind)
		{
			a.emit = true;
		}
		StartCoroutine(windDelay());
	}
	
	IEnumerator windDelay()
	{
		yield return new WaitForSeconds(0.4f);
		foreach(ParticleEmitter a in dragonWind)
		{
			a.emit = false;
		}
	}


	void playerScan(float delay)
	{
		// The target takes the player's x with slot 1's y and z. The boss enlarges over 2 s and
		// moves at speed 10.
		Vector3 targetTempVc = new Vector3();
		targetTempVc.x = dragonPositoin[3].position.x;
		targetTempVc.z = dragonPositoin[1].position.z;
		targetTempVc.y = dragonPositoin[1].position.y;
		iTween.ScaleTo(gameObject,clothScale,2.0f);
		defaltMove(targetTempVc,10);
		attCount = 0;
		StartCoroutine(dragonATT(delay));
	}
	
	IEnumerator dragonATT(float delay)
	{
		yield return new WaitForSeconds(delay);
		SoundController.playSound(SoundController._SoundType.Mob_Claw_1);
		if(!deadFlag)
		{
			// The first swing uses Attack01 and hand 0, then another call 1.6 s later uses
			// Attack02 and hand 1, and idle resumes 1.6 s after that.
			if(attCount != 0)
			{
				StartCoroutine(delayCamera(0.7f,0.5f));
				boneAni.CrossFade("Attack02");
				handColiender[1].SetActive(true);
				
				StartCoroutine(handColienderOn(1));
				StartCoroutine(resetIdle(1.6f));
				
			}
			else
			{
				StartCoroutine(delayCamera(0.7f,0.5f));
				boneAni.CrossFade("Attack01");
				handColiender[0].SetActive(true);
				StartCoroutine(handColienderOn(0));
				attCount++;
				
				StartCoroutine(dragonATT(1.6f));
			}
		}
		
	}
	
	IEnumerator handColienderOn(int hand)
	{
		yield return new WaitForSeconds(0.7f);
		Utils.Log("On the Hand : " + hand);
		// The hand hitbox is active from the swing, gets its damage at 0.7 s, and is turned off
		// 0.5 s later.
		handColiender[hand].GetComponent<BulletDmgCtrl>().bulletDmg = mymonsterCtrl.myBulletDmg;
		StartCoroutine(handColienderOff(hand));
	}
	
	IEnumerator handColienderOff(int hand)
	{
		Utils.Log("Off the Hand : " + hand);
		yield return new WaitForSeconds(0.5f);
		handColiender[hand].SetActive(false);
	}

	IEnumerator breathDelay(float delay)
	{
		yield return new WaitForSeconds(delay);
		boneAni.CrossFade("Breath");
		StartCoroutine(breathShot());
		// The breath projectile spawns 1.55 s into the animation, and idle resumes at 1.96 s.
		StartCoroutine(resetIdle(1.96f));
	}

	IEnumerator breathShot()
	{
		yield return new WaitForSeconds(1.55f);
		SoundController.playSound(SoundController._SoundType.Mob_BlackFire_1);
		GameObject clone = (GameObject)Instantiate(brethPrefeb, breasthPosition.position, Quaternion.identity);
		clone.GetComponentInChildren<BulletDmgCtrl>().bulletDmg = mymonsterCtrl.myBulletDmg;
	}
	
	IEnumerator delayCamera(float delay, float time)
	{
		yield return new WaitForSeconds(delay);
		if(deadFlag)
		{
			deadBoomOn();
		}
		cS.shakeCamera(CameraCtrl._SHAKE_TYPE.NORMAL, time);
	}

	public void shakeCamera(float time)
	{
		cS.shakeCamera(CameraCtrl._SHAKE_TYPE.HARD, time);
	}
	
	public void smallShake(float time)
	{
		cS.shakeCamera(CameraCtrl._SHAKE_TYPE.EASY, time);
	}
	IEnumerator resetIdle(float time)
	{
		yield return new WaitForSeconds(time);
		// Once dead, the boss never returns to idle, which ends the attack loop.
		if(deadFlag) yield break;
		startPlayIdle();
		iTween.ScaleTo(gameObject,myScale,1.5f);
	}

	void defaltMove(Vector3 v, float speed)
	{
		Hashtable hash = new Hashtable();
        hash.Add("islocal", true);
        hash.Add("easetype", iTween.EaseType.easeInOutQuad);
        hash.Add("position", v);
        hash.Add("speed", speed);
        iTween.MoveTo(gameObject,hash);
	}

	IEnumerator groundATT(float time)
	{
		// The attack repeats every 20 s while the boss is alive and myPatternValue is 3 or more,
		// spawning at the player offset 0.2 in y and z. If the value drops below 3, it stops, and
		// groundATTFlag keeps it from starting again.
		yield return new WaitForSeconds(time);
		if(!deadFlag)
		{
			Vector3 temp = dragonPositoin[3].position;
			temp.z += 0.2f; 
			temp.y += 0.2f;
			if(myPatternValue >=3)
			{
				GameObject clone = (GameObject)Instantiate(groundEffect, temp ,Quaternion.identity);
				clone.GetComponent<GraoundATT>().damge = mymonsterCtrl.myBulletDmg;
				
				StartCoroutine(groundATT(20));
			}
		}
		
	}

	public void mypatternChahe(int pattern)
	{
		myPatternValue = pattern;
	}

	public void patternChange(int pattern)
	{
		// Ids other than 0 to 3 only stop the current animation and cross-fade to Stand.
		boneAni.Stop();
		boneAni.CrossFade("Stand");
		switch(pattern)
		{
			case 0:
				startPlayIdle();
			break;
			case 1:
				defaltMove(dragonPositoin[2].position,1);
				StartCoroutine(breathDelay(1.0f));
			break;
			case 2:
				defaltMove(dragonPositoin[2].position,1);
				StartCoroutine(screamOn(1.0f));
			break;
			case 3:
				playerScan(1.5f);
				
			break;
			default:
			break;
		}
	}

	public void targerPosible()
	{
		mymonsterCtrl.setTargetPossible(true);
	}

	public void targetDisable()
	{
		mymonsterCtrl.setTargetPossible(false);
	}

	IEnumerator patternReader(float delay, int pattern)
	{
		yield return new WaitForSeconds(delay);
		if(!deadFlag)
		{
			// The ground attack is started at most once through groundATTFlag.
			if(myPatternValue >=3 && !groundATTFlag)
			{
				StartCoroutine(groundATT(20));
				groundATTFlag = true;
			}
			// The delay before the next pattern depends on the pattern just played: 2 s for idle,
			// 5 s for breath or scream, and 7 s for the scan.
			switch (pattern)
			{
				case 0:
					nextpatternDelay = 2;
				break;
				case 1:
					nextpatternDelay = 5;
				break;
				case 2:
					nextpatternDelay = 5;
				break;
				case 3:
					nextpatternDelay = 7;
				break;
				default:
					nextpatternDelay = 2;
				break;
			}
			
			patternChange(pattern);
			playingP = pattern;
			// nextP holds the pattern scheduled next, so only the reader that was queued continues
			// the chain; a stray reader runs its pattern once and ends.
			if(nextP == playingP)
			{
				// Trace with {1,2,0,3}: pCount 1 to 4 schedule 1, 2, 0 and 3. At pCount 5 the
				// length check fails, the cursor wraps, 1 is scheduled again, pCount becomes 2 and
				// the bone volley is re-armed.
				if(patternV[myPatternValue].patterNum.Length >= pCount )
				{
					nextP = patternV[myPatternValue].patterNum[pCount -1];
					StartCoroutine(patternReader(nextpatternDelay, patternV[myPatternValue].patterNum[pCount -1]));
					pCount++;
					Utils.Log("Pattern Next! : "+ pattern);
				}
				else
				{
					pCount = 1;
					nextP = patternV[myPatternValue].patterNum[pCount -1];
					StartCoroutine(patternReader(nextpatternDelay, patternV[myPatternValue].patterNum[pCount -1]));
					pCount++;
					boneAttackFlag = false;
					Utils.Log("Pattern Reset! : "+ pattern);
				}
			}
			else
			{
				Utils.Log("Skip!!!! : "+ pattern);
			}
		}
	}
}
