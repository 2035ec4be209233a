/*
 * Drives one breath fireball. On Start it plays its sound, tilts around z by startrotation and
 * eases in over 2 s. Its target is startpostion units across from its spawn x, at the player's
 * height plus 0.5 and the player's z. When the move ends, destory leaves two explosion effects and
 * removes the fireball.
 */
using UnityEngine;
using System.Collections;

public class MidBossFireGroupCtrl : MonoBehaviour {
	public float 	  startrotation;
	public float 	  startpostion;
	
	public GameObject explosion;
	public GameObject explosionSf;
	
	public GameObject myChild;
	
	void Start () {
		SoundController.playSound(SoundController._SoundType.Mob_Fire_1);
		transform.Rotate(Vector3.forward * startrotation);
		
		Transform playerPos 	= GameObject.Find("Player").transform;
		Vector3 targetPos 		= new Vector3(transform.position.x + startpostion, playerPos.position.y + 0.5f, playerPos.position.z);
		
		Hashtable param 	= new Hashtable();
		param.Add("easetype", iTween.EaseType.easeInQuad);
		param.Add("oncomplete", "destory");
		param.Add("position", targetPos);
		param.Add("time", 2f);
		
		iTween.MoveTo(gameObject, param);
	}
	
	void destory () {
		GameObject effect1;
		GameObject effect2;
		
		effect1 		= (GameObject)Instantiate(explosion, myChild.transform.position, Quaternion.Euler(0f, 0f, 0f));
		// localScale grows by 0.8 on each axis, so a prefab at scale 1 becomes 1.8.
		effect1.transform.localScale += new Vector3(0.8f, 0.8f, 0.8f);
		effect2 		= (GameObject)Instantiate(explosionSf, transform.position, Quaternion.Euler(0f, 0f, 0f));
		
		Destroy(effect1, 0.70f);
		Destroy(effect2, 1.50f);
		Destroy(gameObject);
	}
}
