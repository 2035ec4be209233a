/*
 * Plays a short hit spark. On start it shifts the object 0.07 units to a random diagonal corner
 * and mirrors it for some corners. It then plays one of two spark animations, picked at random for
 * the selected character, and destroys itself shortly after.
 */
using UnityEngine; 

public class AimSparkCtrl : MonoBehaviour 
{ 
	public bool feverRosy;
	tk2dSpriteAnimator sprite;
	string[] strRosy 		 = new string[]{"Aim_Spark1","Aim_Spark2"}; 
	string[] strRosyFever 		 = new string[]{"Aim_Brun_Spark1","Aim_Brun_Spark2"} ;
	string[] strRyn 		 = new string[]{"Aim_Ryn_Spark1","Aim_Ryn_Spark2"} ;
	public AudioClip rynHitFx;
	void Start() 
	{
		sprite = GetComponent <tk2dSpriteAnimator>();
		// Random.Range with ints excludes the max, so corner is 0 to 3 and one of the four branches
		// always runs.
		int corner = Random.Range(0,4);
		int scaleInt = 1;
		Vector3 pos = new Vector3(0.07f,0.0f,0.0f);
		if(corner == 0)
		{
			pos = new Vector3(0.07f,0.07f,0.0f);
			scaleInt = -1;
		}
		else if(corner == 1)
		{
			pos = new Vector3(0.07f,-0.07f,0.0f);
			scaleInt = -1;
		}
		else if(corner == 2)
		{
			pos = new Vector3(-0.07f,0.07f,0.0f);
			scaleInt = 1;
		}
		else if(corner == 3)
		{
			pos = new Vector3(-0.07f,-0.07f,0.0f);
			scaleInt = 1;
		}
		// Corners 0 and 1 subtract a positive x, which shifts the spark left, and mirror it with x
		// scale -1. Corners 2 and 3 shift it right and keep scale 1.
		sprite.transform.localScale = new Vector3(scaleInt,1,1);
		transform.position =transform.position -pos;
	
		int ranIdx = Random.Range(0,2);	
		// Only ROSY and RYN are handled here; for any other type no animation plays and the object
		// is not destroyed by this method.
		switch (Constants.selectedCharacterType) {
		case WildShotConstController._CharacterType.CHARACTER_TYPE_ROSY:
			if(!feverRosy) sprite.Play(strRosy[ranIdx]);
			else sprite.Play(strRosyFever[ranIdx]);
			Destroy(gameObject, 0.2f);
			break;
		case WildShotConstController._CharacterType.CHARACTER_TYPE_RYN:
				Debug.Log("devlog LOG : ryn EFFECT");
			sprite.Play(strRyn[ranIdx]);
			Destroy(gameObject, 0.3f);
		break;
		}
	}
}
