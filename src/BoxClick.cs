/*
 * Shows one of three gift-bag popups when clicked, chosen by the GiftBoxtype value set on the
 * component.
 */
using UnityEngine;

public class BoxClick : MonoBehaviour
{
    public int GiftBoxtype = 0;
    private void OnClick()
    {
        // Values 0, 1 and 2 each pick a popup; any other value does nothing. This class only
        // activates popups and never hides them.
        switch (GiftBoxtype)
        {
            case 0:
                {
                    UIManager.PopUpMgr.GiftRainbagObj.SetActive(true);
                }
                break;
            case 1:
                {
                    UIManager.PopUpMgr.GiftRanbagObj.SetActive(true);
                }
                break;
            case 2:
                {
                    UIManager.PopUpMgr.GiftMaxbagObj.SetActive(true);
                }
                break;
            default:
                break;
        }
    }
}
