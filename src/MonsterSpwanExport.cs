/*
 * Holds spawn tables indexed by level, move group, phase and pattern, fills them through the
 * import methods, and spawns the enemies of the current pattern. level holds comma-separated spawn
 * strings, plevel maps each phase's three pattern slots to 1-based pattern numbers, and tlevel
 * holds each pattern's time. MonsterSpwanCtrl moves moveValue, phaseValue and patternValue forward
 * and calls textExport. textExport reads the pattern that plevel selects, calls
 * GameManager01.spwanEnemy for each valid entry and raises the controller's monsterCount.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// The default array lengths set the table shape: 2 move groups, 5 phases, and 5 patterns of 10
/// spawn strings each. The P classes hold 3 pattern numbers per phase, and the T classes hold 5
/// times per phase.
/// </summary>
[System.Serializable]
public class Level{

	public Movecheck[] movecheck = new Movecheck[2];
}

[System.Serializable]
public class Movecheck{
	public Phase[] phase = new Phase[5];
	
}

[System.Serializable]
public class Phase{
	public Pattern[] pattern = new Pattern[5];
	
}

[System.Serializable]
public class Pattern{
	public string[] spwanV = new string[10];
	
}

[System.Serializable]
public class PLevel{
	
	public PMovecheck[] movecheck = new PMovecheck[2];
}

[System.Serializable]
public class PMovecheck{
	public PPhase[] phase = new PPhase[5];
	
}

[System.Serializable]
public class PPhase{
	public int[] patternV = new int[3];
	
}

[System.Serializable]
public class TLevel{
	
	public TMovecheck[] movecheck = new TMovecheck[2];
}

[System.Serializable]
public class TMovecheck{
	public TPhase[] phase = new TPhase[5];
	
}

[System.Serializable]
public class TPhase{
	public int[] TpatternV = new int[5];
	
}



[System.Serializable]
public class MonsterSpwanExport : MonoBehaviour {

	public int levelValue;
	public int moveValue;
	public int phaseValue;
	public int patternValue;
	public int nowPatternV;
	
	private MonsterSpwanCtrl SpwanCtrl;
    private GameManager01 gameMgr;
	private LoadnigPlayer loadingP;
	
	private string[] temptext;
	
	private string MonN = "MN : ";
	private string SpwanN = "/ SP : ";
	private string end = " // ";
	
	
	private int[] tempint = new int[2];
	
	/// <summary>
	/// Each table has one level entry by default; levelValue indexes all three tables, so each
	/// needs an entry for every level in use.
	/// </summary>
	public Level[] level = new Level[1];
	public PLevel[] plevel = new PLevel[1];
	public TLevel[] tlevel = new TLevel[1];
	
	// Use this for initialization
	void Start () {
		
		StartCoroutine(playerScan());
		
		// MonsterSpwanCtrl and GameManager01 must be on this same GameObject.
		SpwanCtrl = gameObject.GetComponent(typeof(MonsterSpwanCtrl)) as MonsterSpwanCtrl;
        gameMgr = gameObject.GetComponent(typeof(GameManager01)) as GameManager01;
		
		
	}
	
	IEnumerator playerScan(){
		
		yield return new WaitForSeconds(0.2f);
		
		// Set 0.2 seconds after Start, which is before MonsterSpwanCtrl's first spawn as long as
		// its start delay is longer. For example, gameLevel 7 gives 6, which is above 4, so 3. A
		// result of exactly 4 passes here and is capped to 3 in spwanMonster.
		levelValue = Constants.gameLevel-1;
		
		if(levelValue > 4) levelValue =3;
		
		
	}
	
	//patternV = 2~0 Phase = 1~4
	
	public void importPattornV(int levelV, int moveC, int phaseV, int patternV1, int patternV2, int patternV3){
		
		// phaseV is 1-based, so phaseV 1 writes phase[0]. The three values are 1-based pattern
		// numbers that textExport uses as pattern[n-1].
		plevel[levelV].movecheck[moveC].phase[phaseV-1].patternV[0] = patternV1;
		plevel[levelV].movecheck[moveC].phase[phaseV-1].patternV[1] = patternV2;	
		plevel[levelV].movecheck[moveC].phase[phaseV-1].patternV[2] = patternV3;	
	}
	
	/// <summary>
	/// Each shorter overload passes null for the next monster argument, so every call ends in the
	/// ten-monster overload.
	/// </summary>
	public void importMonsterS(int levelV, int moveC, int phaseV, int patternV, int timeV ){
		
	importMonsterS(levelV, moveC, phaseV, patternV,timeV, null);	
		
	}
	public void importMonsterS(int levelV, int moveC, int phaseV, int patternV, int timeV, string monsterV1 ){
	importMonsterS(levelV, moveC, phaseV, patternV,timeV, monsterV1, null);	
			
	}
	
	
	public void importMonsterS(int levelV, int moveC, int phaseV, int patternV, int timeV, string monsterV1, string monsterV2 ){
		
		importMonsterS(levelV, moveC, phaseV, patternV,timeV, monsterV1, monsterV2, null);
			
	}
	
	public void importMonsterS(int levelV, int moveC, int phaseV, int patternV, int timeV, string monsterV1, string monsterV2,string monsterV3 ){
		
	importMonsterS(levelV, moveC, phaseV, patternV,timeV, monsterV1, monsterV2, monsterV3, null);	
		
	}
	
	public void importMonsterS(int levelV, int moveC, int phaseV, int patternV, int timeV, string monsterV1, string monsterV2,string monsterV3, string monsterV4 ){
	importMonsterS(levelV, moveC, phaseV, patternV,timeV, monsterV1, monsterV2, monsterV3, monsterV4, null);	
			
	}
	
	public void importMonsterS(int levelV, int moveC, int phaseV, int patternV, int timeV, string monsterV1, string monsterV2,string monsterV3, string monsterV4, string monsterV5 ){
		
	importMonsterS(levelV, moveC, phaseV, patternV,timeV, monsterV1, monsterV2, monsterV3, monsterV4, monsterV5, null);	
		
	}
	
	
	public void importMonsterS(int levelV, int moveC, int phaseV, int patternV, int timeV, string monsterV1, string monsterV2,string monsterV3, string monsterV4, string monsterV5, string monsterV6 ){
		
	importMonsterS(levelV, moveC, phaseV, patternV,timeV, monsterV1, monsterV2, monsterV3, monsterV4, monsterV5, monsterV6, null);	
			
	}
	
	public void importMonsterS(int levelV, int moveC, int phaseV, int patternV, int timeV, string monsterV1, string monsterV2,string monsterV3, string monsterV4, string monsterV5, string monsterV6, string monsterV7 ){
		
	importMonsterS(levelV, moveC, phaseV, patternV,timeV, monsterV1, monsterV2, monsterV3, monsterV4, monsterV5, monsterV6, monsterV7, null);	
		
	}
	
	public void importMonsterS(int levelV, int moveC, int phaseV, int patternV, int timeV, string monsterV1, string monsterV2,string monsterV3, string monsterV4, string monsterV5, string monsterV6, string monsterV7, string monsterV8 ){
	importMonsterS(levelV, moveC, phaseV, patternV,timeV, monsterV1, monsterV2, monsterV3, monsterV4, monsterV5, monsterV6, monsterV7, monsterV8, null);	
			
	}
	
	public void importMonsterS(int levelV, int moveC, int phaseV, int patternV, int timeV, string monsterV1, string monsterV2,string monsterV3, string monsterV4, string monsterV5, string monsterV6, string monsterV7, string monsterV8, string monsterV9 ){
		
	importMonsterS(levelV, moveC, phaseV, patternV,timeV, monsterV1, monsterV2, monsterV3, monsterV4, monsterV5, monsterV6, monsterV7, monsterV8, monsterV9, null);	
		
	}
	
	
	
	public void importMonsterS(int levelV, int moveC, int phaseV, int patternV,  int timeV, string monsterV1, string monsterV2, string monsterV3, string monsterV4, string monsterV5, string monsterV6 , string monsterV7, string monsterV8, string monsterV9, string monsterV10){
		
		
		// phaseV and patternV are 1-based. For example, importMonsterS(0, 1, 2, 3, 15, "4,2")
		// stores 15 in tlevel[0].movecheck[1].phase[1].TpatternV[2] and stores "4,2" in spwanV[0]
		// of pattern[2].
		tlevel[levelV].movecheck[moveC].phase[phaseV-1].TpatternV[patternV-1] = timeV;
		
		// Slot 0 is written even when monsterV1 is null. Later slots are skipped when their
		// argument is null, so their earlier contents stay.
		level[levelV].movecheck[moveC].phase[phaseV-1].pattern[patternV-1].spwanV[0] = monsterV1;
		if(monsterV2 !=null) level[levelV].movecheck[moveC].phase[phaseV-1].pattern[patternV-1].spwanV[1] = monsterV2;	
		if(monsterV3 !=null)level[levelV].movecheck[moveC].phase[phaseV-1].pattern[patternV-1].spwanV[2] = monsterV3;	
		if(monsterV4 !=null)level[levelV].movecheck[moveC].phase[phaseV-1].pattern[patternV-1].spwanV[3] = monsterV4;	
		if(monsterV5 !=null)level[levelV].movecheck[moveC].phase[phaseV-1].pattern[patternV-1].spwanV[4] = monsterV5;	
		if(monsterV6 !=null)level[levelV].movecheck[moveC].phase[phaseV-1].pattern[patternV-1].spwanV[5] = monsterV6;
		if(monsterV7 !=null)level[levelV].movecheck[moveC].phase[phaseV-1].pattern[patternV-1].spwanV[6] = monsterV7;
		if(monsterV8 !=null)level[levelV].movecheck[moveC].phase[phaseV-1].pattern[patternV-1].spwanV[7] = monsterV8;
		if(monsterV9 !=null)level[levelV].movecheck[moveC].phase[phaseV-1].pattern[patternV-1].spwanV[8] = monsterV9;
		if(monsterV10 !=null)level[levelV].movecheck[moveC].phase[phaseV-1].pattern[patternV-1].spwanV[9] = monsterV10;
		
	}
	
	public void textExport(){
		
		char[] stringSeparators = {','};
		
		
		int tempPatternV = 0;
		
		
		for(int i = 0 ; i < level[levelValue].movecheck[moveValue].phase[phaseValue].pattern[patternValue].spwanV.Length ; i++){
			
			// Slot patternValue of the phase's plevel entry picks which pattern's spawn strings
			// are read; nowPatternV keeps that 1-based number.
			tempPatternV = plevel[levelValue].movecheck[moveValue].phase[phaseValue].patternV[patternValue];
			
			nowPatternV = tempPatternV;
			
			if(level[levelValue].movecheck[moveValue].phase[phaseValue].pattern[tempPatternV-1].spwanV[i] != null){
		
			// Each entry must be two comma-separated integers; for example, "3,7" calls
			// spwanEnemy(3, 7) and appends "MN : 3/ SP : 7 // " to the label. Entries that split
			// into any other number of parts are skipped and not counted. A part that fails
			// int.TryParse becomes 0.
			temptext = level[levelValue].movecheck[moveValue].phase[phaseValue].pattern[tempPatternV-1].spwanV[i].Split(stringSeparators);
				if(temptext.Length == 2){
				int.TryParse(temptext[0] , out tempint[0]);
				int.TryParse(temptext[1], out tempint[1]);
				
				gameMgr.spwanEnemy(tempint[0], tempint[1]);
		
				SpwanCtrl.phatternV.text = SpwanCtrl.phatternV.text + MonN+temptext[0]+SpwanN+temptext[1]+end;
				// Each spawned enemy adds one to the controller's monsterCount, and Update waits
				// for that count to reach 0.
				SpwanCtrl.monsterCount += 1;
				}
			}
		}
		
	}
	
	
}
