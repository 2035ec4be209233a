/*
 * Shows a health bar for the object in charactor and refreshes at most every 0.1 seconds. For
 * monsters it reads hp and totalhp from MonsterCtrl or MonsterCtrlSt2, depending on stage, and
 * caches the total until the bar is hidden. For the player it reads only hp and compares it with
 * the current totallife.
 */
using UnityEngine;

public class HpBarCtrl : MonoBehaviour {

	public UIFilledSprite redBar;
	public UISprite backBar;

	public UILabel mopName;

	public GameObject charactor;

	public float life = 100f;
	public float totallife = 100f;

	public int stage = 1;
	
	private bool totalLifeSave;

	private const float _UPDATE_TIME = 0.1f;
	
	private float updateTime;

	void Start () {
	}
	
	void Update () {

		updateTime += Time.deltaTime;
		if( updateTime < _UPDATE_TIME ) {
			return;
		}
		// Subtracting instead of zeroing keeps the leftover time, so the 0.1-second cadence
		// doesn't drift.
		updateTime -= _UPDATE_TIME;
		
		if( charactor != null ) {

			activeHpBar( true );

			if(charactor.tag == "MONSTER_BODY") {
				if(stage == 1) {
					if(!totalLifeSave) {
						totallife = charactor.GetComponent<MonsterCtrl>().totalhp;
						totalLifeSave = true;
					}
					
					life = charactor.GetComponent<MonsterCtrl>().hp;
					
				}else if (stage == 2) {
					if(!totalLifeSave) {
						totallife = charactor.GetComponent<MonsterCtrlSt2>().totalhp;
						totalLifeSave = true;
					}
					life = charactor.GetComponent<MonsterCtrlSt2>().hp;

				}
					
					
					
			}else if (charactor.tag == "PLAYER") {
					life = charactor.GetComponent<PlayerCtrl_Button>().hp;
			}



			float barPercent = 0f;

			if(life <= 0) {
				activeHpBar(false);
							barPercent = 0f;
			}else if(totallife - life <= 0) {
				barPercent = 1f;
			}else {
				// This equals life / totallife. For example, life 30 of 120 gives 1 - 90/120 =
				// 0.25.
				barPercent = 1-((totallife-life)/totallife);
			}

			print ("vzxcvzxcvz" + barPercent);

			redBar.fillAmount = barPercent;
		}else {
			activeHpBar(false);
		}

	}

	void activeHpBar( bool show ) {
		if( show ) {
			if(stage == 1 && charactor.tag == "MONSTER_BODY")
			mopName.text = charactor.GetComponent<MonsterCtrl>().myName;

			if(stage == 2 && charactor.tag == "MONSTER_BODY")
			mopName.text = charactor.GetComponent<MonsterCtrlSt2>().myName;

			backBar.enabled = true;
			redBar.enabled = true;

		}else {
			// Clearing the flag makes the next monster shown read its own total HP.
			totalLifeSave = false;
			mopName.text = " ";

			backBar.enabled = false;
			redBar.enabled = false;


		}
	}
}
