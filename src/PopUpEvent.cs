/*
 * Closes the shared popups and overlays when a popup button is clicked, then runs the action
 * chosen by type. A type of 1 runs the agree callback, 2 runs the cancel callback and clears
 * Constants.bOut, and any other value only closes.
 */
using UnityEngine;
using System;

public class PopUpEvent : MonoBehaviour {

    /// <summary>
    /// Static, so every PopUpEvent shares the pair last passed to Method; callbacks are not cleared
    /// after use.
    /// </summary>
    static Action Agree;
    static Action Cancle;

    public int type;

    void Start()
    {

    }

    public static void Method(Action agree, Action cancel)
    {
        Agree = agree;
        Cancle = cancel;
    }

    void OnClick()
    {
        UIManager.PopUpMgr.EndPopUp.SetActive(false);
        UIManager.PopUpMgr.MessagePopupObj.SetActive(false);
        UIManager.PopUpMgr.ServerCommuncationUI.SetActive(false);
        UIManager.PopUpMgr.BlackOut2.gameObject.SetActive(false);

        // BlackOut3 and BlackOut are null-checked, while the other popup references are used
        // directly.
        if (UIManager.PopUpMgr.BlackOut3 != null)
        {
            UIManager.PopUpMgr.BlackOut3.gameObject.SetActive(false);
        }


        if (UIManager.PopUpMgr.BlackOut != null)
        {
            UIManager.PopUpMgr.BlackOut.gameObject.SetActive(false);
        }

        switch (type)
        {
            case 1:
                
                if (Agree != null)
                {
                    
                    Agree();
                }
               
                break;

            case 2:

                if (Cancle != null)
                {
                    Cancle();
                }
                
                Constants.bOut = false;

                break;
        }

    }
    
}
