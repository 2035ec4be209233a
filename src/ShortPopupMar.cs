/*
 * Shows one of six purchase offers, chosen by the static BuyShortype, and on confirm starts an
 * AliPay payment for the matching item. Update repaints the title, picture and label sprites every
 * frame while ShortotherObj is active. Types outside 1–6 leave those sprites as they are. BuySure
 * maps the same type, plus 7 and 8, to a shop type and item code, saves the user info and hides
 * the popup, while Cancel only hides it. Callers set BuyShortype before the window is shown.
 */
using UnityEngine;

public class ShortPopupMar : MonoBehaviour {
	
	public GameObject CancelBtn;
	public GameObject SureBtn;
    public PauseController pausecontroller;
	/// <summary>
	/// Static, so other code can choose the offer before the popup opens; 1–3 share one set of
	/// sprites, 4–6 another, and 7 and 8 are handled only by BuySure.
	/// </summary>
	public static int BuyShortype;
	public  UISprite SameneedLabel;
	public  UISprite SameneedSp;
	public  UISprite SameneedTitle;
	
	
	// Use this for initialization
	void Start () {
		// Handlers are bound once in Start, so both buttons must be assigned before the object
		// first activates.
		UIEventListener.Get(CancelBtn).onClick = CloseWindow;
		UIEventListener.Get(SureBtn).onClick = BuySure;
	}
	
	// Update is called once per frame
	void Update () {
		// Skips repainting while the shared popup object is hidden.
		if (UIManager.PopUpMgr.ShortotherObj.activeSelf == false) {
			return;
		}
		 
		switch (BuyShortype) {
		case 1:
		{
			SameneedTitle.spriteName="ui_jbdlb_czzx";
			SameneedSp.spriteName="ui_cz_jb4";
			
			SameneedLabel.spriteName="tex_czjb_4";
			
		}
			
			break;
		case 2:
		{
			
			SameneedTitle.spriteName="ui_jbdlb_czzx";
			SameneedSp.spriteName="ui_cz_jb4";
			
			SameneedLabel.spriteName="tex_czjb_9";
		}
			
			break;
		case 3:
		{
			
			SameneedTitle.spriteName="ui_jbdlb_czzx";
			SameneedSp.spriteName="ui_cz_jb4";
			
			SameneedLabel.spriteName="tex_czjb_19";
		}
			
			break;
		case 4:
		{
			
			SameneedTitle.spriteName="ui_zsdlb_czzx";
			SameneedSp.spriteName="bg_ZS1";
			
			SameneedLabel.spriteName="tex_czzs_4";
		}
			
			break;
		case 5:
		{
			SameneedTitle.spriteName="ui_zsdlb_czzx";
			SameneedSp.spriteName="bg_ZS1";
			
			SameneedLabel.spriteName="tex_czzs_9";
			
		}
			
			break;
		case 6:
		{
			SameneedTitle.spriteName="ui_zsdlb_czzx";
			SameneedSp.spriteName="bg_ZS1";
			
			SameneedLabel.spriteName="tex_czzs_19";
			
		}
			
			break;
		}
		
	}
	
	private void CloseWindow(GameObject cancelBtn)
	{
		gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Each case stores ShopType and InAppItem in Constants and then passes those same values to
	/// AliPay.Pay.
	/// </summary>
	private void BuySure(GameObject Sure)
	{


		switch (BuyShortype) {
		case 1:
		{
			Constants.ShopType=11;
			Constants.InAppItem="TOOL3";	//项目ID
			
			AliPay.Pay((int)Constants.ShopType,Constants.InAppItem);
		}

			break;
		case 2:
		{
			Constants.ShopType=12;
			Constants.InAppItem="TOOL4";
			AliPay.Pay((int)Constants.ShopType,Constants.InAppItem);
		}

			break;
		case 3:
		{
			Constants.ShopType=13;
			Constants.InAppItem="TOOL5";
			
			AliPay.Pay((int)Constants.ShopType,Constants.InAppItem);
		}

			break;
		case 4:
		{
			Constants.ShopType=7;
			Constants.InAppItem="TOOL6";
			
			AliPay.Pay((int)Constants.ShopType,Constants.InAppItem);
		}

			break;
		case 5:
		{
			Constants.ShopType=8;
			Constants.InAppItem="TOOL7";
			
			AliPay.Pay((int)Constants.ShopType,Constants.InAppItem);
		}

			break;
		case 6:
		{
			Constants.ShopType=9;
			Constants.InAppItem="TOOL8";
			
			AliPay.Pay((int)Constants.ShopType,Constants.InAppItem);
		}

			break;
		case 7:
			{
			Debug.Log("RRRRRRRRRRRRRRRRRRRRRRRRRRRRRRRrr");
			Constants.ShopType=14;
			Constants.InAppItem="TOOL1";
			
			AliPay.Pay((int)Constants.ShopType,Constants.InAppItem);
			}

			break;
		case 8:
			{
				Constants.ShopType=13;
				Constants.InAppItem="TOOL5";
				
				AliPay.Pay((int)Constants.ShopType,Constants.InAppItem);



				// Case 8 also adds 290 ruby, updates the rank display, counts a resurrection and
				// resumes play with a 4-second countdown, all in the same call as Pay.
				Constants.user.Ruby += 290;
				
				UIManager.rank.ruby.text=Constants.user.Ruby.ToString();
				
				Constants.user.inResurrectionNumber++;
				
				Countdown.leaveSeconds=4;
				pausecontroller.gameContinuePlay();
				
				}
			
			break;
		}

		// Runs for every type, including unmatched ones, which skip payment but still save and
		// close.
		UserLocalStorage.setUserInfo();
		
		transform.gameObject.SetActive(false);
	}
	
	
}
