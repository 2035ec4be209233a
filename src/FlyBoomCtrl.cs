using UnityEngine;
using System.Collections;

/// <summary>
/// Create on 2014/09/09
/// Suicide Monster가 가지고 있는 몬스터 총알 컨트롤러
/// </summary>
public class FlyBoomCtrl : MonoBehaviour {
	/// <summary>
	/// The ground position.
	/// </summary>
	private Vector3 groundPosition;
	/// <summary>
	/// The player.
	/// </summary>
	private Transform player;
	/// <summary>
	/// The monster ctrl.
	/// </summary>
	private MonsterCtrl monsterCtrl;
	/// <summary>
	/// The search flag.
	/// </summary>
	private bool searchFlag;
	
	/// <summary>
	/// Suicide Monster 가 바라보는 방향으로 전진하는지 여부
	/// </summary>
	private bool shotFlag;
	/// <summary>
	/// The dead flag.
	/// </summary>
	private bool deadFlag;
	// Use this for initialization
	void Start () {
		SoundController.playSound (SoundController._SoundType.Mob_Suicide_1);
		monsterCtrl = gameObject.GetComponentInChildren<MonsterCtrl>();
		// Rail y is the ground line; falling within 0.15 above it detonates the drone.
		groundPosition = GameObject.Find("Rail").transform.position;
		player = GameObject.Find("Player").transform;

		if(player != null )
		{
			// Faces the player once at spawn; it does not move until shotFlag is set 3.5 seconds
			// later.
			this.transform.LookAt( player );
		}
		
		// 30-second limit removes a drone that never hits anything.
		Destroy(gameObject, 30f);	// 맵 밖으로 진입할 때를 대비한 예외처리
		StartCoroutine(startPlayerRock()); 
	}
	
	// Update is called once per frame
	void Update () {
		// deadFlag keeps the death and ground checks from making a second explosion after Destroy.
		if(monsterCtrl.isDie && !deadFlag)	
		{
			SoundController.playSound (SoundController._SoundType.Mob_SmallMechanicDead_1);
			GameObject exposion = (GameObject)Instantiate(monsterCtrl.bigExplosion,
			transform.position, transform.rotation);
				Destroy( exposion, 1.0f );
				Destroy(gameObject);
			deadFlag = true;
		}
		
		if(transform.position.y <= groundPosition.y + 0.15f && !deadFlag){
			SoundController.playSound (SoundController._SoundType.Mob_SmallMechanicDead_1);
			GameObject exposion = (GameObject)Instantiate(monsterCtrl.bigExplosion,
			transform.position, transform.rotation);
				Destroy( exposion, 1.0f );
				Destroy(gameObject);
			deadFlag = true;
		}
		playerSearch();
		if (shotFlag) {
			// Moves along its own forward axis, so after tracking stops it flies straight on its
			// last heading.
			transform.Translate(Vector3.forward * Time.deltaTime * 1f);
		}
	}

	///<summary>
	/// 플레이어와 충돌 시 데미지를 주고 폭발함
	///</summary>
	void OnTriggerEnter(Collider other){
		if(other.tag == "PLAYER_COLLISION" && 
	    !player.GetComponentInChildren<PlayerCtrl_Button>().onRolling && !deadFlag){ 
			SoundController.playSound (SoundController._SoundType.Mob_SmallMechanicDead_1);
			player.GetComponentInChildren<PlayerColliderCtrl>().hitDamage(gameObject.GetComponent<BulletDmgCtrl>().bulletDmg);
			gameObject.tag = "MOB_BULLET";
			GameObject exposion = (GameObject)Instantiate(monsterCtrl.bigExplosion,
			transform.position, transform.rotation);
			Destroy( exposion, 1.0f );
			// The short delay keeps the object alive briefly after impact; deadFlag prevents a
			// second hit meanwhile.
			Destroy(gameObject, 0.2f);
			deadFlag = true;
			Debug.Log("Player Hit Complite!");
		}
	}
	
	/// <summary>
	///	3.5 초 뒤에 다시 타겟을 찾기
	/// </summary>
	IEnumerator startPlayerRock() {
		// Tracking runs from 3.5 to 5.5 seconds after spawn, then the heading locks while the
		// drone keeps moving.
		yield return new WaitForSeconds( 3.5f );
		searchFlag = true;
		shotFlag = true;
		StartCoroutine(endPlayerRock());
	}
	/// <summary>
	///타겟에 대한 추적 유지 시간 
	/// </summary>
	IEnumerator endPlayerRock()
	{
		yield return new WaitForSeconds(2.0f);
		searchFlag = false;
	}
	/// <summary>
	/// 타겟에 대한 추적 검색 여부
	/// </summary>
	void playerSearch() {
		if(player != null && searchFlag) {
			this.transform.LookAt(player);
		}
	}
}
