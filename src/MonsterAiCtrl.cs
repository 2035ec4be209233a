/*
 * Drives one spawned enemy from the name of its generating point. Start finds the stage's child
 * controller and the MonsterSpwanCtrl on the object named GameManager. Every 0.3 seconds, Update
 * reads that controller's death flag and, based on the object name and pName, either plays a path
 * animation or stops, disables targeting and schedules destruction. The public methods forward to
 * whichever child controller was found. removeSpwanList and DestoryObject share deadflag and
 * removeListFlag so that, between them, they decrement the spawner's monsterCount once.
 */
using System;
using System.Collections;
using UnityEngine;

public class MonsterAiCtrl : MonoBehaviour
{	
	
	#region MonsterAiCtrl
	/// <summary>
	/// Seconds between the checks Update makes, so the checks run less often than every frame.
	/// </summary>
	private const float _UPDATE_TIME=0.3f;
	/// <summary>
	/// Set once the path or boss animation has started, so Update starts it only once.
	/// </summary>
	private bool aniPlay;
	private bool isDead;
	
	/// <summary>
	/// Set through setGenPositionName. Its prefix or suffix picks the branch Update takes. For
	/// "Point" names, its last two characters pick the clip and, in scStage03, give a number
	/// compared against 15 and 21.
	/// </summary>
	public string pName = string.Empty;

	private string aniName = string.Empty;
	
	private MonsterCtrl monsterCtrl;
	
	private MonsterCtrlSt2 monsterCtrlSt2;

	private GameManagerCtrl gameMgr;
	private GameManagerCtrl2 gameMgr2;

	/// <summary>
	/// Set by DestoryObject after the spawner count has been decremented, so later calls schedule
	/// destruction again but never decrement again.
	/// </summary>
	private bool deadflag;
	public GameObject myMonster;
	/// <summary>
	/// Chooses the child controller type and clip prefix: 1 and 3 use MonsterCtrl with "st1_p"; 2
	/// and any other value use MonsterCtrlSt2 with "st2_p".
	/// </summary>
	public int stage = 3;
	private GameObject objDoor;
	private GameObject objDoorMain;
	/// <summary>
	/// Set by removeSpwanList; once set, DestoryObject no longer decrements the count.
	/// </summary>
	private bool removeListFlag;
	
	#region MonsterSpwanCtrl
	private MonsterSpwanCtrl spwanCtrl;
	
	#endregion	
	
	#region Start, Update
	private void Start () 
	{
		// Every case fetches the same MonsterSpwanCtrl; only the child controller type differs,
		// and only one of the two controller fields is assigned.
		switch(stage)
		{
		case 1:
			monsterCtrl = gameObject.GetComponentInChildren<MonsterCtrl>();
			spwanCtrl = GameObject.Find("GameManager").GetComponent<MonsterSpwanCtrl>();
				break;
		case 2:
			monsterCtrlSt2 = gameObject.GetComponentInChildren<MonsterCtrlSt2>();
			spwanCtrl = GameObject.Find("GameManager").GetComponent<MonsterSpwanCtrl>();
				break;
		case 3:
			//BOSS
			monsterCtrl = gameObject.GetComponentInChildren<MonsterCtrl>();
			spwanCtrl = GameObject.Find("GameManager").GetComponent<MonsterSpwanCtrl>();
				break;
		default:
			monsterCtrlSt2 = gameObject.GetComponentInChildren<MonsterCtrlSt2>();
			spwanCtrl = GameObject.Find("GameManager").GetComponent<MonsterSpwanCtrl>();
				break;
		}
	}
	
	/// <summary>
	/// Playback speed for the path clip, copied from the monster's move speed; zero means it has
	/// not been read yet.
	/// </summary>
	private float mySpeed;	
	private float updateTime;
	/// <summary>
	/// Turned on by horusRunOn 0.8 seconds after it starts.
	/// </summary>
	private bool horusrunFlag;
	private void Update () 
	{
		// While paused, updateTime does not accumulate, so the interval resumes where it stopped.
		if(Constants.isPause)
		{
			return;
			
		}
			updateTime += Time.deltaTime;
			if (updateTime < _UPDATE_TIME) 
			{
				return ;
			}
			// Subtracting rather than resetting keeps the remainder; for example, 0.35 becomes
			// 0.05.
			updateTime -= _UPDATE_TIME;
		// Nothing happens until Start has found a child controller.
		if(monsterCtrl != null || monsterCtrlSt2 != null)
		{
			switch(stage)
			{
				case 1:isDead = monsterCtrl.isDie;
					break;
				case 2:isDead = monsterCtrlSt2.isDie;
					break;
				case 3:isDead = monsterCtrl.isDie;
					break;
				default:isDead = monsterCtrlSt2.isDie;
					break;
			}
			// The first match wins, tested in this order: object name MonsterBird, then
			// MonsterLady, then pName ending in BossComming, starting with Point, ending in Boss,
			// then starting with mPoint. Anything else is destroyed.
			if(gameObject.name.StartsWith("MonsterBird"))
			{
				if(isDead)
				{
					rigidbody.AddForce(-Vector3.up, ForceMode.Force);		
					animation.Stop();
					DestoryObject(2f);
				}
			}
			else if(gameObject.name.StartsWith("MonsterLady"))
			{
				if(isDead)
				{
					// Making the body kinematic stops physics from moving it during the 2 seconds
					// before removal.
					rigidbody.isKinematic = true;
					animation.Stop();
					DestoryObject(2f);
				}
			}
			else if(pName.EndsWith("BossComming"))
			{
				//BOSS
				monsterCtrl.MONSTER_TYPE = "BossComming";
				// These fields are set on every check. Only the building destruction and the
				// BossComming clip are guarded by aniPlay.
				monsterCtrl.BossMopFlag = true;
				if(!aniPlay)
				{
					GameObject.Find("Buildings").GetComponent<BuildingsCtrl>().DestroyBuildings();
					animation.Play("BossComming");
					aniPlay = true;
				}
			}
			else if(!pName.Equals(string.Empty)
					&&pName.StartsWith("Point"))
			{
				if(!aniPlay)
				{
					// The first check only reads the speed; the clip starts on a later check once
					// mySpeed is non-zero. If the lookup throws, mySpeed stays zero and the read
					// is retried next check.
					if(mySpeed == 0f)
					{
						try
						{
							// Chosen by Constants.stageNumber, not by the stage field: 2 uses
							// MonsterCtrlSt2, every other value uses MonsterCtrl.
							if(Constants.stageNumber != 2)
							{
								mySpeed = myMonster.GetComponentInChildren<MonsterCtrl>().myMoveSpeed;
							}else{
								mySpeed = myMonster.GetComponentInChildren<MonsterCtrlSt2>().myMoveSpeed;
							}
						}catch (Exception e)
						{
							Utils.Log("mySpeed=0 until setActive(true),MonterAiCtrl : "+e.StackTrace);
						}
					}else{						
						Utils.Log("pName="+pName);
						aniPlay = true;
						
						switch(stage)
						{
							// The clip name is the prefix plus pName's last two characters; for
							// example, "Point07" with stage 1 gives "st1_p07".
							case 1:aniName = "st1_p"+pName.Substring(pName.Length-2);
								break;
							case 2:aniName = "st2_p"+pName.Substring(pName.Length-2);
								break;
							case 3:aniName = "st1_p"+pName.Substring(pName.Length-2);
								break;
							default:aniName = "st2_p"+pName.Substring(pName.Length-2);
								break;
						}
						
						Utils.Log("aniName="+aniName);
						
						// The clip speed equals the monster's move speed, so a faster monster
						// covers the path faster.
						animation[aniName].speed = mySpeed;
						animation.Play(aniName);
					}
				}
				
				// Death is checked on every interval, even before the path clip has started.
				if(isDead)
				{
					
					if(myMonster != null)
					{
						if(!Application.loadedLevelName.Equals("scStage04"))
						{
							gameObject.GetComponentInChildren<BoxCollider>().enabled = false;
						}
					}
					// With a RiderGunnerDead child, the handling depends on stage: stage 1 and
					// stage 3 hand over to the child, and other stages are simply removed after 1
					// second.
					RiderGunnerDead horus = gameObject.GetComponentInChildren<RiderGunnerDead>();
					if(horus != null)
					{
						animation.Stop(aniName);
						if(stage == 1)
						{
						// Stage 1: sets the run speed, moves the child to z = 3, schedules removal
						// in 4 seconds and starts horusRunOn.
						horus.horusRunSpeed = -0.06f;
						horus.transform.position = new Vector3(horus.transform.position.x,
						                                       horus.transform.position.y,
						                                       3f);
						DestoryObject(4f);
						StartCoroutine(horusRunOn());
						// isDead stays true, so this block repeats on every check until the object
						// is gone. The flag set 0.8 seconds after the first coroutine enables the
						// child on a later check, and deadflag keeps the repeated DestoryObject
						// calls from decrementing again.
						if(horusrunFlag)
						{
							horus.enabled = true;
						}
						setTargetDisable();
						gameObject.GetComponentInChildren<BoxCollider>().enabled = false;
						}						
						else if(stage==3)
						{
							//BOSS
							if(transform.position.x <= 0f)
							{
								// Stage 3 at x of 0 or less: the child runs at -0.04 and removal
								// waits 3 seconds. Otherwise, removal comes after 2 seconds.
								horus.horusRunSpeed = -0.04f;
								DestoryObject(3f);
							}
							else
							{
								DestoryObject(2f);
							}
							
							StartCoroutine(horusRunOn());
							if(horusrunFlag)
							{
								horus.enabled = true;
							}
							setTargetDisable();
							gameObject.GetComponentInChildren<BoxCollider>().enabled = false;
							
						}else{
							DestoryObject(1f);
						}
					}
					else if(Application.loadedLevelName.Equals("scStage03") 
						&& int.Parse(pName.Substring(pName.Length-2)) > 15)
					{
						
						// pName's last two characters must parse as an integer. Above 21, the
						// monster stops, becomes untargetable and is removed after 2 seconds. For
						// 16 to 21 it only leaves the spawner count and stays; for example,
						// "Point18" only calls removeSpwanList.
						if(int.Parse(pName.Substring(pName.Length-2)) > 21)
						{
							animation.Stop ();
							setTargetDisable();
							gameObject.GetComponentInChildren<BoxCollider>().enabled = false;
							DestoryObject (2f);
						}else{
							removeSpwanList();
						}
					}
					else
					{
						animation.Stop ();
						DestoryObject (2f);
					}
				}
			}
			else if(pName.EndsWith("Boss"))
			{				
				if(isDead)
				{
					rigidbody.isKinematic = true;
					animation.Stop();
					DestoryObject(2f);
				}
			}
			else if(pName.StartsWith("mPoint"))
			{
				//NOTHING
			}
			else
			{
				// Unmatched names are destroyed with zero delay.
				DestoryObject();
			}
		}		
	}
	
	/// <summary>
	/// Waits 0.8 seconds, then sets horusrunFlag for Update to act on.
	/// </summary>
	private IEnumerator horusRunOn()
	{
		yield return new WaitForSeconds(0.8f);
		horusrunFlag = true;
	}
	
	#endregion
	
	#region playEvent, setGeneratePositionName
	public void playEvent()
	{
		if(monsterCtrl != null)
		{
			monsterCtrl.playEvent();
		}
	}
	
	/// <summary>
	/// Until this is called, pName is empty, so any object not named MonsterBird or MonsterLady
	/// falls to Update's final branch and is destroyed.
	/// </summary>
	public void setGenPositionName(string name)
	{
		pName = name;
	}
	#endregion
	
	#region MonsterCtrl
	 /// <summary>
	 /// Marks each controller that was found as targetable; setTargetDisable does the reverse.
	 /// </summary>
	 private void setTargetPossible()
	 {
		 if(monsterCtrl != null)
		{
			monsterCtrl.setTargetPossible(true);
		}	
		 if(monsterCtrlSt2 != null)
		 {
					monsterCtrlSt2.setTargetPossible(true);
		 }
	 }
	
	 private void setTargetDisable()
	 {
		 if(monsterCtrl != null)
		{
			monsterCtrl.setTargetPossible(false);
		}
		
				 if(monsterCtrlSt2 != null)
		 {
					monsterCtrlSt2.setTargetPossible(false);
		 }
	 }

	public void setDirecton(int d)
	{
		if(monsterCtrl != null)
		{
			monsterCtrl.setDirection(d);
		}
		if(monsterCtrlSt2 != null)
		{
			monsterCtrlSt2.setDirection(d);
		}
	}	
	
	public void setSideJump(int d)
	{
		if(monsterCtrlSt2 != null)
		{
			monsterCtrlSt2.playLeftJump(d);
		}
	}

	public void setFrontJump()
	{
		if(monsterCtrl != null)
		{
			monsterCtrl.playFrontJump();
		}
		if(monsterCtrlSt2 != null)
		{
			monsterCtrlSt2.playFrontJump();
		}
	}
	/// <summary>
	/// Picks by Constants.stageNumber rather than by which controller was found, so the controller
	/// matching that stage number must exist.
	/// </summary>
	public void setIdle(int a)
	{
		if(Constants.stageNumber == 2)
		{
			monsterCtrlSt2.setIdle(a);
		}else{
			monsterCtrl.setIdle(a);
		}
	}
	
	#endregion
	#region shotbullet
	public void shotbullet()
	{
		if(monsterCtrl != null)
		{
			monsterCtrl.JumpShot();
		}
		if(monsterCtrlSt2 != null)
		{
			monsterCtrlSt2.JumpShot();
		}
	}

	public void deleteObject()
	{
		DestoryObject(0f);
	}
	/// <summary>
	/// Any non-zero a hides myMonster and tags this object MONSTER_NOTREADY; zero shows it again
	/// but leaves the tag unchanged.
	/// </summary>
	public void MonsterHide(int a)
	{
		if(a != 0)
		{
			transform.tag = "MONSTER_NOTREADY";
			myMonster.SetActive(false);
		}
		else
		{
			myMonster.SetActive(true);
		}
	}
	
	/// <summary>
	/// A positive doorNum parents door OBJ_doorNum_Door to this enemy; a negative doorNum returns that
	/// door to OBJ_doorNum and clears the tag.
	/// </summary>
	public void LiftRide(int doorNum)
	{
		if(doorNum>0) //라이더에 올라재
		{
			objDoor=GameObject.Find("OBJ_"+doorNum+"_Door");
			transform.tag = "MONSTER_NOTREADY";
			objDoor.transform.parent = transform;
		}else{ //라이더에서 내려재
			// Zero also lands in this branch. Negating gives the door number; for example, -2
			// finds OBJ_2_Door and reparents it under OBJ_2.
			doorNum *= -1;
			objDoor=GameObject.Find("OBJ_"+doorNum+"_Door");
			objDoorMain=GameObject.Find("OBJ_"+doorNum);
			transform.tag = "Untagged";
			objDoor.transform.parent = objDoorMain.transform;
		}
	}
	
	/// <summary>
	/// Takes the monster off the spawner count directly; DestoryObject skips its own decrement for
	/// a stage 3 MonsterTurret.
	/// </summary>
	public void startTurret()
	{
		monsterCtrl.turretAnimaion();
		spwanCtrl.monsterCount--;
	}
	
	public void startTurretATT()
	{
		animation.Play("TurretATT");
	}
	/// <summary>
	/// Looks up the MonsterCtrl child on every call; MessageClose does the same to hide the box.
	/// </summary>
	public void MessageOpen()
	{
		gameObject.GetComponentInChildren<MonsterCtrl>().MessageBox.SetActive(true);
	}
	public void MessageClose()
	{
		gameObject.GetComponentInChildren<MonsterCtrl>().MessageBox.SetActive(false);
	}
	
	public void DestoryObject()
	{
		DestoryObject(0.0f);
	}
	
	/// <summary>
	/// A negative index is negated and that otherOBJ entry is mirrored at 1.45 scale before
	/// activation; for example, -2 flips and shows otherOBJ[2], while 2 only shows it.
	/// </summary>
	public void CreatLift(int liftIndex)
	{
		if(liftIndex<0)
		{
			liftIndex *= -1;
			gameObject.GetComponentInChildren<MonsterCtrl>().otherOBJ[liftIndex].transform.localScale = new Vector3(-1.45f,1.45f,1);
		}
		gameObject.GetComponentInChildren<MonsterCtrl>().otherOBJ[liftIndex].SetActive(true);		
	}
	
	/// <summary>
	/// Decrements once; the flag also stops DestoryObject from decrementing later.
	/// </summary>
	public void removeSpwanList()
	{
		if(!removeListFlag)
		{
			spwanCtrl.monsterCount--;
			removeListFlag = true;
		}
	}
	#endregion
	/// <summary>
	/// Always schedules destruction, then decrements only on the first call and only if
	/// removeSpwanList has not already done so. A stage 3 MonsterTurret still sets deadflag, so it
	/// is never decremented here.
	/// </summary>
	public void DestoryObject(float time)
	{
		Destroy(gameObject, time);
		if(!deadflag && !removeListFlag)
		{
			deadflag = true;
			if(stage == 3 && myMonster.name.Equals("MonsterTurret"))
			{
				return;
			}
			spwanCtrl.monsterCount--;
		}
	}
	#endregion
}
