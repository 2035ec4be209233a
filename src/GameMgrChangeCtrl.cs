/*
 * Switches a stage from its scrolling section to its boss section. When flag is set, Update
 * prepares the boss map if ChangeLev.open is 1, or clears the stage through GameManager01 if it is
 * 0. settingBossMap parents this object to lowMain and records an arrival x. Once the map reaches
 * that x, Update stops map movement, hides listed objects and re-enables the monster spawner after
 * bossMgrStartTime. MapOBJ-tagged objects overlapping this trigger are collected, and their
 * renderers are hidden 0.3 seconds after the boss map is set.
 */
using UnityEngine;
using System.Collections;

public class GameMgrChangeCtrl : MonoBehaviour {
	
	public Transform lowMain;
	public GameObject[] deleteObj;
	public GameObject[] activeObj;
	public GameObject[] movingObj;
	public GameObject bossManager;
	public float arrivalPoint;
	private GameObject player;
	public MapObjectCtrl[] activeCollinder;
	private bool settingFlag = false;
	public bool flag = false;
	public System.Collections.Generic.List<GameObject> mapObjects;
	public GameManager01 gameMgr;
	public bool testFlag = false;
	public Transform arrivePointT;
	public MonsterSpwanCtrl monsterspwanCtrl;
	private GameObject pet;	// 펫
	private bool deleteFlag = false;
	public GameObject wagon;
	private float bossMgrStartTime = 1f;
	
	public GameObject[] deleteCollider;
	
	// Use this for initialization
	void Start () {
		// On scStage02 the spawner waits 11 seconds. That is longer than the 2 + 8.3 seconds taken
		// by stageMapMove and moveEnd.
		if(Application.loadedLevelName.Equals("scStage02")) {
			bossMgrStartTime = 11f;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// One-shot. gameMgr is only looked up here in the open 0 case, and is used below in both
		// cases.
		if(flag == true) {
			if(ChangeLev.open == 1) {
				settingBossMap();
			}
			if(ChangeLev.open == 0) {
				//stage end setting
				gameMgr = GameObject.Find("GameManager").GetComponent<GameManager01>();
				gameMgr._StageClear();
			}
			testFlag = true;
			gameMgr.moveMapClearFlag = true;
			flag = false;
		}
		if(settingFlag == true) {
			// The arrival x lies left of lowMain's start position. For example, on scStage01 with
			// lowMain at x 10, this fires once lowMain is at x 5.4 or less.
			if(lowMain.position.x <= arrivalPoint) {
				if(Application.loadedLevelName.Equals("scStage01")) {
					GameObject.Find("PlayerMainCamera").GetComponent<CameraCtrl>().shakeCamera(CameraCtrl._SHAKE_TYPE.EASY, 0.5f);
					gameMgr.dontMove = true;
					deleteMoveMap();
					StartCoroutine(bossGameMgrOn());
				}else if(Application.loadedLevelName.Equals("scStage02")) {
					gameMgr.dontMove = true;
					StartCoroutine(stageMapMove());
					deleteMoveMap();
					StartCoroutine(bossGameMgrOn());
				}
				settingFlag = false;
			}
		}
		// scStage04 checks this object's own x and needs the parent that settingBossMap set.
		// Clearing the parent makes this block run once.
		if(Application.loadedLevelName.Equals("scStage04") && transform.parent != null)
		{
			if(transform.position.x <= arrivalPoint)
			{
				gameMgr.dontMove = true;
				StartCoroutine(bossGameMgrOn());
				wagon.GetComponent<WagonMoveCtrl>().resetWagon();
				deleteMoveMap();
				transform.parent = null;
			}
		}
	}
	
	
	/// <summary>
	/// Rail objects stay active, and on scStage01 they only stop shaking. Disabling the BoxCollider
	/// stops further trigger collection.
	/// </summary>
	private void deleteMoveMap() {
		foreach(GameObject diabled in deleteObj) {
			if(diabled.name.StartsWith("Rail")) {//레일은 흔들리지 않도록 한다.
				if(Application.loadedLevelName.Equals("scStage01")) {
					diabled.GetComponent<GroundShake>().stopFlag = true;
				}
			}
			else {
				diabled.SetActive(false);
			}
		}
		gameObject.GetComponent<BoxCollider>().enabled = false;
	}
	
	public void settingBossMap() {
		if(Application.loadedLevelName.Equals("scStage01")) {
			foreach(GameObject temp in deleteCollider) {
				temp.GetComponent<MapObjectCtrl>().onTrigger(true);
			}
			monsterspwanCtrl.enabled = false;
		}else if(Application.loadedLevelName.Equals("scStage04")) {
			foreach(MapObjectCtrl temp in activeCollinder) {
				temp.onTrigger(true);
			}
			// Sets near-zero layer speeds and no wave before applying them with mapSpeed.
			gameMgr.lowSpeed = 0.01f;
			gameMgr.middleSpeed = 0.01f;
			gameMgr.topSpeed = 0.01f;
			gameMgr.mountSpeed = 0.01f;
			gameMgr.waveSpeed = 0.0f;
			gameMgr.mapSpeed();
		}
		StartCoroutine(mapOBJDelete());
		Vector3 tempMapPosition = lowMain.position;
		// Without arrivePointT, the target is an offset left of lowMain: 4.6 on scStage01,
		// otherwise 1.2.
		if(arrivePointT == null) {
			if(Application.loadedLevelName.Equals("scStage01")) {
				arrivalPoint = tempMapPosition.x - 4.6f;
			}else {
				arrivalPoint = tempMapPosition.x - 1.2f;
			}
		}else {
			arrivalPoint = arrivePointT.position.x;
		}
		// Parenting to lowMain makes this object move with the map for the scStage04 check.
		transform.parent = lowMain;
		foreach(GameObject enabled in activeObj) {
			if(enabled.name.StartsWith("Rail")) {
				enabled.GetComponent<GroundShake>().stopFlag = true;
			}else {
				enabled.SetActive(true);
			}
		}
		settingFlag = true;
	}
	
	private void OnTriggerEnter(Collider other) {
		if(other.tag == "MapOBJ") {
			mapObjects.Add(other.gameObject);
		}
	}
	private void OnTriggerExit(Collider other) {
		if(other.tag == "MapOBJ") {
			mapObjects.Remove(other.gameObject);
		}
	}
	
	IEnumerator bossGameMgrOn() {
		yield return new WaitForSeconds(bossMgrStartTime);
		monsterspwanCtrl.enabled = true;
	}
	
	/// <summary>
	/// After 2 seconds the player is detached, walked left and moved 2 back in z, and each
	/// movingObj slides to local x -5.8 at speed 0.7. moveEnd later ends the walk and takes 1 off
	/// z.
	/// </summary>
	IEnumerator stageMapMove() {
		yield return new WaitForSeconds(2);
		player = GameObject.Find("Player");
		player.transform.parent = null;
		player.GetComponentInChildren<PlayerCtrl_Button>().moveLeftSide(true);
		player.GetComponentInChildren<PlayerCtrl_Button>().playerCtrl.playRun();
		player.transform.position = new Vector3(player.transform.position.x, player.transform.position.y, player.transform.position.z+2f);
		Hashtable hash = new Hashtable();
		hash.Add("x", -5.8f);
		hash.Add("islocal", true);
		hash.Add("speed", 0.7f);
		hash.Add("looptype", "once");
		hash.Add("easetype", iTween.EaseType.linear);
		StartCoroutine(moveEnd());
		foreach(GameObject temp in movingObj) {
			iTween.MoveTo(temp, hash);
		}
	}
	
	IEnumerator moveEnd() {
		yield return new WaitForSeconds(8.3f);
		player.GetComponentInChildren<PlayerCtrl_Button>().moveLeftSide(false);
		player.transform.position = new Vector3(player.transform.position.x, player.transform.position.y, player.transform.position.z-1f);
	}
	
	/// <summary>
	/// Runs once, guarded by deleteFlag. An empty list leaves the flag unset.
	/// </summary>
	IEnumerator mapOBJDelete() {
		yield return new WaitForSeconds(0.3f);
		if(!deleteFlag && mapObjects.Count != 0) {
			foreach(GameObject tempOBJ in mapObjects) {
				tempOBJ.GetComponent<MeshRenderer>().enabled = false;
			}
			deleteFlag = true;
		}
	}
}
