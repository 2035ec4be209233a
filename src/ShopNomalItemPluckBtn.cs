/*
 * Starts a normal weapon draw. On click it counts weapon entries in Constants.itemList. Below the
 * limit in constValueArray[35] it asks for confirmation, and confirming runs ShopBuyNomalItme. At
 * the limit it shows the item-max message instead.
 */
using UnityEngine;

public class ShopNomalItemPluckBtn : MonoBehaviour {

	public ShopItemPluckBtnManager m_PluckManger = null; 
	
	private short type = 0;
	private int iItemCount; 
	public string BuyNomalItemText; 
	
	void OnClick()
	{
			type = 0;
		iItemCount = 0;
		foreach(Item item in Constants.itemList)
		{
			if(item.Type == (short)WildShotConstController._ITEM_STATES._WEAPON) iItemCount++;	
		}
		if(iItemCount < (int)WildShotConstController.constValueArray[35])
		{
			UIManager.MessgePopUp(0,BuyNomalItemText,ShopBuyNomalItme,null);
		}
		else
		{
			UIManager.PopUpMgr.MessagePopupObj.SetActive(true);
			UIManager.PopUpMgr.BlackOut2.gameObject.SetActive(true);
			UIManager.PopUpMgr.MessageLabel.text = string.Format (WildShotConstController.getText((ushort)WildShotConstController._CONST_STRING._CS_ITEM_MAX_ERROR));
		}			
	}

	void Start () {
	
	}
	
	void ShopBuyNomalItme()
	{
		// Uses the coupon type when a basic item coupon is held, so Pluck skips the 1200 gold
		// check.
		if(Constants.user.ItemBasicCoupon > 0) 
		{
			type = ShopItemPluckBtnManager.TYPE_COUPON_NOMAL_ITEM;
		}
		else
		{
			type = (short)WildShotConstController._ITEM_STATES._ITEM_NOMAL_WEAPON;
		}
		m_PluckManger.Pluck(type);
		UIManager.PopUpMgr.BlackOut2.gameObject.SetActive(true);
	}
}
