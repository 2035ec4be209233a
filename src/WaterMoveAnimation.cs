/*
 * Each frame starts a coroutine that waits startTime seconds and then plays the WaterMove clip on
 * the legacy Animation component.
 */
using UnityEngine;
using System.Collections;

public class WaterMoveAnimation : MonoBehaviour {
	
	public float startTime;
	
	void Update () {
		StartCoroutine(startAni(startTime));
	}
	
	private IEnumerator startAni(float time) {
		yield return new WaitForSeconds(time);
		animation.Play("WaterMove");
	}
}
