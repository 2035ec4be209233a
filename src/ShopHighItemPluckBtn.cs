/*
 * Opens a confirmation popup before a high-tier weapon draw, but only while the player holds fewer
 * weapons than the limit in constValueArray[35]. If the limit is reached, it shows the
 * storage-full popup instead. Confirming calls ShopBuyHighItme, which picks draw code 17 when the
 * player has an item expert coupon and 13 otherwise, then passes it to the pluck manager.
 */
using UnityEngine;

public class ShopHighItemPluckBtn : MonoBehaviour
{
	public ShopItemPluckBtnManager m_PluckManger;

	public string BuyHigeItemText;

	private short type;

	private int iItemCount;
	
	void OnClick()
	{
		type = 0;

		iItemCount = 0;
		
		// Counts only weapon-type items, so pets and other items don't count toward this limit.
		foreach( Item iteminfo in Constants.itemList )
		{
			if( iteminfo.Type == (int)WildShotConstController._ItemType.ITEM_TYPE_WEAPON )
			{
				iItemCount++;
			}
		}
		
		if( iItemCount < (int)WildShotConstController.constValueArray[35] )
		{
			//한번메세지 띄운후 뽑기	
			
			UIManager.MessgePopUp( 0, this.BuyHigeItemText, this.ShopBuyHighItme, null );
		}
		else
		{
			//창이 가득차경우
			
			UIManager.PopUpMgr.MessagePopupObj.SetActive(true);
            UIManager.PopUpMgr.BlackOut2.gameObject.SetActive(true);
			//창고가 가득찼습니다.
			UIManager.PopUpMgr.MessageLabel.text = string.Format(WildShotConstController.getText(14049));
		}
	}
	
	void Start () {
	}
	
	void ShopBuyHighItme()
	{
		if( Constants.user.ItemExpertCoupon > 0)
		{
			type = 17;
		}
		else
		{
			type = 13;
		}
	
		m_PluckManger.Pluck( type );
        UIManager.PopUpMgr.BlackOut2.gameObject.SetActive(true);
	}
}
