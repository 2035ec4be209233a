/*
 * Wires this weapon panel's buttons in Start and swaps which panels are active on each click. Home
 * hides this panel, shows the rank view and, on the first visit, sets a saved tutorial flag and
 * switches tutorial steps. Both back buttons show the right view over the restore view; one also
 * reinitialises the shop items. Draw and cancel open the popup group on tab 4 and hide this panel.
 */
using UnityEngine;

public class WeaponModel : MonoBehaviour {


    public GameObject RankView;
    public GameObject RightView;
    public GameObject DrawView;
    public GameObject ReStrView;

    public GameObject Btn_Cq;
    public GameObject But_BackHom;
    public GameObject But_back_c;
    public GameObject But_back_q;
    public GameObject But_Qxiao;
    public GameObject Btn_ChangeZb;

    public GameObject _AncorpopGroup;
    // Use this for initialization
    void Start () {

        UIEventListener.Get(But_BackHom).onClick = back_homebut;
        UIEventListener.Get(Btn_Cq).onClick = Chouqu;
        UIEventListener.Get(But_back_c).onClick = Back_cbut;
        UIEventListener.Get(But_back_q).onClick = Back_qbut;
        UIEventListener.Get(Btn_ChangeZb).onClick = change;
        UIEventListener.Get(But_Qxiao).onClick =  Chouqu;
    }
	
	// Update is called once per frame
	void Update () {
	
	}


    void change(GameObject changebtn)
    {
        ReStrView.gameObject.SetActive(false);
        RightView.SetActive(true);


    }

    void back_homebut(GameObject Cq)
    {
        gameObject.SetActive(false);
        RankView.SetActive(true);

        //买装备时教学
        if (PlayerPrefs.GetInt("Tutorial5") == 0)
        {
            // An unset key reads 0, so only the first home click enters here; storing 1 first
            // makes later clicks skip the tutorial switch.
            PlayerPrefs.SetInt("Tutorial5", 1);
            UIManager.TutorialMgr.stageTutorial.Tutorial5.gameObject.SetActive(true);
            UIManager.TutorialMgr.stageTutorial.Tutorial10.gameObject.SetActive(false);
        }
    }
    

    void Cqbut(GameObject Cq)
    {
        UIManager.magGroup2.gameObject.SetActive(true);
        UIManager.magGroup2.changeBtnBg(4);
    }
    void Back_cbut(GameObject Cq)
    {
        RightView.SetActive(true);
        ReStrView.SetActive(false);
    }
    void Back_qbut(GameObject Cq)
    {
        RightView.SetActive(true);
        ReStrView.SetActive(false);
        UIManager.shopItemMgr.ItemInit();
    }

    void Chouqu(GameObject Cq)
    {
        _AncorpopGroup.SetActive(true);

        _AncorpopGroup.GetComponent<ShopPopBtnManager>().changeBtnBg(4);
        gameObject.SetActive(false);
        // Being static, this flag is shared by every instance and stays set after this panel is
        // hidden.
        ShopPopBtnCtrl.IsActiverank = true;
    }
}
