using UnityEngine;

public class BladeEnd : MonoBehaviour {
	
	// 주인공 캐릭터가 귀속될 변수
    Transform player;
   Transform aim;
	private Transform myTr;


	void Start() {
		
		
		player = GameObject.Find ("Player").transform;
	   aim = GameObject.FindGameObjectWithTag("AIM").transform;

	
	}
	
	 /// <summary>
	 /// Launch velocity that arcs to the target under gravity at the given angle.
	 /// </summary>
	 Vector3 BallisticVel(Vector3 target, float angle) {
	 
	 
		Vector3 dir = target - myTr.position;  // 목표 고도와 대상과의 표적 벡터를 구한다.
		
        float h = dir.y; // 목표 y 좌표
        
         dir.y = 0;  // 미사일을 수직으로 발사하기 위해서 y를 0으로 우선 초기화
         
        float dist = dir.magnitude;

        float a = angle * Mathf.Deg2Rad;  // 도(degree) 단위를 라디안(radian) 단위로 변환.

        // The horizontal and vertical parts are set so the direction points at the launch angle.
        dir.y = dist * Mathf.Tan(a); // 포물선의 정정을 계산 .

        // Corrects the range for the height difference h between the bullet and the target.
        dist += h / Mathf.Tan(a); // 사정거리 보정을 한다
 
        // velocity (크기 = 속력, 방향) 계산, v = 속도
        float vel = Mathf.Sqrt(dist * Physics.gravity.magnitude / Mathf.Sin(2 * a));
        
        return vel * dir.normalized;

    }
	
	
	
	

	 void OnTriggerEnter(Collider other) {
	    
		if(other.tag == "STANDING"){
			
			 // Set only here; BallisticVel uses myTr, so it must be called after this line.
			 myTr = transform;
			
			Vector3 playerPos = player.transform.position;  
			
			// Keeps the bullet's x so it aims only along y and z.
			playerPos.x = myTr.position.x;
			
			Vector3 myPosi = myTr.position;
			
			myPosi.z = aim.position.z;
			
			myTr.position=myPosi;
			
						
			// An angle of 100° gives negative tan and sin(2a) values, so check the sign before
			// changing it.
			rigidbody.velocity = BallisticVel(playerPos, 100f);
			
			gameObject.GetComponent<Rigidbody>().useGravity = false;
			
			
			// Turning on kinematic afterwards stops the velocity just set from having effect.
			gameObject.GetComponent<Rigidbody>().isKinematic = true;
			
			
			gameObject.GetComponentInChildren<tk2dAnimatedSprite>().Play("Mop2_bulletstop");
			
			gameObject.GetComponent<MobBulletCtrl>().enabled = false;
			
			gameObject.GetComponentInChildren<BoxCollider>().enabled = false;
			
			
			Destroy(gameObject, 4.0f);
		}
		
	 }
}
