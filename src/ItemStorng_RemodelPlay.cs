/*
 * Handles the button that confirms either strengthening (levelling up with material items) or
 * remodelling (grade up with stage medals). OnClick checks preconditions and shows a popup or
 * message when one fails. The remodel path then calls Play directly, while the strengthen path
 * only opens a confirmation popup. Play branches on Constants.str_reModel. It calls
 * UserLocalStorage to change the item, then runs LevelupEffect or the GradeupEffect coroutine,
 * which refresh the popups and the screens held by UIManager. All item, user and material state
 * lives in the static Constants, which these methods read and change.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameStructManager;
using System.Text;

public class ItemStorng_RemodelPlay : MonoBehaviour {

    public GameObject fontSp;

    /// <summary>
    /// 1 selects the strengthen checks in OnClick. Any other value selects the remodel checks.
    /// </summary>
    public int type;

    /// <summary>
    /// Comma-separated indices of the material items, handed to UserLocalStorage.ItemLevelUp.
    /// </summary>
    private string ItemStr = string.Empty;
    /// <summary>
    /// Item row as it was before the grade up. Play captures it so the effect can use the old
    /// values after storage has changed the item.
    /// </summary>
    private ConstItem Previtem;
    /// <summary>
    /// Grade-up cost row for the pre-upgrade grade. GradeupEffect subtracts its medal counts from
    /// the user.
    /// </summary>
    private ConstItemGradeup PrevitemGradeUp;

    private float TotalExp;

    /// <summary>
    /// Item level before a level up. LevelupEffect compares it with the new level to choose the
    /// level table row.
    /// </summary>
    private int PrevLev = 0;

	// Use this for initialization
	void Start () {
	 
	}

    void OnClick() {

        if (type == 1)
        {
            // The item saved under "item"+Idx is stored as ten comma-separated fields in the order
            // parsed below. Fewer fields, or non-numeric text, makes the Parse calls throw.
            string[] args = PlayerPrefs.GetString("item" + Constants.getItem(Constants.StrItemIdx).Idx.ToString()).Split(new char[]{ ',' });

            Item TempItem = new Item(){
                Idx = long.Parse(args[0]),
                UserIdx = long.Parse(args[1]),
                ItemIdx = short.Parse(args[2]),
                Type = byte.Parse(args[3]),
                Value1 = int.Parse(args[4]),
                Value2 = int.Parse(args[5]),
                Value3 = int.Parse(args[6]),
                Value4 = int.Parse(args[7]),
                Exp = short.Parse(args[8]),
                ItemLevel = byte.Parse(args[9])
            };

            int grade = WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item, TempItem.ItemIdx).Grade;

            // For grades 1 to 4, a level equal to the configured value for that grade ends the
            // click with no feedback. Other grades skip this check.
            switch (grade)
            {
                case 1:
                    if (TempItem.ItemLevel == WildShotConstController.constValueArray[58])
                        return;
                    break;

                case 2:
                    if (TempItem.ItemLevel == WildShotConstController.constValueArray[59])
                        return;
                    break;

                case 3:
                    if (TempItem.ItemLevel == WildShotConstController.constValueArray[60])
                        return;
                    break;

                case 4:
                    if (TempItem.ItemLevel == WildShotConstController.constValueArray[61])
                        return;
                    break;
            }

            // With no materials available at all, the popup offers GoPluck as its follow-up
            // action.
            if (UIManager.itemStr.materialList.Count == 0)
            {
                UIManager.MessgePopUp(
                    0,
                 string.Format(WildShotConstController.getText(14104)),
                 GoPluck);

                return;
            }

            // Materials exist but none is selected. The play button's collider is disabled, so it
            // stops receiving clicks until something enables it again.
            if (Constants.MateList.Count == 0)
            {
                UIManager.Remodel_playBtn.collider.enabled = false;
                return;
            }


            // BuyShortype 1 tells the shortage popup which purchase to offer.
            if (Constants.user.Gold < Constants.StorngPrice)
            {
                UIManager.PopUpMgr.ShortotherObj.SetActive(true);
                ShortPopupMar.BuyShortype = 1;

                return;
            }

            // Play is not called here. The strengthen path stops at this confirmation popup.
            UIManager.PopUpMgr.StrongPopUpObj.SetActive(true);

            UIManager.PopUpMgr.StrLabel.text = string.Format(WildShotConstController.getText(14074));

            UIManager.PopUpMgr.BlackOut2.gameObject.SetActive(true);
        }
        else
        {
            ConstItem thisWeponRef = WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item,
                                Constants.getItem(Constants.WeponIdx).ItemIdx);
            ConstItemGradeup thisWeponRefGradeUp = WildShotConstController.info<ConstItemGradeup>(
                WildShotConstController._ListType.ItemGradeUp, thisWeponRef.Grade);

            // Remodel requires every one of the four medal counts to meet the cost for the
            // weapon's current grade. A single shortfall shows message 14102.
            if (thisWeponRefGradeUp.StageMedal1 > Constants.user.StageMedal1 ||
                thisWeponRefGradeUp.StageMedal2 > Constants.user.StageMedal2 ||
                thisWeponRefGradeUp.StageMedal3 > Constants.user.StageMedal3 ||
                thisWeponRefGradeUp.StageMedal4 > Constants.user.StageMedal4)
            {
                UIManager.MessgePopUp(1,
                    string.Format(WildShotConstController.getText(14102)),
                 null);
                return;
            }

            long userWeponIndex = Constants.WeponIdx;

            #region 강화레벨체크

            // The required level is five times the grade, so a grade 3 weapon must be at level 15
            // or above.
            if (Constants.getItem(userWeponIndex).ItemLevel < WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item,
                Constants.getItem(userWeponIndex).ItemIdx).Grade * 5)
            {

                UIManager.PopUpMgr.MessagePopupObj.SetActive(true);

                UIManager.PopUpMgr.BlackOut2.gameObject.SetActive(true);

                UIManager.PopUpMgr.MessageLabel.text = string.Format(WildShotConstController.getText(14059));
                return;
            }

            #endregion 강화레벨체크
            #region 강화예외처리
            // Any character whose WeaponIdx matches the weapon blocks the remodel, with message
            // 14063.
            foreach (Character thatCharacter in Constants.characterList)
            {
                if (thatCharacter.WeaponIdx == userWeponIndex)
                {
                    UIManager.PopUpMgr.MessagePopupObj.SetActive(true);

                    UIManager.PopUpMgr.BlackOut2.gameObject.SetActive(true);
                    UIManager.PopUpMgr.MessageLabel.text = string.Format(WildShotConstController.getText(14063));
                    return;
                }
            }
            #endregion 강화예외처리

            Play();
        }
    }

    /// <summary>
    /// Opens the shop popup on its first background tab and hides the object named
    /// "Anchor_Pop_Group4". GameObject.Find returns only active objects, so this throws if that
    /// group is already inactive.
    /// </summary>
    void GoBuyGold () {
        UIManager.shopPopUpbtnMgr.gameObject.SetActive(true);
        UIManager.shopPopUpbtnMgr.changeBtnBg(1);
        GameObject.Find("Anchor_Pop_Group4").SetActive(false);
    }
    
    /// <summary>
    /// Follow-up for the empty-materials popup. Opens the second magazine group on its fourth
    /// background tab.
    /// </summary>
    void GoPluck() {
        UIManager.magGroup2.gameObject.SetActive(true);
        UIManager.magGroup2.changeBtnBg(4);

    }

    /// <summary>
    /// Branches on Constants.str_reModel, not on the type field. 0 levels up the item at StrItemIdx
    /// using the selected materials. Any other value grades it up.
    /// </summary>
    public void Play()
    {

        TotalExp = 0;
        float CalExp = 0;
        PrevLev = 0;
        // Clears the shared StringBuilder.
        Constants.sb.Length = 0;
        if (Constants.str_reModel == 0)
        {
            for (int i = 0; i < Constants.MateList.Count; i++)
            {
                if (i == 0)
                {
                    // The first index starts the string and later ones are appended after a comma,
                    // giving for example "12,15,20".
                    ItemStr = Constants.MateList[i].ToString();

                }
                else
                {
                    ItemStr = ItemStr + "," + Constants.MateList[i];
                }

                #region get levelup exp
                
                // Each material contributes base * ItemLevel / divisor + base. The base is
                // constValueArray[14], [13], [12] or [11] for grades 1 to 4, and the divisor is
                // constValueArray[19]. All operands are int, so the division truncates: base 100,
                // level 5, divisor 10 gives 100 * 5 / 10 + 100 = 150. Materials of other grades
                // add nothing.
                if (WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item, 
                    Constants.getItem(Constants.MateList[i]).ItemIdx).Grade == 1) 
                {
                    CalExp += (int)WildShotConstController.constValueArray[14]
                        * Constants.getItem(Constants.MateList[i]).ItemLevel
                        / (int)WildShotConstController.constValueArray[19]
                        + (int)WildShotConstController.constValueArray[14];


                }
                else if (WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item,
                    Constants.getItem(Constants.MateList[i]).ItemIdx).Grade == 2)
                {
                    CalExp += (int)WildShotConstController.constValueArray[13]
                    * Constants.getItem(Constants.MateList[i]).ItemLevel
                    / (int)WildShotConstController.constValueArray[19]
                    + (int)WildShotConstController.constValueArray[13];
                }
                else if (WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item,
                    Constants.getItem(Constants.MateList[i]).ItemIdx).Grade == 3)
                {
                    CalExp += (int)WildShotConstController.constValueArray[12]
                    * Constants.getItem(Constants.MateList[i]).ItemLevel
                    / (int)WildShotConstController.constValueArray[19]
                    + (int)WildShotConstController.constValueArray[12];
                }
                else if (WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item,
                    Constants.getItem(Constants.MateList[i]).ItemIdx).Grade == 4)
                {
                    CalExp += (int)WildShotConstController.constValueArray[11]
                    * Constants.getItem(Constants.MateList[i]).ItemLevel
                    / (int)WildShotConstController.constValueArray[19]
                    + (int)WildShotConstController.constValueArray[11];
                }
                    

                // CalExp is not reset per material, so each pass adds the running total so far to
                // TotalExp.
                TotalExp = TotalExp + CalExp;
                #endregion

            }

            long MainItemIdx = Constants.getItem(Constants.StrItemIdx).Idx;

            // Read before ItemLevelUp so the level before the change is kept.
            PrevLev = Constants.getItem(Constants.StrItemIdx).ItemLevel;

            UserLocalStorage.ItemLevelUp(MainItemIdx, ItemStr);

            LevelupEffect();




        }
        else
        {
            long MainItemIdx = Constants.getItem(Constants.StrItemIdx).Idx;
            // Both rows are read before ItemGradeUP changes the item, so they describe the old
            // grade.
            Previtem = WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item,
                    Constants.getItem(Constants.StrItemIdx).ItemIdx);
            PrevitemGradeUp = WildShotConstController.info<ConstItemGradeup>(WildShotConstController._ListType.ItemGradeUp,
                Previtem.Grade);
            UserLocalStorage.ItemGradeUP(MainItemIdx);
            StartCoroutine(GradeupEffect());
        }
    }

    /// <summary>
    /// Shows the level-up result. It treats the last entry of Constants.itemList as the
    /// strengthened item, fills the success popup and the strengthen screen, charges the strengthen
    /// price, and then removes the consumed materials.
    /// </summary>
    void LevelupEffect()
    {
        UIManager.LevelSmooth.GetComponent<Animation>().CrossFade("level up");
        UIManager.LevelSmooth.SetActive(true);


        UIManager.PopUpMgr.SucessPopupObj.SetActive(true);

        if (UIManager.PopUpMgr.Remodel != null)
        {
            UIManager.PopUpMgr.Remodel.SetActive(false);
        }

        // CloseAnim is invoked by its name as a string, so renaming that method silently stops the
        // animation object from being hidden.
        Invoke("CloseAnim", 0.8f);

        ConstItem constitem = WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item,
                    Constants.itemList[Constants.itemList.Count - 1].ItemIdx);

        ConstLevelUp PrevLevUp;
        ConstLevelUp ThisLevUp;

        // The level table row one above the current level supplies ItemPowerUp for the attack
        // value shown below.
        PrevLevUp = WildShotConstController.info<ConstLevelUp>(WildShotConstController._ListType.LevelUp,
            Constants.itemList[Constants.itemList.Count - 1].ItemLevel + 1);

        ThisLevUp = null;
        // When the level rose, the gauge is scaled by the new level's row. Otherwise it uses the
        // row for the level before.
        if (PrevLev < Constants.itemList[Constants.itemList.Count - 1].ItemLevel)
        {
            ThisLevUp = WildShotConstController.info<ConstLevelUp>(WildShotConstController._ListType.LevelUp,
            Constants.itemList[Constants.itemList.Count - 1].ItemLevel);
        }
        else
        {
            ThisLevUp = WildShotConstController.info<ConstLevelUp>(WildShotConstController._ListType.LevelUp,
            PrevLev);
        }
        

        int prevMaxExp = 0;

        // Grades outside 1 to 6 leave prevMaxExp at 0.
        switch (constitem.Grade)
        {
            case 1:
                prevMaxExp = ThisLevUp.ItemExp1;
                break;
            case 2:
                prevMaxExp = ThisLevUp.ItemExp2;
                break;
            case 3:
                prevMaxExp = ThisLevUp.ItemExp3;
                break;
            case 4:
                prevMaxExp = ThisLevUp.ItemExp4;
                break;
            case 5:
                prevMaxExp = ThisLevUp.ItemExp5;
                break;
            case 6:
                prevMaxExp = ThisLevUp.ItemExp6;
                break;
        }

        // 0 exp over a 0 maximum gives NaN, which the next check turns into an empty gauge.
        float expRatio = Constants.itemList[Constants.itemList.Count - 1].Exp / (float)prevMaxExp;

        if (float.IsNaN(expRatio))
        {
            expRatio = 0;
        }

        UIManager.PopUpMgr.ExpGauge.sliderValue = expRatio;

        // A ratio of 1 or more wraps to its fraction above 1: 130 exp over 100 gives 1.3, shown as
        // 0.3.
        if (expRatio >= 1)
        {
            UIManager.PopUpMgr.ExpGauge.sliderValue = expRatio - 1;
        }

        UIManager.PopUpMgr.SucessPopupIcon.spriteName = constitem.ImageString;

        ushort nameStringIdx = (ushort)constitem.NameStringIdx;

        UIManager.PopUpMgr.sucessItemName.text = string.Format(WildShotConstController.getText(nameStringIdx)) + "+" + Constants.itemList[Constants.itemList.Count - 1].ItemLevel; 
        UIManager.PopUpMgr.SucessPopupFrame.spriteName = UIManager.frameName[constitem.Grade - 1];

        // Attack is Value1 scaled by ItemPowerUp per thousand and truncated: Value1 200 with
        // ItemPowerUp 150 gives 200 * 1.15 = 230.
        UIManager.PopUpMgr.sucessAtk.text = string.Format(WildShotConstController.getText(14027), 
            (int)(constitem.Value1 * (1+(((float)PrevLevUp.ItemPowerUp)/1000))));
        UIManager.PopUpMgr.sucessSpeed.text = string.Format(WildShotConstController.getText(15008), 
            ((1000- constitem.Value2 + 1000)/1000));
        UIManager.PopUpMgr.sucessSpecial.text = string.Format(WildShotConstController.getText(14036),
            constitem.Value3);

        UIManager.PopUpMgr.Strong.SetActive(true);

        // Gold is charged here, after the level up, and then saved together with the other user
        // info.
        Constants.user.Gold = Constants.user.Gold - Constants.StorngPrice;
        UIManager.PopUpMgr.Gold.text = Constants.user.Gold.ToString();
        UserLocalStorage.setUserInfo();

        UIManager.itemStr.MainItemName.text = string.Format(WildShotConstController.getText(nameStringIdx)) + "+" + Constants.getItem(Constants.StrItemIdx).ItemLevel; ;
        UIManager.itemStr.MainItemFrame.spriteName = UIManager.frameName[constitem.Grade - 1];
        UIManager.itemStr.MainOptionAtk.text = UIManager.PopUpMgr.sucessAtk.text;
        UIManager.itemStr.MainOptionSpeed.text = UIManager.PopUpMgr.sucessSpeed.text;
        UIManager.itemStr.MainOptionSpecial.text = UIManager.PopUpMgr.sucessSpecial.text;
        
        UIManager.shopItemMgr.ExpSprite.sliderValue = UIManager.PopUpMgr.ExpGauge.sliderValue;
        // The percentage is truncated, so a gauge of 0.305 shows "30%".
        UIManager.shopItemMgr.ExpLabel.text = ((int)(UIManager.PopUpMgr.ExpGauge.sliderValue * 100)).ToString() + "%";

        Constants.TempItemIdx = Constants.getItem(Constants.StrItemIdx).ItemIdx;

        // Materials are removed from the item list by looking each index up before MateList is
        // cleared. Clearing first would leave the consumed items in the list.
        foreach (long MateIdx in Constants.MateList)
        {
            Constants.itemList.Remove(Constants.getItem(MateIdx));
        }

        UIManager.itemStr.ItemStrongInit();
        Constants.MateList.Clear();
    }

    /// <summary>
    /// Coroutine that shows the grade-up result. It plays the level-up animation, hides the
    /// animation after 0.8 s, and shows the remodel popup. It refreshes icons, name, description
    /// and stars from the last item in Constants.itemList, then subtracts and saves the medal costs
    /// captured in Play.
    /// </summary>
    IEnumerator GradeupEffect()
    {
        UIManager.LevelSmooth.GetComponent<Animation>().CrossFade("level up");
        UIManager.LevelSmooth.SetActive(true);
        UIManager.PopUpMgr.SucessPopupObj.SetActive(true);

        if (UIManager.PopUpMgr.Strong != null)
        {
            UIManager.PopUpMgr.Strong.SetActive(false);
        }
        
        yield return new WaitForSeconds(0.8f);
        UIManager.LevelSmooth.SetActive(false);
        
        UIManager.PopUpMgr.Remodel.SetActive(true);
        
        ConstItem constitem = WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item,
                    Constants.itemList[Constants.itemList.Count - 1].ItemIdx);


        UIManager.PopUpMgr.SucessPopupIcon.spriteName = constitem.ImageString;

        UIManager.PopUpMgr.SucessPopupFrame.spriteName = UIManager.frameName[constitem.Grade - 1];
        
        ushort nameStringIdx = (ushort)constitem.NameStringIdx;

        UIManager.itemStr.MainItemIcon.spriteName = constitem.ImageString;
            UIManager.itemStr.MainItemFrame.spriteName = UIManager.frameName[constitem.Grade - 1];

        // The "+level" suffix is added only when the level is above 0. At level 0 just the name is
        // shown.
        if (Constants.getItem(Constants.itemList[Constants.itemList.Count - 1].Idx).ItemLevel > 0)
        {
			UIManager.PopUpMgr.sucessItemName.text = string.Format(WildShotConstController.getText(nameStringIdx)) + "+" + Constants.getItem(Constants.itemList[Constants.itemList.Count - 1].Idx).ItemLevel; 


            UIManager.itemStr.MainItemName.text = string.Format(WildShotConstController.getText(nameStringIdx)) + "+" + Constants.getItem(Constants.itemList[Constants.itemList.Count - 1].Idx).ItemLevel; 
        }
        else
        {
            UIManager.PopUpMgr.sucessItemName.text = string.Format(WildShotConstController.getText(nameStringIdx));
            
            UIManager.itemStr.MainItemName.text = string.Format(WildShotConstController.getText(nameStringIdx)); 
        }

        UIManager.PopUpMgr.sucessOption.text = string.Format(WildShotConstController.getText((ushort)constitem.DescStringIdx));



        foreach (GameObject Star in UIManager.itemStr.StartObjList)
        {
            Star.SetActive(false);
        }

        // Lights one star per grade of the upgraded item. StartObjList needs at least as many
        // entries as the highest grade.
        for (int i = 0; i < constitem.Grade; i++)
        {
            UIManager.itemStr.StartObjList[i].SetActive(true);
        }

        //강화석 아이템 개수 갱신

        Constants.user.StageMedal1 -= (short)PrevitemGradeUp.StageMedal1;
        // The costs come from PrevitemGradeUp, the row for the old grade, and are cast to short to
        // match the user's medal fields.
        Constants.user.StageMedal2 -= (short)PrevitemGradeUp.StageMedal2;
        Constants.user.StageMedal3 -= (short)PrevitemGradeUp.StageMedal3;
        Constants.user.StageMedal4 -= (short)PrevitemGradeUp.StageMedal4;
        UserLocalStorage.setUserInfo();
        UIManager.itemRe.ItemCount1.text = string.Format(WildShotConstController.getText(14058), Constants.user.StageMedal1);
        UIManager.itemRe.ItemCount2.text = string.Format(WildShotConstController.getText(14058), Constants.user.StageMedal2);
        UIManager.itemRe.ItemCount3.text = string.Format(WildShotConstController.getText(14058), Constants.user.StageMedal3);
        UIManager.itemRe.ItemCount4.text = string.Format(WildShotConstController.getText(14058), Constants.user.StageMedal4);
    }

    /// <summary>
    /// Target of the delayed Invoke in LevelupEffect.
    /// </summary>
    void CloseAnim()
    {
        UIManager.LevelSmooth.SetActive(false);
    }



}
