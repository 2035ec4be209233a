using UnityEngine;

public class scStage03SpwanLog : MonoBehaviour {
	
	MonsterSpwanExport spawnExport;
	
	void Start () {
		
		Constants.SELECTED_STAGE_NAME = "scStage01";
		
		spawnExport = GetComponent<MonsterSpwanExport>();
		// A
		spawnExport.importPattornV(0,0,1,1,r(2,3),r(4,5));	// stage 1a
		spawnExport.importPattornV(0,0,2,1,r(2,3),r(4,5));		// stage 2a
		spawnExport.importPattornV(0,0,3,1,r(2,3),r(4,5));		// stage 3a
		spawnExport.importPattornV(0,0,4,1,r(2,3),r(4,5));
		spawnExport.importPattornV(0,0,5,1,r(2,4),5);		// ending
		spawnExport.importPattornV(0,1,1,1,r(2,3),r(4,5));		// stage 1a
		spawnExport.importPattornV(0,1,2,1,r(2,3),r(4,5));		// stage 2a
		spawnExport.importPattornV(0,1,3,1,r(2,3),r(4,5));		// stage 3a
		spawnExport.importPattornV(0,1,4,1,r(2,3),r(4,5));
		spawnExport.importPattornV(0,1,5,1,1,1);	// ending
		
	}
	int r(int min,int max){
		// max+1 is needed because the int overload of Random.Range excludes its upper bound.
		return Random.Range(min,max+1);
	}
}
