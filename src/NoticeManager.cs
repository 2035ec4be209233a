/*
 * Runs the intro start-up. It checks two agreement flags in PlayerPrefs, resets the tutorial flags
 * the first time, and then starts the lobby through IntroCtr. It also holds the notice popups:
 * loadNoticeTexture downloads a notice image and may count it down in noticeCount, Update builds
 * one window per notice when that count is zero, and closing a window stores today's day under the
 * notice's IDX. When the last window is closed, the lobby is started after a short wait.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;


public class NoticeManager : MonoBehaviour
{

    public GameObject NoticeObj;

    public InitializationGame IntroCtr;

    /// <summary>
    /// Number of notices still to be counted; Update builds the windows at zero and then sets -1 so
    /// it does so once.
    /// </summary>
    private int noticeCount;
    
    /// <summary>
    /// bCheck false means the lobby still has to be started once both agreement flags are set;
    /// bNoticeCheck lets loadNoticeTexture start the lobby only once.
    /// </summary>
    bool bCheck;
    bool bNoticeCheck;

    List<GameObject> NoticeList = new List<GameObject>();
    
    // Use this for initialization
    void Start()
    {
        bCheck = true;
        bNoticeCheck = true;
        ProvisionInit();
    }
    void SeverPopUpBtn_Event(GameObject obj)
    {

        Application.Quit();

    }

    void ProvisionInit()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so a first launch goes to the else
        // branch.
        if ((PlayerPrefs.GetInt("OK") == 1) && (PlayerPrefs.GetInt("OK2") == 1))
        {


            NoticeInit();

        }
        else
        {
            
            // With bCheck false and both flags now 1, the next Update calls NoticeInit, so a first
            // launch reaches the lobby one frame later.
            bCheck = false;
            PlayerPrefs.SetInt("OK", 1);

            PlayerPrefs.SetInt("Tutorial1", 0);
            PlayerPrefs.SetInt("Tutorial2", 0);
            PlayerPrefs.SetInt("Tutorial3", 0);
            PlayerPrefs.SetInt("Tutorial4", 0);
            PlayerPrefs.SetInt("Tutorial5", 0);
            PlayerPrefs.SetInt("Tutorial6", 0);
            PlayerPrefs.SetInt("Tutorial7", 0);
            PlayerPrefs.SetInt("Tutorial8", 0);
            PlayerPrefs.SetInt("Tutorial9", 0);
            PlayerPrefs.SetInt("Tutorial10", 0);
            PlayerPrefs.Save();
            PlayerPrefs.SetInt("OK2", 1);

            PlayerPrefs.SetInt("Tutorial1", 0);
            PlayerPrefs.SetInt("Tutorial2", 0);
            PlayerPrefs.SetInt("Tutorial3", 0);
            PlayerPrefs.SetInt("Tutorial4", 0);
            PlayerPrefs.SetInt("Tutorial5", 0);
            PlayerPrefs.SetInt("Tutorial6", 0);
            PlayerPrefs.SetInt("Tutorial7", 0);
            PlayerPrefs.SetInt("Tutorial8", 0);
            PlayerPrefs.SetInt("Tutorial9", 0);
            PlayerPrefs.SetInt("Tutorial10", 0);
            PlayerPrefs.Save();
        }
    }

    void BtnEvent_Btn1(GameObject obj)
    {
        // Once both OK and OK2 are 1 and bCheck is false, Update starts the lobby.
        PlayerPrefs.SetInt("OK", 1);

        PlayerPrefs.SetInt("Tutorial1", 0);
        PlayerPrefs.SetInt("Tutorial2", 0);
        PlayerPrefs.SetInt("Tutorial3", 0);
        PlayerPrefs.SetInt("Tutorial4", 0);
        PlayerPrefs.SetInt("Tutorial5", 0);
        PlayerPrefs.SetInt("Tutorial6", 0);
        PlayerPrefs.SetInt("Tutorial7", 0);
        PlayerPrefs.SetInt("Tutorial8", 0);
        PlayerPrefs.SetInt("Tutorial9", 0);
        PlayerPrefs.SetInt("Tutorial10", 0);
        PlayerPrefs.Save();
    
    }

    void BtnEvent_Btn2(GameObject obj)
    {
        PlayerPrefs.SetInt("OK2", 1);

        PlayerPrefs.SetInt("Tutorial1", 0);
        PlayerPrefs.SetInt("Tutorial2", 0);
        PlayerPrefs.SetInt("Tutorial3", 0);
        PlayerPrefs.SetInt("Tutorial4", 0);
        PlayerPrefs.SetInt("Tutorial5", 0);
        PlayerPrefs.SetInt("Tutorial6", 0);
        PlayerPrefs.SetInt("Tutorial7", 0);
        PlayerPrefs.SetInt("Tutorial8", 0);
        PlayerPrefs.SetInt("Tutorial9", 0);
        PlayerPrefs.SetInt("Tutorial10", 0);
        PlayerPrefs.Save();
    }

    void NoticeInit()
    {
        // Setting bCheck stops Update from calling this again.
        bCheck = true;
        Screen.SetResolution(1280,720,true);
        
        Constants.Dicnotice.Clear();

        Constants.NoticeList.Clear();
       
        IntroCtr.LobbyStart();
    }
    
    private IEnumerator loadNoticeTexture(long idx, string url)
    {
        WWW www = new WWW(url);

        yield return www;

        // If the same idx is loaded twice, the first texture is kept.
        if (!Constants.Dicnotice.ContainsKey(idx))
        {
            Constants.Dicnotice.Add(idx,www.texture);
        }

        // The stored value is a day of month written by Event_Close. A notice never closed reads
        // as 0 and is counted, while one closed today starts the lobby at most once.
        if (PlayerPrefs.GetInt(idx.ToString()) < System.DateTime.Now.Day )
        {
            noticeCount=noticeCount-1;
        
        }
        else if(bNoticeCheck)
        {

            IntroCtr.LobbyStart();
            bNoticeCheck = false;
        }
    }


	// Update is called once per frame
	void Update () 
    {

        if ((PlayerPrefs.GetInt("OK") == 1) && (PlayerPrefs.GetInt("OK2") == 1) && !bCheck)
        {

            
            NoticeInit();
        }

        // noticeCount starts at 0, so the first frame builds windows from whatever
        // Constants.NoticeList holds.
        if (noticeCount == 0)
        {

            int idx = 0;

            foreach (Notice notice in Constants.NoticeList)
            {
                NoticeList.Add((GameObject)Instantiate(NoticeObj));
                NoticeList[idx].transform.parent = gameObject.transform;
                // Z runs upward from minus the notice count; with three notices the windows get z
                // -3, -2 and -1.
                NoticeList[idx].transform.localPosition = new Vector3(0, 0, idx - Constants.NoticeList.Count);
                NoticeList[idx].transform.localScale = Vector3.one;
                NoticeList[idx].transform.FindChild("Notice").gameObject.GetComponent<UITexture>().mainTexture = Constants.Dicnotice[notice.IDX];
                
                UIEventListener.Get(NoticeList[idx].transform.FindChild("Notice").gameObject).onClick += Event_Notice;
                UIEventListener.Get(NoticeList[idx].transform.FindChild("Btn_Close").gameObject).onClick += Event_Close;
                NoticeList[idx].name = notice.IDX.ToString();
                NoticeList[idx].SetActive(true);
                idx++;
            }

            noticeCount = -1;
        }
	}

    public void Event_Notice(GameObject obj)
    {
        foreach (Notice notice in Constants.NoticeList)
        {
            Debug.LogError(notice.IDX.ToString());
            
            if (obj.transform.parent.name == notice.IDX.ToString())
            {
                Application.OpenURL(notice.LinkURL);
            }
        }

    }

    public void Event_Close(GameObject obj)
    {

        // Returns when no windows exist, so a click after all are closed does nothing.
        if (NoticeList.Count == 0)
            return;

        foreach (Notice notice in Constants.NoticeList)
        {
            if (obj.transform.parent.name == notice.IDX.ToString())
            {
                // Saving today's day keeps loadNoticeTexture from counting this notice again on
                // the same day.
                PlayerPrefs.SetInt(notice.IDX.ToString(), System.DateTime.Now.Day);
            }
        }

        NoticeList.Remove(obj.transform.parent.gameObject);
        DestroyImmediate(obj.transform.parent.gameObject);

        if (NoticeList.Count < 1)
        {
            StartCoroutine(LoadIntro());

        }
    }

    IEnumerator LoadIntro()
    {
        yield return new WaitForSeconds(0.1f);
        IntroCtr.LobbyStart();
    }
}
