/*
 * Schedules enemy waves through a GameManager01 on the same object, and spawns nothing while its
 * monsterScan is set. Each cycle first fixes a delay and a difficulty level from the stage damage
 * taken. Once the delay passes and the stage is not cleared, it picks a pattern for that level,
 * calls spwanEnemy for each entry and shortens the next delay. Two separate timers add extra
 * single spawns when their prefab slots are filled.
 */
using UnityEngine;

public class Stage01Move_SpwanCtrl : MonoBehaviour {

	private GameManager01 gameManagerCtrl;

	private float enemy_spawnTime = 4;
	private float enemy_spawnDelay;
	private bool spwanFlag=false;
	private int gameLevel;
	private int spwanpattern;

	private float enemyS_spawnTime= 15;
	private float enemyS_spawnDelay= 15f;

	private float enemyB_spawnTime= 5;
	private float enemyB_spawnDelay= 10f;

	void Start () {
		gameManagerCtrl = gameObject.GetComponent<GameManager01>();
	}

	void Update () {
		if(!gameManagerCtrl.monsterScan){
			if (!spwanFlag) {
				// The level is read here, when the wave is scheduled, not when it fires.
				enemy_spawnDelay = Time.time + enemy_spawnTime;

				// For example, if STAGE_LIFE were 100, a damage of 45 passes the 40 check but not
				// the 60 one, giving level 2 and patterns 8 to 10.
				if (gameManagerCtrl.stageTotalDamage >= Constants.STAGE_LIFE * 0.6f) {
					gameLevel = 3;
				} else if (gameManagerCtrl.stageTotalDamage >= Constants.STAGE_LIFE * 0.4f) {
					gameLevel = 2;
				} else if (gameManagerCtrl.stageTotalDamage >= Constants.STAGE_LIFE * 0.3f) {
					gameLevel = 1;
				} else {
					gameLevel = 0;
				}
				spwanFlag = true;
			}

			if (!gameManagerCtrl.clearFlag && spwanFlag && enemy_spawnDelay <= Time.time) {
				if (gameLevel >= 3) {
					// Range's upper bound is exclusive, so level 3 draws 11 to 13 and level 0
					// draws 0 to 2.
					spwanpattern = Random.Range (11, 14);
				} else if (gameLevel >= 2) {
					spwanpattern = Random.Range (8, 11);
				} else if (gameLevel >= 1) {
					spwanpattern = Random.Range (3, 8);
				} else {
					spwanpattern = Random.Range (0, 3);
				}

				Utils.Log ("spwan Pattern : " + spwanpattern);
				switch (spwanpattern) {
					case 0:
						gameManagerCtrl.spwanEnemy (2, 8);
						break;
					case 1:
						gameManagerCtrl.spwanEnemy (1, 1);
						break;
					case 2:
						gameManagerCtrl.spwanEnemy (1, 2);
						break;
					case 3:
						gameManagerCtrl.spwanEnemy (1, 5);
						gameManagerCtrl.spwanEnemy (2, 1);
						break;
					case 4:
						gameManagerCtrl.spwanEnemy (2, 8);
						gameManagerCtrl.spwanEnemy (1, 1);
						break;
					case 5:
						gameManagerCtrl.spwanEnemy (1, 6);
						gameManagerCtrl.spwanEnemy (1, 2);
						break;
					case 6:
						gameManagerCtrl.spwanEnemy (2, 1);
						gameManagerCtrl.spwanEnemy (2, 4);
						gameManagerCtrl.spwanEnemy (1, 9);
						break;
					case 7:
						gameManagerCtrl.spwanEnemy (2, 8);
						gameManagerCtrl.spwanEnemy (2, 4);
						gameManagerCtrl.spwanEnemy (2, 9);
						break;
					case 8:
						gameManagerCtrl.spwanEnemy (2, 8);
						gameManagerCtrl.spwanEnemy (1, 1);
						gameManagerCtrl.spwanEnemy (1, 4);
						break;
					case 9:
						gameManagerCtrl.spwanEnemy (2, 8);
						gameManagerCtrl.spwanEnemy (2, 1);
						gameManagerCtrl.spwanEnemy (2, 4);
						break;
					case 10:
						gameManagerCtrl.spwanEnemy (1, 3);
						gameManagerCtrl.spwanEnemy (1, 6);
						gameManagerCtrl.spwanEnemy (1, 2);
						break;
					case 11:
						gameManagerCtrl.spwanEnemy (2, 1);
						gameManagerCtrl.spwanEnemy (2, 4);
						gameManagerCtrl.spwanEnemy (1, 2);
						gameManagerCtrl.spwanEnemy (1, 5);
						break;
					case 12:
						gameManagerCtrl.spwanEnemy (3, 8);
						gameManagerCtrl.spwanEnemy (2, 1);
						gameManagerCtrl.spwanEnemy (2, 4);
						break;
					case 13:
						gameManagerCtrl.spwanEnemy (3, 1);
						gameManagerCtrl.spwanEnemy (2, 8);
						gameManagerCtrl.spwanEnemy (1, 2);
						gameManagerCtrl.spwanEnemy (1, 5);
						gameManagerCtrl.spwanEnemy (4, 7);
						break;
					default:
						gameManagerCtrl.spwanEnemy (3, 1);
						gameManagerCtrl.spwanEnemy (3, 8);
						gameManagerCtrl.spwanEnemy (1, 3);
						gameManagerCtrl.spwanEnemy (1, 6);
						gameManagerCtrl.spwanEnemy (1, 2);
						gameManagerCtrl.spwanEnemy (4, 7);
						break;
				}
				// Starting from 4 seconds, each wave removes 0.05 until the value drops under 2.5,
				// so after about 30 waves the gap levels off near 2.5 seconds.
				if (enemy_spawnTime >= 2.5f) {
					enemy_spawnTime -= 0.05f;
				}
				spwanFlag = false;
			}
			//에이스 소환
			if(!gameManagerCtrl.clearFlag){
					if(gameManagerCtrl.pref_Enemy[3] != null){
						// The stored time is set to now plus the delay, and the check adds the
						// delay again. With 15 and 15 the first spawn comes after 30 seconds, then
						// roughly every 30.
						if(Time.time > enemyS_spawnTime + enemyS_spawnDelay){
							gameManagerCtrl.spwanEnemy(4,7);
							enemyS_spawnTime = Time.time + enemyS_spawnDelay;
						}
					}
					if(gameManagerCtrl.pref_Enemy[4] != null){
						// Same scheme with 5 and 10: the first spawn comes after 15 seconds, then
						// about every 20. This one is instantiated directly at spawn point 9 and
						// given that point's name.
						if(Time.time > enemyB_spawnTime + enemyB_spawnDelay){
							GameObject enemys = (GameObject)Instantiate(gameManagerCtrl.pref_Enemy[4],gameManagerCtrl.SpawnPoint_Enemy[9].position, Quaternion.identity);
							enemys.GetComponent<MonsterAiCtrl>().setGenPositionName(gameManagerCtrl.SpawnPoint_Enemy[9].name);
							enemyB_spawnTime = Time.time + enemyB_spawnDelay;
						}
					}
			}
		}
	}
}
