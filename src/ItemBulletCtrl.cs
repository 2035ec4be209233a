using UnityEngine;

/// <summary>
/// Ammo pickup thrown like the heart; it restores 15% of max ammo, truncated.
/// </summary>
public class ItemBulletCtrl : MonoBehaviour {
	
	private Transform player;
	private Transform aim;
	private Transform myTr;
	public int bulletValue;

	public GameObject gettingSound;

	private PlayerCtrl_Button playerCtrl;

	// Use this for initialization
	void Start () {
	
		player = GameObject.Find("Player").transform;
		playerCtrl = player.GetComponentInChildren<PlayerCtrl_Button>();

		myTr = transform;

		// Same target rule as the heart: the pickup's own x, 1 unit nearer in z, and an
		// out-of-range x mirrored to ±1.0.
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

		playerCtrl = GameObject.Find("Player").GetComponentInChildren<PlayerCtrl_Button>();

		// e.g. a totalBulletAmount of 50 gives 7 (7.5 truncated).
		bulletValue = (int) (playerCtrl.totalBulletAmount * 0.15f);
	}
	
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

		// Clamps at the maximum; unlike the heart, ammo is added even when the current value is
		// zero.
		if( playerCtrl.stamina + bulletValue >= playerCtrl.totalBulletAmount ) {
			playerCtrl.stamina = playerCtrl.totalBulletAmount;
		}else {
			playerCtrl.stamina += bulletValue;
		}


		playerCtrl.lifeController.steminaUpdate();

		// The object lingers 0.5 s, and a second trigger in that time would add ammo again.
		Destroy(gameObject, 0.5f);
	}
}
