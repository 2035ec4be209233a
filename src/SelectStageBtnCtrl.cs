/*
 * Handles the main-menu buttons, each configured through its TYPE string. STAGE, BACK, START,
 * SETTING and SELECT each run their own branch of OnClick, and other values do nothing. START
 * checks gold against the buff total, records the chosen buffs and calls GameStart. GameStart
 * spends one life (normal game) or one Dekaron entry, then LifeEffect loads the loading scene,
 * charges the buff gold and resets the buff prices. bStart blocks repeated starts until a failure
 * or LifeEffect clears it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class SelectStageBtnCtrl : MonoBehaviour {
    public GameObject selcharctrl;

    public string TYPE = string.Empty;

    public UIImageButton button;
    public UISprite charSprite;

    public Animation ani;

    public string myStage = "scStage0";

    /// <summary>
    /// Stage number cycled by SELECT buttons. They change the copy on startbtnCtrl, not their own.
    /// </summary>
    public int s = 1;

    public SelectStageBtnCtrl startbtnCtrl;

    public UILabel stageViewTxt;

    public GameObject stage1;
    public GameObject stage2;
    public GameObject stage3;
    public GameObject stage4;

    /// <summary>
    /// Accumulates horizontal drag distance, starting from 150.
    /// </summary>
    private float centerPositionX = 150f;//BG에 touch했을 시 가운데 위치를 지정
    /// <summary>
    /// Set at the start of a game start and cleared on every failure path and at the end of
    /// LifeEffect, so a second START click in between does nothing.
    /// </summary>
    private bool bStart = false;
    public string PopupMessageDekaron;
    public string PopupMessageLife;

    void Start () {
       
	}
	
    void OnClick() {
        if (TYPE.Equals("STAGE"))
        {
            if (this.gameObject.name == "Btn_St1")
            {
                Constants.SELECTED_STAGE_NAME = "scStage01";
            }
            else if (this.gameObject.name == "Btn_St2")
            {
                Constants.SELECTED_STAGE_NAME = "scStage01";
            }
        }
        else if (TYPE.Equals("BACK"))
        {
            GameObject.Find("MainManager").GetComponent<MainManagerCtrl>().setAnchor(0);
            UIManager.Start_ReadySmooth.GetComponent<Animation>().CrossFade("ready_srand");
        }
        else if (TYPE.Equals("START"))
        {
            // The buff total is cast to int before comparing. Gold is not charged here but later,
            // in LifeEffect.
            if (Constants.user.Gold < (int)Constants.TotalBuffPrice)
            {
                Constants.LessType = Constants._LESS_STATES._LESS_GOLD;

                UIManager.PopUpMgr.ShortPopupObj.SetActive(true);
                ShortPopupMar.BuyShortype = 1;

                bStart = false;
                return;
            }
            else
            {
                if (!bStart)
                {
                    bStart = true;
                    Constants.SetBuffTypes((byte)Constants.burnningTimeBuff, (byte)Constants.HpBuff, (byte)Constants.StaminaBuff, (byte)Constants.DropBuff,
                        (byte)Constants.SkillTimeBuff, (byte)Constants.ScoreBuff, (byte)Constants.GoldBuff, (byte)Constants.AttackBuff,
                        (byte)Constants.SkipBuff1, (byte)Constants.SkipBuff2, (byte)Constants.SkipBuff3);  
                    // Both device types call GameStart in the same way.
                    if (SystemInfo.deviceType == DeviceType.Desktop)
                    {
                        GameStart();
                    }
                    else
                    {
                        GameStart();
                    }
                    // The stage names are set even if GameStart found no life or entry left. Stage
                    // numbers outside 1 to 4 leave them unchanged.
                    switch (Constants.stageNumber)
                    {
                        case 1:
                            Constants.LAST_STAGE_NAME = "scStage01";
                            Constants.SELECTED_STAGE_NAME = "scStage01";
                            break;
                        case 2:
                            Constants.LAST_STAGE_NAME = "scStage02";
                            Constants.SELECTED_STAGE_NAME = "scStage02";
                            break;
                        case 3:
                            Constants.LAST_STAGE_NAME = "scStage03";
                            Constants.SELECTED_STAGE_NAME = "scStage03";
                            break;
                        case 4:
                            Constants.LAST_STAGE_NAME = "scStage04";
                            Constants.SELECTED_STAGE_NAME = "scStage04";
                            break;
                    }
                }
            }
            
        }
        else if (TYPE.Equals("SETTING"))
        {
            GameObject.Find("MainManager").GetComponent<MainManagerCtrl>().setAnchor(2);
        }
        else if (TYPE.Equals("SELECT"))
        {
            // Cycles 1, 2, 3, 4 and back to 1. The label joins myStage with the number, so 3 shows
            // "scStage03".
            if (startbtnCtrl.s != 4)
            {
                startbtnCtrl.s++;
                stageViewTxt.text = myStage + startbtnCtrl.s;
            }
            else
            {
                startbtnCtrl.s = 1;
                stageViewTxt.text = myStage + startbtnCtrl.s;
            }
        }
    }

    /// <summary>
    /// Clears bStart so the player can retry. Code "-42" shows the life-shortage popup, "-32" only
    /// clears the flag, and other codes do nothing more.
    /// </summary>
    public void GameStartFail(string code, string message)
    {
        bStart = false;
        switch (code)
        {
            case "-42":
                Constants.LessType = Constants._LESS_STATES._LESS_LIFE;

                UIManager.PopUpMgr.BlackOut.gameObject.SetActive(true);
                UIManager.PopUpMgr.LessPopUpObj.SetActive(true);
                UIManager.PopUpMgr.LessLabel.text = string.Format(WildShotConstController.getText(14078));
                UIManager.PopUpMgr.LessIcon.spriteName = "ico_big badge";
                UIManager.PopUpMgr.LessSprite.spriteName = "font_59";
                NGUITools.MakePixelPerfect(UIManager.PopUpMgr.LessIcon.transform);
                break;
            case "-32":
                break;
        }  
    }

    public void GameStart()
    {
        // Normal games spend a life. Other games spend a Dekaron entry.
        if (Constants.isNormalGame)
        {
            // Out of lives, the shortage popup opens with purchase type 7 and nothing is spent.
            if (Constants.user.Life <= 0)
            {
                Constants.LessType = Constants._LESS_STATES._LESS_LIFE;

                UIManager.PopUpMgr.ShortPopupObj.SetActive(true);
                Debug.Log("FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFff");
                ShortPopupMar.BuyShortype = 7;
                bStart = false;
            }
            else
            {
                Constants.user.Life -= 1;
                StartCoroutine(LifeEffect());
                UserLocalStorage.setUserInfo();
            }
        }
        else
        {
            if (Constants.user.inDekaronNumber <= 0)
            {
                Constants.LessType = Constants._LESS_STATES._LESS_DEKARON;

                UIManager.PopUpMgr.BlackOut.gameObject.SetActive(true);
                UIManager.PopUpMgr.LessPopUpObj.SetActive(true);
                UIManager.PopUpMgr.LessLabel.text = PopupMessageDekaron;
                UIManager.PopUpMgr.LessIcon.spriteName = "ico_big gold";
                UIManager.PopUpMgr.LessSprite.spriteName = "font_23";
                NGUITools.MakePixelPerfect(UIManager.PopUpMgr.LessIcon.transform);
                bStart = false;
                return;
            }
            else
            {
                Constants.user.inDekaronNumber -= 1;
                StartCoroutine(LifeEffect());
                UserLocalStorage.setUserInfo();
            }
        }
    }


    public void SetBadge()
    {
        UIManager.rank.UpdateBadges();

        StartCoroutine(LifeEffect());
    }

    /// <summary>
    /// Application.LoadLevel does not interrupt the coroutine, so the gold charge and price resets
    /// below still run in the same step after the load is requested.
    /// </summary>
    IEnumerator LifeEffect()
    {
        UIManager.Start_ReadySmooth.GetComponent<Animation>().CrossFade("start");
        SoundController.playSound(SoundController._SoundType.Rosy_Attack_1);
        yield return new WaitForSeconds(0.2f);
        Application.LoadLevel("scLoading");
        // The charge is the buff total cast to int, the same amount checked on START.
        Constants.user.Gold = Constants.user.Gold - (int)Constants.TotalBuffPrice;
        UIManager.PopUpMgr.Gold.text = Constants.user.Gold.ToString();
        bStart = false;

        // Resets the static buff prices that make up the total.
        ItemButton.AttackBuffPrice = 0d;
        ItemButton.burnningTimeBuffPrice = 0d;
        ItemButton.DropBuffPrice = 0d;
        ItemButton.GoldBuffPrice = 0d;
        ItemButton.HpBuffPrice = 0d;
        ItemButton.NextLev1Price = 0d;
        ItemButton.NextLev2Price = 0d;
        ItemButton.NextLev3Price = 0d;
        ItemButton.ScoreBuffPrice = 0d;
        ItemButton.SkillTimeBuffPrice = 0d;
        ItemButton.StaminaBuffPrice = 0d;
    }
	
	
    // Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Only logs: "SELECTED" is written while the accumulated position lies strictly between -10
    /// and 20, for example after dragging 150 to the left from the start.
    /// </summary>
    void OnDrag(Vector2 delta) {
        centerPositionX += delta.x;
        if (-10f < centerPositionX && centerPositionX < 20f) {       
            Debug.Log("SELECTED"+TYPE);
        }
        Debug.Log("my Drag : " + TYPE + "//" + centerPositionX);
    }
}
