/*
 * Mirrors the weapon draw button for pets. It counts pet items against the limit in
 * constValueArray[36] and shows either a confirmation popup or the storage-full popup. On
 * confirmation, ShopBuyHighPet sends draw code 19 if a pet expert coupon is held, otherwise 15.
 */
using UnityEngine;

public class ShopHighPetPluckBtn : MonoBehaviour
{
	public ShopItemPluckBtnManager m_PluckManger;

	private short type;	

	private int iItemCount;

	public string BuyHighPetText;

	void OnClick()
	{
		type = 0;
		
		iItemCount = 0;
		
		// Only pet-type items count, so a full weapon inventory doesn't block pet draws.
		foreach( Item iteminfo in Constants.itemList )
		{
			if( iteminfo.Type == (int)WildShotConstController._ItemType.ITEM_TYPE_PET )
			{
				iItemCount++;
			}
		}
		
		if( iItemCount < (int)WildShotConstController.constValueArray[36] )
		{
			//한번메세지 띄운후 뽑기
			UIManager.MessgePopUp( 0, this.BuyHighPetText, this.ShopBuyHighPet, null );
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

	void Update () 
	{
	}
	
	public void ShopBuyHighPet()
	{
		if( Constants.user.PetExpertCoupon > 0)
		{
			type = 19;
		}
		else
		{
			type = 15;	
		}
		
		m_PluckManger.Pluck( type );
        UIManager.PopUpMgr.BlackOut2.gameObject.SetActive(true);
	}
}
