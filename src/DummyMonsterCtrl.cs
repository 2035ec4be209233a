using UnityEngine;

public class DummyMonsterCtrl : MonoBehaviour {

	public Transform[] spwanPosition;
	public GameObject[] dummyMonster;
	private int r,p;
	private MonsterSpwanCtrl monsterSpwanCtrl;
	private Vector3 s;
	private bool[] spwanChack = new bool[4] ;



	void Start () {
		monsterSpwanCtrl = GameObject.Find("GameManager").GetComponent<MonsterSpwanCtrl>();
		spwanFlagSelect(4);
	}
	
	/// <summary>
	/// With phase 4, all four slots get filled; otherwise phase+1 slots do. The loop retries until
	/// it hits a slot not yet taken, so asking for more than four never ends.
	/// </summary>
	void spwanFlagSelect(int phase){
		if(phase == 4){
			for(int i = 0; i <= phase-1 ; i++){
				p = Random.Range(0,4);
				if(!spwanChack[p]){
					spwanDummySelect(p);
				}else{
					i--;
				}
			}
		}else{
			for(int i = 0; i <= phase ; i++){
				p = Random.Range(0,4);
				if(!spwanChack[p]){
					spwanDummySelect(p);
				}else{
					i--;
				}
			}
		}
	}
	void spwanDummySelect(int a){
		s.x = transform.localScale.x;
		s.y = transform.localScale.y;
		s.z = transform.localScale.z;
		// One of two prefabs is picked. Its getIdx is set relative to this monster's getIdx: for a
		// "SKULL" type, prefab 0 keeps the index and prefab 1 gets +1; for other types, prefab 1
		// keeps the index and prefab 0 gets -1.
		r = Random.Range(0,2);		
		GameObject Plant7kCloneObject = (GameObject)Instantiate (dummyMonster[r], spwanPosition[a].position ,spwanPosition[a].rotation);
		if(gameObject.GetComponentInChildren<MonsterCtrl>().MONSTER_TYPE.Equals("SKULL")){
			if(r == 0){
				Plant7kCloneObject.GetComponentInChildren<MonsterCtrl>().getIdx = gameObject.GetComponentInChildren<MonsterCtrl>().getIdx;
			}else{
				Plant7kCloneObject.GetComponentInChildren<MonsterCtrl>().getIdx = gameObject.GetComponentInChildren<MonsterCtrl>().getIdx+1;
			}
		}else{
			if(r == 1){
				Plant7kCloneObject.GetComponentInChildren<MonsterCtrl>().getIdx = gameObject.GetComponentInChildren<MonsterCtrl>().getIdx;
			}else{
				Plant7kCloneObject.GetComponentInChildren<MonsterCtrl>().getIdx = gameObject.GetComponentInChildren<MonsterCtrl>().getIdx-1;
			}
		}


		Plant7kCloneObject.transform.localScale = s;
		spwanChack[a] = true;
		// Each clone is added to the spawner's live count.
		monsterSpwanCtrl.monsterCount ++;
	}
	

}
