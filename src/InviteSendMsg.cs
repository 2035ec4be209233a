/*
 * Handles the invite button on one stranger row, whose parent object is named after the stranger's
 * Idx. A click hides the row's count labels and asks for confirmation. Cancelling brings the
 * labels back. Confirming moves the stranger into the friend list, credits the user and rebuilds
 * the ranking and invite lists. The remaining methods show result or error popups for a send and
 * restore the labels.
 */
using UnityEngine;
using System.Collections.Generic;

using KakaoUnity;

public class InviteSendMsg : MonoBehaviour 
{

    public UILabel CountLabel1;
    public UILabel CountLabel2;
    public UILabel CountLabel3;

    /// <summary>
    /// Shared by every row; SendMessge takes it from UIManager.inviteUI.
    /// </summary>
    static InviteUI inviteObj = null;
    void OnClick()
    {
        LabelEnabled(false);

        UIManager.MessgePopUp(0, string.Format(WildShotConstController.getText(14089), Constants.DicKakaoFriends[gameObject.transform.parent.name]), SendMessge, SendCancel);
    }

    void SendCancel()
    {
        LabelEnabled(true);
    }
    
    void InviteOK()
    {
    }

    void SendMessge()
    {
        foreach (var stranger in Constants.StrangerRankList)
        {
            if (stranger.Idx.ToString() == gameObject.transform.parent.gameObject.name)
            {
                // Removing inside foreach works only because the loop breaks right after; another
                // MoveNext on the changed list would throw.
                Constants.StrangerRankList.Remove(stranger);
                // A new friend can be sent a heart; the server leaves the invited one out of its strangers.
                stranger.GiveLife = true;
                Constants.friendRankList.Add(stranger);
                ClientController.callWebServiceSendInviteScore(Constants.user.Idx, stranger.Idx);
                Constants.user.InviteCount++;
                Constants.user.FriendScore += (byte)WildShotConstController.constValueArray[(int)WildShotConstController._ConstValueType.CONST_VALUE_TYPE_FRIENDLY_COUNT_FOR_INVITE];
                UserLocalStorage.setUserInfo();
                UIManager.rank.UpdateRankingList();
                // SetInviteInfo rebuilds every invite row from the shortened StrangerRankList,
                // which replaces the row this component sits on.
                inviteObj = UIManager.inviteUI;
                inviteObj.SetInviteInfo();
                break;
            }
        }

    }
	
    private void InviteSendMessage(string _reId)
    {


        
    }

    private void InviteSendMessageComplete()
    {
        UIManager.MessgePopUp(1, string.Format(WildShotConstController.getText(14090), Constants.DicKakaoFriends[gameObject.transform.parent.name]), InviteOK, null);

    }

    private void InviteSendMessageError(string code, string message)
    {
        string NoticeMsg = string.Empty;

        switch (code)
        {
            case "-31":
                NoticeMsg = string.Format(WildShotConstController.getText(14091), Constants.DicKakaoFriends[gameObject.transform.parent.name]);
                // Both popup buttons call SendCancel, and LabelEnabled(true) after the switch also
                // restores the labels at once.
                UIManager.MessgePopUp(1, NoticeMsg, SendCancel, SendCancel);
                break;

            case "-32":
                NoticeMsg = string.Format(WildShotConstController.getText(14082));
                UIManager.MessgePopUp(1, NoticeMsg, SendCancel, SendCancel);
                break;

            // Codes not listed here show no popup but still re-enable the labels.
            case "-17":
                NoticeMsg = "수신거부한 친구입니다.";
                UIManager.MessgePopUp(1, NoticeMsg, SendCancel, SendCancel);
                break;
        }

        LabelEnabled(true);
    }

    private void LabelEnabled(bool show)
    {
        CountLabel1.enabled = show;
        CountLabel2.enabled = show;
        CountLabel3.enabled = show;
    }
}
