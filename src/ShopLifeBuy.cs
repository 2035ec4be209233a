/*
 * On click, marks the pending purchase as a life buy, stores LifeCount as UIManager.ItemType and
 * plays a click sound.
 */
using UnityEngine;
public class ShopLifeBuy : MonoBehaviour {
    public int LifeCount;
    public int idx;
    void OnClick()
    {
        Constants.buyType = Constants._BUY_TYPE._BUY_LIFE;
        UIManager.ItemType = LifeCount;
		SoundController.playSound(SoundController._SoundType.System_Click_1);
    }
}
