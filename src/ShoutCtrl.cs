/*
 * Plays ShoutAni at myspeed and destroys the object after one second. Each frame while the
 * sprite's alpha is above zero, it lowers alpha by deleteAlpha, which Start overwrites with
 * myspeed/60.
 */
using UnityEngine;

public class ShoutCtrl : MonoBehaviour {
	
	private tk2dSprite mysprite;
	public float myspeed;
	public float deleteAlpha;
	private Color mycolor;
	
	void Start () {
		mysprite = gameObject.GetComponent<tk2dSprite>();
		mycolor = mysprite.color;
		animation["ShoutAni"].speed = myspeed;
		deleteAlpha = myspeed/60;
		animation.Play("ShoutAni");
		Destroy(gameObject, 1f);
	}
	void Update(){
		if(mysprite.color.a > 0){
			mycolor.a -= deleteAlpha;
			mysprite.color = mycolor;
		}
		
	}
}
