/*
 * Steps a stage through its spawn sequence using the counters of the MonsterSpwanExport on the
 * same object. The sequence is three patterns per phase, phases 0 to 4, move group 0 then move
 * group 1, and then a boss or mid-boss. spwanMonster sets phaseTime and has textExport spawn
 * enemies, each of which raises monsterCount. Update moves on when that count is 0 or phaseTime
 * runs out.
 */
using UnityEngine;
using System.Collections;

public class MonsterSpwanCtrl : MonoBehaviour {
	
	public int monsterCount = 0;
	public float phaseTime = 0;
	private bool spwanStarted = false;
	public float newStartDealy = 2f;
	private bool phaseStartFlag = false;
	private bool bossFlag = false;
	public float changetime = 3f;
	private bool clearFlag = false;
	
	
	private MonsterSpwanExport monsterExp;
    private GameManager01 gameMgr;
	
	public UILabel monsterText;
	public UILabel phaseText;
	public UILabel patternText;
	
	public UILabel phatternV;
	public UILabel phaseV;
	
	public int ph = 0;
	
	private stageLogImport stagelog;
	
	public bool spwanClear = false;
	// Use this for initialization
	void Start () {
		stagelog = gameObject.GetComponent(typeof(stageLogImport)) as stageLogImport;
		
		monsterExp = gameObject.GetComponent(typeof(MonsterSpwanExport)) as MonsterSpwanExport;
        gameMgr = gameObject.GetComponent(typeof(GameManager01)) as GameManager01;
		
		
		
		StartCoroutine(startSpwn());
	
		
	}
	
	IEnumerator startSpwn(){
		
		yield return new WaitForSeconds(newStartDealy);
		
		reflashphaseV();
		
		spwanStarted = true;
		
		spwanMonster();
		
	}
	
	
	public void spwanMonster(){
		
		if(!bossFlag){
		if(monsterExp.levelValue >= 4)monsterExp.levelValue =3;
		
		// The pattern lasts this many seconds before Update moves on, even if monsters are still
		// alive. The time is that of the pattern plevel picks, the one textExport spawns.
		phaseTime =  monsterExp.tlevel[monsterExp.levelValue].movecheck[monsterExp.moveValue].phase[monsterExp.phaseValue].TpatternV[monsterExp.plevel[monsterExp.levelValue].movecheck[monsterExp.moveValue].phase[monsterExp.phaseValue].patternV[monsterExp.patternValue] - 1];
		
		phatternV.text ="// ";
		
		monsterExp.textExport();	
		
		phaseStartFlag = true;
			
		}
		
	}
	
	
	
	public void reflashphaseV(){
		
		phaseV.text=stagelog.patternArray[ph];
		
	}
	
	// Update is called once per frame
	void Update () {
		
		
		
		 // Ends the current pattern when no counted monsters remain, or when its time has run out
		 // even with monsters still alive.
		 if(monsterCount == 0 || phaseTime < 0f){
			if(spwanStarted && !bossFlag){
			// Pattern 2 is the last of the three; clearing phaseStartFlag lets the phase step
			// below run, possibly in this same frame.
			if(monsterExp.patternValue == 2)
			{
				monsterExp.patternValue =0;
				phaseStartFlag = false;
				
			}else if(monsterExp.patternValue < 2 && phaseStartFlag){
				
				monsterExp.patternValue ++;
				spwanMonster();
				
				Debug.Log("Next Pattern!!");
				
			}
			
				
			}
			
			
		}else if(!spwanStarted && bossFlag && monsterCount <= 0 && !clearFlag){
			
			Debug.Log("Clear!!!");
            gameMgr._StageClear();
			clearFlag = true;
		}
		
		
		if(spwanStarted){
		
		if(monsterExp.moveValue == 1 && monsterExp.phaseValue == 4 && monsterExp.patternValue == 2 && !spwanClear){
			
			spwanClear = true;
			
		}
		
		//Move그룹 0
		if(phaseStartFlag && phaseTime >=0){
			
			
		phaseTime -= Time.deltaTime;	
		
			
		//Move그룹 1~n	
		}else if(!phaseStartFlag && phaseTime < 0 || !phaseStartFlag && monsterCount == 0){
			
			// Reached when phaseStartFlag is false and either the time is up or no monsters
			// remain, because && binds before ||. ph is never reset, so over both move groups it
			// goes from 0 to 8 and patternArray needs nine entries.
			if(monsterExp.phaseValue < 4){
				monsterExp.phaseValue ++;
				ph ++;
				
				
				phaseV.text = stagelog.patternArray[ph];
				
				spwanMonster();
				
				Debug.Log("Next Phase!!");
				
				
			}else if(monsterExp.moveValue == 1 && monsterExp.phaseValue == 4 &&  monsterExp.patternValue ==0 && spwanClear && monsterCount == 0){
				
				
				// monsterCount is raised before the boss spawn, by 3 on stage 3 and by 1 on other
				// stages; the stage 2 mid-boss adds nothing here.
				if(Constants.stageNumber == 2){
					gameMgr.spwanMidBoss();
				}else if(Constants.stageNumber == 3){
					monsterCount+=3;
					gameMgr.spwanBoss( gameMgr.pref_Enemy.Length , 1);
				}else{
					monsterCount++;
					gameMgr.spwanBoss( gameMgr.pref_Enemy.Length , 1); 
				}
				bossFlag = true;
				spwanStarted = false;
				
				
				
				
			}else if(monsterExp.moveValue == 0 && monsterExp.phaseValue == 4 && monsterCount == 0){
				
				// Move group 0 advances only after its phase 4 is done and monsterCount is 0; the
				// phase restarts at 0 and the next start waits changetime.
				monsterExp.phaseValue =0;
				
				
				monsterExp.moveValue++;
				
				
				if(!gameMgr.buildinngFlag){
					gameMgr.buildinngFlag = true;
				}
				
				newStartDealy = changetime;
				
				StartCoroutine(startSpwn());
				
				
				spwanStarted = false;
				
				phaseStartFlag = true;
				
				
				
				Debug.Log("Next Move!!");
				
				
			}
			
		}
		}
		
		
		
	}
	
}
