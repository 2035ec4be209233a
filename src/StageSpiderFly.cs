/*
 * Blinks the mesh without end once startDealy seconds have passed since Awake. Each On/Off pair
 * shows the mesh for dealy seconds and then clears flag, so Update starts the next blink. restart
 * begins a blink right away.
 */
using UnityEngine;
using System.Collections;

public class StageSpiderFly : MonoBehaviour {
	
	MeshRenderer mesh;
	float ctime;
	public bool flag =false;
	public float startDealy;
	private float startTime;
	public float dealy = 0.05f;
	
	void Awake() {
		mesh = gameObject.GetComponent<MeshRenderer>();
		startTime = Time.time + startDealy;
	}
	
	void Update() {
		if(startTime <= Time.time &&  !flag)
		{
			StartCoroutine(On());
			flag = true;
		}
	}
	
	public void restart()
	{
		StartCoroutine(On());
		flag = true;
	}
	
	IEnumerator Off()
	{
		yield return new WaitForSeconds(dealy);
		mesh.enabled = false;
		// Clearing flag is what lets Update start the next cycle.
		flag = false;
	}
	
	IEnumerator On() {
		yield return new WaitForSeconds(dealy);
		mesh.enabled = true;
		StartCoroutine(Off());
	}
}
