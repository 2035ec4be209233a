/*
 * Builds one notice window per entry in Constants.NoticeList under this object and removes a
 * window when its close button is clicked. LoadNotice names each copy after its notice IDX, and
 * both handlers find the notice by comparing the clicked child's parent name with that IDX, so a
 * window's name must stay equal to its IDX.
 */
using UnityEngine;
using System.Collections.Generic;

public class EventManager : MonoBehaviour {

    public GameObject NoticeObj;


    public List<GameObject> NoticeList = new List<GameObject>();

    public void LoadNotice()
    {
        int idx = 0;
        foreach(Notice notice in Constants.NoticeList)
        {
            NoticeList.Add((GameObject)Instantiate(NoticeObj));
            NoticeList[idx].transform.parent = gameObject.transform;
            // Each window sits one unit further along z than the one before, starting at -200;
            // three notices get z -200, -199 and -198.
            NoticeList[idx].transform.localPosition = new Vector3(0, 0, idx - 200);
            NoticeList[idx].transform.localScale = Vector3.one;
            // Constants.Dicnotice must already hold a texture for every listed IDX before this
            // runs.
            NoticeList[idx].transform.FindChild("Notice").gameObject.GetComponent<UITexture>().mainTexture = Constants.Dicnotice[notice.IDX];
            UIEventListener.Get(NoticeList[idx].transform.FindChild("Btn_Close").gameObject).onClick += Event_Close;
            NoticeList[idx].name = notice.IDX.ToString();
            NoticeList[idx].SetActive(true);
            idx++;
        }
    }

    public void Event_Notice(GameObject obj)
    {
        foreach (Notice notice in Constants.NoticeList)
        {
            if (obj.transform.parent.name == notice.IDX.ToString())
            {
                Application.OpenURL(notice.LinkURL);
            }
        }
    }

    public void Event_Close(GameObject obj)
    {
        NoticeList.Remove(obj.transform.parent.gameObject);
        DestroyImmediate(obj.transform.parent.gameObject);

    }
	
 
	
}
