/*
 * Picks a random cloud sprite and a random height, then drifts the cloud left with a slow linear
 * iTween move.
 */
using UnityEngine;
using System.Collections;

public class CloudCtrl : MonoBehaviour {

	private tk2dSprite sprite;
	private string[] cloudName  = new string[] {"cloud01", "cloud02", "cloud03"};
	
	void Start () {
		
		sprite = GetComponent<tk2dSprite>();
		
		// Integer Range excludes its upper bound, so r is 0 to 2 here, and the next roll drops y
		// by 0 to 0.6.
		int r = UnityEngine.Random.Range (0, 3);
		sprite.spriteId = sprite.GetSpriteIdByName(cloudName[r]);
		
		Vector3 tmpPos = transform.position;
		
		r = UnityEngine.Random.Range(0, 7);
		tmpPos.y -= 0.1f * r;
		
		transform.position = tmpPos;
		
		Vector3 moveLeft = tmpPos;
		// The cloud drifts 6 units to the left.
		moveLeft.x-= 6f;
		
		Hashtable hash = new Hashtable();
		hash.Add("position",moveLeft);
		hash.Add("easetype",iTween.EaseType.linear);
		hash.Add("looptype",iTween.LoopType.none);
		// Random.Range(2, 3) always gives 2, so the move lasts 110 seconds.
		hash.Add("time",100 + 5 * UnityEngine.Random.Range(2, 3));
		iTween.MoveTo(this.gameObject,hash);
	
	}
	

}
