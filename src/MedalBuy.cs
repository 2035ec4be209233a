/*
 * Sells four kinds of stage medal for rubies, one button per kind, with the click handlers wired
 * in Awake. Each handler spends 3 rubies when the user has at least 3, adds one medal of its kind,
 * saves the user record and refreshes the ruby label; otherwise it opens the ruby-shortage popup.
 * The first two handlers also record a shop entry and type through SetInfo and show a message
 * popup naming the medal before that purchase check runs. The four shop entries are loaded once in
 * Awake.
 */
using UnityEngine;

public class MedalBuy : MonoBehaviour {

	[SerializeField]
	private GameObject Medal1Btn;
	[SerializeField]
	private UILabel Medal1Title;
	[SerializeField]
	private UILabel Medal1Price;
	[SerializeField]
	private UILabel MyMedal1;

	[SerializeField]
	private GameObject Medal2Btn;
	[SerializeField]
	private UILabel Medal2Title;
	[SerializeField]
	private UILabel Medal2Price;
	[SerializeField]
	private UILabel MyMedal2;

	[SerializeField]
	private GameObject Medal3Btn;
	[SerializeField]
	private UILabel Medal3Title;
	[SerializeField]
	private UILabel Medal3Price;
	[SerializeField]
	private UILabel MyMedal3;

	[SerializeField]
	private GameObject Medal4Btn;
	[SerializeField]
	private UILabel Medal4Title;
	[SerializeField]
	private UILabel Medal4Price;
	[SerializeField]
	private UILabel MyMedal4;

	/// <summary>
	/// Shop table entries looked up in Awake; tempconstShop and tempType hold the entry and type
	/// picked by the last button press.
	/// </summary>
	private ConstShop constShop1;
	private ConstShop constShop2;
	private ConstShop constShop3;
	private ConstShop constShop4;
	private ConstShop tempconstShop;
	private byte tempType;

	// Use this for initialization
	void Awake() {
		// Handlers are added with += in Awake, so each button gets exactly one handler per
		// component instance.
		UIEventListener.Get(Medal1Btn).onClick += this.Medal1BtnEvent;
		UIEventListener.Get(Medal2Btn).onClick += this.Medal2BtnEvent;
		UIEventListener.Get(Medal3Btn).onClick += this.Medal3BtnEvent;
		UIEventListener.Get(Medal4Btn).onClick += this.Medal4BtnEvent;
		
		// Loads shop entries 57 to 60 from the constant tables once, before any click can arrive.
		constShop1 = WildShotConstController.info<ConstShop>(WildShotConstController._ListType.Shop, 57);
		constShop2 = WildShotConstController.info<ConstShop>(WildShotConstController._ListType.Shop, 58);
		constShop3 = WildShotConstController.info<ConstShop>(WildShotConstController._ListType.Shop, 59);
		constShop4 = WildShotConstController.info<ConstShop>(WildShotConstController._ListType.Shop, 60);
	}

	void MedalBuyPlay(){
		int sum = 0;
		switch(tempType){
		case 25:
			sum = 3;
			break;
		case 26:
			sum = 3;
			break;
		case 27:
			sum = 3;
			break;
		case 28:
			sum = 3;
			break;
		}
	}
	
	void Medal1BtnEvent (GameObject obj) {
		// Clears the previous selection first so a rejected SetInfo call still leaves a known
		// empty state.
		tempconstShop=null;
		tempType=0;
		tempconstShop = constShop2;
		tempType = 25;
		SetInfo(constShop2,tempType);

		// The popup text is the medal's title inserted into text entry 14004; MedalBuyPlay is
		// passed as the popup callback.
		string messge =  string.Format(WildShotConstController.getText(14004),Medal1Title.text);
		UIManager.MessgePopUp(0, messge,MedalBuyPlay, null);
		// The purchase runs right after the popup is shown, within the same click: 3 rubies buy
		// one StageMedal1, and the user record is written at once.
		if(Constants.user.Ruby >= 3){
			Constants.user.Ruby -= 3;
			Constants.user.StageMedal1 += 1;
			UserLocalStorage.setUserInfo ();
			UIManager.rank.ruby.text = Constants.user.Ruby.ToString ();
		}else{
			ShowShortRuby();
		}
	}

	void Medal2BtnEvent (GameObject obj) {
		
		tempconstShop=null;
		tempType=0;
		tempconstShop = constShop2;
		tempType = 26;
		SetInfo(tempconstShop,tempType);
		
		string messge =  string.Format(WildShotConstController.getText(14004),Medal2Title.text);
		UIManager.MessgePopUp(0, messge,MedalBuyPlay, null);
		if(Constants.user.Ruby >= 3){
			Constants.user.Ruby -= 3;
			Constants.user.StageMedal2 += 1;
			UserLocalStorage.setUserInfo ();
			UIManager.rank.ruby.text = Constants.user.Ruby.ToString ();
		}else{
			ShowShortRuby();
		}
	}

	void Medal3BtnEvent (GameObject obj) {
		// Same purchase rule as the other buttons, without a popup: at least 3 rubies buys one
		// StageMedal3.
		if(Constants.user.Ruby >= 3){
			Constants.user.Ruby -= 3;
			Constants.user.StageMedal3 += 1;
			UserLocalStorage.setUserInfo ();
			UIManager.rank.ruby.text = Constants.user.Ruby.ToString ();
		}else{
			ShowShortRuby();
		}
	}

	void Medal4BtnEvent (GameObject obj) {
		if(Constants.user.Ruby >= 3){
			Constants.user.Ruby -= 3;
			Constants.user.StageMedal4 += 1;
			UserLocalStorage.setUserInfo ();
			UIManager.rank.ruby.text = Constants.user.Ruby.ToString ();
		}else{
			ShowShortRuby();
		}
	}

	/// <summary>
	/// Ignores a null shop or a type of 0, leaving the stored selection unchanged.
	/// </summary>
	void SetInfo(ConstShop _shop, byte _type){
		if (_shop == null || _type == 0)
						return;
				tempconstShop = _shop;
				tempType = _type;
	}

	/// <summary>
	/// Marks rubies as the missing currency, opens the shortage popup and sets the shortage type
	/// that popup reads.
	/// </summary>
	void ShowShortRuby(){
		Constants.LessType=Constants._LESS_STATES._LESS_RUBY;
		UIManager.PopUpMgr.ShortotherObj.SetActive(true);
		ShortPopupMar.BuyShortype=4;
	}
}
