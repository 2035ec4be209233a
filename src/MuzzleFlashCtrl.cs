/*
 * Sets up a one-shot muzzle flash: it takes the PLAYER-tagged object's muzzle angle, shows one of
 * two sprites at random (Range(0, 2) gives 0 or 1), scales by 1.1 over 0.05 s and is destroyed at
 * 0.05 s.
 */
using UnityEngine;
using System.Collections;

public class MuzzleFlashCtrl : MonoBehaviour {

	tk2dSprite sprite;	
	string[] str_rosy = { 
		"shot_eff05",
		"shot_eff06"
	};

	void Start () {
		
		float muzzleAngle = GameObject.FindGameObjectWithTag("PLAYER").GetComponent<PlayerCtrl_Button>().getMuzzleZAngle();
		transform.rotation = Quaternion.Euler(0,0,muzzleAngle);
		
		sprite = GetComponent<tk2dSprite>();
		int rand = Random.Range(0, 2);
		sprite.spriteId = sprite.GetSpriteIdByName(str_rosy[rand]);
		
		Hashtable ht = new Hashtable();
		ht.Add("amount", new Vector3(1.1f, 1.1f, 1.1f));
		ht.Add("time", 0.05f);
		iTween.ScaleBy(gameObject, ht);

    	Destroy( gameObject, 0.05f);
	}
}
