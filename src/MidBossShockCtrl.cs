/*
 * A shockwave that travels at speed 3 to the player's y and z while keeping its x, facing along
 * its path. It plays the smash sound and shakes the camera for 0.5 s after 0.3 s, and destroys
 * itself on arrival.
 */
using UnityEngine;
using System.Collections;

public class MidBossShockCtrl : MonoBehaviour {
	
	public GameObject explosion;

	void Start () {
		
		Transform playerPos = GameObject.Find("Player").transform;
		
		StartCoroutine(delay());
		
		Vector3 targetPos = new Vector3(transform.position.x, playerPos.position.y, playerPos.position.z);
		
		Hashtable param = new Hashtable();
		param.Add("orienttopath", true);
		param.Add("islocal", true);
		param.Add("easetype", iTween.EaseType.easeInQuad);
		param.Add("oncomplete", "destory");
		param.Add("position", targetPos);
		param.Add("speed", 3f);
		
		iTween.MoveTo(gameObject, param);
	}
	
	private IEnumerator delay()
	{
		yield return new WaitForSeconds(0.3f);
		
		SoundController.playSound(SoundController._SoundType.Mob_Smash_1);
		GameObject.Find("PlayerMainCamera").GetComponent<CameraCtrl>().shakeCamera(CameraCtrl._SHAKE_TYPE.NORMAL,0.5f);
	}
	
	void destory () {
		Destroy(gameObject);
	}
}
