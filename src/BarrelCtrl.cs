/*
 * A breakable box that takes two hits. Each trigger contact from an object tagged MOB_BULLET shows
 * and plays a flash animation, swaps the box sprite to a more damaged frame and destroys the
 * bullet. Update hides the flash 0.3 seconds after the latest hit.
 */
using UnityEngine;

public class BarrelCtrl : MonoBehaviour 
{	
	public GameObject barrel;
	public GameObject effect;
	private tk2dSprite sprite;
	private tk2dAnimatedSprite effectAnim;
	private Color effectAnimColor;
	
	private int hp = 2;
	private float hitTime;

	void Start () 
	{
		sprite = barrel.GetComponent<tk2dSprite>();
		effectAnim = effect.GetComponent<tk2dAnimatedSprite>();
		effectAnimColor = effectAnim.color;
		// The effect starts invisible, and Update only does work while its alpha is nonzero.
		effectAnimColor.a = 0;
		effectAnim.color = effectAnimColor;
	}
	
	void Update () 
	{
		if(effectAnim.color.a != 0) 
		{
			if(Time.time > hitTime + 0.3f)
			{
				effectAnimColor.a = 0;
				effectAnim.color = effectAnimColor;
			}
		}
	}
	
	void OnTriggerEnter(Collider coll)
	{
		if(coll.gameObject.tag.Equals("MOB_BULLET"))
		{
			hitTime = Time.time;
			
			// At hp 2 the sprite becomes box_broken02 and at hp 1 it becomes box_broken03. Once hp
			// is 0, later bullets are left in place and nothing changes.
			if(hp == 2)
			{
				effectAnimColor.a = 1;
				effectAnim.color = effectAnimColor;
				effectAnim.Play();
				sprite.spriteId = sprite.GetSpriteIdByName("box_broken02");	
				Destroy(coll.gameObject);
				hp--;
			}
			else if(hp == 1)
			{
				effectAnimColor.a = 1;
				effectAnim.color = effectAnimColor;
				effectAnim.Play();
				sprite.spriteId = sprite.GetSpriteIdByName("box_broken03");	
				Destroy(coll.gameObject);
				hp--;
			}
			else
			{}
		}
	}
}
