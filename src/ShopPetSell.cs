/*
 * Sells the selected pet through the item manager's shared ItemSell, first marking the sale as a
 * pet sale.
 */
using UnityEngine;

public class ShopPetSell : MonoBehaviour
{
	private string type;
	
	void OnClick()
	{
        print("222");

		long idx = Constants.PetIdx;
        Constants.sellType = Constants._SELL_TYPE._SELL_PET;

        UIManager.shopItemMgr.ItemSell(idx);	

        SoundController.playSound(SoundController._SoundType.System_Click_1);
	}
}
