/*
 * Lists the user's mailbox messages as one row each under this object. MessageInit asks UIManager
 * to load messages. KakaoMessageInit destroys the old rows and builds new ones from
 * Constants.messageList, labelling each with an item name and count and fetching a remote icon for
 * Kakao messages through a coroutine. It also drives the receive popup through the shared
 * bMessageCheck flag and turns the rank screen's new-message sprite on or off.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class MessageUI : MonoBehaviour {

    public GameObject messageObj;

    /// <summary>
    /// Row counter during a rebuild; it equals the row's position in messageObjList and its
    /// message's position in messageList.
    /// </summary>
    private int index = 0;

    public List<GameObject> messageObjList = new List<GameObject>();


	// Use this for initialization
	public void MessageInit()
    {
        UIManager.LoadMessage(true);       
	}

    public void KakaoMessageInit()
    {

        if (UIManager.PopUpMgr.bMessageCheck)
        {
            UIManager.PopUpMgr.BlackOut.gameObject.SetActive(true);
        }

        for (int idx = 0; idx < messageObjList.Count; idx++)
        {
            DestroyImmediate(messageObjList[idx]);
        }

        messageObjList.Clear();

        index = 0;

        foreach (var message in Constants.messageList)
        {
            messageObjList.Add((GameObject)Instantiate(messageObj));

            
            messageObjList[index].transform.parent = gameObject.transform;
            messageObjList[index].transform.localScale = Vector3.one;

            // Rows stack 80 units apart downward, so the third row sits at y -160.
            messageObjList[index].transform.localPosition = new Vector3(0, -80 * index, -10);

            if (message.isKakakoMessage)
            {
                // The icon download starts before the row is named or labelled; it fills the row's
                // IconCheck only after the request finishes.
                StartCoroutine(callWWWForTexture(message.ImageUrl, index));
                
                
                messageObjList[index].name = message.KakaoMessageID;
            }
            else
            {
                messageObjList[index].name = message.Idx.ToString();
            }

            messageObjList[index].SetActive(true);

            
            string item_name = string.Empty;
            int item_count = 0;
            // Every listed type uses TypeIdx as the count; a type not listed leaves an empty name
            // and 0, so the label reads just x0.
            switch((WildShotConstController._ItemType)message.MessageType) {

                case WildShotConstController._ItemType.ITEM_TYPE_GOLD:
                    item_name = "金币";
                    item_count = message.TypeIdx;
                    break;

                case WildShotConstController._ItemType.ITEM_TYPE_RUBY:
                    item_name = "红宝石";
                    item_count = message.TypeIdx;
                    break;

                case WildShotConstController._ItemType.ITEM_TYPE_LIFE:
                    item_name = "生命";
                    item_count = message.TypeIdx;
                    break;

               
                case WildShotConstController._ItemType.ITEM_TYPE_ITEM_BASIC_COUPON:
                    item_name = string.Format(WildShotConstController.getText(10018));
                    item_count = message.TypeIdx;
                    break;

                case WildShotConstController._ItemType.ITEM_TYPE_ITEM_EXPERT_COUPON:
                    item_name = string.Format(WildShotConstController.getText(10017));
                    item_count = message.TypeIdx;
                    break;

                case WildShotConstController._ItemType.ITEM_TYPE_PET_BASIC_COUPON:
                    item_name = string.Format(WildShotConstController.getText(10020));
                    item_count = message.TypeIdx;
                    break;
                case WildShotConstController._ItemType.ITEM_TYPE_PET_EXPERT_COUPON:

                    item_name = string.Format(WildShotConstController.getText(10019));
                    item_count = message.TypeIdx;
                    break;

            }

            // A gold message with TypeIdx 100 reads as the gold name followed by x100.
            messageObjList[index].transform.FindChild("ItemName").gameObject.GetComponent<UILabel>().text = item_name + "x" + item_count;

            index++;
        }


        // The receive popup opens only if the flag was already true on entry. The flag is then
        // set, so later rebuilds open it unless other code clears the flag.
        if (UIManager.PopUpMgr.bMessageCheck)
        {
            UIManager.PopUpMgr.RecivePopUpObj.SetActive(true);
        }
        UIManager.PopUpMgr.bMessageCheck = true;
     

        if (Constants.messageList.Count > 0)
        {
            UIManager.rank.MsgNewSprite.enabled = true;
        }
        else
        {
            UIManager.rank.MsgNewSprite.enabled = false;
        }
    }

    /// <summary>
    /// Loads the icon for row index; on a load error the row gets the blank image from Resources
    /// and an error is logged.
    /// </summary>
    IEnumerator callWWWForTexture(string url, int index)
    {
        

        WWW www = new WWW(url);

       yield return www;

       if (www.error == null)
       {
           messageObjList[index].transform.FindChild("IconCheck").gameObject.GetComponent<UITexture>().mainTexture = www.texture;
       }
       else
       {
                messageObjList[index].transform.FindChild("IconCheck").gameObject.GetComponent<UITexture>().mainTexture = Resources.Load("ico_blank image") as Texture;
           Debug.LogError("Texture Load Error");
       }       
    }

}
