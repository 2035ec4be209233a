/*
 * A breakable prop that takes two hits. Each MOB_BULLET hit makes two flash animations visible and
 * plays them, moves the sprite to the next damage frame and destroys the bullet. Update hides both
 * flashes 0.3 seconds after the latest hit.
 */
using UnityEngine;

public class BarrelCtrl2 : MonoBehaviour 
{	
	public GameObject barrel;
	public GameObject effect1;
	public GameObject effect2;
	private tk2dSprite sprite;
	private tk2dAnimatedSprite effectAnim1;
	private tk2dAnimatedSprite effectAnim2;
	private Color effectAnimColor;
	
	private int hp = 2;
	private float hitTime;

	void Start () 
	{
		sprite = barrel.GetComponent<tk2dSprite>();
		effectAnim1 = effect1.GetComponent<tk2dAnimatedSprite>();
		effectAnim2 = effect2.GetComponent<tk2dAnimatedSprite>();
		// One shared Color drives the alpha of both effects. Its RGB comes from effect1, so
		// effect2 is given effect1's tint as well.
		effectAnimColor = effectAnim1.color;
		effectAnimColor.a = 0;
		effectAnim1.color = effectAnimColor;
		effectAnim2.color = effectAnimColor;
	}
	
	void Update () 
	{
		// Only effect1's alpha is tested, because the two effects are always set together in this
		// class.
		if(effectAnim1.color.a != 0) 
		{
			if(Time.time > hitTime + 0.3f)
			{
				effectAnimColor.a = 0;
				effectAnim1.color = effectAnimColor;
				effectAnim2.color = effectAnimColor;
			}
		}
	}
	
	void OnTriggerEnter(Collider coll)
	{
		if(coll.gameObject.tag.Equals("MOB_BULLET"))
		{
			// Every hit restarts the 0.3 second window, even after hp has reached 0.
			hitTime = Time.time;
			
			if(hp == 2)
			{
				effectAnimColor.a = 1;
				effectAnim1.color = effectAnimColor;
				effectAnim2.color = effectAnimColor;
				effectAnim1.Play();
				effectAnim2.Play();
				sprite.spriteId = sprite.GetSpriteIdByName("stage01_rum03_01");	
				Destroy(coll.gameObject);
				hp--;
			}
			else if(hp == 1)
			{
				effectAnimColor.a = 1;
				effectAnim1.color = effectAnimColor;
				effectAnim2.color = effectAnimColor;
				effectAnim1.Play();
				effectAnim2.Play();
				sprite.spriteId = sprite.GetSpriteIdByName("stage01_rum03_02");	
				Destroy(coll.gameObject);
				hp--;
			}
			else
			{}
		}
	}
}
