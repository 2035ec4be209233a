/*
 * A breakable barrier that absorbs two MOB_BULLET hits. Each hit destroys the bullet, flashes the
 * hit effect and swaps in a more broken sprite; after the second, bullets are no longer destroyed
 * here. The effect is hidden through alpha, which Update sets back to 0 about 0.3 s after the last
 * hit.
 */
using UnityEngine;

public class StonetCtrl : MonoBehaviour {
	public GameObject stonet;
	public GameObject effect;
	
	private tk2dSprite 			sprite;
	private tk2dAnimatedSprite 	effectAnim;
	
	private int 	hp 				= 2;
	private float	hitTime			= 0f;
	
	private Color	effectAnimColor;

	void Start () {
		sprite 			= stonet.GetComponent<tk2dSprite>();
		effectAnim		= effect.GetComponent<tk2dAnimatedSprite>();
		effectAnimColor = effectAnim.color;
		effectAnimColor.a = 0f;
		effectAnim.color  = effectAnimColor;
	}
	
	void Update () {
		if(effectAnim.color.a != 0f) {
			if(Time.time > hitTime + 0.3f) {
				effectAnimColor.a = 0f;
				effectAnim.color  = effectAnimColor;
			}
		}
	}
	
	void OnTriggerEnter(Collider coll) {
		if(coll.gameObject.tag.Equals("MOB_BULLET")) {
			hitTime				= Time.time;
			if(hp == 2) {
				effectAnimColor.a 	= 1f;
				effectAnim.color	= effectAnimColor;
				effectAnim.Play();
				sprite.spriteId = sprite.GetSpriteIdByName("stonet_broken01");
				Destroy(coll.gameObject);
				hp--;
			} else if(hp == 1) {
				effectAnimColor.a 	= 1f;
				effectAnim.color	= effectAnimColor;
				effectAnim.Play();
				sprite.spriteId 	= sprite.GetSpriteIdByName("stonet_broken02");
				Destroy(coll.gameObject);
				hp--;
			} else {}
		}
	}
}
