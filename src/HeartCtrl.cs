/*
 * A heart pickup that is launched toward the player on a 45-degree ballistic arc and stops falling
 * near the player's height. When it touches the player or pet, it heals 15% of the player's total
 * HP, capped at the total, then flies to the HpPoint object and is destroyed. editType writes
 * hpValue into the label, so the label shows the amount computed in Start only when it is called
 * after Start.
 */
using UnityEngine;
using System.Collections;

public class HeartCtrl : MonoBehaviour {
	
	private Transform player;
	private Transform aim;
	private Transform myTr;

	public string type = "NORMAL"; //노말일때 / 보스일때
	public int hpValue;

	public GameObject gettingSound;

	private PlayerCtrl_Button playerCtrl;

	private Vector3 pos; 

	// Use this for initialization
	void Start () {
	
		player = GameObject.Find("Player").transform;

		myTr = transform;

		// The target keeps this object's x and moves 1 unit back in z. An x beyond ±1.2 is flipped
		// to the other side at ±1.0, so x = 1.5 becomes -1.0 and x = -1.5 becomes 1.0.
		Vector3 target = player.transform.position;
		target.x = myTr.position.x;
		target.z += -1f;

		if(target.x < -1.2f) {
			target.x = 1.0f;
		}

		if(target.x > 1.2f) {
			target.x = -1.0f;
		}

		rigidbody.velocity = BallisticVel(target, 45);


		pos = GameObject.Find("HpPoint").transform.position;

		playerCtrl = GameObject.Find("Player").GetComponentInChildren<PlayerCtrl_Button>();

		hpValue = (int) (playerCtrl.totalHp * 0.15f);
	}
	
	public void editType(string type) {

		if(type == "BOSS") {
			tk2dSprite tempSp = gameObject.GetComponentInChildren<tk2dSprite>();

			tempSp.spriteId = tempSp.GetSpriteIdByName("ico_gauge50");

			tk2dTextMesh tempText = gameObject.GetComponentInChildren<tk2dTextMesh>();

			tempText.text = "+" + hpValue;

			tempText.Commit();
		}
	}

	/// <summary>
	/// Uses v = sqrt(d·g / sin 2a), where d is the horizontal distance plus the h/tan a height
	/// correction. At 45 degrees sin 2a = 1, so with d = 2 and g = 9.81 the speed is about 4.43.
	/// </summary>
	private Vector3 BallisticVel(Vector3 target, float angle) {
		var dir = target - myTr.position;   // get target direction
		var h = dir.y;                              // get height difference 
		dir.y = 0;                                     //retain only the horizontal difference
		var dist = dir.magnitude ;              // get horizontal distance
		var a = angle * Mathf.Deg2Rad;     // Convert angle to radians 
		dir.y = dist * Mathf.Tan(a);           // Set dir to the elevation angle.
		dist += (h/Mathf.Tan(a));         //Correction for small height difference
		
		//Calculat the velcoity magnitude
		var vel = Mathf.Sqrt(dist * Physics.gravity.magnitude / Mathf.Sin(2*a));
		return vel * dir.normalized;
	}
	
	// Update is called once per frame
	void Update () {
		// Once it falls to 0.2 above the player's y, the body turns kinematic, so physics stops
		// moving it and it stays there to be collected.
		if(myTr.position.y <= player.position.y + 0.2f) {
			rigidbody.isKinematic = true;
		}
	}
	
	void OnTriggerEnter(Collider coll) {
		if(coll.tag == "PLAYER_COLLISION" || coll.tag == "PET") {
			getObject();
		}
	}

	void getObject() {


		Instantiate( gettingSound, transform.position, transform.rotation );

		// With totalHp 200 and hpValue 30, hp 180 becomes 200 and hp 100 becomes 130. An hp of 0
		// or less gets no heal.
		if( playerCtrl.hp >= playerCtrl.totalHp - hpValue ) {
			playerCtrl.hp = playerCtrl.totalHp;
		}else if( playerCtrl.hp > 0 && playerCtrl.hp < playerCtrl.totalHp - hpValue ) {
			playerCtrl.hp += hpValue;
		}

		playerCtrl.lifeController.lifeUpdate();


		Hashtable hash = new Hashtable();
		hash.Add("easetype", iTween.EaseType.easeInOutQuad);
		hash.Add("oncomplete", "destory");
		hash.Add("position", pos);
		hash.Add("time", 0.5f);

		iTween.MoveTo(gameObject, hash);

		// The delay matches the 0.5-second move, so the object is removed as the flight ends.
		Destroy(gameObject, 0.5f);
	}
}
