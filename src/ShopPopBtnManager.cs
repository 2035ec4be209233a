using UnityEngine;
using System.Collections.Generic;

// PuPup 버튼 script
public class ShopPopBtnManager : MonoBehaviour {
	public UISprite bgSprite01;
	public UISprite bgSprite02;
	public UISprite bgSprite03;
	public UISprite bgSprite04;
    public UISprite bgSprite05;
	
	public GameObject panel_Coin;
	public GameObject panel_Ruby;
	public GameObject panel_Medal;
    public GameObject panel_Box;
	//바뀌는 스프라이트들 순서대로 넣어줌--------------
	public Transform LifeBtn;	//라이프
	public Transform CoinBtn;	//코인
	public Transform RubyBtn;	//루비
	public Transform CloseBtn;	//X
	public Transform MedalBtn;	//메달
    public Transform BoxBtn;    //상자

    
    public List<GameObject> EventObj = new List<GameObject>();

    /// <summary>
    /// These product ids are not used in the code here.
    /// </summary>
    static string[] IN_APP_ITEM = { "ruby_buy008", "ruby_buy035", "ruby_buy090", "ruby_buy160", "ruby_buy310", "ruby_buy550" };

	/// <summary>
	/// Reparenting in Awake puts every tab button under Panel_BG_Ctrl before the first changeBtnBg
	/// call. FindChild runs on each line and returns null if that child is missing.
	/// </summary>
	void Awake() {		//생성 시
        LifeBtn.parent = transform.FindChild("Panel_BG_Ctrl");	//라이프 버튼의 부모를 트랜스폼의 Panel_BG_Ctrl로
        CoinBtn.parent = transform.FindChild("Panel_BG_Ctrl");	//코인 버튼의 부모를 트랜스폼의 Panel_BG_Ctrl로
        RubyBtn.parent = transform.FindChild("Panel_BG_Ctrl");	//루비 버튼의 부모를 트랜스폼의 Panel_BG_Ctrl로
        CloseBtn.parent = transform.FindChild("Panel_BG_Ctrl");	//X 버튼의 부모를 트랜스폼의 Panel_BG_Ctrl로
        MedalBtn.parent = transform.FindChild("Panel_BG_Ctrl");	//메달 버튼의 부모를 트랜스폼의 Panel_BG_Ctrl로
        BoxBtn.parent = transform.FindChild("Panel_BG_Ctrl");   //상자 버튼의 부모를 트랜스폼의 Panel_BG_Ctrl로
    }

    public UISprite BigBG;	//BigBG 참조
    public UISprite BigFG;	//BigFG 참조
    public UISprite MinBG;	//MinBG 참조
    public UISprite MinFG;	//MinFG 참조
    //----------------------------------------------
    //프라이스 라벨 참조--------------------------
    public UILabel GoldPrice1;	//골드 가격 1
    public UILabel GoldPrice2;	//골드 가격 2
    public UILabel GoldPrice3;	//골드 가격 3
    public UILabel GoldPrice4;	//골드 가격 4
    public UILabel GoldPrice5;	//골드 가격 5
    public UILabel GoldPrice6;	//골드 가격 6
    //----------------------------------------------
    public UILabel ChargeGold1;	//충전 골드 가격 1
    public UILabel ChargeGold2;	//충전 골드 가격 2
    public UILabel ChargeGold3;	//충전 골드 가격 3
    public UILabel ChargeGold4;	//충전 골드 가격 4
    public UILabel ChargeGold5;	//충전 골드 가격 5
    public UILabel ChargeGold6;	//충전 골드 가격 6
    //----------------------------------------------
    public UILabel LifePrice1;	//라이프 가격 1
    public UILabel LifePrice2;	//라이프 가격 2
    public UILabel LifePrice3;	//라이프 가격 3
    public UILabel LifePrice4;	//라이프 가격 4
    public UILabel LifePrice5;	//라이프 가격 5
    public UILabel ChargeLife1;	//충전 라이프 가격 1
    public UILabel ChargeLife2;	//충전 라이프 가격 2
    public UILabel ChargeLife3;	//충전 라이프 가격 3
    //----------------------------------------------
    public UILabel RubyPrice1;	//루비 가격 1
    public UILabel RubyPrice2;	//루비 가격 2
    public UILabel RubyPrice3;	//루비 가격 3
    public UILabel RubyPrice4;	//루비 가격 4
    public UILabel RubyPrice5;	//루비 가격 5
    public UILabel RubyPrice6;	//루비 가격 6
    //----------------------------------------------
    public UILabel ChargeRuby1;	//충전 루비 가격 1
    public UILabel ChargeRuby2;	//충전 루비 가격 2
    public UILabel ChargeRuby3;	//충전 루비 가격 3
    public UILabel ChargeRuby4;	//충전 루비 가격 4
    public UILabel ChargeRuby5;	//충전 루비 가격 5
    public UILabel ChargeRuby6;	//충전 루비 가격 6
    //----------------------------------------------
    public UISprite CashIcon1;	//캐시 아이콘 1
    public UISprite CashIcon2;	//캐시 아이콘 2
    public UISprite CashIcon3;	//캐시 아이콘 3
    public UISprite CashIcon4;	//캐시 아이콘 4
    public UISprite CashIcon5;	//캐시 아이콘 5
    public UISprite CashIcon6;	//캐시 아이콘 6
    //----------------------------------------------
    public UILabel MedalPrice1;	//메달 가격 1
    public UILabel MedalPrice2;	//메달 가격 2
    public UILabel MedalPrice3;	//메달 가격 3
    public UILabel MedalPrice4;	//메달 가격 4
    public UISprite DekaronSprite1;
    
	//-------------------------------------------------
	//Pop 1에서 핸들링 함수 하나로 5가지의 상황을 파악해 버튼 5가지 상황에 맞추어 출력해주는 함수임.
    public void changeBtnBg(int id) {
        bgSprite01.GetComponent<UISprite>().enabled = false;
        bgSprite02.GetComponent<UISprite>().enabled = false;	//UI, Spirite Component 비활성화
        bgSprite03.GetComponent<UISprite>().enabled = false;
        bgSprite04.GetComponent<UISprite>().enabled = false;
        bgSprite05.GetComponent<UISprite>().enabled = false;
        panel_Coin.SetActive(false);
        panel_Ruby.SetActive(false);
        panel_Medal.SetActive(false);
        panel_Box.SetActive(false);		//		Panel 오프젝트 비활성화
        SoundController.playSound(SoundController._SoundType.System_Click_1);	//Popup 내 아이콘 클릭 시 사운드 재생
        // The blackout is turned on again on every switch, so the dimmed background stays while
        // the popup is open.
        UIManager.PopUpMgr.BlackOut.gameObject.SetActive(true);	//블랙아웃 불러오기

        //라이프 가격은 WildShotConstController에 Shop별로 List로 뽑아낸 ConstShop의 Price 값으로 정해진 패키지 가격임.
        switch (id) {
            case 0:	// case 0인 경우
			bgSprite01.GetComponent<UISprite>().enabled = true;	//Sprite 활성화
			
			// Shop table rows 45-48 hold the life packs. Life has no panel of its own, so only its
			// highlight turns on.
			LifePrice1.text = WildShotConstController.info<ConstShop>(WildShotConstController._ListType.Shop, 45).Price.ToString();	//Life1 가격
			LifePrice2.text = WildShotConstController.info<ConstShop>(WildShotConstController._ListType.Shop, 46).Price.ToString();	//Life2 가격
			LifePrice3.text = WildShotConstController.info<ConstShop>(WildShotConstController._ListType.Shop, 47).Price.ToString();	//Life3 가격
			LifePrice4.text = WildShotConstController.info<ConstShop>(WildShotConstController._ListType.Shop, 48).Price.ToString();	//Life4 가격

            break;
            case 1:	// case 1인 경우
                bgSprite02.GetComponent<UISprite>().enabled = true;
                panel_Coin.SetActive(true);
                // Coin and ruby prices are fixed text here, not read from the shop table, so table
                // changes do not reach them. Only labels 1-4 are set.
                GoldPrice1.text = "4";
                GoldPrice2.text = "9";
                GoldPrice3.text = "19";
                GoldPrice4.text = "29";
                break;
            case 2:	// case 2인 경우
                bgSprite03.GetComponent<UISprite>().enabled = true;
                panel_Ruby.SetActive(true);
                RubyPrice1.text = "4";
                RubyPrice2.text = "9";
                RubyPrice3.text = "19";
                RubyPrice4.text = "29";

                // Shop rows 51-56 are the six ruby packs. Event == 1 shows the badge. EventObj
                // needs at least 6 entries, or this throws.
                for (int i = 0; i < 6; i++)
                {
                    //i번째 루비 List의 Event 값이 1이면 Event Object를 보여줌.
                    if (WildShotConstController.info<ConstShop>(
                        WildShotConstController._ListType.Shop,
                        i + 51).Event == 1) {
                        EventObj[i].SetActive(true);
                    }
                    //아니면 Event Object를 숨김
                    else {
                        EventObj[i].SetActive(false);
                    }
                }
                
                break;
            case 3:	// case 3인 경우
                bgSprite04.GetComponent<UISprite>().enabled = true;
                panel_Medal.SetActive(true);
                break;
            case 4:	// case 4인 경우
                bgSprite05.GetComponent<UISprite>().enabled = true;
                panel_Box.SetActive(true);
                break;
            default:
                break;
        }
	}
}
