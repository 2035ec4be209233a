using System;
using UnityEngine;

/// <summary>
/// Holds scene references assigned in the editor and republishes them as static fields in Start, so
/// other scripts must not read those statics before this Start has run.
/// </summary>
public class UIManager : MonoBehaviour 
{
	public GameObject obj;
	public GameObject obj1;
	public GameObject obj2;
	public GameObject obj3;
	public GameObject obj4;
	public GameObject obj5;
	public GameObject obj6;
	public GameObject obj7;
	public GameObject obj8;
	public GameObject obj9;
	public GameObject obj10;
	public GameObject obj11;
	public GameObject obj12;
	public GameObject obj13;
	public GameObject obj14;
	public GameObject obj15;
	public GameObject obj16;
	public GameObject obj17;
	public GameObject obj18;
	public GameObject obj19;
	public GameObject obj20;
	public GameObject obj21;
	public GameObject obj22;
	public GameObject obj23;
	public GameObject obj24;
	public GameObject obj25;
	public GameObject obj26;
	public GameObject obj27;
	public GameObject obj28;
	public GameObject[] obj29;
	public GameObject obj30;
	public GameObject obj31;
	public GameObject obj32;
	public GameObject obj33;
    public GameObject TutorialOBJ;
	

	
	// -- 도움말 --
	public enum HELP_TYPE
	{
		HELP_CHARACTER,     // 캐릭터 정보
		HELP_PLUCK,			// 뽑기 정보
		HELP_MEDAL,			// 공훈 정보
		HELP_STAGE,			// 스테이지 정보
		HELP_RANK,			// 랭킹 정보
		HELP_ITEM,			// 아이템 정보
		HELP_PET,			// 펫 정보
		HELP_STRONG,		// 강화 정보
		HELP_REMODEL,		// 개조 정보
		HELP_NONE,			// NONE
	}
	
	// 도움말 상태 확인용
	public static HELP_TYPE help_type = HELP_TYPE.HELP_NONE;
	public static int help_typeNum = 0;
	
	// 상점 팝업 상태 확인용
	public static int ItemType = 0;
	
	// 상점 구매 시 텍스트 출력용
	public static string Message = string.Empty;
	
	public static RankingCtrl rank = null;		// 랭킹정보가 있는 오브젝트
	
	public static PopUpManger PopUpMgr = null;    // 팝업에 관한 스텟을 가진 오브젝트
	
	public static ShopCharSelBtnManager chaBtnMgr = null;           // 여타 캐릭터 상점에 관한 클래스
	
	public static ShopItemBtnMansger shopItemMgr = null;            // 아이템 상점에 관한 스크립트
	
	public static ShopSkillBtnManager shopSkillMgr = null;          // 스킬 상점에 관한 스크립트
	
	public static ShopPetBtnManager shopPetMgr = null;              // 펫 상점에 관한 스크립트
	
	public static ShopSkillInfo SkillInfo = null;                   // 스킬 상점 설명 스크립트
	
	public static BuffItemMgr BuffMgr = null;                       // 버프 아이템에 관한 스크립트
	
	public static ItemStrong itemStr = null;                        // 아이템 강화에 관한 스크립트
	
	public static ItemRemodel itemRe = null;                        // 아이템 개조에 관한 스크립트
	
	public static ShopSkillBuyBtn SkillBuy = null;                   // 스킬 구매에 관한 스크립트
	
	public static bool BuffUiInit = false;					// 버프에 관한 Bool값
	
	public static bool bBuyAble_Ryn = false;
	public static bool bBuyAble_Rina = false;
	public static bool bBuyAble_Max = false;
	public static bool Ryn_B = false;
	public static bool Ryn_C = false;
	public static bool Rina_B = false;
	public static bool Rina_C = false;
	public static bool Max_B = false;
	public static bool Max_C = false;
	public static int ItemEquipNum = 0;
	
	public static MessageUI messagUI = null;				// 쪽지 창에 옵젝
	
	public static InviteUI inviteUI = null;				// 초대 창에 옵젝
	
	public static Option option = null;					// 옵션창 오브젝트
	
	public static ShopPopBtnManager magGroup2 = null;				// 팝업 2번 버튼 스크립트
	
	public static ShopPopBtnManagerGroup3 magGroup3 = null;			// 팝업 3번 버튼 스크립트
	
	
	public static StageSelectController stageselet = null;			// 스테이지 선택 창 오브젝트
	
	public static ShopPopBtnManager shopPopUpbtnMgr = null;     // 팝업 1번 버튼 스크립트
	
	
	
	
	public static TutorialManger TutorialMgr = null;                   // 튜토리얼 오브젝트
	
		
	// editor set -- prefab
	public static GameObject Start_ReadySmooth = null;
	public static GameObject LevelSmooth = null;
	public static GameObject ClearSmooth = null;
	public static GameObject ClearSmooth2 = null;
	public static GameObject StampSmooth = null;
	public static GameObject Remodel_playBtn = null;
	
	
	public static GameObject Progress = null;
	public static GameObject[] RoleSprit;
	public static GameObject Weapon = null;
	public static ChangeMap Map = null;
	
	public static GameObject MainRank = null;
	
	// buy UI prefab
	public static GameObject buy = null;
	public static UILabel buff_pay;
	public static GameObject btn1 = null;
	public static GameObject btn2 = null;
	public static GameObject btn3 = null;
	public static GameObject buyRan = null;
	public static GameObject buyRain = null;
	public static GameObject buymax = null;

	public static ItemStorng_RemodelPlay btnFont = null;	// 강화창에 ui버튼 마우스를 눌렀을 시 변경되는 것을 가진 스크립트 

	private void Start()
	{
		
		
		Map = obj27.GetComponent<ChangeMap>();
		
		buy = obj24;
		
		btn1 = obj25;
		
		btn2 = obj26;
		
		RoleSprit = obj29;
		
		Weapon = obj23;
		
		MainRank = obj28;
		
		buyRan = obj30;
		
		buyRain = obj31;
	
		buymax = obj32;
		
		btn3 = obj33;
		
		// rank
		rank = GameObject.Find("RankingManager").gameObject.GetComponent<RankingCtrl>();
		
		chaBtnMgr = obj.GetComponent<ShopCharSelBtnManager>();

		shopItemMgr = obj1.GetComponent<ShopItemBtnMansger>();
		
		shopSkillMgr = obj2.GetComponent<ShopSkillBtnManager>();

		shopPetMgr = obj3.GetComponent<ShopPetBtnManager>();
		
		BuffMgr = obj4.GetComponent<BuffItemMgr>();
		
		itemStr = obj5.GetComponent<ItemStrong>();
		
		itemRe = obj6.GetComponent<ItemRemodel>();
		
		SkillInfo= obj7.GetComponent<ShopSkillInfo>();

		Start_ReadySmooth = obj9;
		LevelSmooth = obj10;
		ClearSmooth = obj19;
		ClearSmooth2 = obj20;
		
		shopPopUpbtnMgr = obj21.GetComponent<ShopPopBtnManager>();

		Remodel_playBtn = obj11;
		StampSmooth = obj12;
		
		
		messagUI = obj13.GetComponent<MessageUI>();
		
		inviteUI = obj14.GetComponent<InviteUI>();
			
		option = obj15.GetComponent<Option>();

		// Reads the same obj21 component as shopPopUpbtnMgr, so both statics point at one
		// ShopPopBtnManager instance.
		magGroup2 = obj21.GetComponent<ShopPopBtnManager>();
		
		stageselet = obj17.GetComponent<StageSelectController>();
		
		Progress = obj18;
		
		// Must run after Remodel_playBtn is assigned from obj11 above, or GetComponent is called
		// on null.
		btnFont = Remodel_playBtn.GetComponent<ItemStorng_RemodelPlay>();
		
		magGroup3 = obj22.GetComponent<ShopPopBtnManagerGroup3>();
		
		TutorialMgr = TutorialOBJ.GetComponent<TutorialManger>();
	}

	/// <summary>
	/// long.Parse throws on null, empty, non-numeric or out-of-range text; callers must pass a
	/// valid decimal number.
	/// </summary>
	public static long StringTolong(string str)
	{
		 return long.Parse(str);
	}	
	
	
	
	/// <summary>
	/// When fromStart is true, loads from index 0; otherwise continues after the Idx of the last loaded
	/// message, which requires messageList to be non-empty or indexing Count - 1 throws.
	/// </summary>
	public static void LoadMessage(bool fromStart)
	{
		long idx = 0;
		if (fromStart) 
		{
			idx = 0;
		} else {
			idx = Constants.messageList[Constants.messageList.Count - 1].Idx;
		}
		// The list is cleared before the request, so a failed call leaves it empty rather than
		// holding the previous page.
		Constants.messageList.Clear();
		
		RootController._ResultCode result;	
		// 다음번째 값부터 불러온다.
		result = ClientController.callWebServiceMessageList(Constants.user.KakaoUserId, idx);
		if (result != RootController._ResultCode.RESULT_CODE_SUCCESS) {return ;}
		
		// Both branches do the same work: rebuild the message window and show the "new" marker
		// only when at least one message came back.
		if (SystemInfo.deviceType == DeviceType.Desktop) {
			
			messagUI.KakaoMessageInit();
			
			Debug.Log(Constants.messageList.Count);
			if(Constants.messageList.Count > 0)
			{
				rank.MsgNewSprite.enabled = true; 
			}
			else
			{
				rank.MsgNewSprite.enabled = false;
			}
			
			
		} else {
			messagUI.KakaoMessageInit();
			
			Debug.Log(Constants.messageList.Count);
			if(Constants.messageList.Count > 0)
			{
				rank.MsgNewSprite.enabled = true; 
			}
			else
			{
				rank.MsgNewSprite.enabled = false;
			}
		}
		
	}
	
	/// <summary>
	/// num 0 and 1 show the text popup with a dark backdrop (0 is what the confirm popups pass), 2 shows
	/// the server communication popup; any other value just hides them. Nothing is shown while
	/// Constants.bOut is set.
	/// </summary>
	public static void MessgePopUp(int num,string text,System.Action agree = null,System.Action cancel = null)
	{
		if (Constants.bOut)
			return;
		
		// All popups are hidden first so only the requested one stays visible.
		PopUpMgr.EndPopUp.SetActive(false);
		PopUpMgr.MessagePopupObj.SetActive(false);
		PopUpMgr.ServerCommuncationUI.SetActive(false);
		PopUpMgr.BlackOut2.gameObject.SetActive(false);
		switch(num)
		{
		case 0:
		case 1:	PopUpMgr.MessagePopupObj.SetActive(true);
				PopUpMgr.BlackOut2.gameObject.SetActive(true);
				PopUpMgr.MessageLabel.text = text;
				PopUpEvent.Method(agree,cancel);
				break;
		case 2: PopUpMgr.ServerCommuncationUI.SetActive(true);
				PopUpEvent.Method(agree,cancel);
				break;
		} // switch(num)
		
	}
    
	public static string[] frameName = { "ico_frame_lv01", "ico_frame_lv02", "ico_frame_lv03", "ico_frame_lv04", "ico_frame_lv05", "ico_frame_lv06" };
	public static string[] StageSpriteNames = { "UI_JDMS_tupian", "UI_JDMS_tupian", "UI_JDMS_tupian", "UI_JDMS_tupian" };
	public static string[] StageNames = { "scStage01", "scStage02", "scStage03", "scStage04" };
	public static string[] StageLevSprite = { "UI_JDMS_py", "UI_JDMS_sz", "UI_JDMS_kn", "font_09" };
	public static string[] fontName = { "bg_laisi", "bg_laien", "bg_leina", "bg_maike", "font_name_05" };
	
	// 우정 게이지 최대치 도달 후 부활석으로 바꿔주는 함수에 꼭 필요한 부분
	private static float Score = 0;
    public static void FriendShipScore()
	{
		Score = 0;
		Score = Constants.user.FriendScore;
		
		// Once the score reaches the gauge maximum, it is exchanged for premium currency and the
		// gauge label and slider are updated by the exchange method instead of below.
		if(Score >= WildShotConstController.constValueArray[(int)WildShotConstController._ListConstType.FRIENDSHIP_GAGE_LARGE])
		{
			string text = WildShotConstController.getText(14034);
			ChangeFriendlyScoreToRuby();
			MessgePopUp(1,text,null,null);
			return;
		}
		rank.FriendShipScoreLabel.text = Constants.user.FriendScore.ToString();
		
		// Slider fraction, e.g. score 30 against a maximum of 120 gives 0.25.
		rank.FriendShipSlider.sliderValue = Score / WildShotConstController.constValueArray[(int)WildShotConstController._ListConstType.FRIENDSHIP_GAGE_LARGE];
		
	}
	
    // 최고치 달성 시 진행되는 함수
	private static void ChangeFriendlyScoreToRuby()
	{
		RootController._ResultCode result;
		result = ClientController.callWebServiceShopChangeFriendlyScoreToRuby(Constants.user.Idx);
		if (result != RootController._ResultCode.RESULT_CODE_SUCCESS) {return ;}
		
		Constants.user.Ruby++;
		rank.ruby.text = Constants.user.Ruby.ToString();
		Score -= WildShotConstController.constValueArray[(int)WildShotConstController._ListConstType.FRIENDSHIP_GAGE_LARGE];
		// Cast to byte keeps only the low 8 bits, so a remainder above 255 wraps, e.g. 300 becomes
		// 44.
		Constants.user.FriendScore = (byte)Score;
		UserLocalStorage.setUserInfo();
		// Resetting Length reuses the shared builder; the label reads "remainder/maximum", e.g.
		// "10/120".
		Constants.sb.Length = 0;
		Constants.sb.Append(Score.ToString());
		Constants.sb.Append("/");
		Constants.sb.Append(WildShotConstController.constValueArray[(int)WildShotConstController._ListConstType.FRIENDSHIP_GAGE_LARGE]);
		rank.FriendShipScoreLabel.text = Constants.sb.ToString();
		rank.FriendShipSlider.sliderValue = Score / WildShotConstController.constValueArray[(int)WildShotConstController._ListConstType.FRIENDSHIP_GAGE_LARGE];
	}
	
}
