/*
 * Switches the shop popup between four tabs and fills in the chosen tab's labels and icons.
 * changeBtnBg first resets every tab sprite, panel, character card background, check mark, level
 * label visibility and level colour, and then the switch turns one tab back on. The character tab
 * reads the owned list and the selected type from Constants. It writes ownership and buyability
 * flags into static UIManager fields. bRyn, bRina and bMax carry state from one call to the next.
 * The item/pet tab chooses, slot by slot, between showing a coupon count and showing a shop price.
 */
using LitJson;
using UnityEngine;

public class ShopPopBtnManagerGroup2 : MonoBehaviour
{
    public UISprite bgSprite01;
    public UISprite bgSprite02;
    public UISprite bgSprite03;
    public UISprite bgSprite04;

    public GameObject panel_Char;
    public GameObject panel_ItemPet;
    public GameObject panel_Skill;
    public GameObject panel_Medal;
    public GameObject Help_Btn;

    //아이템 구매하기 텍스트
    public UILabel HighItem;
    public UILabel NomalItem;
    public UILabel HighPet;
    public UILabel NomalPet;

    //큰 보석,일반 보석
    public UISprite HighItemSp;
    public UISprite NomalItemSp;
    public UISprite HighPetSp;
    public UISprite NomalPetSp;

    /// <summary>
    /// Ownership flags for the three buyable characters. changeBtnBg sets each one true when its
    /// character is the selected one or is found in Constants.characterList. Nothing in this class
    /// sets them back to false, so once a flag is true the purchase check for that character is
    /// skipped on every later call.
    /// </summary>
    private bool bRina = false;
    private bool bRyn = false;
    private bool bMax = false;

    public ShopCharSelBtnManager manager;

    /// <summary>
    /// Sprite names used by the item/pet tab. Entries 0 to 3 are shown when the matching coupon
    /// count is positive. Entry 4 is the fallback for the two expert slots and entry 5 is the
    /// fallback for the two basic slots.
    /// </summary>
    public string[] Coupon = new string[6] { "ico_attendance_03", "ico_attendance_04", "ico_attendance_05", "ico_attendance_06", "ico_ruby", "ico_gold" };

    /// <summary>
    /// id picks the tab: 0 shows panel_Char, 1 shows panel_ItemPet, 2 shows panel_Skill and 3 shows
    /// panel_Medal. Any other value only does the resets and plays the click sound, leaving every
    /// panel hidden.
    /// </summary>
    public void changeBtnBg(int id)
	{
		// Every tab sprite gets the unselected look first, so only the chosen tab changes below;
		// without this reset a previously chosen tab would keep its look.
		bgSprite01.GetComponent<UISprite>().spriteName = "btn_tab_select";
		bgSprite02.GetComponent<UISprite>().spriteName = "btn_tab_select";
		bgSprite03.GetComponent<UISprite>().spriteName = "btn_tab_select";
		bgSprite04.GetComponent<UISprite>().spriteName = "btn_tab_select";
		
		// All panels are hidden before the switch, so at most one is visible afterwards and none
		// for an unknown id.
		panel_Char.SetActive(false);
		panel_ItemPet.SetActive(false);
		panel_Skill.SetActive(false);
		panel_Medal.SetActive(false);


        // Character cards are reset on every call, whichever tab is chosen, so the character tab
        // rebuilds its highlight from Constants each time rather than from what was shown before.
        manager.charBg1.spriteName = "bx_ct store_01";
		manager.charBg2.spriteName = "bx_ct store_01";
		manager.charBg3.spriteName = "bx_ct store_01";
		manager.charBg4.spriteName = "bx_ct store_01";

        manager.btnChk1.SetActive(false);
		manager.btnChk2.SetActive(false);
		manager.btnChk3.SetActive(false);
		manager.btnChk4.SetActive(false);

		// ChaLevel1 is never hidden here; levels 2 to 4 are shown again below only for characters
		// that are owned or selected.
		manager.ChaLevel2.gameObject.SetActive(false);
		manager.ChaLevel3.gameObject.SetActive(false);
		manager.ChaLevel4.gameObject.SetActive(false);

		// Every level label gets the same colour here; the selected character's label gets the
		// darker colour in its branch below.
		manager.ChaLevel1.color = new Color(1f, 0.9f, 0.5f, 255f);
		manager.ChaLevel2.color = new Color(1f, 0.9f, 0.5f, 255f);
		manager.ChaLevel3.color = new Color(1f, 0.9f, 0.5f, 255f);
		manager.ChaLevel4.color = new Color(1f, 0.9f, 0.5f, 255f);

		SoundController.playSound(SoundController._SoundType.System_Click_1);

        switch (id)
		{
            case 0:
                // Only the character tab turns the blackout on; the other cases leave it as it
                // was.
                UIManager.PopUpMgr.BlackOut.gameObject.SetActive(true);
                bgSprite01.GetComponent<UISprite>().spriteName = "btn_tab_normal";
                panel_Char.SetActive(true);
                // Constants.buyType is set only here and in case 2; the item/pet and medal tabs
                // leave whatever value was there before.
                Constants.buyType = Constants._BUY_TYPE._BUY_CHARECTER;

                //캐릭터별 소개
                manager.Intro_ROSY.text = string.Format(WildShotConstController.getText(13101));
                manager.Intro_RYN.text = string.Format(WildShotConstController.getText(13102));
                manager.Intro_RINA.text = string.Format(WildShotConstController.getText(13103));
                manager.Intro_MAX.text = string.Format(WildShotConstController.getText(13104));

                // Each owned character writes "Lvl. " plus its level into the card for its type. A
                // type missing from the list keeps the label's previous text, and if the list
                // holds duplicates the last entry wins.
                for (int i = 0; i < Constants.characterList.Count; i++)
                {
                    if (Constants.characterList[i].Type == (int)WildShotConstController._CharacterType.CHARACTER_TYPE_ROSY)
                    {
                        manager.ChaLevel1.text = "Lvl. " + Constants.characterList[i].CharLevel;

                    }
                    else if (Constants.characterList[i].Type == (int)WildShotConstController._CharacterType.CHARACTER_TYPE_RYN)
                    {
                        manager.ChaLevel2.text = "Lvl. " + Constants.characterList[i].CharLevel;
                    }
                    else if (Constants.characterList[i].Type == (int)WildShotConstController._CharacterType.CHARACTER_TYPE_RINA)
                    {
                        manager.ChaLevel3.text = "Lvl. " + Constants.characterList[i].CharLevel;
                    }
                    else if (Constants.characterList[i].Type == (int)WildShotConstController._CharacterType.CHARACTER_TYPE_MAX)
                    {
                        manager.ChaLevel4.text = "Lvl. " + Constants.characterList[i].CharLevel;
                    }
                }

                // One of four branches handles the selected character. It highlights that card
                // with the background, button sprite, check mark, darker level colour and text
                // 14023, then scans the owned list. Each other owned character gets text 14064,
                // its hold overlays hidden, its level shown and its UIManager _B and _C flags set
                // true. If selectedCharacterType matches none of the four, no card is highlighted
                // and no flag is set here.
                if (Constants.selectedCharacterType == WildShotConstController._CharacterType.CHARACTER_TYPE_ROSY)
                {
                    manager.charBg1.spriteName = "bx_ct store_02";
                    manager.label1.text = string.Format(WildShotConstController.getText(14023));
                    manager.btnBg1.GetComponent<UISprite>().spriteName = "btn_select_push";

                    manager.btnChk1.SetActive(true);
                    manager.ChaLevel1.color = new Color(0.4f, 0.2f, 0.2f, 255f);

                    // Rosy has no ownership flag or hold overlay; only Ryn, Rina and Max are
                    // looked up. Example: with the owned list {Rosy, Ryn}, label2 gets 14064, bRyn
                    // becomes true and HoldRyn_B/C are hidden, while Rina and Max go to the
                    // purchase checks after the branches.
                    for (int i = 0; i < Constants.characterList.Count; i++)
                    {
                        if(Constants.characterList[i].Type == (int)WildShotConstController._CharacterType.CHARACTER_TYPE_RYN)
                        {
                            manager.label2.text = string.Format(WildShotConstController.getText(14064));
                            bRyn = true;
                            
                            if (manager.HoldRyn_B != null)
                            {
                                UIManager.Ryn_B = true;
                                manager.HoldRyn_B.SetActive(false);
                            }
                            if (manager.HoldRyn_C != null)
                            {
                                UIManager.Ryn_C = true;
                                manager.HoldRyn_C.SetActive(false);
                            }

                            manager.ChaLevel2.gameObject.SetActive(true);
                        }
                        if (Constants.characterList[i].Type == (int)WildShotConstController._CharacterType.CHARACTER_TYPE_RINA)
                        {
                            manager.label3.text = string.Format(WildShotConstController.getText(14064));
                            bRina = true;
                            
                            if (manager.HoldRina_B != null)
                            {
                                UIManager.Rina_B = true;
                                manager.HoldRina_B.SetActive(false);
                            }
                            if (manager.HoldRina_C != null)
                            {
                                UIManager.Rina_C = true;
                                manager.HoldRina_C.SetActive(false);
                            }

                            manager.ChaLevel3.gameObject.SetActive(true);
                        }
                        if (Constants.characterList[i].Type == (int)WildShotConstController._CharacterType.CHARACTER_TYPE_MAX)
                        {
                            manager.label4.text = string.Format(WildShotConstController.getText(14064));
                            bMax = true;
                                
                            if (manager.HoldMax_B != null)
                            {
                                UIManager.Max_B = true;
                                manager.HoldMax_B.SetActive(false);
                            }
                            if (manager.HoldMax_c != null)
                            {
                                UIManager.Max_C = true;
                                manager.HoldMax_c.SetActive(false);
                            }

                            manager.ChaLevel4.gameObject.SetActive(true);
                        }

                    }
                }
                else if (Constants.selectedCharacterType == WildShotConstController._CharacterType.CHARACTER_TYPE_RYN)
                {
                    // label1 gets text 14064 here because Rosy is not the selected character. Ryn
                    // is marked owned without consulting the list, since it is the selected one.
                    manager.charBg2.spriteName = "bx_ct store_02";
                    manager.label1.text = string.Format(WildShotConstController.getText(14064));
                    manager.label2.text = string.Format(WildShotConstController.getText(14023));
                    bRyn = true;
                    manager.btnBg2.GetComponent<UISprite>().spriteName = "btn_select_push";
                    manager.btnChk2.SetActive(true);
                    manager.ChaLevel2.gameObject.SetActive(true);
                    manager.ChaLevel2.color = new Color(0.4f, 0.2f, 0.2f, 255f);

                    // A missing hold overlay is skipped, as in the other branches.
                    if (manager.HoldRyn_B != null)
                    {
                        UIManager.Ryn_B = true;
                        manager.HoldRyn_B.gameObject.SetActive(false);
                    }
                    if (manager.HoldRyn_C != null)
                    {
                        UIManager.Ryn_C = true;
                        manager.HoldRyn_C.gameObject.SetActive(false);
                    }

                    // The loop looks only for Rina and Max, because Ryn's card was already handled
                    // above.
                    for (int i = 0; i < Constants.characterList.Count; i++)
                    {
                        if (Constants.characterList[i].Type == (int)WildShotConstController._CharacterType.CHARACTER_TYPE_RINA)
                        {
                            manager.label3.text = string.Format(WildShotConstController.getText(14064));
                            bRina = true;
                            
                            if (manager.HoldRina_B != null)
                            {
                                UIManager.Rina_B = true;
                                manager.HoldRina_B.SetActive(false);
                            }
                            if (manager.HoldRina_C != null)
                            {
                                UIManager.Rina_C = true;
                                manager.HoldRina_C.SetActive(false);
                            }

                            manager.ChaLevel3.gameObject.SetActive(true);
                        }
                        if (Constants.characterList[i].Type == (int)WildShotConstController._CharacterType.CHARACTER_TYPE_MAX)
                        {
                            manager.label4.text = string.Format(WildShotConstController.getText(14064));
                            bMax = true;
                            
                            if (manager.HoldMax_B != null)
                            {
                                UIManager.Max_B = true;
                                manager.HoldMax_B.SetActive(false);
                            }
                            if (manager.HoldMax_c != null)
                            {
                                UIManager.Max_C = true;
                                manager.HoldMax_c.SetActive(false);
                            }

                            manager.ChaLevel4.gameObject.SetActive(true);
                        }

                    }

                }
                else if (Constants.selectedCharacterType == WildShotConstController._CharacterType.CHARACTER_TYPE_RINA)
                {
                    manager.charBg3.spriteName = "bx_ct store_02";
                    // Rosy's label gets a fixed literal here rather than the getText lookup used
                    // in the Ryn and Max branches.
                    manager.label1.text = "选择";
                    bRina = true;
                    manager.label3.text = string.Format(WildShotConstController.getText(14023));
                    manager.btnBg3.GetComponent<UISprite>().spriteName = "btn_select_push";
                    manager.btnChk3.SetActive(true);
                    manager.ChaLevel3.gameObject.SetActive(true);
                    manager.ChaLevel3.color = new Color(0.4f, 0.2f, 0.2f, 255f);

                    // The loop looks only for Ryn and Max; Rina's own overlays are handled after
                    // it.
                    for (int i = 0; i < Constants.characterList.Count; i++)
                    {
                        if (Constants.characterList[i].Type == (int)WildShotConstController._CharacterType.CHARACTER_TYPE_RYN)
                        {
                            manager.label2.text = string.Format(WildShotConstController.getText(14064));
                            bRyn = true;
                            
                            if (manager.HoldRyn_B != null)
                            {
                                UIManager.Ryn_B = true;
                                manager.HoldRyn_B.SetActive(false);
                            }
                            if (manager.HoldRyn_C != null)
                            {
                                UIManager.Ryn_C = true;
                                manager.HoldRyn_C.SetActive(false);
                            }

                            manager.ChaLevel2.gameObject.SetActive(true);
                        }
                        if (Constants.characterList[i].Type == (int)WildShotConstController._CharacterType.CHARACTER_TYPE_MAX)
                        {
                            manager.label4.text = string.Format(WildShotConstController.getText(14064));
                            bMax = true;
                            
                            if (manager.HoldMax_B != null)
                            {
                                UIManager.Max_B = true;
                                manager.HoldMax_B.SetActive(false);
                            }
                            if (manager.HoldMax_c != null)
                            {
                                UIManager.Max_C = true;
                                manager.HoldMax_c.SetActive(false);
                            }

                            manager.ChaLevel4.gameObject.SetActive(true);
                        }
                    }

                    // Rina's label, button sprite, hold overlays and UIManager.Rina_B/Rina_C are
                    // set here, after the loop, so the selected character ends with both flags
                    // true.
                    manager.label3.text = string.Format(WildShotConstController.getText(14023));
                    manager.btnBg3.GetComponent<UISprite>().spriteName = "btn_select_push";
                    if (manager.HoldRina_B != null)
                    {
                        UIManager.Rina_B = true;
                        manager.HoldRina_B.gameObject.SetActive(false);
                    }
                    if (manager.HoldRina_C != null)
                    {
                        UIManager.Rina_C = true;
                        manager.HoldRina_C.gameObject.SetActive(false);
                    }

                }
                else if(Constants.selectedCharacterType == WildShotConstController._CharacterType.CHARACTER_TYPE_MAX)
                {
                    manager.charBg4.spriteName = "bx_ct store_02";
                    manager.label1.text = string.Format(WildShotConstController.getText(14064));

                    manager.label4.text = string.Format(WildShotConstController.getText(14023));
                    // Max is the selected character, so its buy icon is hidden; bMax also makes
                    // the purchase section below hide it again.
                    manager.buyIconMax.SetActive(false);
                    bMax = true;
                    manager.btnBg4.GetComponent<UISprite>().spriteName = "btn_select_push";
                    manager.btnChk4.SetActive(true);
                    manager.ChaLevel4.gameObject.SetActive(true);
                    manager.ChaLevel4.color = new Color(0.4f, 0.2f, 0.2f, 255f);
                    if (manager.HoldMax_B != null)
                    {
                        UIManager.Max_B = true;
                        manager.HoldMax_B.SetActive(false);
                    }
                    if (manager.HoldMax_c != null)
                    {
                        UIManager.Max_C = true;
                        manager.HoldMax_c.SetActive(false);
                    }


                    // The loop looks only for Ryn and Rina, because Max's card and overlays were
                    // handled above.
                    for (int i = 0; i < Constants.characterList.Count; i++)
                    {
                        if (Constants.characterList[i].Type == (int)WildShotConstController._CharacterType.CHARACTER_TYPE_RYN)
                        {
                            manager.label2.text = string.Format(WildShotConstController.getText(14064));
                            bRyn = true;
                            
                            if (manager.HoldRyn_B != null)
                            {
                                UIManager.Ryn_B = true;
                                manager.HoldRyn_B.SetActive(false);
                            }
                            if (manager.HoldRyn_C != null)
                            {
                                UIManager.Ryn_C = true;
                                manager.HoldRyn_C.SetActive(false);
                            }

                            manager.ChaLevel2.gameObject.SetActive(true);
                        }

                        if (Constants.characterList[i].Type == (int)WildShotConstController._CharacterType.CHARACTER_TYPE_RINA)
                        {
                            manager.label3.text = string.Format(WildShotConstController.getText(14064));
                            bRina = true;
                            
                            if (manager.HoldRina_B != null)
                            {
                                UIManager.Rina_B = true;
                                manager.HoldRina_B.SetActive(false);
                            }
                            if (manager.HoldRina_C != null)
                            {
                                UIManager.Rina_C = true;
                                manager.HoldRina_C.SetActive(false);
                            }

                            manager.ChaLevel3.gameObject.SetActive(true);
                        }

                    }
                    

                }


                // This purchase section runs after whichever branch ran. For each of Ryn, Rina and
                // Max that is neither selected nor owned, Constants.enableBuyCharacter decides
                // between a price display and a locked display. When buyable, bBuyAble and _B are
                // set true and _C false, the buy icon is shown with the price of shop entry 22, 23
                // or 24, and the _C overlay is hidden. When not buyable, all three flags are
                // cleared, the icon is hidden, text 14050 is shown and both overlays are shown.
                if (!bRyn)
                {
                    if(Constants.enableBuyCharacter(WildShotConstController._CharacterType.CHARACTER_TYPE_RYN))
                    {
                        UIManager.bBuyAble_Ryn = true;
                        UIManager.Ryn_B = true;
                        UIManager.Ryn_C = false;
                        manager.buyIconRyn.SetActive(true);
                        manager.label2.text = WildShotConstController.info<ConstShop>(WildShotConstController._ListType.Shop,22).Price.ToString();
                        // PriceType 1 picks the gold icon and 2 picks the ruby icon; any other
                        // value leaves the icon sprite as it was. Example: entry 22 with Price 300
                        // and PriceType 2 shows "300" beside ico_ruby_s.
                        if (WildShotConstController.info<ConstShop>(WildShotConstController._ListType.Shop,22).PriceType == 1)
                        {
                            manager.buyIconRyn.GetComponent<UISprite>().spriteName = "ico_gold_s";
                        }
                        else if (WildShotConstController.info<ConstShop>(WildShotConstController._ListType.Shop,22).PriceType == 2)
                        {
                            manager.buyIconRyn.GetComponent<UISprite>().spriteName = "ico_ruby_s";
                        }

                        if (manager.HoldRyn_C != null)
                        {
                            manager.HoldRyn_C.SetActive(false);
                        }
                    }
                    else
                    {
                        UIManager.bBuyAble_Ryn = false;
                        UIManager.Ryn_B = false;
                        UIManager.Ryn_C = false;
                        manager.buyIconRyn.SetActive(false);
                        manager.label2.text = string.Format(WildShotConstController.getText(14050));
                        manager.HoldRyn_B.SetActive(true);
                        manager.HoldRyn_C.SetActive(true); ;
                    }
                }
                else
                {
                    // An owned or selected Ryn gets no buy icon; its label and flags were already
                    // set in the branch above.
                    manager.buyIconRyn.SetActive(false);
                }

                // Same purchase check for Rina, using shop entry 23.
                if (!bRina)
                {
                    if (Constants.enableBuyCharacter(WildShotConstController._CharacterType.CHARACTER_TYPE_RINA))
                    {
                        UIManager.Rina_B = true;
                        UIManager.Rina_C = false;
                        UIManager.bBuyAble_Rina = true;
                        manager.buyIconRina.SetActive(true);
                        manager.label3.text = WildShotConstController.info<ConstShop>(WildShotConstController._ListType.Shop,23).Price.ToString();
                        if (WildShotConstController.info<ConstShop>(WildShotConstController._ListType.Shop,23).PriceType == 1)
                        {
                            manager.buyIconRina.GetComponent<UISprite>().spriteName = "ico_gold_s";
                        }
                        else if (WildShotConstController.info<ConstShop>(WildShotConstController._ListType.Shop,23).PriceType == 2)
                        {
                            manager.buyIconRina.GetComponent<UISprite>().spriteName = "ico_ruby_s";
                        }

                        if (manager.HoldRina_C != null)
                        {
                            manager.HoldRina_C.SetActive(false);
                        }

                    }
                    else
                    {
                        UIManager.bBuyAble_Rina = false;
                        UIManager.Rina_B = false;
                        UIManager.Rina_C = false;
                        manager.buyIconRina.SetActive(false);
                        manager.label3.text = string.Format(WildShotConstController.getText(14050));
                        manager.HoldRina_B.SetActive(true);
                        manager.HoldRina_C.SetActive(true);
                    }
                }
                else
                {
                    // An owned or selected Rina gets no buy icon; its label and flags were already
                    // set in the branch above.
                    manager.buyIconRina.SetActive(false);
                }

                // Same purchase check for Max, using shop entry 24.
                if (!bMax)
                {
                    if (Constants.enableBuyCharacter(WildShotConstController._CharacterType.CHARACTER_TYPE_MAX))
                    {
                        UIManager.bBuyAble_Max = true;
                        UIManager.Max_B = true;
                        UIManager.Max_C = false;
                        manager.buyIconMax.SetActive(true);
                        manager.label4.text = WildShotConstController.info<ConstShop>(WildShotConstController._ListType.Shop, 24).Price.ToString();
                        if (WildShotConstController.info<ConstShop>(WildShotConstController._ListType.Shop, 24).PriceType == 1)
                        {
                            manager.buyIconMax.GetComponent<UISprite>().spriteName = "ico_gold_s";
                        }
                        else if (WildShotConstController.info<ConstShop>(WildShotConstController._ListType.Shop, 24).PriceType == 2)
                        {
                            manager.buyIconMax.GetComponent<UISprite>().spriteName = "ico_ruby_s";
                        }

                        if (manager.HoldMax_c != null)
                        {
                            manager.HoldMax_c.SetActive(false);
                        }
                    }
                    else
                    {
                        UIManager.bBuyAble_Max = false;
                        UIManager.Max_B = false;
                        UIManager.Max_C = false;
                        manager.buyIconMax.SetActive(false);
                        manager.label4.text = string.Format(WildShotConstController.getText(14050));
                        manager.HoldMax_B.SetActive(true);
                        manager.HoldMax_c.SetActive(true);
                    }
                }
                else
                {
                    // An owned or selected Max gets no buy icon; its label and flags were already
                    // set in the branch above.
                    manager.buyIconMax.SetActive(false);
                }

                break;



            // The item/pet tab sets neither buyType nor the blackout.
            case 1:
                bgSprite02.GetComponent<UISprite>().spriteName = "btn_tab_normal";
                panel_ItemPet.SetActive(true);
                // PlayerPrefs.GetInt returns 0 for a missing key, so this tutorial opens on the
                // first visit only. The key is set to 1 before the tutorial is activated, so it
                // stays shown once.
                if (PlayerPrefs.GetInt("Tutorial4") == 0)
                {
                    PlayerPrefs.SetInt("Tutorial4", 1);
                    UIManager.TutorialMgr.Tutorial4.gameObject.SetActive(true);
                }

                // Each of the four slots shows a coupon count with its coupon icon when the count
                // is positive, and otherwise the price of shop entries 13 to 16 with the fallback
                // icon. Example: ItemExpertCoupon 2 formats text 14075 with 2 and shows Coupon[0].
                // A count of 0 shows entry 13's Price with Coupon[4]. A negative count also takes
                // the price path.
                if (Constants.user.ItemExpertCoupon > 0)
                {
                    HighItem.text = string.Format(WildShotConstController.getText(14075), Constants.user.ItemExpertCoupon);
                    HighItemSp.spriteName = Coupon[0];
                }
                else
                {
                    HighItem.text = WildShotConstController.info<ConstShop>(WildShotConstController._ListType.Shop, 13).Price.ToString();
                    HighItemSp.spriteName = Coupon[4];
                }

                if (Constants.user.ItemBasicCoupon > 0)
                {
                    NomalItem.text = string.Format(WildShotConstController.getText(14075), Constants.user.ItemBasicCoupon);
                    NomalItemSp.spriteName = Coupon[1];
                }
                else
                {
                    NomalItem.text = WildShotConstController.info<ConstShop>(WildShotConstController._ListType.Shop, 14).Price.ToString();
                    NomalItemSp.spriteName = Coupon[5];
                }

                if (Constants.user.PetExpertCoupon > 0)
                {
                    HighPet.text = string.Format(WildShotConstController.getText(14075), Constants.user.PetExpertCoupon);
                    HighPetSp.spriteName = Coupon[2];
                }
                else
                {
                    HighPet.text = WildShotConstController.info<ConstShop>(WildShotConstController._ListType.Shop, 15).Price.ToString();
                    HighPetSp.spriteName = Coupon[4];
                }

                if (Constants.user.PetBasicCoupon > 0)
                {
                    NomalPet.text = string.Format(WildShotConstController.getText(14075), Constants.user.PetBasicCoupon);
                    NomalPetSp.spriteName = Coupon[3];
                }
                else
                {
                    NomalPet.text = WildShotConstController.info<ConstShop>(WildShotConstController._ListType.Shop, 16).Price.ToString();
                    NomalPetSp.spriteName = Coupon[5];
                }

                break;



            // The skill tab only switches the tab sprite, the panel and buyType; nothing else is
            // filled in here.
            case 2:
                bgSprite03.GetComponent<UISprite>().spriteName = "btn_tab_normal";
                panel_Skill.SetActive(true);
                Constants.buyType = Constants._BUY_TYPE._BUY_SKILL;
                break;



            case 3:
                bgSprite04.GetComponent<UISprite>().spriteName = "btn_tab_normal";
                // help_type is set for the medal tab only; the other tabs leave it unchanged.
                UIManager.help_type = UIManager.HELP_TYPE.HELP_MEDAL;
                panel_Medal.SetActive(true);
                break;

            default:
                break;
        }
     }

}
