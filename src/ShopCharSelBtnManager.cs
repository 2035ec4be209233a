/*
 * Handles the shop's character selection buttons: a key from 0 to 3 picks a character, which is
 * applied through Constants and saved to PlayerPrefs. The method then refreshes the stat labels,
 * the per-level upgrade cost and the upgrade button sprites from the newly applied character. If
 * the level-up message panel is open, it also previews the next level's stat gains by raising the
 * level by one for a moment and then restoring it.
 */
using UnityEngine;

public class ShopCharSelBtnManager : MonoBehaviour {
	public UISprite btnBg1;			//로지 Bg 스프라이트
	public UISprite btnBg2;			//린 Bg 스프라이트
	public UISprite btnBg3;			//리나 Bg 스프라이트
	public UISprite btnBg4;			//맥스 Bg 스프라이트
	public GameObject btnChk1;		//로지 체크 오브젝트
	public GameObject btnChk2;		//린 체크 오브젝트
	public GameObject btnChk3;		//리나 체크 오브젝트
	public GameObject btnChk4;		//맥스 체크 오브젝트
	public UILabel label1;			//로지 레이블
	public UILabel label2;			//린 레이블
	public UILabel label3;			//리나 레이블
	public UILabel label4;			//맥스 레이블
	public UILabel Buy_Condition_RYN_Label;		//린 구매 조건 레이블
	public UILabel Buy_Condition_RINA_Label;	//리나 구매 조건 레이블
	public UISprite charBg1;		//로지 선택 Char 
	public UISprite charBg2;		//린 선택 Char 
	public UISprite charBg3;		//리나 선택 Char 
	public UISprite charBg4;		//맥스 선택 Char 
	public UILabel Intro_ROSY;		//로지 소개 레이블
	public UILabel Intro_RYN;		//린 소개 레이블
	public UILabel Intro_RINA;		//리나 소개 레이블
	public UILabel Intro_MAX;		//맥스 소개 레이블
	public UILabel ChaLevel1;		//로지 레벨
	public UILabel ChaLevel2;		//린 레벨
	public UILabel ChaLevel3;		//리나 레벨
	public UILabel ChaLevel4;		//맥스 레벨
	public GameObject buyIconRosy;	//로지 구매 완료 버튼
	public GameObject buyIconRyn;	//린 구매 완료 버튼
	public GameObject buyIconRina;	//리나 구매 완료 버튼
	public GameObject buyIconMax;	//맥스 구매 완료 버튼
	public GameObject HoldRyn_B;	//린 보유효과 버튼
	public GameObject HoldRyn_C;	//린 보유효과 버튼
	public GameObject HoldRina_B;	//리나 보유효과 버튼
	public GameObject HoldRina_C;	//리나 보유효과 버튼
	public GameObject HoldMax_B;	//맥스 보유효과 버튼
	public GameObject HoldMax_c;	//맥스 보유효과 버튼

	public UILabel lev;
	public UILabel hp;
	public UILabel at;
	public UILabel ats;
	public UILabel ma;
	public UISprite spritename;

	public GameObject lev_message;

	public UILabel nowlev;
	public UILabel nowhp;
	public UILabel nowat;
	public UILabel nowats;
	public UILabel nowmaz;

	public UILabel nexthp;
	public UILabel nextat;
	public UILabel nextats;
	public UILabel nextmaz;

	public UILabel OneUpgold;
	public UILabel TenUpgole;

	public GameObject BuyBtn;
	public GameObject Rolemess;
	
	public UIImageButton Upgradebtn;
	public GameObject OneupButton;

	public void Start() {
	}
	/// <summary>
	/// Keys 0 to 3 map to the four character types in case order. Any other key matches no case, so
	/// the type selected before is applied again.
	/// </summary>
	public void changeBtnBG(int key) {
		SoundController.playSound(SoundController._SoundType.System_Click_1);
		switch (key) {
				case 0:	
						Constants.selectedCharacterType = WildShotConstController._CharacterType.CHARACTER_TYPE_ROSY;
						break;
				case 1:	
						Constants.selectedCharacterType = WildShotConstController._CharacterType.CHARACTER_TYPE_RYN;
						break;
				case 2:	
						Constants.selectedCharacterType = WildShotConstController._CharacterType.CHARACTER_TYPE_RINA;
						break;
				case 3:	
						Constants.selectedCharacterType = WildShotConstController._CharacterType.CHARACTER_TYPE_MAX;
						break;
		}

		// This has to run after the switch and before the label updates below, because every
		// getter that follows reads the newly applied character.
		Constants.changeCharacter(Constants.selectedCharacterType);
		
		// Stores the type as its integer value, and Save writes it out right away rather than
		// waiting for the application to quit.
		PlayerPrefs.SetInt("LastPlayedChar",(int)Constants.selectedCharacterType);
		PlayerPrefs.Save();
		
		hp.text =Constants.getHP().ToString();
		at.text = Constants.getAttackPower().ToString();
		ats.text = Constants.getDisplayAttackSpeed().ToString();
		ma.text = Constants.getMagazine().ToString();
		lev.text ="Lvl."+ Constants.selectedCharacter.CharLevel;
		// The sprite is taken by the raw key index, not by the character type, so the order of
		// UIManager.fontName has to match the order of the switch cases.
		spritename.spriteName= UIManager.fontName[key];
		
		// The one-upgrade cost is tiered on CharLevel-1. Worked examples: level 3 gives 3*100=300,
		// level 5 gives 5*200=1000, level 9 gives 9*300=2700, level 12 is fixed at 4400, and
		// levels 13 to 31 are fixed at 5000. A level of 0 or below, or above 31, matches no
		// branch, so the label keeps its old text.
		if(Constants.selectedCharacter.CharLevel-1>=0 && Constants.selectedCharacter.CharLevel-1 <4){
			OneUpgold.text = (Constants.selectedCharacter.CharLevel *100).ToString ();
		}
		else if(Constants.selectedCharacter.CharLevel-1>=4 && Constants.selectedCharacter.CharLevel-1 <8){
			OneUpgold.text = (Constants.selectedCharacter.CharLevel *200).ToString ();
		}
		else if(Constants.selectedCharacter.CharLevel-1>=8 && Constants.selectedCharacter.CharLevel-1 <11){
			OneUpgold.text = (Constants.selectedCharacter.CharLevel *300).ToString ();
		}
		else if(Constants.selectedCharacter.CharLevel-1==11){
			OneUpgold.text = "4400";
		}
		else if(Constants.selectedCharacter.CharLevel-1>=12 && Constants.selectedCharacter.CharLevel-1<=30){
			OneUpgold.text = "5000";
		}
		// From level 30 upward, the cost label and the one-up button are hidden and the upgrade
		// button switches to the btn_ymj sprites. Below 30 it uses the btn_sj sprites. The child
		// named "Background" is set as well, and FindChild needs that exact name.
		if (Constants.selectedCharacter.CharLevel >= 30){ 
			OneUpgold.gameObject.SetActive(false);
				Upgradebtn.normalSprite ="btn_ymj";
				Upgradebtn.hoverSprite = "btn_ymj_click";
				Upgradebtn.pressedSprite = "btn_ymj_click";
				Upgradebtn.transform.FindChild("Background").GetComponent<UISprite>().spriteName = "btn_ymj";
			OneupButton.SetActive(false);

	}
		else{ 
			OneUpgold.gameObject.SetActive(true);
			Upgradebtn.normalSprite ="btn_sj";
			Upgradebtn.hoverSprite = "btn_sj_click";
			Upgradebtn.pressedSprite = "btn_sj_click";
			Upgradebtn.transform.FindChild("Background").GetComponent<UISprite>().spriteName = "btn_sj";
			OneupButton.SetActive(true);

	}
		// The preview below runs only while lev_message is open. The base values are taken before
		// the level is changed.
		if(lev_message.activeSelf){
			var baseHp =Constants.getHP();
			var baseAt =Constants.getAttackPower();
			// Attack speed is truncated to int before subtracting, so a fractional gain shows as
			// 0. For example, 1.8 to 2.4 gives 2-1=1.
			var baseAts =(int)Constants.getDisplayAttackSpeed();
			var baseMaz = Constants.getMagazine();
			
			// When BuyBtn is hidden, the current stats are copied into the now labels and gains
			// are computed. Otherwise the else branch closes the level message and shows Rolemess.
			if(!BuyBtn.activeSelf){
				nowhp.text = hp.text;
				nowat.text= at.text;
				nowats.text=ats.text;
				nowmaz.text=ma.text;
				nowlev.text=lev.text;

				// The level is raised for a moment so the getters return next-level values. Each
				// difference is the gain, for example HP 120 now and 130 next shows "10". The
				// decrement further down must always follow, or the character keeps the extra
				// level.
				Constants.selectedCharacter.CharLevel++;
			
				nexthp.text = (Constants.getHP()-baseHp).ToString();
				nextat.text= (Constants.getAttackPower()-baseAt).ToString();
				nextats.text=((int)Constants.getDisplayAttackSpeed()-baseAts).ToString();
				nextmaz.text=(Constants.getMagazine()-baseMaz).ToString();

				Constants.selectedCharacter.CharLevel--;
		
		
				// This repeats the cost and button logic after the level is restored, so it gives
				// the same result as the block above.
				if(Constants.selectedCharacter.CharLevel-1>=0 && Constants.selectedCharacter.CharLevel-1 <4){
					OneUpgold.text = (Constants.selectedCharacter.CharLevel *100).ToString ();
				}
				else if(Constants.selectedCharacter.CharLevel-1>=4 && Constants.selectedCharacter.CharLevel-1 <8){
					OneUpgold.text = (Constants.selectedCharacter.CharLevel *200).ToString ();
				}
				else if(Constants.selectedCharacter.CharLevel-1>=8 && Constants.selectedCharacter.CharLevel-1 <11){
					OneUpgold.text = (Constants.selectedCharacter.CharLevel *300).ToString ();
				}
				else if(Constants.selectedCharacter.CharLevel-1==11){
					OneUpgold.text = "4400";
				}
				else if(Constants.selectedCharacter.CharLevel-1>=12 && Constants.selectedCharacter.CharLevel-1<=30){
					OneUpgold.text = "5000";
				}
				if (Constants.selectedCharacter.CharLevel >= 30){ 
					OneUpgold.gameObject.SetActive(false);
					Upgradebtn.normalSprite ="btn_ymj";
					Upgradebtn.hoverSprite = "btn_ymj_click";
					Upgradebtn.pressedSprite = "btn_ymj_click";
					Upgradebtn.transform.FindChild("Background").GetComponent<UISprite>().spriteName = "btn_ymj";
					OneupButton.SetActive(false);
					
				}
				else{ 
					OneUpgold.gameObject.SetActive(true);
					Upgradebtn.normalSprite ="btn_sj";
					Upgradebtn.hoverSprite = "btn_sj_click";
					Upgradebtn.pressedSprite = "btn_sj_click";
					Upgradebtn.transform.FindChild("Background").GetComponent<UISprite>().spriteName = "btn_sj";
					OneupButton.SetActive(true);
					
				}


			}else{
				lev_message.SetActive(false);
				Rolemess.SetActive(true);
				
			}
		}
	}
}
