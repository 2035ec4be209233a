/*
 * At start, spawns four dummy monsters, one in each of four spawn slots, in random slot order.
 * Each is a random pick of two prefabs, copies this object's local scale and adds one to
 * MonsterSpwanCtrl.monsterCount. Each clone's getIdx is derived from the getIdx of this object's
 * child MonsterCtrl, based on that MONSTER_TYPE and on which prefab was picked.
 */
using UnityEngine;

public class DummyMonsterCtrl : MonoBehaviour {

	public Transform[] spwanPosition;
	public GameObject[] dummyMonster;
	private int dummyIdx,slot;
	private MonsterSpwanCtrl monsterSpwanCtrl;
	private Vector3 scale;
	private bool[] spwanChack = new bool[4] ;



	void Start () {
		monsterSpwanCtrl = GameObject.Find("GameManager").GetComponent<MonsterSpwanCtrl>();
		spwanFlagSelect(4);
	}
	
	void spwanFlagSelect(int phase){
		if(phase == 4){
			// With phase 4 the loop needs four successful picks, and there are only four slots, so
			// every slot ends up filled.
			for(int i = 0; i <= phase-1 ; i++){
				slot = Random.Range(0,4);
				if(!spwanChack[slot]){
					spwanDummySelect(slot);
				}else{
					// Stepping i back retries a slot that is already taken, so the loop only
					// advances on a free slot.
					i--;
				}
			}
		}else{
			// This branch needs phase + 1 free slots; each pick again retries until it finds an
			// unused one.
			for(int i = 0; i <= phase ; i++){
				slot = Random.Range(0,4);
				if(!spwanChack[slot]){
					spwanDummySelect(slot);
				}else{
					i--;
				}
			}
		}
	}
	void spwanDummySelect(int slot){
		scale.x = transform.localScale.x;
		scale.y = transform.localScale.y;
		scale.z = transform.localScale.z;
		dummyIdx = Random.Range(0,2);		
		GameObject dummyClone = (GameObject)Instantiate (dummyMonster[dummyIdx], spwanPosition[slot].position ,spwanPosition[slot].rotation);
		// For a SKULL parent, prefab 0 keeps the parent's getIdx and prefab 1 gets one more.
		// Otherwise prefab 1 keeps it and prefab 0 gets one less, so a non-SKULL parent with
		// getIdx 5 gives prefab 0 the value 4.
		if(gameObject.GetComponentInChildren<MonsterCtrl>().MONSTER_TYPE.Equals("SKULL")){
			if(dummyIdx == 0){
				dummyClone.GetComponentInChildren<MonsterCtrl>().getIdx = gameObject.GetComponentInChildren<MonsterCtrl>().getIdx;
			}else{
				dummyClone.GetComponentInChildren<MonsterCtrl>().getIdx = gameObject.GetComponentInChildren<MonsterCtrl>().getIdx+1;
			}
		}else{
			if(dummyIdx == 1){
				dummyClone.GetComponentInChildren<MonsterCtrl>().getIdx = gameObject.GetComponentInChildren<MonsterCtrl>().getIdx;
			}else{
				dummyClone.GetComponentInChildren<MonsterCtrl>().getIdx = gameObject.GetComponentInChildren<MonsterCtrl>().getIdx-1;
			}
		}


		dummyClone.transform.localScale = scale;
		// Marking the slot as used is what makes the retry loop in spwanFlagSelect skip it.
		spwanChack[slot] = true;
		monsterSpwanCtrl.monsterCount ++;
	}
	

}
