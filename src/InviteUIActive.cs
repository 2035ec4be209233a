/*
 * On click, opens the shared message popup with its BlackOut2 overlay and shows PromptMessage in
 * it.
 */
using UnityEngine;

public class InviteUIActive : MonoBehaviour 
{

    public string PromptMessage;

    void OnClick()
    {
        UIManager.PopUpMgr.MessagePopupObj.SetActive(true);
        UIManager.PopUpMgr.BlackOut2.gameObject.SetActive(true);
        UIManager.PopUpMgr.MessageLabel.text = PromptMessage;
    }

   
}
