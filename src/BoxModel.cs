/*
 * Sells one of three loot boxes for ruby or gold, plays a short opening sequence, then grants a
 * reward. BtnEvent sets the price and currency from the clicked button's name, shows a shortage
 * popup and stops if the balance is too low, and otherwise deducts, saves and schedules Open one
 * second later. Open swaps the box sprites and copies selectedBox into openedBox, then schedules
 * show a second later. show resets the visuals and passes an item id to m_PluckManger.Pluck based
 * on openedBox.
 */
using UnityEngine;

public class BoxModel : MonoBehaviour {
	public GameObject choujiangjiemian;
	public GameObject Btn1;
	public GameObject Btn2;
	public GameObject Btn3;
	public GameObject box1;
	public GameObject box2;
	public GameObject box3;
	public ShopItemPluckBtnManager m_PluckManger;
	private int openedBox=0;
	private int price;
	private bool IsGold = false;
	private int selectedBox = 0;
	public UISprite boxs1;
	public UISprite boxs2;
	public UISprite boxs3;
	private short type=0;
	void Start () {
	
		UIEventListener.Get (Btn1).onClick = BtnEvent;
		UIEventListener.Get (Btn2).onClick = BtnEvent;
		UIEventListener.Get (Btn3).onClick = BtnEvent;
	}
	
	// Update is called once per frame
	void Update () {
	}
	private void BtnEvent( UnityEngine.GameObject Btn){
		if (Btn.name == "Btn1") {
						price = 30;
						IsGold = false;
				}
		if (Btn.name == "Btn2") {
			price = 5000;
			IsGold = true;
		}
		if (Btn.name == "Btn3") {
			price = 60;
			IsGold = false;
		}
		// For example, Btn3 with 50 ruby fails because 50 < 60 and IsGold is false, so the popup
		// opens and nothing is deducted.
		if (Constants.user.Ruby < price &&!IsGold) {
						Constants.LessType = Constants._LESS_STATES._LESS_RUBY;
                        UIManager.PopUpMgr.ShortotherObj.SetActive(true);
						ShortPopupMar.BuyShortype = 4;
						return;
				} else if (Constants.user.Gold < price && IsGold) {
            UIManager.PopUpMgr.ShortotherObj.SetActive(true);
						ShortPopupMar.BuyShortype = 1;
						return;
				}
		choujiangjiemian.SetActive (true);
		if (Btn.name == "Btn1") {
						box1.SetActive(true);
						box2.SetActive(false);
						box3.SetActive(false);
						selectedBox = 1;
						
				}
		if (Btn.name == "Btn2") {
			box2.SetActive(true);
			box1.SetActive(false);
			box3.SetActive(false);
			selectedBox = 2;
		}
		if (Btn.name == "Btn3") {
			box3.SetActive(true);
			box2.SetActive(false);
			box1.SetActive(false);
			selectedBox = 3;
		}
		// This point is reached only after the matching balance check passed, so the deduction
		// never takes it below zero for a recognised button.
		if (IsGold) {
						Constants.user.Gold -= price;
						UIManager.rank.gold.text=Constants.user.Gold.ToString();
				} else {
						Constants.user.Ruby-= price;
						UIManager.rank.ruby.text=Constants.user.Ruby.ToString();
				}
        UserLocalStorage.setUserInfo();
		// Invoke finds the method by its string name, so renaming Open breaks this call silently.
		Invoke ("Open", 1);
	}
	private void Open()
	{
		if (box1.name == "1") {
						boxs1.spriteName="bg_BX11";
				}
		if (box2.name == "2") {
						boxs2.spriteName="bg_BX22";
				}
		if (box3.name == "3") {
						boxs3.spriteName="bg_BX33";
				}

		// openedBox is what show reads.
		openedBox = selectedBox;
		Invoke ("show",1);
	}
	private void show()
	{
				// The sprites and panels go back to their resting state before the reward is
				// granted.
				boxs1.spriteName="bg_BX1";
				boxs2.spriteName="bg_BX2";
				boxs3.spriteName="bg_BX3";
				box1.SetActive (true);
				box2.SetActive (false);
				box3.SetActive (false);
				choujiangjiemian.SetActive (false);

		if (openedBox == 1) {
            m_PluckManger.Pluck(1001);
		}
		if (openedBox == 2) {
			// Range(0,100) on ints yields 0 to 99, giving ids 22, 23, 24 and 25 with chances of
			// 70, 20, 7 and 3 percent.
			int jilu=UnityEngine.Random.Range(0,100);
			if(jilu<70){
                m_PluckManger.Pluck(22);
			}else if(70<=jilu&&jilu<90)
			{
                m_PluckManger.Pluck(23);
			}else if(90<=jilu&&jilu<97)
			{
                m_PluckManger.Pluck(24);
			}else if(97<=jilu)
			{
                m_PluckManger.Pluck(25);
			}
		}
		if (openedBox == 3) {
			// The same roll gives ids 23, 24, 25 and 26 with chances of 60, 30, 3 and 7 percent.
			int jilu=UnityEngine.Random.Range(0,100);
			if(jilu<60){
                m_PluckManger.Pluck(23);
			}else if(60<=jilu&&jilu<90)
			{
                m_PluckManger.Pluck(24);
			}else if(90<=jilu&&jilu<93)
			{
                m_PluckManger.Pluck(25);
			}else if(93<=jilu)
			{
                m_PluckManger.Pluck(26);
			}
		}
		UIManager.PopUpMgr.BlackOut2.gameObject.SetActive(true);
	}

}
