/*
 * Tab and close buttons for popup group 2. A close hides the popup and the blackout, refreshes the
 * ranking character image and resets the help type to ranking. Any other click switches tabs
 * through ShopPopBtnManagerGroup2.
 */
using UnityEngine;

public class ShopPopBtnCtrlGroup2 : MonoBehaviour {

	public string type = string.Empty;
	
	public int id;
	
	void OnClick() {
		// This is assigned before the branch, so even the close button writes its own id into
		// help_typeNum.
		UIManager.help_typeNum =id;
		if(type == "CLOSE") {
			GameObject.Find("Anchor_Pop_Group2").SetActive(false);
			GameObject.Find("RankingManager").GetComponent<RankCharImageCtrl>().changeCharImage();
			UIManager.PopUpMgr.BlackOut.gameObject.SetActive(false);
			SoundController.playSound(SoundController._SoundType.System_Click_1);
			UIManager.help_type = UIManager.HELP_TYPE.HELP_RANK;
		}
		else {
			SoundController.playSound(SoundController._SoundType.System_Click_1);

			// Id 2 plays the sound and returns without switching tabs.
			if(id ==2)
			{
				return ;

			}
			ShopPopBtnManagerGroup2 script = GameObject.Find("Anchor_Pop_Group2").GetComponent<ShopPopBtnManagerGroup2>();
			// A click on the tab whose panel is already showing returns early, so the panels are
			// not reset.
			if(script.panel_Char.activeSelf && id == 0)
				return;
			
			if(script.panel_ItemPet.activeSelf && id == 1)
				return;
			
			if(script.panel_Medal.activeSelf && id == 3)
				return;
			
			script.changeBtnBg(id);
		}
	}
}
