/*
 * On click, tells the MainManager object's MainManagerCtrl to set anchor 0, shows the first two
 * entries of button, and hides tutorial steps 13 and 14.
 */
using UnityEngine;

public class RankingButtonsCtrl : MonoBehaviour {

    public GameObject mainManager;
    public RankingCtrl rCtrl;
    
    public Animation ani;
    public GameObject[] button;

    public GameObject start1;
    public GameObject start2;
	// Use this for initialization
	void Start () {
        // Replaces any value assigned in the inspector with the scene object found by this name.
        mainManager = GameObject.Find("MainManager");
	}

    void OnClick()
    {
        mainManager.GetComponent<MainManagerCtrl>().setAnchor(0);

        // The button array must hold at least two entries.
        button[0].SetActive(true);
        button[1].SetActive(true);
		
		UIManager.TutorialMgr.stageTutorial.Tutorial13.gameObject.SetActive(false);
		UIManager.TutorialMgr.stageTutorial.Tutorial14.gameObject.SetActive(false);
    }

}
