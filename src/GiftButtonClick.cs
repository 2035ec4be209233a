/*
 * Handles gift purchases. Type 1 starts an AliPay order; types 2 and 3 buy a character with
 * rubies. A successful buy grants gold, and for type 3 also stage medals, deducts the rubies,
 * saves the user, sets a PlayerPrefs flag and hides the matching buy button. SettingCharacter
 * reloads items and characters, saves, hides the parent panel and shows LessPopUpObj.
 */
using UnityEngine;

public class GiftButtonClick : MonoBehaviour {

	public short ShopIdx;
	public int GiftbuyType;
	public GameObject[] PlayerSprite;


	public GameObject OnmaxButton;




	void OnClick () {
		// Cases 2 and 3 pass fixed shop keys and then close the shared popup whether or not the
		// purchase succeeded.
		switch(GiftbuyType)
		{
		case 1:
			Constants.ShopType = 23;
			Constants.InAppItem = "TOOL9";

			AliPay.Pay((int)Constants.ShopType , Constants.InAppItem);

			break;
		case 2:
			ShopIdx = 22;
			CharacterBuy (ShopIdx, 2);
			UIManager.PopUpMgr.PopupObj.SetActive (false);
			break;
		case 3:
			ShopIdx = 24;
			CharacterBuy (ShopIdx, 3);
			UIManager.PopUpMgr.PopupObj.SetActive (false);
			break;
		default:
			break;
		}


	}




	
	public void CharacterBuy( short key, int ChaType )
	{		////////////라이나
		// ChaType 1 does nothing. Type 2 costs 90 rubies and type 3 costs 290. For example, with
		// 100 rubies a type 2 buy leaves 10 rubies and adds 30000 gold; with 80 rubies it only
		// opens the shortage popup with BuyShortype 4.
		switch (ChaType) {
		case 1:
		{
			break;
		}
				


			/////////////////////////루비
		case 2:
		{
			if(Constants.user.Ruby >= 90)
			{
				UserLocalStorage.BuyCharacter(ChaType);
				SettingCharacter( WildShotConstController._CharacterType.CHARACTER_TYPE_RINA , key );

				if(UIManager.chaBtnMgr.HoldRina_B != null)
				{
					UIManager.chaBtnMgr.HoldRina_B.SetActive(false);		
				}
				if(UIManager.chaBtnMgr.HoldRina_C != null)
				{
					UIManager.chaBtnMgr.HoldRina_C.SetActive(false);		
				}
			
			
				UIManager.rank.hp.text = "123456";

				// The sprite swap runs only when the character being shown is the one just bought.
				// PlayerSprite needs at least seven entries, with index 2 kept visible here.
				if (ChangeRole.CurrentPal == 2) {
					UIManager.buy.SetActive(false);
					UIManager.btn1.SetActive(true);
					UIManager.btn2.SetActive(true);
					PlayerSprite[0].SetActive(false);
					PlayerSprite[1].SetActive(false);
					PlayerSprite[2].SetActive(true);
					PlayerSprite[3].SetActive(false);
					PlayerSprite[4].SetActive(false);
					PlayerSprite[5].SetActive(false);
					PlayerSprite[6].SetActive(false);
					OnmaxButton.SetActive(true);
				}
				Constants.user.Gold += 30000;
				UIManager.PopUpMgr.Gold.text = Constants.user.Gold.ToString();
				Constants.user.Ruby -= 90;
				UIManager.PopUpMgr.Ruby.text = Constants.user.Ruby.ToString();
				// setUserInfo is called after both the gold and the ruby changes, so it sees both
				// new values.
				UserLocalStorage.setUserInfo();
				UserLocalStorage.ShopBuyItem (1 , 8);
				PlayerPrefs.SetInt("buyRain",1);
				UIManager.buyRain.SetActive (false);
			} else
			{
				Constants.LessType = Constants._LESS_STATES._LESS_RUBY;
				UIManager.PopUpMgr.ShortotherObj.SetActive (true);
				ShortPopupMar.BuyShortype = 4;
			}
				
			
			break;
		}


			///////////////////////////맥스
		case 3:
		{

			// Costs 290 rubies. It adds 10 to each of the four stage medals and 10000 gold, and it
			// shows sprite index 3 when character 3 is the one being shown.
			if(Constants.user.Ruby >= 290)
			{

				UserLocalStorage.BuyCharacter(ChaType);
				SettingCharacter( WildShotConstController._CharacterType.CHARACTER_TYPE_MAX , key );
				

				if(UIManager.chaBtnMgr.HoldMax_B != null)
				{
					UIManager.chaBtnMgr.HoldMax_B.SetActive(false);		
				}
				if(UIManager.chaBtnMgr.HoldMax_c != null)
				{
					UIManager.chaBtnMgr.HoldMax_c.SetActive(false);		
				}
				
				UIManager.rank.hp.text = "123456";
				UIManager.rank.attack.text = Constants.getAttackPower ().ToString ();
				UIManager.rank.attackSpeed.text =Constants.getDisplayAttackSpeed().ToString();
				UIManager.rank.magazine.text = Constants.getMagazine ().ToString ();
				
				if (ChangeRole.CurrentPal == 3) {
					UIManager.buy.SetActive(false);
					UIManager.btn1.SetActive(true);
					UIManager.btn2.SetActive(true);
					PlayerSprite[0].SetActive(false);
					PlayerSprite[1].SetActive(false);
					PlayerSprite[2].SetActive(false);
					PlayerSprite[3].SetActive(true);
					PlayerSprite[4].SetActive(false);
					PlayerSprite[5].SetActive(false);
					PlayerSprite[6].SetActive(false);
					OnmaxButton.SetActive(true);
				}
				Constants.user.StageMedal1 += 10;
				Constants.user.StageMedal2 += 10;
				Constants.user.StageMedal3 += 10;
				Constants.user.StageMedal4 += 10;
				Constants.user.Gold += 10000;
				UIManager.PopUpMgr.Gold.text = Constants.user.Gold.ToString();
				Constants.user.Ruby -= 290;
				UIManager.PopUpMgr.Ruby.text = Constants.user.Ruby.ToString();
				UserLocalStorage.setUserInfo();
				PlayerPrefs.SetInt("buyMax",1);
				UIManager.buymax.SetActive (false);
			}else
			{
				Constants.LessType = Constants._LESS_STATES._LESS_RUBY;
				UIManager.PopUpMgr.ShortotherObj.SetActive (true);
				ShortPopupMar.BuyShortype = 4;
			}
			
			break;
		}
			
		}
	}


	/// <summary>
	/// Runs right after BuyCharacter. It reloads the item and character data and saves before
	/// closing the parent panel and opening LessPopUpObj.
	/// </summary>
	private void SettingCharacter( WildShotConstController._CharacterType type , short key)
	{
		UserLocalStorage.getItem();
		UserLocalStorage.GetCharacter();
		UserLocalStorage.setUserInfo();

		transform.parent.gameObject.SetActive(false);
		
		UIManager.PopUpMgr.LessPopUpObj.SetActive (true);
	}
}
