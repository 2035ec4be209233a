/*
 * Opens the shared purchase confirmation popup for a dekaron entry, storing DekaronCount in
 * UIManager.ItemType so that the confirm button's type 0 branch runs DekaronBuy.
 */
using UnityEngine;

public class ShopBuy_Dekaron : MonoBehaviour 
{
    public int DekaronCount;
    public int index;
	// Use this for initialization
	void Start () 
    {
	
	}
    void OnClick()
    {
        Constants.buyType = Constants._BUY_TYPE._BUY_DEKARON;
        UIManager.ItemType = DekaronCount;
        UIManager.PopUpMgr.PopupObj.SetActive(true);
        UIManager.PopUpMgr.BlackOut2.gameObject.SetActive(true);

        SoundController.playSound(SoundController._SoundType.System_Click_1);
    }
}
