/*
 * Fires the boss head's sweep of shots: bullets from firePos[0] up to [3], a pause, then back from
 * [3] down to [0], after which the chain stops with count 0 until headShot is called again. It
 * halts at any step once the boss's deadFlag is set.
 */
using UnityEngine;
using System.Collections;

public class MonsterSt3BossHead : MonoBehaviour {

	public GameObject bullet;
	public GameObject spark;
	public Transform[] firePos;
	public MonsterSt3BossCtrl bossCtrl;
	
	int count = 0;
	bool resetFlag;
	float shotDelay = 0.5f;
	float resetDelay = 2f;
	
	/// <summary>
	/// Once both boss missiles are gone, the cadence speeds up to 0.25 s per shot with a 1 s pause,
	/// and it stays that way.
	/// </summary>
	public void headShot()
	{
		if(bossCtrl.missil[0] == null 
		  && bossCtrl.missil[1] == null)
		{
			shotDelay = 0.25f;
			resetDelay = 1f;
		}
		StartCoroutine(headShotDelay(0.5f));
	}

	IEnumerator headShotDelay(float time)
	{
		yield return new WaitForSeconds(time);
		
		if(!bossCtrl.deadFlag)
		{
		
		if(resetFlag && count == 0)
		{
			GameObject clone = (GameObject)Instantiate(bullet
				,firePos[count].position
				, Quaternion.identity);
			// ShootRota gets the firePos index, and every bullet deals 10 damage with a spark at
			// its muzzle.
			clone.GetComponent<MobBulletCtrl>().ShootRota = count;
			clone.GetComponentInChildren<BulletDmgCtrl>().bulletDmg = 10;
			Instantiate(spark, firePos[count].position
				, firePos[count].rotation);
			resetFlag = false;
		}
		else if(resetFlag && count <= 3)
		{
			GameObject clone = (GameObject)Instantiate(bullet
				,firePos[count].position
				, Quaternion.identity);
			clone.GetComponent<MobBulletCtrl>().ShootRota = count;
			clone.GetComponentInChildren<BulletDmgCtrl>().bulletDmg = 10;
			Instantiate(spark, firePos[count].position
				, firePos[count].rotation);
			count--;
			StartCoroutine(headShotDelay(shotDelay));
		}
		else if(count == 4)
		{
			StartCoroutine(headShotDelay(resetDelay));
			resetFlag = true;
			count = 3;
		}
		else if(!resetFlag && count >= 0)
		{
			GameObject clone = (GameObject)Instantiate(bullet
				,firePos[count].position
				, Quaternion.identity);
			clone.GetComponent<MobBulletCtrl>().ShootRota = count;
			clone.GetComponentInChildren<BulletDmgCtrl>().bulletDmg = 10;
			Instantiate(spark, firePos[count].position
				, firePos[count].rotation);
			count++;
			StartCoroutine(headShotDelay(shotDelay));
		}
		}
	}
}
