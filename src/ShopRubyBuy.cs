/*
 * Clicking this button stores its RubyCount in UIManager.ItemType and sets the purchase type to
 * ruby.
 */
using UnityEngine;
using LitJson;

public class ShopRubyBuy : MonoBehaviour {

    public int RubyCount;
    public int idx;

    void OnClick()
    {

        Constants.buyType = Constants._BUY_TYPE._BUY_RUBY;
        UIManager.ItemType = RubyCount;
        SoundController.playSound(SoundController._SoundType.System_Click_1);
    }

}
