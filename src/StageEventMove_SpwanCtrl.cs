/*
 * Calls spwanEnemy with random arguments 1–2 and 1–7 while pref_Enemy[0] is set, first at 0.2
 * seconds, then about every 0.4.
 */
using UnityEngine;

public class StageEventMove_SpwanCtrl : MonoBehaviour {

	private GameManager01 gameManagerCtrl;

	private float enemyS_spawnTime= 0;
	private float enemyS_spawnDelay = 0.2f;

	void Start () {
		gameManagerCtrl = gameObject.GetComponent<GameManager01>();
	}
	
	void Update () {
		if(gameManagerCtrl.pref_Enemy[0] != null){
			if(Time.time > enemyS_spawnTime + enemyS_spawnDelay){
				gameManagerCtrl.spwanEnemy(Random.Range(1,3),Random.Range(1,8));
				enemyS_spawnTime = Time.time + enemyS_spawnDelay;
			}
		}
	}
}
