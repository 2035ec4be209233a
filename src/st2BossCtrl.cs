/*
 * Runs a boss that moves between the three points in myPoint, picking each time the one nearest
 * the player. The steps run as a chain of coroutines, each waiting and then starting the next.
 * playerScan sets the 1-based target tempPosition, then a walk, jump or roll moves the boss there
 * and commits nowPosition. Attacks follow and end in another playerScan, so the loop keeps itself
 * going once Update starts it through testSwitch. moveFlag, jumpFlag and rolingFlag record which
 * movement is under way, and playerScan does nothing while type is true.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class st2BossCtrl : MonoBehaviour {

	public bool type;			// 패턴모드
	public int mypattern;		// 랜덤1 공격모드2
	public Transform[] myPoint;
	public bool testSwitch;

	private Vector3 tempscale;
	private Transform player;
	private float dist1,dist2,dist3,temp;
	private Vector3 v;
	private bool jumpFlag,moveFlag;
	public int tempPosition;
	public int nowPosition = 2;
	private string aniName;
	public SmoothMoves.BoneAnimation boneAni;
	public GameObject shadow;
	private bool rolingFlag;
	private int count;

	void Start () {
		player = GameObject.Find ("PlayerBody_0").transform;
	}
	void Update () {

		if(testSwitch){
			playerScan(0);
			testSwitch = false;
		}
		if(rolingFlag){	// 구르는 중
			
		}
		if(jumpFlag){	// 점프 중

		}
	}
	void moveBoss(Vector3 dest){
		// A move only starts when no walk is under way and the target differs from nowPosition.
		// Otherwise an active roll ends with a jump, or the boss goes straight to moveEnd and
		// attacks.
		if (!moveFlag && nowPosition != tempPosition) {
			// mypattern 0 walks linearly at speed 0.5 and calls moveEnd on arrival. Other patterns
			// jump. A call made while jumpFlag is set only crossfades an animation named after the
			// two positions, such as "2_3" for a move from point 2 to point 3.
			if(mypattern == 0){	// 일반 이동
				moveFlag = true;
				Hashtable table = new Hashtable();
				table.Add("islocal",true);
				table.Add("easetype" ,iTween.EaseType.linear);
				table.Add("position",dest);
				table.Add("speed",0.5f);
				table.Add("oncomplete","moveEnd");
				iTween.MoveTo(gameObject,table);			
			}else if(!jumpFlag){
				Utils.Log("Jump!!! Up");
				boneAni.CrossFade("Jump");
				StartCoroutine(JumpUp(dest));
				jumpFlag = true;
			}else{
				aniName = nowPosition.ToString()+"_"+tempPosition.ToString();
				animation.CrossFade(aniName);
			}
		}else if(rolingFlag){
			Utils.Log("Jump!!! Down");
			boneAni.CrossFade("Jump");
			StartCoroutine(JumpUp(dest));
			jumpFlag = true;
			rolingFlag = false;
		}else{
			moveEnd();
		}
	}
	/// <summary>
	/// The jump runs as timed steps. After 0.8 s the boss rises to y 2.322996 at its current x and
	/// z, and 3.2 s later it drops onto the target. After another 1.8 s it plays Attack03 and
	/// commits the position, and 1.3 s after that it scans again.
	/// </summary>
	IEnumerator JumpUp(Vector3 target){
		yield return new WaitForSeconds(0.8f);

		Vector3 p = new Vector3(transform.position.x,2.322996f,transform.position.z);

		Hashtable table = new Hashtable();
		table.Add("islocal",true);
		table.Add("easetype" ,iTween.EaseType.easeOutQuart);
		table.Add("position",p);
		table.Add("speed",1.5f);
		iTween.MoveTo(gameObject,table);	

		StartCoroutine(JumpEnd(target));
	}

	IEnumerator JumpEnd(Vector3 target){
		yield return new WaitForSeconds(3.2f);
		Vector3 p = new Vector3(target.x,transform.position.y,target.z);
		// Snapping x and z to the target first means the following move only changes height.
		transform.position = p;

		Hashtable table = new Hashtable();
		table.Add("islocal",true);
		table.Add("easetype" ,iTween.EaseType.easeInQuart);
		table.Add("position",target);
		table.Add("speed",1.5f);
		iTween.MoveTo(gameObject,table);	
		StartCoroutine(JumpEndAni());
	}

	IEnumerator JumpEndAni(){
		yield return new WaitForSeconds(1.8f);
		boneAni.CrossFade("Attack03");
		// jumpFlag stays set here. A later moveBoss toward a different point therefore takes the
		// animation-name branch until resetBoss or ATTTwo clears the flag.
		nowPosition = tempPosition;
		StartCoroutine(ReJump());

	}

	IEnumerator ReJump(){
		yield return new WaitForSeconds(1.3f);
		playerScan(0);
	}


	void scaleChange(float d){
		// Sets all three axes to d and tweens the scale there over 3.5 seconds.
		tempscale.x = d;
		tempscale.y = d;
		tempscale.z = d;
		iTween.ScaleTo(gameObject,tempscale,3.5f);
	}

	/// <summary>
	/// mode is 0 for a plain move to the nearest point; any other value starts or ends a roll.
	/// </summary>
	void playerScan(int mode){
		Utils.Log ("ATT : "+mode);
		if (!type) {
			// 연산 이동
			v = new Vector3(myPoint[0].position.x,myPoint[0].position.y,0);
			dist1 = Vector3.Distance(player.position,v);
			v = new Vector3(myPoint[1].position.x,myPoint[1].position.y,0);
			dist2 = Vector3.Distance(player.position,v);
			v = new Vector3(myPoint[2].position.x,myPoint[2].position.y,0);
			dist3 = Vector3.Distance(player.position,v);
			// Ties go to the lower index: distances 2, 2, 3 pick point 1, and distances 3, 2, 2
			// pick point 2.
			if(dist1 <= dist2){
				if(dist1 <= dist3){
					Utils.Log ("short is t1");
					tempPosition = 1;
				}else{
					Utils.Log ("short is t3");
					tempPosition = 3;
				}
			}else if(dist2 <= dist3){
				Utils.Log ("short is t2");
				tempPosition = 2;
			}else{
				Utils.Log ("short is t3");
				tempPosition = 3;
			}
			if(mode==0){
				// tempPosition is 1-based, hence the -1 when indexing myPoint.
				moveBoss(myPoint[tempPosition-1].position);
			}else{
				// In roll mode, a new target starts a roll through ATTTwo after 1.23 s, or ends a
				// roll that is already running and rescans. If the target is the current point,
				// the boss is reset after 1.23 s when rolling; otherwise it commits the position
				// and rescans.
				if(nowPosition != tempPosition){
					if(!rolingFlag){	// Roling 상태로 들어감
						Utils.Log("Roling!");
						StartCoroutine(ATTTwo(1.23f,myPoint[tempPosition-1].position));
						rolingFlag = true;
					}else{
						Utils.Log("RolingEnd");
						rolingFlag = false;
						StartCoroutine(delayScan(1.23f, 0));
					}
				}else{
					Utils.Log("Not Roling!");
					if(rolingFlag){
						StartCoroutine(resetBoss(1.23f));
					}else{
						nowPosition = tempPosition;
						StartCoroutine(delayScan(1.23f, 0));
					}

				}


			}

		}
	}

	IEnumerator resetBoss(float time){
		// Clearing all three movement flags, returning to Stand and committing tempPosition is how
		// the boss leaves a jump or roll state before a plain scan.
		yield return new WaitForSeconds(time);
		boneAni.CrossFade("Stand");
		moveFlag = false;
		jumpFlag = false;
		rolingFlag = false;
		nowPosition = tempPosition;
		playerScan(0);
	}

	IEnumerator ATTMode(float time){
		yield return new WaitForSeconds(time);
		StartCoroutine(ATTOne(0.1f));
	}
	IEnumerator ATTOne(float time){
		yield return new WaitForSeconds(time);
		// A two-hit attack: Attack01 first, then Attack04 1.1 s later, with count back to 0.
		// Afterwards mypattern 0 or 1 resets the boss after 1.23 s, and higher patterns rescan in
		// roll mode.
		if(count == 0){
			boneAni.CrossFade("Attack01");
			count ++;
			StartCoroutine(ATTOne(1.1f));
		}else{
			boneAni.CrossFade("Attack04");
			count = 0;
			if(mypattern <=1){
				StartCoroutine(resetBoss(1.23f));
			}else{
				playerScan(1);
			}
			
		}

	}
	IEnumerator delayScan(float time,int i){
		yield return new WaitForSeconds(time);
		playerScan(i);
	}
	// Roling 모드
	IEnumerator ATTTwo(float time,Vector3 dest){
		yield return new WaitForSeconds(time);
			// The roll takes a fixed 1.67 s rather than moving at a set speed, and the rescan is
			// set 1.68 s out so it starts just after the roll ends. The flags and nowPosition are
			// updated as soon as the roll begins.
			Hashtable table = new Hashtable();
			table.Add("islocal",true);
			table.Add("easetype" ,iTween.EaseType.linear);
			table.Add("position",dest);
			table.Add("time",1.67f);
			iTween.MoveTo(gameObject,table);
			boneAni.CrossFade("Attack02");
		moveFlag = false;
		jumpFlag = false;
		nowPosition = tempPosition;
		StartCoroutine(delayScan(1.68f, 0));
	}

	void aniPlay(string name){
		boneAni.CrossFade(name);
	}
	public void ShadowEnable(){
		// ShadowEnable and ShadowDisable are parameterless forms of jumpShadow that show or hide
		// the shadow object.
		jumpShadow (true);
	}
	public void ShadowDisable(){
		jumpShadow (false);
	}
	public void jumpShadow(bool show){
		shadow.SetActive(show);
	}
	void moveEnd(){
		// moveEnd commits the new position and, after 0.5 s, starts the attack sequence, which
		// leads back to another scan.
		boneAni.CrossFade("Stand");
		moveFlag = false;
		nowPosition = tempPosition;
		StartCoroutine(ATTMode(0.5f));
	}
}
