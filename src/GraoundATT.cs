/*
 * Activates the ATT pieces one at a time, 0.2 seconds apart, front to back when type is 0 and back
 * to front otherwise. The whole object is destroyed after five seconds. In normal mode (dmg false)
 * the direction is random, and each piece gets damge as its bullet damage plus a random BoneAttack
 * clip. Each piece is destroyed 3.1 seconds after it is activated.
 */
using UnityEngine;
using System.Collections;

public class GraoundATT : MonoBehaviour {
	
	public GameObject[] ATT;
	private int count,r;
	private float delay = 0.2f; // test 0.2f 
	public int type;
	public bool dmg; // true = 보스 모드 , false = 일반 모드
	public int damge;

	void Start () {
		Destroy(gameObject,5);
		if(!dmg)type = Random.Range(0,2);
		if(type ==0){
			count = 0;
		}else{
			count = ATT.Length-1;
		}
		StartCoroutine(startATT(0));
	}

	void animationStart(int index){
		if(!dmg){
			// The int Random.Range excludes 4, so the clip is BoneAttack01, 02 or 03.
			int clipNo =  Random.Range(1,4);	
			ATT[index].SetActive (true);
			ATT[index].GetComponentInChildren<BulletDmgCtrl>().bulletDmg = damge;
			ATT[index].GetComponent<EffectController>().playAnimation("BoneAttack0"+clipNo);
			
		}else{
			ATT[index].SetActive (true);
		}
		Destroy (ATT[index],3.1f);	
	}

	IEnumerator startATT(float time){
		yield return new WaitForSeconds(time);
		if(type == 0){
			if(count < ATT.Length){
				animationStart(count);
				count++;
				StartCoroutine(startATT(delay));
			}
		}else{
			if(count >= 0){
				animationStart(count);
				count--;
				StartCoroutine(startATT(delay));
			}
		}
	}



	

}
