/*
 * Spawns timed enemy waves through GameManager01.spwanEnemy while the manager's monsterScan is
 * off. Each cycle sets a deadline enemy_spawnTime seconds ahead and fixes a level from
 * stageTotalDamage as a share of Constants.STAGE_LIFE. At the deadline it spawns a random pattern
 * for that level, from one table while buildinngFlag is false and from another once it is true.
 * After each wave the interval shrinks by 0.05 seconds and spwanFlag is cleared, so the next
 * Update starts a new cycle.
 */
using UnityEngine;

public class Stage03Move_SpwanCtrl : MonoBehaviour {

	private GameManager01 gameManagerCtrl;

	private float enemy_spawnDelay;		 // 몬스터 스폰 딜레이
	private float enemy_spawnTime = 4.0f;	// 몬스터 스폰 시간
	private bool spwanFlag;
	private bool bossFlag;
	private int gameLevel;
	private int spwanpattern;
	private bool turretSpwan;	// 터렛은 한번만 스폰시기

	void Start () {
		gameManagerCtrl = gameObject.GetComponent<GameManager01>();

		Constants.SELECTED_STAGE_NAME = "scStage01";
	
	}
	
	// Update is called once per frame
	void Update () {


		// No deadline is set and nothing spawns while the manager's monsterScan is set.
		if(!gameManagerCtrl.monsterScan){
			if(!spwanFlag){

				// This runs once per cycle, so damage dealt during the wait only changes the level
				// at the next cycle.
				enemy_spawnDelay = Time.time + enemy_spawnTime ;

				// With STAGE_LIFE 1000, a total damage of 450 reaches the 0.4 mark but not 0.6,
				// which gives level 2. Anything under 300 gives level 0.
				if(gameManagerCtrl.stageTotalDamage >=Constants.STAGE_LIFE * 0.6f){
					gameLevel = 3;
				}else if(gameManagerCtrl.stageTotalDamage >=Constants.STAGE_LIFE * 0.4f){
					gameLevel = 2;
				}else if(gameManagerCtrl.stageTotalDamage >=Constants.STAGE_LIFE * 0.3f){
					gameLevel = 1;
				}else{
					gameLevel = 0;
				}
				
				spwanFlag = true;
			}


			// This first table is used once the deadline has passed, while the stage is not
			// cleared and buildinngFlag is false.
			if(gameManagerCtrl.clearFlag == false && spwanFlag && enemy_spawnDelay <= Time.time && gameManagerCtrl.buildinngFlag == false){

				if(gameLevel >=  3){
					// The int Random.Range excludes its upper bound, so level 3 picks patterns 4
					// to 9, level 2 picks 4 to 8, level 1 picks 4 to 6 and level 0 picks 0 to 3.
					spwanpattern = Random.Range(4, 10);
				}else if(gameLevel >=  2){
					// turretSpwan limits this pair of turret spawns to the first wave spawned at
					// level 2.
					if(!turretSpwan){
						gameManagerCtrl.spwanEnemy(3,23);
						gameManagerCtrl.spwanEnemy(4,26);
						turretSpwan = true;
					}			// 터렛 스폰
					spwanpattern = Random.Range(4, 9);
				}else if(gameLevel >=  1){
					spwanpattern = Random.Range(4, 7);
				}else{
					spwanpattern = Random.Range(0, 4);
				}

				// Patterns 0 to 3 spawn two enemies, 4 to 6 spawn four, and 7 to 9 add the call
				// marked 터렛.
				switch(spwanpattern){
				case 0:
					gameManagerCtrl.spwanEnemy(1,1);
					gameManagerCtrl.spwanEnemy(1,7);
					break;
				case 1:
					gameManagerCtrl.spwanEnemy(2,9);
					gameManagerCtrl.spwanEnemy(2,12);
					break;
				case 2:
					gameManagerCtrl.spwanEnemy(2,10);
					gameManagerCtrl.spwanEnemy(1,6);
					break;
				case 3:
					gameManagerCtrl.spwanEnemy(1,16);
					gameManagerCtrl.spwanEnemy(2,11);
					break;
				case 4:
					gameManagerCtrl.spwanEnemy(2,9);
					gameManagerCtrl.spwanEnemy(2,12);
					gameManagerCtrl.spwanEnemy(2,10);
					gameManagerCtrl.spwanEnemy(2,11);
					break;
				case 5:
					gameManagerCtrl.spwanEnemy(1,2);
					gameManagerCtrl.spwanEnemy(1,3);
					gameManagerCtrl.spwanEnemy(1,4);
					gameManagerCtrl.spwanEnemy(1,5);
					break;
				case 6:
					gameManagerCtrl.spwanEnemy(1,1);
					gameManagerCtrl.spwanEnemy(1,6);
					gameManagerCtrl.spwanEnemy(1,7);
					gameManagerCtrl.spwanEnemy(1,16);
					break;
				case 7:
					gameManagerCtrl.spwanEnemy(3,22);	// 터렛
					gameManagerCtrl.spwanEnemy(1,2);
					gameManagerCtrl.spwanEnemy(1,3);
					gameManagerCtrl.spwanEnemy(1,4);
					gameManagerCtrl.spwanEnemy(1,5);
					break;
				case 8:
					gameManagerCtrl.spwanEnemy(3,23);	// 터렛
					gameManagerCtrl.spwanEnemy(2,9);
					gameManagerCtrl.spwanEnemy(2,12);
					gameManagerCtrl.spwanEnemy(2,10);
					gameManagerCtrl.spwanEnemy(2,11);
					break;
				case 9:
					gameManagerCtrl.spwanEnemy(3,22);	// 터렛
					break;
				default:
					gameManagerCtrl.spwanEnemy(3,22);	// 터렛
					break;
				}
				// 스폰 딜레이 감속
				if(enemy_spawnTime >= 2.5f){
					// Starting from 4.0, the interval drops below 2.5 after about 31 waves and
					// stays fixed from then on.
					enemy_spawnTime -= 0.05f;
				}
				// Clearing the flag lets the next Update set a new deadline and recompute the
				// level.
				spwanFlag = false;

			}else if(gameManagerCtrl.clearFlag == false && spwanFlag && enemy_spawnDelay <= Time.time && gameManagerCtrl.buildinngFlag == true && gameManagerCtrl.bossSpwanFlag == false){
				// This second table applies once buildinngFlag is set and the boss spawn flag is
				// still off. Every wave from it raises buildingEndFlag on the manager, and its
				// pattern 0 spawns nothing.
				gameManagerCtrl.buildingEndFlag = true;
				if(gameLevel >=  3){
					spwanpattern = Random.Range(4, 10);
				}else if(gameLevel >=  2){
					spwanpattern = Random.Range(4, 9);
				}else if(gameLevel >=  1){
					spwanpattern = Random.Range(4, 7);
				}else{
					spwanpattern = Random.Range(0, 4);
				}
				
				switch(spwanpattern){
				case 0:
					break;
				case 1:
					gameManagerCtrl.spwanEnemy(2,9);
					gameManagerCtrl.spwanEnemy(2,12);
					break;
				case 2:
					gameManagerCtrl.spwanEnemy(1,17);
					gameManagerCtrl.spwanEnemy(1,18);
					break;
				case 3:
					gameManagerCtrl.spwanEnemy(1,20);
					gameManagerCtrl.spwanEnemy(1,21);
					break;
				case 4:
					gameManagerCtrl.spwanEnemy(2,10);
					gameManagerCtrl.spwanEnemy(2,11);
					break;
				case 5:
					gameManagerCtrl.spwanEnemy(1,19);
					gameManagerCtrl.spwanEnemy(1,20);
					gameManagerCtrl.spwanEnemy(1,21);
					break;
				case 6:
					gameManagerCtrl.spwanEnemy(2,9);
					gameManagerCtrl.spwanEnemy(2,12);
					gameManagerCtrl.spwanEnemy(2,10);
					gameManagerCtrl.spwanEnemy(2,11);
					break;
				case 7:
					gameManagerCtrl.spwanEnemy(3,25);	// 터렛
					gameManagerCtrl.spwanEnemy(2,9);
					gameManagerCtrl.spwanEnemy(2,12);
					gameManagerCtrl.spwanEnemy(2,10);
					gameManagerCtrl.spwanEnemy(2,11);
					break;
				case 8:
					gameManagerCtrl.spwanEnemy(3,24);	// 터렛
					gameManagerCtrl.spwanEnemy(1,17);
					gameManagerCtrl.spwanEnemy(1,18);
					gameManagerCtrl.spwanEnemy(1,19);
					break;
				case 9:
					gameManagerCtrl.spwanEnemy(3,24);	// 터렛
					gameManagerCtrl.spwanEnemy(3,25);	// 터렛
					break;		
				default:
					gameManagerCtrl.spwanEnemy(3,24);	// 터렛
					gameManagerCtrl.spwanEnemy(3,25);	// 터렛
					break;
				}

				// 스폰 딜레이 감속
				if(enemy_spawnTime >= 2.5f){
					enemy_spawnTime -= 0.05f;
				}
				spwanFlag = false;

			}else if(spwanFlag && gameManagerCtrl.bossSpwanFlag && !bossFlag){
	
				// With buildinngFlag set and bossSpwanFlag up, neither wave branch runs and
				// spwanFlag stays true. No new deadline is set, so this only sets bossFlag, once.
				bossFlag = true;
			}
		}

	}
		
}
