/*
 * Shows the user's strangers five at a time on a pooled set of five rows, with page labels and
 * next and previous buttons. SetInviteInfo rebuilds everything. It copies StrangerRankList into
 * UserId and Constants.DicKakaoFriends, recomputes the page count, destroys the old rows and
 * creates five new ones for the first page. The paging buttons then move index by five and refill
 * the same rows, hiding rows past the end on a partial last page. Each shown row is renamed to its
 * stranger's Idx so row scripts can look the stranger up.
 */
using UnityEngine;
using System.Collections.Generic;

public class InviteUI : MonoBehaviour 
{

    public GameObject InviteOBJ;

    public GameObject Btn_Right;

    public GameObject Btn_Left;

    public UILabel TotalPageLabel;

    public UILabel CurrentPageLabel;

    public UILabel MyFriendsCount;

    /// <summary>
    /// Offset in UserId of the first stranger on the current page; it only ever changes by steps of
    /// five from 0.
    /// </summary>
    private int index = 0;

    public InviteEvent inviteCount;

    private int TotalPageCount = 0;

    private List<GameObject> InviteOBJList = new List<GameObject>();

    private Texture blankTexture = new  Texture();

    private List<string> UserId = new List<string>();

    /// <summary>
    /// One-based page number shown in CurrentPageLabel.
    /// </summary>
    private int PageCount = 1;
  
	// Use this for initialization
	public void Start ()
    {
        UIEventListener.Get(Btn_Right).onClick += Btn_Next;
        UIEventListener.Get(Btn_Left).onClick += Btn_Prev;
	}

    public void InviteInit()
    {
        blankTexture = Resources.Load("ico_blank image") as Texture;
      
        SetInviteInfo();

    }

    public void SetInviteInfo()
    {
        // The call's result is only logged; the rebuild below runs whatever it returns.
        if (ClientController.callWebServiceStrangerCtrls(Constants.user.Idx) == RootController._ResultCode.RESULT_CODE_SUCCESS)
        {
            Debug.Log("WildShotConstController._ResultCode.RESULT_CODE_SUCCESS");
            
        }


        UserId.Clear();
        Constants.DicKakaoFriends.Clear();

        index = 0;
        PageCount = 1;
        TotalPageCount = 0;

        inviteCount.SetCount();
        
        for (int idx = 0; idx < InviteOBJList.Count; idx++)
        {
            DestroyImmediate(InviteOBJList[idx]);
        }
        
        InviteOBJList.Clear();

        foreach (var stranger in Constants.StrangerRankList)
        {

            UserId.Add(stranger.Idx.ToString());
            // Dictionary Add throws if two strangers share an Idx.
            Constants.DicKakaoFriends.Add(stranger.Idx.ToString(), stranger.name);

        }

        MyFriendsCount.text = UserId.Count.ToString();

        // Ceiling division by five: 12 strangers give 12 % 5 = 2, so 12 / 5 + 1 = 3 pages; 10
        // strangers give exactly 2; none give 0.
        if (UserId.Count % 5 > 0)
        {
            TotalPageLabel.text = "/" + (UserId.Count / 5 + 1);
            TotalPageCount = (UserId.Count / 5 + 1);
        }
        else
        {
            TotalPageLabel.text = "/" + (UserId.Count / 5);
            TotalPageCount = UserId.Count / 5;
        }


        
        CurrentPageLabel.text = PageCount.ToString();

        // All five rows are created even when there are fewer strangers; with 3 strangers, rows 3
        // and 4 are made but hidden.
        for (int i = 0; i < 5; i++)
        {
            InviteOBJList.Add((GameObject)Instantiate(InviteOBJ));

            

            InviteOBJList[i].transform.parent = gameObject.transform;      
            InviteOBJList[i].transform.localScale = Vector3.one;


            InviteOBJList[i].transform.localPosition = new Vector3(0, -75 * i, 0);

            InviteOBJList[i].transform.FindChild("Profile").gameObject.GetComponent<UITexture>().mainTexture = blankTexture;

            if (i + index >= UserId.Count)
            {
                InviteOBJList[i].SetActive(false);
                continue;
            }
            
            inviteName(i);

            InviteOBJList[i].name = UserId[i + index];

            InviteOBJList[i].SetActive(true);
        }
    }
	
    void Btn_Next(GameObject obj)
    {
        // Stops when no stranger lies past the current page. With 12 strangers, index goes from 0
        // to 5 to 10, and then 10 >= 7 returns.
        if (index >= UserId.Count - 5)
        {
            return;
        }

        index = index + 5;
        PageCount += 1;
        CurrentPageLabel.text = PageCount.ToString();

        for (int i = 0; i < 5; i++)
        {
            InviteOBJList[i].SetActive(true);

            if (UserId.Count % 5 > 0)
            {
                if (PageCount == TotalPageCount)
                {

                    // On a partial last page only the first remainder rows hold strangers; with 12
                    // strangers the third page keeps rows 0 and 1 and hides rows 2 to 4.
                    if (i > (UserId.Count % 5) - 1)
                    {
                        InviteOBJList[i].SetActive(false);
                        continue;
                    }
                    else
                    {
                        InviteOBJList[i].transform.FindChild("Profile").gameObject.GetComponent<UITexture>().mainTexture = blankTexture;

                        
                        inviteName(i);

                        InviteOBJList[i].name = UserId[i + index];
                    }

                    InviteOBJList[i].transform.FindChild("Profile").gameObject.GetComponent<UITexture>().mainTexture = blankTexture;

                    inviteName(i);

                    InviteOBJList[i].name = UserId[i + index];

                }

                InviteOBJList[i].transform.FindChild("Profile").gameObject.GetComponent<UITexture>().mainTexture = blankTexture;

                
                inviteName(i);

                InviteOBJList[i].name = UserId[i + index];

            }

            // Every row that is not skipped ends up with the blank texture, the label and the name
            // of UserId[i + index].
            InviteOBJList[i].transform.FindChild("Profile").gameObject.GetComponent<UITexture>().mainTexture = blankTexture;

            
            inviteName(i);

            InviteOBJList[i].name = UserId[i + index];
        }
    }

    void Btn_Prev(GameObject obj)
    {
        // Earlier pages are always full, so stepping back by five can refill all five rows without
        // a bounds check.
        if (index < 5)
        {
            return;

        }

        index = index - 5;
        PageCount -= 1;
        CurrentPageLabel.text = PageCount.ToString();

        for (int i = 0; i < 5; i++)
        {
            InviteOBJList[i].SetActive(true);

            InviteOBJList[i].transform.FindChild("Profile").gameObject.GetComponent<UITexture>().mainTexture = blankTexture;

            
            inviteName(i);

            InviteOBJList[i].name = UserId[i + index];
        }
    }

    private void inviteName(int i)
    {
        // Names longer than six characters are cut to their first six plus "...", so an
        // eight-character name shows six characters and the dots.
        if (Constants.DicKakaoFriends[UserId[i + index]].Length > 6)
        {
            InviteOBJList[i].transform.FindChild("InviteMsg").gameObject.GetComponent<UILabel>().text = Constants.DicKakaoFriends[UserId[i + index]].Substring(0, 6) + "...";
        }
        else
        {
            InviteOBJList[i].transform.FindChild("InviteMsg").gameObject.GetComponent<UILabel>().text = Constants.DicKakaoFriends[UserId[i + index]];
        }
    }
}
