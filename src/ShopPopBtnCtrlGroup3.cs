/*
 * Tab and close buttons for popup group 3. A close hides the popup and the blackout and resets the
 * help type. Other clicks switch tabs, except for the cases that return early.
 */
using UnityEngine;

public class ShopPopBtnCtrlGroup3 : MonoBehaviour {

	public string type = string.Empty;
	
	public int id;
	
	public static int clearType;
	
	void OnClick() {
		SoundController.playSound(SoundController._SoundType.System_Click_1);
		if(type == "CLOSE") {
			GameObject.Find("Anchor_Pop_Group3").SetActive(false);
			UIManager.PopUpMgr.BlackOut.gameObject.SetActive(false);
			UIManager.help_type = UIManager.HELP_TYPE.HELP_RANK;
		}
		else {
			// A "Strong" button does nothing beyond the click sound that has already played.
			if(type == "Strong")
			{
				
			}else{
			
			// Id 1, or the tab whose panel is already showing, returns without calling
			// changeBtnBg.
			if(id ==1)
				{
				return ;
				}
			ShopPopBtnManagerGroup3 script = GameObject.Find("Anchor_Pop_Group3").GetComponent<ShopPopBtnManagerGroup3>();
			if(script.panel_Char.activeSelf && id == 0)
				return;
			
			if(script.panel_Pet.activeSelf && id == 2)
				return;
			
			script.changeBtnBg(id);
	}
	}
		}
}
