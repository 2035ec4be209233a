/*
 * Drives the ranking scene's popups and the result screen shown after a game. Start registers this
 * component in UIManager, clears the per-run buffs, restores the stage and level, and starts
 * GameScoreRuselt when a result is pending. That coroutine shows first-time tutorials and fills
 * the clear panel. When the game was not paused it rolls a reward tier from Constants.NowLev, and
 * the Random helpers both pick and grant gold, medals, a weapon and rubies. It ends by chaining
 * two clear animations. Update animates the experience gauge and the level-up shine, and the
 * loading helpers toggle LoadingTrans.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using OBVITEC.WildShot;
using OBVITEC.WildShot.Data;

public class PopUpManger : MonoBehaviour
{
	public GameObject PopupObj;
	public UISlicedSprite PopUpIma ;
	public UISlicedSprite PopUpIcon;
	public UILabel Label ;
	public GameObject MessagePopupObj;
	public UILabel MessageLabel ;

	public GameObject PluckPopupObj;
	public GameObject PluckOkBtn ;
	public UISlicedSprite PluckPopUpIma ;
	public UISlicedSprite PluckPopUpIcon;
	public UISlicedSprite PluckPopUpIConFrame;
	public UISlicedSprite HuiZhuangTU;
	public UILabel PluckLabel ;
	public UILabel Gold ;
	public UILabel Ruby ;
	public UISprite BlackOut;
	public UISprite BlackOut2;
	public UISprite BlackOut3;


	public GameObject SucessPopupObj;
	public UISprite SucessPopupIcon;
	public UISprite SucessPopupFrame;
	public UILabel sucessItemName;
	public UILabel sucessAtk ;
	public UILabel sucessSpeed;
	public UILabel sucessSpecial;
	public UILabel sucessOption ;
	public UISlider ExpGauge ;
	public GameObject Strong ;
	public GameObject Remodel ;


	public GameObject ClearPopUpObj;
	public GameObject ShortPopupObj;

	public GameObject ClearInfo ;
	public UILabel ClearScore ;
	public UILabel ClearGold ;
	public UILabel ClearLev ;
	public UISlider ClearExpGauge ;

	public GameObject LevelUpInfo ;
	public UILabel Level ;
	public UILabel LevelGold ;
	public UILabel LevelRuby ;

	public UISprite LevelUpShine;
	public bool bShine;

	/// <summary>
	/// Scene names indexed by stageNumber - 1, so stageNumber must lie in 1..4; stage 3 picks the
	/// third entry and 0 or 5 would throw.
	/// </summary>
	private string[] stageName = new string[] { "scStage01", "scStage02", "scStage03", "scStage04" };
	
	public GameObject SellPopUpObj;	
	public UILabel SellLabel ;
	public UILabel SellPriceLabel;

	public GameObject ApperPopUpObj;
	public UILabel	MonthLabel ;
	public ApperUI	apper ;
	public GameObject ApperBtn;

	public GameObject RecivePopUpObj;
	public GameObject InvitePopUpObj;
	public GameObject StrongPopUpObj;
	public UILabel StrLabel;
	
	public GameObject LessPopUpObj;
	public UILabel LessLabel;
	public UISprite LessIcon ;
	public UISprite LessSprite;


	public GameObject EndPopUp;
	public UILabel EndLabel;
	
	public GameObject inviteobj;

	bool bExpGauge;
	float exp ;
	int[] characterExp;

	public bool bMessageCheck ;

	public UISprite clearRole ;

	public GameObject LoadingTrans;
	public GameObject ServerCommuncationUI;

	public GameObject[] box;
	public UILabel[] showNum;
	public UISprite weapon;

	/// <summary>
	/// Reward tier from 1 to 4 rolled in GameScoreRuselt. Being a field, it keeps its last value
	/// when NowLev falls outside 0..4, and its initial 0 matches no case, so no box is shown.
	/// </summary>
	public int Num=0;
	/// <summary>
	/// Static, so it is shared by every instance and keeps its value across scene loads; if it is
	/// still set after the first-time tutorial checks, GameScoreRuselt shows Tutorial15.
	/// </summary>
	public static bool QiangXiaoShou=false;
	/// <summary>
	/// Set on the result that first shows Tutorial12; it forces reward tier 3 and makes RandomWuqi
	/// give item 6 at NowLev 0.
	/// </summary>
	public bool ISFirstOneLevel=false;

	public GameObject GiftRanbagObj;
	public GameObject GiftRainbagObj;
	public GameObject GiftMaxbagObj;

	public GameObject AboutPopupObj;
	public GameObject ShortotherObj;
	public enum Diaoluowu
	{
		jinbi,
		Huizhang,
		Wuqi,
		Zuanshi,
	}
	// Use this for initialization
	void Start () 
	{
		// Other scripts reach this component through UIManager.PopUpMgr;
		// StageTutorialActive.OnClick opens AboutPopupObj through it, so that click needs this
		// Start to have run.
		UIManager.PopUpMgr = gameObject.GetComponent<PopUpManger>();
		UIManager.help_type = UIManager.HELP_TYPE.HELP_RANK;
		
		// Buff values and their total price are zeroed every time this scene starts, so none carry
		// into the next game.
		Constants.burnningTimeBuff = 0;
		Constants.HpBuff = 0;
		Constants.StaminaBuff = 0;
		Constants.DropBuff = 0;
		Constants.SkillTimeBuff = 0;

		Constants.GoldBuff = 0;
		Constants.ScoreBuff = 0;
		Constants.AttackBuff = 0;

		Constants.TotalBuffPrice = 0.0;

		Constants.bSkipCheck1 = false;
		Constants.bSkipCheck2 = false;
		Constants.bSkipCheck3 = false;

		// Uses the values left by the last game, before stageNumber and gameLevel are reassigned
		// below; gameLevel 1 with stage 3 gives 3, gameLevel 2 with stage 1 gives 5.
		Constants.StageIdx = (short)(((Constants.gameLevel - 1) * 4) + Constants.stageNumber);



		//랭킹 UI로 돌아왔을때 여기서 게임 겨로가를 실행해준다.
		if(Constants.isGameResult)
		{
			// StartCoroutine runs the body up to its first yield at once, so the rewards are
			// rolled and granted before the stage values below are restored from the Pre fields.
			StartCoroutine(GameScoreRuselt());
			Constants.stageNumber = Constants.PrestageNumber;
			Constants.gameLevel = Constants.PregameLevel;
			
			Constants.SELECTED_STAGE_NAME = stageName[Constants.stageNumber-1];
		}
		else
		{
			//팝업창에 스테이지를 UI설정해준다.
			Constants.stageNumber = Constants.stageNumber;
			Constants.gameLevel = Constants.PregameLevel;
			
			Constants.SELECTED_STAGE_NAME = stageName[Constants.stageNumber-1];
		}

		// Clamped after the stage name is chosen, so any level above 1 falls back to 1 while
		// StageIdx above kept the unclamped value.
		if(Constants.gameLevel>1)
		{
			Constants.gameLevel = 1;
		}



		// Same 1..4 range as stageName; the title text id is 14044 plus the stage, so stage 2
		// reads text 14046.
		UIManager.stageselet.Stage.spriteName = UIManager.StageSpriteNames[Constants.stageNumber - 1];
		UIManager.stageselet.StageName.text = string.Format(WildShotConstController.getText((ushort)(14044 + Constants.stageNumber)));
		NGUITools.MakePixelPerfect(UIManager.stageselet.StageLev.transform);

		bMessageCheck = false;
	}
	
	public IEnumerator GameScoreRuselt()
	{
		BlackOut.gameObject.SetActive(true);
		Constants.getExpForLevelUp(Constants.exp);
		// Tutorial114 is checked before Tutorial12 is saved, so on the very first result
		// Tutorial12 is still 0 and Tutorial4 is skipped; Tutorial4 appears on the next result
		// instead.
		if(PlayerPrefs.GetInt("Tutorial114")==0)
		{
			if(PlayerPrefs.GetInt("Tutorial12") != 0)
			{
				PlayerPrefs.SetInt("Tutorial114",1);
				UIManager.TutorialMgr.stageTutorial.Tutorial4.gameObject.SetActive(true);
				QiangXiaoShou = false;
			}
		}


		// Shown once thanks to the saved flag; it also marks this as the first result, which fixes
		// the reward tier at 3.
		if(PlayerPrefs.GetInt("Tutorial12")==0)
		{
			PlayerPrefs.SetInt("Tutorial12",1);
			UIManager.TutorialMgr.stageTutorial.Tutorial12.gameObject.SetActive(true);
			ISFirstOneLevel = true;
			QiangXiaoShou = false;

		}
		// Reached only when neither first-time tutorial cleared the flag during this call.
		if(QiangXiaoShou)
		{
			UIManager.TutorialMgr.stageTutorial.Tutorial15.gameObject.SetActive(true);
		}


		// One required-experience value per character level, indexed below by CharLevel, so
		// CharLevel must be smaller than the list length.
		characterExp = WildShotConstController.getConstList<ConstLevelUp>(WildShotConstController._ListType.LevelUp).Select(t => t.CharacterExp).ToArray();
		
		// exp takes the gained plus current experience scaled by the requirement at the current
		// level, while the gauge itself starts from the current experience alone.
		exp = (Constants.exp + Constants.selectedCharacter.Exp) / characterExp[Constants.selectedCharacter.CharLevel];
		ClearExpGauge.sliderValue = Constants.selectedCharacter.Exp / characterExp[Constants.selectedCharacter.CharLevel];
		
		// A total that is not positive leaves the gauge empty.
		if(exp <= 0.0f) { ClearExpGauge.sliderValue = 0; }
		
		
		if(ClearPopUpObj!=null)
		{
			ClearPopUpObj.SetActive(true);
			ClearInfo.SetActive(true);
		}

		if(LevelUpInfo!=null)
		{
			LevelUpInfo.SetActive(false);
		}


		// 컨티뉴 게임이 아닐 경우만
		if(!PauseController.isPause)
		{
			// One StageMedal1 is spent per result. The gold label is set before RandomJinbi adds
			// its drop, so it shows only the game's own gold.
			Constants.user.StageMedal1 -=1;
			ClearScore.text = Constants.score.ToString();
			ClearGold.text = Constants.gold.ToString();
			ClearLev.text = Constants.selectedCharacter.CharLevel.ToString();
			// Each case rolls 0..99. At NowLev 0, below 10 gives tier 2 (10%), 10..49 gives tier 3
			// (40%), exactly 50 gives tier 4 (1%), and 51..99 give tier 1 (49%). NowLev 1 and 2
			// give 10%, 20%, 1% (roll 30) and 69%.
			switch (Constants.NowLev) 
			{
			case 0:
				int Randnum0 = UnityEngine.Random.Range(0,100);
				if(Randnum0 < 10)
				{
					Num = 2;
				}
				else if(Randnum0 >= 10 && Randnum0 < 50)
				{
					Num = 3;
				}
				else if(Randnum0 == 50)
				{
					Num = 4;
				}
				else
				{
					Num = 1;
				}
				break;
			case 1:
				int Randnum = UnityEngine.Random.Range(0,100);
				if(Randnum < 10)
				{
					Num = 2;
				}
				else if(Randnum >= 10 && Randnum < 30)
				{
					Num = 3;
				}
				else if(Randnum == 30)
				{
					Num = 4;
				}
				else
				{
					Num = 1;
				}
				break;
				
			case 2:
				
				int Randnum2 = UnityEngine.Random.Range(0,100);
				if(Randnum2 < 10)
				{
					Num = 2;
				}
				else if(Randnum2 >= 10 && Randnum2 < 30)
				{
					Num = 3;
				}
				else if(Randnum2 == 30)
				{
					Num = 4;
				}
				else
				{
					Num = 1;
				}
				
				break;
				
			// NowLev 3 gives tier 2 at 10%, tier 3 at 50%, tier 4 only on roll 60 (1%), and tier 1
			// at 39%.
			case 3:
				
				int Randnum3 = UnityEngine.Random.Range(0,100);
				if(Randnum3 < 10)
				{
					Num = 2;
				}
				else if(Randnum3 >= 10 && Randnum3 < 60)
				{
					Num = 3;
				}
				else if(Randnum3 == 60)
				{
					Num = 4;
				}
				else
				{
					Num = 1;
				}
				break;
				
				
				
			// NowLev 4 gives tier 2 at 20%, tier 3 at 30%, tier 4 on rolls 50 and 51 (2%), and
			// tier 1 at 48%.
			case 4:
				int Randnum4 = UnityEngine.Random.Range(0,100);
				
				if(Randnum4 < 20)
				{
					Num = 2;
				}
				else if(Randnum4 >= 20 && Randnum4 < 50)
				{
					Num = 3;
				}
				else if(Randnum4 >= 50 && Randnum4 < 52)
				{
					Num = 4;
				}
				else
				{
					Num = 1;
				}
				break;
				
				
			}
			// The first result always gets tier 3, whatever was rolled.
			if(ISFirstOneLevel)
			{
				Num = 3;
			}
			// Tiers are cumulative: 1 shows gold, 2 adds a medal, 3 adds a weapon and 4 adds
			// rubies. Each Random call writes the amount shown and also grants it, so every
			// visible box is a reward already given.
			switch(Num)
			{
			case 1:
				box[0].SetActive(true);
				showNum[0].gameObject.SetActive(true);
				showNum[0].text = RandomJinbi(Constants.NowLev).ToString();
				break;
			case 2:
				box[0].SetActive(true);
				box[1].SetActive(true);
				showNum[0].gameObject.SetActive(true);
				showNum[0].text = RandomJinbi(Constants.NowLev).ToString();
				showNum[1].gameObject.SetActive(true);
				showNum[1].text = RandomHuiZhang(Constants.NowLev).ToString();
				break;
			case 3:
				box[0].SetActive(true);
				box[1].SetActive(true);
				box[2].SetActive(true);
				showNum[0].gameObject.SetActive(true);
				showNum[0].text = RandomJinbi(Constants.NowLev).ToString();
				showNum[1].gameObject.SetActive(true);
				showNum[1].text = RandomHuiZhang(Constants.NowLev).ToString();
				showNum[2].gameObject.SetActive(true);
				// In tiers 3 and 4 the weapon sprite is set on the box. The weapon is granted in
				// both tiers.
				box[2].transform.GetComponent<UISlicedSprite>().spriteName = RandomWuqi(Constants.NowLev);
				break;
			case 4:
				box[0].SetActive(true);
				box[1].SetActive(true);
				box[2].SetActive(true);
				box[3].SetActive(true);
				showNum[0].gameObject.SetActive(true);
				showNum[0].text = RandomJinbi(Constants.NowLev).ToString();
				showNum[1].gameObject.SetActive(true);
				showNum[1].text = RandomHuiZhang(Constants.NowLev).ToString();
				showNum[2].gameObject.SetActive(true);
				box[2].transform.GetComponent<UISlicedSprite>().spriteName = RandomWuqi(Constants.NowLev);
				showNum[3].gameObject.SetActive(true);
				showNum[3].text = RandomZuanshi(Constants.NowLev).ToString();
				break;
				
				
			}

			Constants.isNormalGame = true;
		}

		if(UIManager.ClearSmooth!=null)
		{
			UIManager.ClearSmooth.SetActive(true);
		}

		// clear_01 plays for 0.8 seconds; then ClearSmooth2 takes over with clear_02 and the first
		// object is hidden.
		UIManager.ClearSmooth.GetComponent<Animation>().CrossFade("clear_01");
		
		yield return new WaitForSeconds(0.8f);
		
		UIManager.ClearSmooth2.SetActive(true);
		UIManager.ClearSmooth2.GetComponent<Animation>().CrossFade("clear_02");
		UIManager.ClearSmooth.SetActive(false);

		System.GC.Collect();
	}
	
	/// <summary>
	/// Zeroes the last game's totals; bonusStageMedalCount must hold at least four entries.
	/// </summary>
	public void GameScoreReset()
	{
		Constants.score = 0;
		Constants.gold = 0;
		Constants.exp = 0;
		
		for(int i=0; i<4; i++)
		{
			Constants.bonusStageMedalCount[i] = 0;
		}
	}
	
	/// <summary>
	/// Kept across frames, so the shine resumes from its last angle whenever bShine is set again.
	/// </summary>
	private float fAngleZ = 0;
	/// <summary>
	/// While bExpGauge is set, the gauge moves 0.01 per frame and wraps to 0 at 1, until exp runs out.
	/// While bShine is set, the shine rotates 5 degrees per frame.
	/// </summary>
	void Update () 
	{
		if(bExpGauge)
		{
			if( exp > 0)
			{
				// Starting at 0.8 with exp 0.5, the gauge reaches 1 after 20 frames, restarts at 0
				// and ends near 0.3 after 30 more.
				ClearExpGauge.sliderValue += .01f;
				exp -= .01f;;
				if(ClearExpGauge.sliderValue >= 1.0f) { ClearExpGauge.sliderValue = 0; }
			}
			else { bExpGauge = false; }
		}
		
		if(bShine)
		{
			fAngleZ += 5;
			
			LevelUpShine.gameObject.transform.localEulerAngles = new Vector3(0,0, fAngleZ);
		}
	}

	#region 로딩UI
	public void LoadingUIOpen()
	{
		Debug.Log("LoadingUIOpen");
		// LadingUI runs up to its yield during StartCoroutine, so the overlay is active before
		// this call returns.
		StartCoroutine(LadingUI());
	}
	
	public void LoadingUIOff()
	{
		Debug.Log("LoadingUIOff");
		// The overlay hides half a second later, so an Open call inside that half second is still
		// undone by the pending hide.
		StartCoroutine(LadingUIOff());
	}
	
	IEnumerator LadingUI()
	{
		LoadingTrans.SetActive(true);
		yield return 0;
	}
	
	IEnumerator LadingUIOff()
	{
		yield return new WaitForSeconds(.5f);
		LoadingTrans.SetActive(false);
		yield return 0;
	}

	#endregion


	/// <summary>
	/// Adds the drop to Constants.gold and returns it for the label. NowLev 0 gives 100 and 1 gives
	/// 200. At 2 a roll below 10 gives 500, else 200. At 3, below 40 gives 500, else 200. At 4,
	/// below 10 gives 1000, else 500. Any other level gives 0.
	/// </summary>
	public int RandomJinbi(int NowLev)
	{
		int baifenbi1 = UnityEngine.Random.Range(0,100);
		int addnum=0;
		switch(NowLev)
		{
			case 0:
			addnum = 100;
			break;

			case 1:
			addnum = 200;
			break;
			
			case 2:
			if(baifenbi1 < 10)
			{
				addnum = 500;
			}
			else
			{
				addnum = 200;
			}
			break;
			
			case 3:
			if(baifenbi1 < 40)
			{
				addnum = 500;
			}
			else if(baifenbi1 >=40 )
			{
				addnum = 200;
			}
			break;
			
			case 4:
			if(baifenbi1 < 10)
			{
				addnum = 1000;
			}
			else
			{
				addnum = 500;
			}
			break;
		}
		Constants.gold+=addnum;
		return addnum;
	}
	
	/// <summary>
	/// Random.Range with int bounds excludes the upper bound, so (1,5) gives items 1..4, (6,10)
	/// 6..9, (46,50) 46..49 and (86,90) 86..89. The chosen item is added through ShopBuyItem, and
	/// its image name is returned for the box sprite.
	/// </summary>
	public string RandomWuqi(int NowLev)
	{
		int baifenbi1 = UnityEngine.Random.Range(0,100);
		int Wuqinum=0;
		switch(NowLev)
		{
			case 0:
			Wuqinum = UnityEngine.Random.Range(1,5);
			// On the first result, item 6 replaces the roll.
			if(ISFirstOneLevel)
			{
				Wuqinum = 6;
			}
			break;
			
			case 1:
			 if(baifenbi1 < 20)
			{
				Wuqinum = UnityEngine.Random.Range(6,10);
			}
			else
			{
				Wuqinum = UnityEngine.Random.Range(1,5);
			}
			break;
			
			case 2:
			if(baifenbi1 < 20)
			{
				Wuqinum = UnityEngine.Random.Range(6,10);
			}
			else
			{
				Wuqinum = UnityEngine.Random.Range(1,5);
			}
			break;
			
			// NowLev 3: a roll below 10 gives 46..49, 10..49 gives 6..9, and the rest gives 1..4.
			case 3:
			if(baifenbi1 < 10)
			{
				Wuqinum = UnityEngine.Random.Range(46,50);
			}
			else if(baifenbi1 >=10 && baifenbi1 <50)
			{
				Wuqinum = UnityEngine.Random.Range(6,10);
			}
			else
			{
				Wuqinum = UnityEngine.Random.Range(1,5);
			}
			break;
			
			// NowLev 4: below 80 gives 6..9, exactly 80 gives 86..89, and 81..99 give 46..49.
			case 4:
			if(baifenbi1 < 80)
			{
				Wuqinum = UnityEngine.Random.Range(6,10);
			}
			else if(baifenbi1 == 80)
			{
				Wuqinum = UnityEngine.Random.Range(86,90);
			}
			else
			{
				Wuqinum = UnityEngine.Random.Range(46,50);
			}
			break;
		}
		// With NowLev outside 0..4 the id stays 0 and is passed on as it is.
		UserLocalStorage.ShopBuyItem(1, Wuqinum);
		return WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item, Wuqinum).ImageString;
	}
	/// <summary>
	/// Adds the drop to Constants.ruby and returns it: 1 at levels 0 to 3; at level 4, a roll below
	/// 92 gives 1, 92..97 give 3 and 98..99 give 5, that is 92%, 6% and 2%.
	/// </summary>
	public int RandomZuanshi(int NowLev)
	{
		int baifenbi1 = UnityEngine.Random.Range(0,100);
		int addnum=0;
		switch(NowLev)
		{
			case 0:
			addnum=1;
			break;
			
			case 1:
			addnum=1;
			break;
			
			case 2:
			addnum=1;
			break;
			
			case 3:
			addnum=1;
			break;
			
			case 4:
			if(baifenbi1 < 92)
			{
				addnum=1;
			}
			
			else if(baifenbi1 >=92 && baifenbi1 <98)
			{
				addnum=3;
			}	
			else
			{
				addnum=5;
			}
			
			break;
		}
		
		Constants.ruby+=addnum;
		return addnum;
	}
	
	/// <summary>
	/// Chooses one of four medal kinds with HZStage 0..3 and sets the matching badge sprite.
	/// Amount: 1 at levels 0 and 1, 1 or 2 at even odds at levels 2 and 3, and at level 4, 1 on a
	/// roll below 30, else 2.
	/// </summary>
	public int RandomHuiZhang(int NowLev)
	{
		int HZStage = UnityEngine.Random.Range(0,4);
		int baifenbi1 = UnityEngine.Random.Range(0,100);
		int addnum=0;
		switch(NowLev)
		{
			case 0:
			addnum=1;
			break;
			
			case 1:
			addnum=1;
			break;
			
			
			case 2:
			if(baifenbi1 <50)
			{
				addnum=1;
			}
			else
			{
				addnum=2;
			}
			break;
			
			case 3:
			if(baifenbi1 <50)
			{
			
				addnum=1;
			}
			else
			{
				addnum=2;
			}
			
			break;
			
			case 4:
			if(baifenbi1 <30)
			{
				addnum=1;
			}
			else
			{
				addnum=2;
			}
			break;
			
		}
		
		 // The mapping is shifted: 0 adds to StageMedal2 with bg_xz1, 1 to StageMedal3, 2 to
		 // StageMedal4, and 3 to StageMedal1 with bg_xz4. User info is saved after each grant.
		 if(HZStage==0)
		{
			HuiZhuangTU.GetComponent<UISprite>().spriteName = "bg_xz1";
		 	Constants.user.StageMedal2 += (short)addnum;
		 	UserLocalStorage.setUserInfo();
		}
		else if(HZStage==1)
		{
			HuiZhuangTU.GetComponent<UISprite>().spriteName = "bg_xz2";
		 	Constants.user.StageMedal3 += (short)addnum;
		 	UserLocalStorage.setUserInfo();
		}
		else if(HZStage==2)
		{
			HuiZhuangTU.GetComponent<UISprite>().spriteName = "bg_xz3";
		 	Constants.user.StageMedal4 += (short)addnum;
		 	UserLocalStorage.setUserInfo();
		}
		else
		{
			HuiZhuangTU.GetComponent<UISprite>().spriteName = "bg_xz4";
		 	Constants.user.StageMedal1 += (short)addnum;
		 	UserLocalStorage.setUserInfo();
		}


		return addnum;
	}
}
