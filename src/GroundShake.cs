/*
 * Moves this object up and down with iTween and carries the player and pet along by making them
 * its children. In scStage01 to scStage04, after waiting time seconds, firstUp rises to y.
 * groundDown's completion then returns it to reset, and groundUp waits 0.8 seconds and rises
 * again. The cycle repeats until stopFlag is set. Other scenes only reparent the player and pet
 * after the delay.
 */
using UnityEngine;
using System.Collections;

public class GroundShake : MonoBehaviour {
	

	public float time;
	public float y;
	public float reset;
	
	public GameObject player;
	public GameObject pet;

	public bool stopFlag;

	void Start() {

		if(Application.loadedLevelName.Equals("scStage01") || 
				Application.loadedLevelName.Equals("scStage02") ||
				Application.loadedLevelName.Equals("scStage03") ||
				Application.loadedLevelName.Equals("scStage04")) {
			StartCoroutine(firstUp());
		}else {
			StartCoroutine(scanPlayer());
		}
	}

	IEnumerator scanPlayer() {

		yield return new WaitForSeconds(this.time);


		player = GameObject.Find("Player");
		pet = GameObject.Find("PetSystem");


		if(player != null)
			player.transform.parent = transform;

		if(pet != null)
			pet.transform.parent = transform;

	}

	IEnumerator firstUp() {

		yield return new WaitForSeconds(this.time);
		
		player = GameObject.Find("Player");
		pet = GameObject.Find("PetSystem");

		// The player and pet are reparented here only when time is exactly 0.5, so objects with
		// other delays bounce without carrying them.
		if(player != null && time == 0.5f)
			player.transform.parent = transform;

		if(pet != null && time == 0.5f)
			pet.transform.parent = transform;

		Hashtable hash = new Hashtable();
		hash.Add("y", y);
		hash.Add("time", 0.1f);
		hash.Add("onComplete", "groundDown");
		iTween.MoveTo(gameObject, hash);
	}

	void groundDown() {
		Hashtable hash = new Hashtable();
		hash.Add("y", reset);
		hash.Add("time", 0.2f);
		hash.Add("onComplete", "groundUp");
		iTween.MoveTo(gameObject, hash);
	}

	IEnumerator groundUp() {
		if(!stopFlag) {
		yield return new WaitForSeconds(0.8f);

		Hashtable hash = new Hashtable();
		hash.Add("y", y);
		hash.Add("time", 0.1f);
		hash.Add("onComplete", "groundDown");
		iTween.MoveTo(gameObject, hash);
		}
	}

	// Update is called once per frame
	void Update () {

		// In scStage02 the RailShake clip is played every frame until stopFlag is set.
		if(Application.loadedLevelName.Equals("scStage02")) {
			if(!stopFlag)
				animation.Play("RailShake");
		}
	}
}
