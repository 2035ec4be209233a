using UnityEngine;

public class ShopPopBtnCtrl : MonoBehaviour {

	public string type = string.Empty;

    public int id;
	
	public GameObject Rankpopup;

	/// <summary>
	/// Static, so it is shared by every instance. While true, closing the shop reopens the ranking
	/// popup.
	/// </summary>
	public static bool IsActiverank = false;

	void OnClick() {
		if(type =="CLOSE") {	//닫기 버튼 클릭 시
			// GameObject.Find sees only active objects, so this works only while the popup is
			// open.
			GameObject.Find("Anchor_Pop_Group1").SetActive(false);	//1번 POPUP 끔
			UIManager.PopUpMgr.BlackOut.gameObject.SetActive(false);	//블랙아웃 끔
			SoundController.playSound(SoundController._SoundType.System_Click_1);

			// The static tag, when 1, makes a close return to the weapon screen and reset the
			// remodel view. It is cleared so only one close does this.
			if(tag ==1)
			{
				UIManager.Weapon.SetActive(true);
				UIManager.itemRe.ItemRemodelInit();
				tag =0;
			}
			if (IsActiverank==true)
			{
				Rankpopup.SetActive(true);
			}

		}
		else {
			SoundController.playSound(SoundController._SoundType.System_Click_1);

			ShopPopBtnManager script = GameObject.Find("Anchor_Pop_Group1").GetComponent<ShopPopBtnManager>();	//Pop1에서 BtnManager를 참조하여 스크립트 변수에 넣어줌
            // Clicking the tab that is already open does nothing, so the sound and reset in
            // changeBtnBg do not run again. Tabs 0 and 4 have no such check.
            if (script.panel_Coin.activeSelf && id == 1)	//Coin_Panel이 활성화되면서 id가 1일 때
                return;	//함수 종료
            if (script.panel_Ruby.activeSelf && id == 2)	//Ruby_Panel이 활성화되면서 id가 2일 때
                return;	//함수 종료
            if (script.panel_Medal.activeSelf && id == 3)	//Medal_Panel이 활성화되면서 id가 3일 때
                return;	//함수 종료
		
            script.changeBtnBg(id);	//BtnManager의 changeBtnBg 함수 호출
		}
	}

	/// <summary>
	/// Static, so it is shared by all buttons in the scene.
	/// </summary>
	public static int tag = 0;

}
