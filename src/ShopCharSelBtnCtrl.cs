/*
 * Handles taps on the shop's character selection buttons. Type 0 only highlights its button. Types
 * 1 to 3 highlight only when Constants.characterList holds a character whose Type is type + 1;
 * otherwise they open the purchase popup with ChangeRole.CurrentPal set, which the confirm button
 * turns into a character purchase.
 */
using UnityEngine;

public class ShopCharSelBtnCtrl : MonoBehaviour
{
    public ShopCharSelBtnManager manager;
    public int type;
    private bool bCheck = false;

    private void OnClick()
    {
        // Types 0 to 3 each have their own check object; when it is active, the tap stops before
        // ItemType changes.
        if (manager.btnChk1.activeSelf && type == 0)
        {
            return;
        }
        if (manager.btnChk2.activeSelf && type == 1)
        {
            return;
        }
        if (manager.btnChk3.activeSelf && type == 2)
        {
            return;
        }
        if (manager.btnChk4.activeSelf && type == 3)
        {
            return;
        }
        bCheck = false;
        UIManager.ItemType = type;
        if (UIManager.ItemType == 0)
        {
            manager.changeBtnBG(type);
        }
        else
        {
            // Button types start at 0 while the matched character Type is one higher; for example,
            // button 2 looks for Type 3.
            var characterType = type + 1;

            for (int i = 1; i <= Constants.characterList.Count; i++)
            {
                // The whole list is scanned, so a duplicate Type calls changeBtnBG more than once.
                if (Constants.characterList[i - 1].Type == characterType)
                {
                    manager.changeBtnBG(type);
                    bCheck = true;
                }
            }
            if (!bCheck)
            {
                OpenPopUp();
            }
        }
    }

    private void OpenPopUp()
    {
        Constants.buyType = Constants._BUY_TYPE._BUY_CHARECTER;
        ChangeRole.CurrentPal = UIManager.ItemType;
        switch (UIManager.ItemType)
        {
            case 1:
                UIManager.PopUpMgr.PopupObj.SetActive(true);
                break;
            case 2:
                UIManager.PopUpMgr.PopupObj.SetActive(true);
                break;
            case 3:
                UIManager.PopUpMgr.PopupObj.SetActive(true);
                break;
        }

        // Only reached for ItemType 1 to 3; the message label is filled from text entry 14050
        // after the popup is shown.
        UIManager.PopUpMgr.MessageLabel.text = string.Format(WildShotConstController.getText(14050));
    }
}
