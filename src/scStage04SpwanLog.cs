using UnityEngine;

public class scStage04SpwanLog : MonoBehaviour {
	
	MonsterSpwanExport spawnExport;
	
	void Start () {
		
		Constants.SELECTED_STAGE_NAME = "scStage01";
		
		spawnExport = GetComponent<MonsterSpwanExport>();
		// A
		spawnExport.importPattornV(0,0,1,1,2,3);
		spawnExport.importPattornV(0,0,2,1,r(2,3),r(4,5));		// stage 2a
		spawnExport.importPattornV(0,0,3,1,r(2,3),r(4,5));		// stage 3a
		spawnExport.importPattornV(0,0,4,1,r(2,3),r(4,5));		// stage 4a
		spawnExport.importPattornV(0,0,5,1,r(2,4),5);		// ending
		spawnExport.importPattornV(0,1,1,1,r(2,3),r(4,5));		// stage 1a
		spawnExport.importPattornV(0,1,2,1,r(2,3),r(4,5));		// stage 2a
		spawnExport.importPattornV(0,1,3,1,r(2,3),r(4,5));		// stage 3a
		spawnExport.importPattornV(0,1,4,1,r(2,3),r(4,5));		// stage 4a
		spawnExport.importPattornV(0,1,5,1,1,1);	// ending
		
	}
	int r(int min,int max){
		// Random.Range excludes max for ints, so max+1 makes r inclusive at both ends.
		return Random.Range(min,max+1);
	}
}
