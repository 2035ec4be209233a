/*
 * Handles character upgrade buttons: a type 0 button buys one level, and a type 1 button buys up
 * to ten after a confirm popup. Each path checks the level cap of 30 and the user's gold, and
 * opens a short-of-gold popup when gold falls short. It then raises
 * Constants.selectedCharacter.CharLevel and refreshes the rank panel and local stat labels from
 * the Constants stat getters. Next, it fills the preview labels by raising the level briefly and
 * putting it back, charges gold, and saves the character and user to local storage.
 */
using UnityEngine;
using System.Collections;
using System.Linq;

public class CharacterUpGrade : MonoBehaviour
{
	public string textPop;
	/// <summary>
	/// 0 upgrades one level at once; 1 upgrades ten levels after a confirm popup.
	/// </summary>
	public int type;
	/// <summary>
	/// Nhp to Nhp5 preview the next level: type 0 writes stat gains into Nhp2 to Nhp5, while type 1
	/// writes the next level into Nhp and its absolute stats into Nhp2 to Nhp5.
	/// </summary>
	public UILabel Nhp;
	public UILabel Nhp2;
	public UILabel Nhp3;
	public UILabel Nhp4;
	public UILabel Nhp5;
	public UILabel nowlev;
	public UILabel nowhp;
	public UILabel nowat;
	public UILabel nowats;
	public UILabel nowmaz;
	public UILabel OneUpgold;
	public UILabel TenUpgole;
	/// <summary>
	/// Gold price worked out in GradeUP for the current click; it keeps its previous value when no
	/// tier matches.
	/// </summary>
	int nedGold;

	public UIImageButton Upgradebtn;
	public GameObject OneupButton;

	void Start ()
	{
	}

	void Update ()
	{
	}
	
	void OnClick() 
	{
		if (type == 0) {
			GradeUP();
		}
		if (type == 1) {
			// GradeUP is passed to the popup as a callback instead of being called here.
			UIManager.MessgePopUp(0, textPop, GradeUP, null);
		}
	}
	
	void GradeUP()
	{
		if (type == 0) {
			// The first single upgrade flags Tutorial11 in PlayerPrefs, shows that tutorial step
			// and hides Tutorial5.
			if (PlayerPrefs.GetInt ("Tutorial11") == 0) {
				PlayerPrefs.SetInt ("Tutorial11", 1);
				UIManager.TutorialMgr.stageTutorial.Tutorial11.gameObject.SetActive (true);
				UIManager.TutorialMgr.stageTutorial.Tutorial5.gameObject.SetActive (false);
			}
			if (Constants.selectedCharacter.CharLevel >= 30) {
				return;
			}
			// Cost by tier of CharLevel, as charged below: 1-3 costs that times 100, 4-7 times 200,
			// 8-10 times 300, 11 costs 4400, 12-30 costs 5000. Example: level 6 gives 6 * 200 = 1200 gold.
			if (Constants.selectedCharacter.CharLevel >= 1 && Constants.selectedCharacter.CharLevel < 4) {
				nedGold = Constants.selectedCharacter.CharLevel * 100;
			} else if (Constants.selectedCharacter.CharLevel >= 4 && Constants.selectedCharacter.CharLevel < 8) {
				nedGold = Constants.selectedCharacter.CharLevel * 200;
			} else if (Constants.selectedCharacter.CharLevel >= 8 && Constants.selectedCharacter.CharLevel < 11) {
				nedGold = Constants.selectedCharacter.CharLevel * 300;
			} else if (Constants.selectedCharacter.CharLevel == 11) {
				nedGold = 4400;
			} else if (Constants.selectedCharacter.CharLevel >= 12 && Constants.selectedCharacter.CharLevel <= 30) {
				nedGold =  5000;
			}
			if (Constants.user.Gold < nedGold) {
				// While the Tutorial5 step is showing, a shortage returns with no popup.
				if(UIManager.TutorialMgr.stageTutorial.Tutorial5.gameObject.activeSelf) return;
				Constants.LessType = Constants._LESS_STATES._LESS_GOLD;
				UIManager.PopUpMgr.ShortotherObj.SetActive (true);
				ShortPopupMar.BuyShortype = 1;
				return;
			}

			var charExps = WildShotConstController.getConstList<ConstLevelUp>(WildShotConstController._ListType.LevelUp).Select(t => t.CharacterExp).ToArray();

			// The coroutine shows the level-up overlay at once and hides it 0.8 s later, while the
			// rest of this method carries on.
			StartCoroutine (LevelUpEffect ());

			Constants.selectedCharacter.CharLevel ++;
			UIManager.rank.hp.text = Constants.getHP().ToString();
			Constants.isUpgrade = true;
			UIManager.rank.attack.text = Constants.getAttackPower().ToString();
			UIManager.rank.attackSpeed.text = Constants.getDisplayAttackSpeed().ToString();
			UIManager.rank.magazine.text = Constants.getMagazine().ToString();
			UIManager.rank.level.text = "Lvl. "+Constants.selectedCharacter.CharLevel;
			nowhp.text=UIManager.rank.hp.text;
			nowat.text=UIManager.rank.attack.text;
			nowats.text=UIManager.rank.attackSpeed.text;
			nowmaz.text=UIManager.rank.magazine.text;
			nowlev.text=UIManager.rank.level.text;

			// Stats at the new level, read before a brief extra raise so the gains to the
			// following level can be shown.
			int preHP = Constants.getHP();
			int preAT = Constants.getAttackPower();
			int preAS = (int)Constants.getDisplayAttackSpeed();
			int preMZ = Constants.getMagazine();
			
			Constants.selectedCharacter.CharLevel ++;
			
			Nhp2.text = (Constants.getHP() - preHP).ToString();
			Nhp3.text = (Constants.getAttackPower() - preAT).ToString();
			Nhp4.text = ((int)Constants.getDisplayAttackSpeed() - preAS).ToString();
			Nhp5.text = (Constants.getMagazine() - preMZ).ToString();
			
			// Puts the level back before charging and saving, so only one level is gained and
			// stored.
			Constants.selectedCharacter.CharLevel --;
			
			// This charge is computed after the increment, so CharLevel - 1 is the level checked
			// above. OneUpgold shows the price of the next upgrade.
			if (Constants.selectedCharacter.CharLevel - 1 >= 1 && Constants.selectedCharacter.CharLevel - 1 < 4) {
				Constants.user.Gold -= (Constants.selectedCharacter.CharLevel - 1) * 100;
				OneUpgold.text = (Constants.selectedCharacter.CharLevel * 100).ToString ();
			} else if (Constants.selectedCharacter.CharLevel - 1 >= 4 && Constants.selectedCharacter.CharLevel - 1 < 8) {
				Constants.user.Gold -= (Constants.selectedCharacter.CharLevel - 1) * 200;
				OneUpgold.text = (Constants.selectedCharacter.CharLevel * 200).ToString ();
			} else if (Constants.selectedCharacter.CharLevel - 1 >= 8 && Constants.selectedCharacter.CharLevel - 1 < 11) {
				Constants.user.Gold -= (Constants.selectedCharacter.CharLevel - 1) * 300;
				OneUpgold.text = (Constants.selectedCharacter.CharLevel * 300).ToString ();
			} else if (Constants.selectedCharacter.CharLevel - 1 == 11) {
				Constants.user.Gold -= 4400;
				OneUpgold.text = 4400.ToString ();
			} else if (Constants.selectedCharacter.CharLevel - 1 >= 12 && Constants.selectedCharacter.CharLevel - 1 <= 30) {
				Constants.user.Gold -= 5000;
				OneUpgold.text = 5000.ToString ();
			}
			
			
			// At the cap, the price label and one-up button are hidden and the button takes the
			// btn_ymj sprites; below the cap, the btn_sj sprites come back.
			if (Constants.selectedCharacter.CharLevel >= 30) {
				OneUpgold.transform.gameObject.SetActive (false);
				Upgradebtn.transform.FindChild ("Background").GetComponent<UISprite>().spriteName = "btn_ymj";
				Upgradebtn.normalSprite = "btn_ymj";
				Upgradebtn.hoverSprite = "btn_ymj_click";
				Upgradebtn.pressedSprite = "btn_ymj_click";
				OneupButton.SetActive (false);
			} else {
				OneUpgold.transform.gameObject.SetActive (true);
				Upgradebtn.normalSprite = "btn_sj";
				Upgradebtn.hoverSprite = "btn_sj_click";
				Upgradebtn.pressedSprite = "btn_sj_click";
				Upgradebtn.transform.FindChild ("Background").GetComponent<UISprite>().spriteName = "btn_sj";
				OneupButton.SetActive (true);
			}
			
			// Refreshes the gold shown and writes character and user data to local storage.
			UIManager.rank.gold.text = Constants.user.Gold.ToString();
			UserLocalStorage.SaveCharacterInfo(Constants.selectedCharacter);
			UserLocalStorage.setUserInfo();
		} else if (type == 1) {
			
			// Ten-level upgrade costs (CharLevel - 1) * 1000 at the current level; example: level
			// 5 needs 4000 gold. Level 30 is the cap here too.
			if (Constants.selectedCharacter.CharLevel >= 30) {
				return;
			}
			nedGold = (Constants.selectedCharacter.CharLevel - 1) * 1000;
			// A shortage opens the less popup with the gold icon and text 14103.
			if(Constants.user.Gold < nedGold){
				Constants.LessType = Constants._LESS_STATES._LESS_GOLD;
				
				UIManager.PopUpMgr.BlackOut.gameObject.SetActive(true);
				UIManager.PopUpMgr.LessPopUpObj.SetActive(true);
				UIManager.PopUpMgr.LessLabel.text = string.Format(WildShotConstController.getText(14103));
				UIManager.PopUpMgr.LessIcon.spriteName = "ico_big gold";
				UIManager.PopUpMgr.LessSprite.spriteName = "font_23";
				NGUITools.MakePixelPerfect ( UIManager.PopUpMgr.LessIcon.transform );
				return;
			}
			
			
			// Ten levels, no higher than the cap.
			Constants.selectedCharacter.CharLevel = (byte)Mathf.Min(Constants.selectedCharacter.CharLevel + 10, 30);
			// Example: level 25 becomes 30, not 35, and the labels below show level-30 values.
			UIManager.rank.hp.text = Constants.getHP().ToString();
			UIManager.rank.attack.text = Constants.getAttackPower().ToString();
			UIManager.rank.attackSpeed.text = Constants.getDisplayAttackSpeed().ToString();
			UIManager.rank.magazine.text = Constants.getMagazine().ToString();
			UIManager.rank.level.text = "Lvl. "+Constants.selectedCharacter.CharLevel;
			nowhp.text=UIManager.rank.hp.text;
			nowat.text=UIManager.rank.attack.text;
			nowats.text=UIManager.rank.attackSpeed.text;
			nowmaz.text=UIManager.rank.magazine.text;
			nowlev.text=UIManager.rank.level.text;
			
			// A brief one-level raise fills the preview with next-level figures; the level is
			// restored before gold is taken and data is saved.
			Constants.selectedCharacter.CharLevel ++;
			Nhp.text = Constants.selectedCharacter.CharLevel.ToString();
			Nhp2.text = Constants.getHP().ToString();
			Nhp3.text = Constants.getAttackPower().ToString();
			Nhp4.text = Constants.getDisplayAttackSpeed().ToString();
			Nhp5.text = Constants.getMagazine().ToString();
			Constants.selectedCharacter.CharLevel --;
			// The price checked above.
			Constants.user.Gold -= nedGold;

			UIManager.rank.gold.text = Constants.user.Gold.ToString();
			UserLocalStorage.SaveCharacterInfo(Constants.selectedCharacter);
			UserLocalStorage.setUserInfo();
		}
	}
	/// <summary>
	/// Crossfades the level up animation on the shared LevelSmooth object, shows it for 0.8
	/// seconds, then hides it.
	/// </summary>
	public IEnumerator LevelUpEffect(){
		UIManager.LevelSmooth.GetComponent <Animation>().CrossFade("level up");
		UIManager.LevelSmooth.SetActive (true);
		yield return new WaitForSeconds(0.8f);
		UIManager.LevelSmooth.SetActive (false);
	}
}
