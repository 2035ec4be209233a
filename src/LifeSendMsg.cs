/*
 * Sends a heart to the friend on one ranking row, whose parent object is named after the friend's
 * Idx. Start caches that row and the friend's nickname, and a click asks for confirmation.
 * Confirming greys the badge, disables the row's InviteBtn collider and calls the send service. On
 * success the friend's GiveLife is cleared and a popup shows. The friendship bonus is added only
 * when that popup's OK runs FriendScore.
 */
using UnityEngine;

using KakaoUnity;

public class LifeSendMsg : MonoBehaviour {

    GameObject parentObject;

    string nickName = string.Empty;

    void Start()
    {
        parentObject = gameObject.transform.parent.gameObject;
        nickName = UIManager.rank.DicNickName[parentObject.name];
        
    }

    void OnClick()
    {
        
       
        UIManager.MessgePopUp(0, string.Format(WildShotConstController.getText(14084), nickName), SendMessge,null);
    }

    void SendMessge()
    {
        // The badge is the second UISprite found under the row; it is greyed before the server
        // call, so it stays grey if the call fails.
        parentObject.GetComponentsInChildren<UISprite>()[1].spriteName = "ico_badge_off";
        parentObject.transform.Find("InviteBtn").collider.enabled = false;
        LifeSendMessage(parentObject.name);
	}

    private void LifeSendMessage(string _reId)
    {
        if (ClientController.callWebServiceSendLifeScore(Constants.user.Idx, UIManager.StringTolong(_reId)) == RootController._ResultCode.RESULT_CODE_SUCCESS)
            LifeSendMsgComplete();
    }

    private void FriendScore()
    {
        Constants.user.FriendScore += (byte)WildShotConstController.constValueArray[(int)WildShotConstController._ConstValueType.CONST_VALUE_TYPE_FRIENDLY_COUNT_FOR_SEND_LIFE];
        UserLocalStorage.setUserInfo();
        UIManager.FriendShipScore();
    }

    public void LifeSendMsgComplete()
    {
        string NoticeMsg = string.Format(WildShotConstController.getText(14085), nickName);        

        parentObject.GetComponentsInChildren<UISprite>()[1].spriteName = "ico_badge_off";
        // Recorded on the friend, so a row rebuilt from friendRankList keeps the heart greyed.
        Constants.friendRankList.Find(t => t.Idx.ToString() == parentObject.name).GiveLife = false;
        
        UIManager.MessgePopUp(1, NoticeMsg, FriendScore, null);

        
    }

    private void LifeSendMsgError(string code, string message)
    {
        string NoticeMsg = string.Empty;

        switch (code)
        {
            // Only code -31 shows a popup; other codes are ignored.
            case "-31":
                NoticeMsg = string.Format(WildShotConstController.getText(14093), UIManager.rank.DicNickName[gameObject.transform.parent.name]);
                UIManager.MessgePopUp(1, NoticeMsg, null, null);
                parentObject.GetComponentsInChildren<UISprite>()[1].spriteName = "ico_badge_off";
                break;
        }

    }
}
