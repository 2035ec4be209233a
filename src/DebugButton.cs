/*
 * Debug-panel button whose job is chosen by the myType string. Start takes MonsterSpwanExport and
 * MonsterSpwanCtrl from the GameManager object, so that object must exist by then. Update shows
 * the phase time or the level on myUILabel twice a second. OnClick changes the level, phase time,
 * pattern or phase on those two components, and most clicks end in monsterScan, which sets
 * testdieFlag on each MONSTER-tagged object.
 */
using UnityEngine;

public class DebugButton : MonoBehaviour {
	private MonsterSpwanExport monsterSpwanEx;

	private MonsterSpwanCtrl monsterCtrl;

	//public variables

	public string myType;

	public UILabel myUILabel;

	const float _UPDATE_TIME = 0.5f;	//Updateする頻度

	// private variables

	private int time;

    private float updateTime = 0f;

    // SCREEN
    private GameObject[] monsterArray;


	void Start() {

		monsterSpwanEx = GameObject.Find ("GameManager").GetComponent<MonsterSpwanExport>();
		monsterCtrl = GameObject.Find ("GameManager").GetComponent<MonsterSpwanCtrl>();
	}

	void Update() {

		//毎フレームではなく一定間隔で更新する場合
		updateTime += Time.deltaTime;
		// Returns until 0.5 s has built up; the subtraction below keeps the excess, so 0.53 s
		// leaves 0.03 s toward the next refresh.
		if (updateTime < _UPDATE_TIME) return;

		//1:UPDATE_TIMEを引く  余り持って来れない
		updateTime -= _UPDATE_TIME;

		if (myType.Equals ("NoKill")) {
			// The cast drops any fraction, so a phaseTime of 12.8 is shown as 12.
			time = (int)monsterCtrl.phaseTime;
			myUILabel.text = time.ToString();
		}			

		if (myType.Equals ("LevelUp")) {	//要レベル表示
			myUILabel.text = monsterSpwanEx.levelValue.ToString();
		}
	}

	void OnClick() {

		if (myType.Equals ("LevelUp")) {
			// Each click steps the level 0, 1, 2, 3, then back to 0.
			if (monsterSpwanEx.levelValue != 3) { 	//敵のレベルは3が最大				
				monsterSpwanEx.levelValue += 1;
			} else {
				monsterSpwanEx.levelValue = 0;
			}
		}

		if (myType.Equals ("NoKill")) {
			monsterCtrl.phaseTime = 0;		//時間を0秒で設定
		}


        if(myType.Equals ("Clear")) {
			monsterSpwanEx.patternValue -= 1;
			monsterScan();
		}

		//pattern管理
		if (myType.StartsWith ("Ph")) {
			// A "Ph" type ending in "Next" only flags the current monsters; any other "Ph" type
			// moves patternValue back by two and flags them, unless it is already 0.
			if (myType.EndsWith ("Next")) {				
				monsterScan();
			} else {
				if (monsterSpwanEx.patternValue != 0) {		//2が最小、だったら下がるのは1だけ
					monsterSpwanEx.patternValue -= 2;
					monsterScan();
				}
			}
		}

		//ウェーブ管理
		if (myType.StartsWith ("Wa")) {
			if (myType.EndsWith ("Next")) {				
				// Both moveValue branches run the same steps: while phaseValue is below 4, raise
				// it and monsterCtrl.ph together, set patternValue to -1 only if monsters remain,
				// then flag them.
				if (monsterSpwanEx.moveValue == 0) {		//待つという戦略
					if (monsterSpwanEx.phaseValue < 4) {	//最大値の4
						monsterSpwanEx.phaseValue += 1;
						monsterCtrl.ph += 1;			//monsterCtrlクラスのph変数の値も変更
                        monsterCtrl.reflashphaseV();    // シーンロードをかけているので、ロードを戻す

                        if (monsterCtrl.monsterCount != 0) {
                            monsterSpwanEx.patternValue = -1;
                        }
						monsterScan();
					}	
				}else{		//死なせるという戦略
					if (monsterSpwanEx.phaseValue < 4) {	//最大値の4
						monsterSpwanEx.phaseValue += 1;
						monsterCtrl.ph += 1;			//monsterCtrlクラスのph変数の値も変更
						monsterCtrl.reflashphaseV();    // シーンロードをかけているので、ロードを戻す
                        
                        if (monsterCtrl.monsterCount != 0) {
                            monsterSpwanEx.patternValue = -1;

                        }
						monsterScan();
					}
				}
			} else {
				// Going back resets patternValue to -1 whatever monsterCount is.
				if (monsterSpwanEx.phaseValue != 0) { 		//最少値は0
					monsterSpwanEx.phaseValue -= 1;
					monsterCtrl.ph -= 1;			//monsterCtrlクラスのph変数の値も変更
					monsterCtrl.reflashphaseV();    // シーンロードをかけているので、ロードを戻す
					monsterSpwanEx.patternValue = -1;
					monsterScan();
				}
			}
		}
	}

    /// <summary>
    /// In scStage02 it flags each tagged object through MonsterCtrlSt2; in other scenes it goes
    /// through MonsterCtrl and skips objects whose MONSTER_TYPE is TURRET.
    /// </summary>
    private void monsterScan()
    {
        monsterArray = GameObject.FindGameObjectsWithTag("MONSTER");
        if (monsterArray.Length != 0)
        {
            if (Application.loadedLevelName.Equals("scStage02"))
            {
                foreach (GameObject monster in monsterArray)
                {
                    monster.GetComponentInChildren<MonsterCtrlSt2>().testdieFlag = true;
                }
            }
            else
            {
                foreach (GameObject monster in monsterArray)
                {
                    // 타렛은 제외
                    if (monster.GetComponentInChildren<MonsterCtrl>().MONSTER_TYPE.Equals("TURRET")) continue;
                    monster.GetComponentInChildren<MonsterCtrl>().testdieFlag = true;
                }
            }
        }
    }
}
