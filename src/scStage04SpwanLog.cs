using UnityEngine;

public class scStage04SpwanLog : MonoBehaviour {
	
	MonsterSpwanExport m;
	
	void Start () {
		
		Constants.SELECTED_STAGE_NAME = "scStage01";
		
		m = GetComponent<MonsterSpwanExport>();
		// A
		m.importPattornV(0,0,1,1,2,3);
		m.importPattornV(0,0,2,1,r(2,3),r(4,5));		// stage 2a
		m.importPattornV(0,0,3,1,r(2,3),r(4,5));		// stage 3a
		m.importPattornV(0,0,4,1,r(2,3),r(4,5));		// stage 4a
		m.importPattornV(0,0,5,1,r(2,4),5);		// ending
		m.importPattornV(0,1,1,1,r(2,3),r(4,5));		// stage 1a
		m.importPattornV(0,1,2,1,r(2,3),r(4,5));		// stage 2a
		m.importPattornV(0,1,3,1,r(2,3),r(4,5));		// stage 3a
		m.importPattornV(0,1,4,1,r(2,3),r(4,5));		// stage 4a
		m.importPattornV(0,1,5,1,1,1);	// ending
		
	}
	int r(int a,int b){
		// Random.Range excludes b for ints, so b+1 makes r inclusive at both ends.
		int c = Random.Range(a,b+1);
		return c;
	}
}
