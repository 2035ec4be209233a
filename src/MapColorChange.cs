/*
 * When the loading player reports stageMapColorState 1, the sprites in mapObj are faded toward the
 * target r, g, b one step per frame, and the component destroys itself once all three channels
 * reach their targets. Any other state destroys it at once. The loading-player lookup waits 0.8
 * seconds.
 */
using UnityEngine;
using System.Collections;

public class MapColorChange : MonoBehaviour {
	
	public GameObject[] mapObj;
	private GameObject loadingPlayer;
	
	public float r = 255f;
	public float g = 255f;
	public float b = 255f;
	
	public float tempR = 255f;
	public float tempG = 255f;
	public float tempB = 255f;
	
	// Use this for initialization
	void Start () {
		StartCoroutine(playerSearch());
	}
	
	IEnumerator playerSearch() {
		yield return new WaitForSeconds(0.8f);
		loadingPlayer = GameObject.Find("PlayerLoadingCtrl");
	}
	
	// Update is called once per frame
	void Update () {
		if(loadingPlayer != null){
			if(loadingPlayer.GetComponent<LoadnigPlayer>().stageMapColorState == 1){
				changeColor(r,g,b);
				if(tempR <= r && tempB <= b && tempG <= g){
					Destroy(this.gameObject);
				}
			}else {
				Destroy(this.gameObject);
			}
		}
	}
	
	/// <summary>
	/// A channel still at or above its target drops by 1 of 255 per call. Going from 255 to 200
	/// takes 56 calls and ends at 199.
	/// </summary>
	public void changeColor(float r, float g, float b) {
		if(tempR >= r)
			tempR -= 1;
		if(tempG >= g)
			tempG -= 1;
		if(tempB >= b)
			tempB -= 1;
		foreach(GameObject tempOBJ in mapObj) {
			tempOBJ.GetComponent<tk2dSprite>().color = new Color(tempR/255f, tempG/255f, tempB/255f, 1);
		}
	}
}
