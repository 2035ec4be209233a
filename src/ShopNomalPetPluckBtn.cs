/*
 * Starts a normal pet draw. On click it counts pet entries in Constants.itemList. Below the limit
 * in constValueArray[36] it asks for confirmation, and confirming runs ShopBuyNomalPet. At the
 * limit it shows the item-max message instead.
 */
using UnityEngine;

public class ShopNomalPetPluckBtn : MonoBehaviour {

	public ShopItemPluckBtnManager m_PluckManger = null;
	
	private short type = 0;
	private int iItemCount;
	public string BuyNomalPetText;
	
	void OnClick()
	{
		type = 0;
		iItemCount = 0;
		foreach(Item item in Constants.itemList)
		{
			if(item.Type == (short)WildShotConstController._ITEM_STATES._PET) iItemCount++;	
		}
		if(iItemCount < (int)WildShotConstController.constValueArray[36])
		{
			UIManager.MessgePopUp(0,BuyNomalPetText,ShopBuyNomalPet,null);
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
	
	void ShopBuyNomalPet()
	{
		// Uses the coupon type when a basic pet coupon is held, so Pluck skips the 800 gold check.
		if(Constants.user.PetBasicCoupon > 0) 
		{
			type = ShopItemPluckBtnManager.TYPE_COUPON_NOMAL_PET;
		}
		else
		{
			type = (short)WildShotConstController._ITEM_STATES._ITEM_NOMAL_PET;
		}
		
		m_PluckManger.Pluck(type);
		UIManager.PopUpMgr.BlackOut2.gameObject.SetActive(true);
	}
}
