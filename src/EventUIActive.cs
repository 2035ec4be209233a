/*
 * On click, shows the shared message popup and its dimming overlay with PromptMessage as the popup
 * text.
 */
using UnityEngine;

public class EventUIActive : MonoBehaviour
{
    public EventManager EventMgr;

    public string PromptMessage;

    void OnClick()
    {
        UIManager.PopUpMgr.MessagePopupObj.SetActive(true);
        UIManager.PopUpMgr.BlackOut2.gameObject.SetActive(true);
        UIManager.PopUpMgr.MessageLabel.text = PromptMessage;
    }
}
