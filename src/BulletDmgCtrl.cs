using UnityEngine;
using System.Collections;

/// <summary>
/// Create on 2014/08/26
/// Bullet 이 타겟에게 부여하는 데미지 컨트롤러
/// </summary>
public class BulletDmgCtrl : MonoBehaviour {
	/// <summary>
	/// The bullet dmg.
	/// </summary>
	public int bulletDmg = 10;
	
	/// <summary>
	/// Bullet 객체를 배열처리하며 제어할지 여부 체크
	/// </summary>
	public bool razor;
	/// <summary>
	/// The time.
	/// </summary>
	public float time;
	
	/// <summary>
	/// Bullet 이 몬스터와 충돌한 후에 몬스터 Die 기능을 실행시킬 지 유무
	/// </summary>
	public bool dontKillMe;

	// Use this for initialization
	void Start () {
		
		// Only when razor is set is the BoxCollider turned on after time seconds; BossCtrl sets it
		// on the big shell.
		if (razor) {
		
			StartCoroutine(Oncollinder(time));
		}
	}
	
	/// <summary>
	/// 배열화된 Bullet 객체를 처리하고자 할때 객체 간 충돌 예외처리 처리
	/// </summary>
	/// <param name="t"> 몬스터 객체가 충돌되기까지 걸리는 시간</param>
	IEnumerator Oncollinder(float t)
	{
		yield return new WaitForSeconds(t);
		
		gameObject.GetComponent<BoxCollider>().enabled = true;
		
	}
}
