/*
 * Sells the weapon last chosen in the item info panel. It marks the sale as an item sale so the
 * shared ItemSell handles it that way.
 */
using UnityEngine;

public class ShopItemSelBtn : MonoBehaviour
{
	public ShopItemBtnMansger ShopItemMannager;
	private string type;
	void OnClick()
	{
        SoundController.playSound(SoundController._SoundType.System_Click_1);

        long idx = Constants.WeponIdx;

        Constants.sellType = Constants._SELL_TYPE._SELL_ITEM;

        ShopItemMannager.ItemSell(idx);	
	}
	
	void Start () 
	{
	}
	
}
