/*
 * On click, marks the purchase as a skill buy for slot type and shows the shared popup.
 */
using UnityEngine;

public class ShopSkillBuyBtn : MonoBehaviour {
	public int type = 0;

	public void OnClick()
	{
		Constants.buyType = Constants._BUY_TYPE._BUY_SKILL;
		UIManager.ItemType = type;
		UIManager.PopUpMgr.PopupObj.SetActive(true);
	}

	void Start () {
		
	}
}
