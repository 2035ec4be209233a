/*
 * Moves a zombie or skull through MonsterCtrl.skullRun. A real monster launches a physics jump
 * attack once its x is at least one unit less than the player's. A dummy has a one in ten chance
 * of becoming real at start; otherwise it runs slower and is flagged to die after a random 8 to 17
 * seconds. Before a jump, death plays the die animation once; after a jump, death tilts and knocks
 * back the body once, and the object is deleted below y -1.4. Nothing here runs while
 * Constants.isPause is set.
 */
using UnityEngine;
using System.Collections;

public class ZombieAndSkullCtrl : MonoBehaviour {

	public bool dummyMonster;

	public MonsterAiCtrl monsterAI;
	public MonsterCtrl monsterCtrl;
	private float lifeTime;

	private Transform player;
	private float distace;
	private bool attModeFlag,dieFlag,playFlag;
	private float jumpPower;


	void Start () {
		player = GameObject.Find("PlayerBody_0").transform; 

		if(dummyMonster){
			// Random.Range(0,10) returns 0 to 9, so one dummy in ten becomes real and never gets
			// the timed death.
			if(Random.Range(0,10) == 0){
				dummyMonster = false;
			}else{
				lifeTime = Random.Range(8f,17f); 
				StartCoroutine(dieTime(lifeTime));
			}
		}
	}
	
	void Update () {
		if (!Constants.isPause) {
			if(!dummyMonster){
				monsterCtrl.skullRun(transform,0.0055f,0.009f);
				// distace is the monster's x minus the player's, and it stops updating once the
				// jump starts. A monster at x 2.5 with the player at 3.0 gives -0.5, which is at
				// least -1, so the jump starts.
				if(!monsterCtrl.isDie && !attModeFlag)	distace = transform.position.x - player.position.x;
				if(!monsterCtrl.isDie && !attModeFlag && distace >= -1){
					jumpStart();
					attModeFlag = true;
				}
			}else{
				monsterCtrl.skullRun(transform,0.0035f,0.006f);
			}

			if(attModeFlag ){
				if(transform.position.y <= -1.4f) monsterAI.deleteObject();
				if(monsterCtrl.isDie && !playFlag){
					Quaternion targetRotation = Quaternion.Euler(0, 0,60);
					transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * 100);
					gameObject.GetComponent<Rigidbody>().AddForce (new Vector3(-0.2f,0.3f,0)*150);
					playFlag = true;
				}
			}else{
				if(monsterCtrl.isDie && !dieFlag){
					monsterCtrl.dieAniPlay();
					dieFlag =true;
				}
			}
		}
	}

	IEnumerator dieTime(float t){
		yield return new WaitForSeconds(t);
		// Death is only requested, through testdieFlag, and only if the monster is not already
		// dead.
		if(!monsterCtrl.isDie) monsterCtrl.testdieFlag = true;
	}

	void jumpStart(){

		// The jump flips the monster with a negative x scale, moves it 4 units along negative z
		// and hides its message box. It then turns on gravity, so the upward push, (0.011, 0.8)
		// scaled by a random 160 to 200, produces an arc.
		animation.Stop();
		SoundController.playSound(SoundController._SoundType.Mob_JumpAttack_1);
		transform.localScale = new Vector3(-1,1,1);
		transform.position += new Vector3(0,0,-4);
		monsterCtrl.MessageBox.SetActive(false);
		Quaternion targetRotation = Quaternion.Euler(0, 0,-20);
		transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * 100);
		jumpPower = Random.Range(160f,200f);
		gameObject.GetComponent<Rigidbody>().AddForce (new Vector3(0.011f,0.8f,0)*jumpPower);
		gameObject.GetComponent<Rigidbody>().useGravity = true;
		monsterAI.setFrontJump();


	}

	void OnTriggerEnter(Collider other){
		// While alive, entering a trigger tagged PLAYER_COLLISION sets the AI to idle with
		// argument 1.
		if(other.tag == "PLAYER_COLLISION" && !monsterCtrl.isDie){
			monsterAI.setIdle(1);
		}
	}
}
