/*
 * On click, marks a gold purchase of CoinCount in shared state and plays a click sound.
 */
using UnityEngine;

public class ShopBuyCoin : MonoBehaviour
{
    public int CoinCount;

	void OnClick()
	{
        Constants.buyType = Constants._BUY_TYPE._BUY_GOLD;
		UIManager.ItemType = CoinCount;
		SoundController.playSound (SoundController._SoundType.System_Click_1);
	}
}
