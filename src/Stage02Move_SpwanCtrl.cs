/*
 * Spawns stage 2 enemies while the manager's monsterScan is off. Each wave is scheduled
 * enemy_spawnTime seconds ahead, with a difficulty level fixed from the damage taken so far. When
 * that time comes and the stage isn't cleared, a random pattern for the level calls spwanEnemy and
 * the gap shrinks. Two further enemy types spawn on their own timers, independent of the waves and
 * of clearFlag.
 */
using UnityEngine;

public class Stage02Move_SpwanCtrl : MonoBehaviour {
	private GameManager01 gameManagerCtrl;

	// 스테이지 2 몹 생성 관련
	private float enemy_spawnDelay;
	private float enemy_spawnTime 	= 4.0f;
	
	private float enemyS_spawnTime;
	private float enemyR_spawnTime;
	
	private float enemyS_spawnDelay = 15.0f;	// 15초마다 몬스터 생성
	private float enemyR_spawnDelay = 10.0f;	// 10초마다 몬스터 생성
	
	/// <summary>
	/// True between scheduling a wave and spawning it; false makes the next frame schedule a new
	/// one.
	/// </summary>
	private bool spwanFlag			= false;
	
	private int gameLevel;
	
	private int spwanpattern;
	
	void Start () {
		// GameManager01 must sit on the same GameObject.
		gameManagerCtrl = gameObject.GetComponent<GameManager01>();
	}
	
	void Update () {
		if(!gameManagerCtrl.monsterScan) {
			if(!spwanFlag) {
				enemy_spawnDelay = Time.time + enemy_spawnTime;
				// 특정 지점에서 스폰 (random)
	
				if(gameManagerCtrl.stageTotalDamage >= (Constants.STAGE_LIFE * 0.6f))
				{
					gameLevel = 3;
				}
				else if(gameManagerCtrl.stageTotalDamage >= (Constants.STAGE_LIFE * 0.4f))
				{
					gameLevel = 2;
				}
				else if(gameManagerCtrl.stageTotalDamage >= (Constants.STAGE_LIFE * 0.3f))
				{
					gameLevel = 1;
				}
				else
				{
					gameLevel = 0;
				}
				
				
				spwanFlag = true;
			}
			
			if(!gameManagerCtrl.clearFlag && spwanFlag && enemy_spawnDelay <= Time.time) {
				if(gameLevel >= 3)
				{
					// Integer Random.Range excludes the maximum: level 3 picks 4 to 9, levels 1
					// and 2 pick 3 to 6, and level 0 picks 0 to 3.
					spwanpattern = Random.Range(4, 10);
				}
				else if(gameLevel >= 2)
				{
					spwanpattern = Random.Range(3, 7);
				}
				else if(gameLevel >= 1)
				{
					spwanpattern = Random.Range(3, 7);
				}
				else
				{
					spwanpattern = Random.Range(0, 4);
				}
				
				switch(spwanpattern){
				case 0 :			
					gameManagerCtrl.spwanEnemy(1, 1);
					break;
				case 1 :
					gameManagerCtrl.spwanEnemy(3, 4);
					break;
				case 2 :
					gameManagerCtrl.spwanEnemy(2, 4);
					break;
				case 3 :
					gameManagerCtrl.spwanEnemy(1, 1);
					gameManagerCtrl.spwanEnemy(2, 4);
					break;
				case 4 :
					gameManagerCtrl.spwanEnemy(1, 5);
					gameManagerCtrl.spwanEnemy(3, 4);
					break;
				case 5 :
					gameManagerCtrl.spwanEnemy(3, 5);
					gameManagerCtrl.spwanEnemy(3, 6);
					gameManagerCtrl.spwanEnemy(1, 9);
					gameManagerCtrl.spwanEnemy(2, 10);
					break;
				case 6 :
					gameManagerCtrl.spwanEnemy(1, 3);
					gameManagerCtrl.spwanEnemy(1, 6);
					gameManagerCtrl.spwanEnemy(2, 2);
					break;
				case 7 :
					gameManagerCtrl.spwanEnemy(3, 4);
					gameManagerCtrl.spwanEnemy(2, 5);
					gameManagerCtrl.spwanEnemy(1, 2);
					break;
				case 8 :
					gameManagerCtrl.spwanEnemy(3, 5);
					gameManagerCtrl.spwanEnemy(4, 1);
					gameManagerCtrl.spwanEnemy(1, 4);
					gameManagerCtrl.spwanEnemy(1, 2);
					break;
				case 9 :
					gameManagerCtrl.spwanEnemy(3, 4);
					gameManagerCtrl.spwanEnemy(2, 5);
					gameManagerCtrl.spwanEnemy(1, 2);
					gameManagerCtrl.spwanEnemy(4, 8);
					break;
				default :
					gameManagerCtrl.spwanEnemy(4, 1);
					gameManagerCtrl.spwanEnemy(4, 8);
					gameManagerCtrl.spwanEnemy(3, 6);
					gameManagerCtrl.spwanEnemy(3, 4);
					gameManagerCtrl.spwanEnemy(2, 2);
					break;
				}
				
				// Each wave cuts the gap by 0.05 s from 4.0, stopping once it drops below 2.5,
				// after roughly thirty waves.
				if(enemy_spawnTime >= 2.5f)
				{
					enemy_spawnTime -= 0.05f;
				}
				
				spwanFlag = false;
			}
			
			// The timer starts at 0, so the first spawn comes after 15 s. It is then set to now
			// plus 15 and compared against that plus 15 again, so later spawns are 30 s apart; the
			// type below works out to 20 s.
			if(gameManagerCtrl.pref_Enemy[4] != null && Time.time > enemyS_spawnTime + enemyS_spawnDelay) {
				GameObject enemy;
				enemy = (GameObject)Instantiate(gameManagerCtrl.pref_Enemy[4], gameManagerCtrl.SpawnPoint_Enemy[5].position, Quaternion.identity);
				enemy.GetComponent<MonsterAiCtrl>().setGenPositionName(gameManagerCtrl.SpawnPoint_Enemy[5].name);
				enemyS_spawnTime = Time.time + enemyS_spawnDelay;
			}
			
			if(gameManagerCtrl.pref_Enemy[5] != null && Time.time > enemyR_spawnTime + enemyR_spawnDelay) {
				GameObject enemy;
				enemy = (GameObject)Instantiate(gameManagerCtrl.pref_Enemy[5], gameManagerCtrl.SpawnPoint_Enemy[10].position, Quaternion.identity);
				enemy.GetComponent<MonsterAiCtrl>().setGenPositionName(gameManagerCtrl.SpawnPoint_Enemy[10].name);
				enemyR_spawnTime = Time.time + enemyR_spawnDelay;
			}
		}
	}
}
