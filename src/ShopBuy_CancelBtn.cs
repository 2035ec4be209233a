/*
 * Handles taps on a shared popup button whose behaviour is picked by the inspector field type.
 * Type 0 confirms a purchase. Most other values close a named popup and its blackout overlays,
 * start a sale, or, for 5, finish a game result. The purchase path reads the globals
 * Constants.buyType and UIManager.ItemType, which the button that opened the popup sets
 * beforehand, and routes to CharacterBuy, LifeBuy, DekaronBuy or an AliPay payment. SaveScore
 * applies a finished run to Constants.user, refreshes the rank labels and saves through
 * UserLocalStorage. When ClearType is 2 it also calls GameStart, whose LifeEffect coroutine
 * charges the buff prices and loads the loading scene.
 */
using System.Collections;
using System.Linq;
using UnityEngine;
public class ShopBuy_CancelBtn : MonoBehaviour
{
    /// <summary>
    /// Picks the branch taken in OnClick. A value with no matching case, such as 14, makes a tap
    /// only play the click sound.
    /// </summary>
    public int type;
    /// <summary>
    /// Shop table key for a character purchase. OnClick overwrites it with 22, 23 or 24 before
    /// passing it to CharacterBuy.
    /// </summary>
    public short ShopIdx;
    /// <summary>
    /// Picks the branch in SaveScore (0, 1 or 2). With 2, Constants.isGameResult stays set and the
    /// clear popup is not hidden.
    /// </summary>
    public int ClearType;

    /// <summary>
    /// Shop record looked up by LifeBuy for the chosen key.
    /// </summary>
    private ConstShop _shop;
    public string message;
    /// <summary>
    /// CharacterBuy calls changeBtnBG on this after each successful purchase, so it has to be
    /// assigned on buttons that confirm character purchases.
    /// </summary>
    public ShopCharSelBtnManager manager;
    /// <summary>
    /// When true, a type 0 tap is handled as a character purchase whatever buyType the opener set.
    /// </summary>
    public bool IsbuyRole = false;

    public ShopItemBtnMansger ShopItemMannager;

    private bool bStart;

    /// <summary>
    /// Receives the NGUI click message. The click sound plays before any branch runs.
    /// </summary>
    private void OnClick()
    {
        SoundController.playSound(SoundController._SoundType.System_Click_1);
        switch (type)
        {
            case 0:

                // This rewrites the global buyType as well, so it stays set to the character type
                // after this tap.
                if (IsbuyRole)
                {
                    Constants.buyType = Constants._BUY_TYPE._BUY_CHARECTER;
                }
               switch (Constants.buyType)
                {
                    case Constants._BUY_TYPE._BUY_CHARECTER:

                        // ChangeRole.CurrentPal is set by the character selection button before it
                        // opens the popup. Values 1, 2 and 3 map to shop keys 22, 23 and 24; for
                        // example, CurrentPal 2 gives key 23 and character type 2. Any other value
                        // leaves the popup open.
                        switch (ChangeRole.CurrentPal)
                        {
                            case 1:

                                ShopIdx = 22;
                                CharacterBuy(ShopIdx, ChangeRole.CurrentPal);
                                // The confirm popup is hidden whether or not CharacterBuy
                                // succeeded. When rubies are short, CharacterBuy opens its own
                                // shortage popup.
                                UIManager.PopUpMgr.PopupObj.SetActive(false);
                                break;
                            case 2:

                                ShopIdx = 23;
                                CharacterBuy(ShopIdx, ChangeRole.CurrentPal);
                                UIManager.PopUpMgr.PopupObj.SetActive(false);
                                break;
                            case 3:
                                ShopIdx = 24;
                                CharacterBuy(ShopIdx, ChangeRole.CurrentPal);
                                UIManager.PopUpMgr.PopupObj.SetActive(false);
                                break;
                        }
                        break;
                    // Item purchases do nothing on this path and leave the popup open.
                    case Constants._BUY_TYPE._BUY_ITEM:
                        break;
                    case Constants._BUY_TYPE._BUY_SKILL:
                        // Skill purchases only close the popup and write a log line, and only for
                        // ItemType 0 and 1.
                        switch(UIManager.ItemType)
                        {
                            case 0:
                                UIManager.PopUpMgr.PopupObj.SetActive(false);
                                Utils.Log("1번 스킬");
                            break;
                            case 1:
                                UIManager.PopUpMgr.PopupObj.SetActive(false);
                                Utils.Log("2번 스킬");
                            break;
                        }
                        break;
                    case Constants._BUY_TYPE._BUY_LIFE:
                        // ItemType 1 to 4 maps to shop keys 45 to 48, which LifeBuy turns into 5,
                        // 10, 15 or 20 lives. The confirm popup is not closed on this path.
                        switch (UIManager.ItemType)
                        {
                            case 1:
                                LifeBuy(45);
                                break;
                            case 2:
                                LifeBuy(46);
                                break;
                            case 3:
                                LifeBuy(47);
                                break;
                            case 4:
                                LifeBuy(48);
                                break;
                        }
                        break;
                    case Constants._BUY_TYPE._BUY_GOLD:
                        // ItemType selects the product string and shop code for the payment. For
                        // an unmatched ItemType, both globals keep their previous values, and
                        // those are passed to AliPay.Pay as they are.
                        switch (UIManager.ItemType)
                        {
                            case 1:
                                Constants.InAppItem = "TOOL3";
                                Constants.ShopType = 11;
                                break;
                            case 2:
                                Constants.InAppItem = "TOOL4";
                                Constants.ShopType = 12;
                                break;
                            case 3:
                                Constants.InAppItem = "TOOL5";
                                Constants.ShopType = 13;
                                break;
                        }

                        // This branch only starts the payment and adds no gold itself; the fixed
                        // gold amounts per pack are in GoldBuy.
                        AliPay.Pay((int)Constants.ShopType, Constants.InAppItem);
                        break;
                    case Constants._BUY_TYPE._BUY_RUBY:
                        switch (UIManager.ItemType)
                        {
                            case 1:
                                Constants.InAppItem = "TOOL6";

                                // Ruby products use a different shop code on Android than on other
                                // platforms. For example, ItemType 1 sends 7 on Android and 51
                                // elsewhere.
                                if (Application.platform == RuntimePlatform.Android)
                                    Constants.ShopType = 7;

                                else
                                    Constants.ShopType = 51;

                                break;

                            case 2:
                                Constants.InAppItem = "TOOL7";

                                if (Application.platform == RuntimePlatform.Android)
                                    Constants.ShopType = 8;

                                else
                                    Constants.ShopType = 52;

                                break;

                            case 3:
                                Constants.InAppItem = "TOOL8";

                                if (Application.platform == RuntimePlatform.Android)
                                    Constants.ShopType = 9;
                                else
                                    Constants.ShopType = 53;

                                break;

                        }

                        AliPay.Pay((int)Constants.ShopType, Constants.InAppItem);
                        break;
                    // Dekaron entries are paid for in gold locally by DekaronBuy, with no payment
                    // call.
                    case Constants._BUY_TYPE._BUY_DEKARON:
                        DekaronBuy();
                        break;
                }
                break;
            case 1:
                UIManager.PopUpMgr.PopupObj.SetActive(false);
                // BlackOut2 and BlackOut3 are null-checked here because either may be unassigned.
                // The cases below use BlackOut2 without a check.
                if (UIManager.PopUpMgr.BlackOut2 != null)
                {
                    UIManager.PopUpMgr.BlackOut2.gameObject.SetActive(false);
                }
                if (UIManager.PopUpMgr.BlackOut3 != null)
                {
                    UIManager.PopUpMgr.BlackOut3.gameObject.SetActive(false);
                }
                break;//quitbtnn부분
            case 2:
                UIManager.PopUpMgr.MessagePopupObj.SetActive(false);
                UIManager.PopUpMgr.BlackOut2.gameObject.SetActive(false);
                break;//messge취소
            case 3:
                UIManager.PopUpMgr.MessagePopupObj.SetActive(false);
                UIManager.PopUpMgr.BlackOut2.gameObject.SetActive(false);
                break;//messge확인
            case 4://Pluck팝업취소
                UIManager.PopUpMgr.PluckPopupObj.SetActive(false);
                UIManager.PopUpMgr.BlackOut2.gameObject.SetActive(false);
                UIManager.PopUpMgr.BlackOut.gameObject.SetActive(false);
                // Rebuilds the shop item list once the popup has closed.
                UIManager.shopItemMgr.ItemInit();
                break;
            case 5:
                // SaveScore clears isGameResult for ClearType 0 and 1. So for those buttons a
                // second tap after saving does nothing, and the result is applied only once.
                if (Constants.isGameResult)
                {
                    SaveScore();
                }
                break;
            case 6:
                UIManager.PopUpMgr.SucessPopupObj.SetActive(false);

                // When str_reModel is 1, the third group is shown and the fourth popup anchor,
                // looked up by name, is hidden. GameObject.Find returns only active objects, so
                // the anchor must be active at this point.
                if (Constants.str_reModel == 1)
                {
                    UIManager.magGroup3.gameObject.SetActive(true);
                    GameObject.Find("Anchor_Pop_Group4").SetActive(false);
                    UIManager.shopItemMgr.ItemInit();
                }

                UIManager.PopUpMgr.BlackOut2.gameObject.SetActive(false);
                break;
            case 7:
                // For item sales the sell popup is not hidden here; only the pet path hides it.
                // BlackOut2 is hidden in both cases.
                if (Constants.sellType == Constants._SELL_TYPE._SELL_ITEM)
                {
                    UIManager.shopItemMgr.iTemSellPlay();
                }
                else if (Constants.sellType == Constants._SELL_TYPE._SELL_PET)
                {
                    UIManager.shopPetMgr.petSellPlay();
                    UIManager.PopUpMgr.SellPopUpObj.SetActive(false);
                }
                UIManager.PopUpMgr.BlackOut2.gameObject.SetActive(false);
                break;
            case 8:
                UIManager.PopUpMgr.SellPopUpObj.SetActive(false);
                UIManager.PopUpMgr.BlackOut2.gameObject.SetActive(false);
                break;
            case 9:
                UIManager.PopUpMgr.ApperPopUpObj.SetActive(false);
                UIManager.PopUpMgr.BlackOut.gameObject.SetActive(false);
                UIManager.PopUpMgr.BlackOut2.gameObject.SetActive(false);

                // Tutorial flags live in PlayerPrefs as 0 or 1, and a key that was never written
                // reads as 0. The flag is set before the tutorial is shown, so it appears only
                // once per device.
                if (PlayerPrefs.GetInt("Tutorial1") == 0)
                {
                    PlayerPrefs.SetInt("Tutorial1", 1);
                    UIManager.TutorialMgr.stageTutorial.Tutorial1.gameObject.SetActive(true);
                }
                break;
            case 10:
                UIManager.PopUpMgr.RecivePopUpObj.SetActive(false);
                UIManager.PopUpMgr.BlackOut.gameObject.SetActive(false);
                break;
            case 11:
                UIManager.PopUpMgr.InvitePopUpObj.SetActive(false);
                UIManager.PopUpMgr.BlackOut.gameObject.SetActive(false);
                break;
            case 12:
                // Case 12 calls btnFont.Play and, unlike case 13, leaves BlackOut2 visible.
                UIManager.btnFont.Play();
                UIManager.PopUpMgr.StrongPopUpObj.SetActive(false);
                break;
            case 13:
                UIManager.PopUpMgr.StrongPopUpObj.SetActive(false);
                UIManager.PopUpMgr.BlackOut2.gameObject.SetActive(false);
                break;
            case 15:
                UIManager.PopUpMgr.AboutPopupObj.SetActive(false);
                UIManager.PopUpMgr.BlackOut.gameObject.SetActive(false);
                UIManager.PopUpMgr.BlackOut2.gameObject.SetActive(false);
                break;
            case 16:
                // Case 16 shows the level-up panel and sets the shine flag, which is the same end
                // state that effect() reaches.
                UIManager.PopUpMgr.LevelUpInfo.SetActive(true);
                UIManager.PopUpMgr.bShine = true;
                break;
        }
    }

    /// <summary>
    /// Applies a finished run in two stages. First, ClearType picks the follow-up screen: 0 returns
    /// to the stage map, 1 goes to the shop with the weapon shown, and 2 spends an entry and starts
    /// the next level. Then score, gold and medals are merged into Constants.user, the rank labels
    /// are refreshed, and the user and selected character are written to local storage at the very
    /// end.
    /// </summary>
    public void SaveScore()
    {
        switch (ClearType)
        {
            case 0:
                UIManager.TutorialMgr.Tutorial4.gameObject.SetActive(false);
                UIManager.Map.Init();
                UIManager.help_type = UIManager.HELP_TYPE.HELP_STAGE;
                UIManager.Start_ReadySmooth.GetComponent<Animation>().CrossFade("ready");

                GameObject.Find("MainManager").GetComponent<MainManagerCtrl>().setAnchor(3);
                SoundController.playSound(SoundController._SoundType.Rosy_Reload_1);
                // isNormalGame decides in GameStart whether a life or a dekaron entry is spent,
                // and ChangeMap.Flag is reset to 0.
                Constants.isNormalGame = true;
                ChangeMap.Flag = 0;
                GameObject.Find("MainManager").GetComponent<MainManagerCtrl>().setAnchor(3);

                if (PlayerPrefs.GetInt("Tutorial13") == 0)
                {
                    PlayerPrefs.SetInt("Tutorial13", 1);
                    UIManager.TutorialMgr.stageTutorial.Tutorial13.gameObject.SetActive(true);
                }

                UIManager.TutorialMgr.Tutorial4.gameObject.SetActive(false);
                UIManager.TutorialMgr.stageTutorial.Tutorial15.gameObject.SetActive(false);
                break;
            case 1:
                UIManager.shopItemMgr.ItemInit();
                // On the first visit, tutorial 8 is shown and tutorial 12 hidden; on later visits
                // the gift popup is shown instead.
                if (PlayerPrefs.GetInt("Tutorial8") == 0)
                {
                    PlayerPrefs.SetInt("Tutorial8", 1);
                    UIManager.TutorialMgr.stageTutorial.Tutorial8.gameObject.SetActive(true);
                    UIManager.TutorialMgr.stageTutorial.Tutorial12.gameObject.SetActive(false);
                }
                else
                {
                    UIManager.PopUpMgr.GiftRainbagObj.SetActive(true);
                }
                // Found by name, so Anchor_Rank must be active here, because GameObject.Find skips
                // inactive objects.
                GameObject.Find("Anchor_Rank").SetActive(false);
                UIManager.Weapon.gameObject.SetActive(true);

                // The static QiangXiaoShou flag is consumed here: tutorial 15 is hidden once and
                // the flag is cleared, so this does not repeat on the next save.
                if (PopUpManger.QiangXiaoShou)
                {
                    UIManager.TutorialMgr.stageTutorial.Tutorial15.gameObject.SetActive(false);

                    PopUpManger.QiangXiaoShou = false;
                }
                break;
            case 2:
                // The next level is the current one plus one; for example, NowLev 4 gives
                // gameLevel 5.
                Constants.gameLevel = Constants.NowLev + 1;
                // The eleven buff values are each cast to byte and passed in the order
                // SetBuffTypes takes them, with the three skip buffs last.
                Constants.SetBuffTypes((byte)Constants.burnningTimeBuff,
                (byte)Constants.HpBuff,
                (byte)Constants.StaminaBuff,
                (byte)Constants.DropBuff,
                (byte)Constants.SkillTimeBuff,
                (byte)Constants.ScoreBuff,
                (byte)Constants.GoldBuff,
                (byte)Constants.AttackBuff,
                (byte)Constants.SkipBuff1,
                (byte)Constants.SkipBuff2,
                (byte)Constants.SkipBuff3);

                if (SystemInfo.deviceType == DeviceType.Handheld)
                {
                    GameStart();
                }
                else
                {
                        GameStart();
                }

                // Stage numbers 1 to 4 map to the scenes scStage01 to scStage04, stored as both
                // the last and the selected stage name. Any other stage number leaves both names
                // unchanged.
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
                break;
        }
        UIManager.TutorialMgr.stageTutorial.Tutorial5.gameObject.SetActive(false);
        // Indexes 0 to 3 of this array feed StageMedal1 to StageMedal4, so getBonusMedals must
        // return at least four counts.
        int[] MadelResult = Constants.getBonusMedals();      // 메달 얼마나 받았는지

        // LastScore always takes this run's score. HighScore changes only when it is strictly
        // beaten, so a tie keeps the old record.
        Constants.user.LastScore = Constants.score;

        if (Constants.user.HighScore < Constants.score)
        {
            Constants.user.HighScore = Constants.score;
        }

        Constants.user.Gold += Constants.gold;
        UIManager.rank.gold.text = Constants.user.Gold.ToString();

        // Each medal count is cast to short to match the user's medal fields before it is added.
        Constants.user.StageMedal1 += (short)MadelResult[0];
        Constants.user.StageMedal2 += (short)MadelResult[1];
        Constants.user.StageMedal3 += (short)MadelResult[2];
        Constants.user.StageMedal4 += (short)MadelResult[3];
        UIManager.PopUpMgr.GameScoreReset();

        UIManager.rank.hp.text = Constants.getHP().ToString();
        UIManager.rank.attack.text = Constants.getAttackPower().ToString();
        UIManager.rank.attackSpeed.text = Constants.getDisplayAttackSpeed().ToString();
        UIManager.rank.magazine.text = Constants.getMagazine().ToString();

        // Builds the experience needed per level from the level-up table, in table order. The
        // selected character's CharLevel is used as the index into this array.
        int[] ExpList = WildShotConstController.getConstList<ConstLevelUp>(WildShotConstController._ListType.LevelUp).Select(t => t.CharacterExp).ToArray();
        float fExp = Constants.selectedCharacter.Exp / ExpList[Constants.selectedCharacter.CharLevel];

        int nExp = (int)(fExp * 100);

        // The resurrection counter goes back to zero after every saved run.
        Constants.user.inResurrectionNumber = 0;
        UIManager.rank.level.text = "Lvl. " + Constants.selectedCharacter.CharLevel;

        if (SystemInfo.deviceType != DeviceType.Handheld)
        {
            UIManager.PopUpMgr.BlackOut.gameObject.SetActive(false);

            if (ClearType != 2) Constants.isGameResult = false;


        }
        else
        {
            if (ClearType != 2) Constants.isGameResult = false;
            UIManager.PopUpMgr.BlackOut.gameObject.SetActive(false);
        }

        if (!Constants.IsClear)
        {
            Constants.IsClear = true;
        }

        // On a level-up, the clear info panel is hidden and effect() plays the animation before it
        // reopens the clear popup. Without a level-up, the clear popup and level animation are
        // closed unless ClearType is 2.
        if (Constants.LevelUp)
        {
            if (UIManager.PopUpMgr.ClearInfo != null)
            {
                UIManager.PopUpMgr.ClearInfo.SetActive(false);
            }
            StartCoroutine(effect());
        }
        else
        {
            if (ClearType != 2)
            {
                UIManager.PopUpMgr.ClearPopUpObj.SetActive(false);
                UIManager.LevelSmooth.SetActive(false);
                UIManager.PopUpMgr.bShine = false;
            }
        }

        // Saving comes last so that the score, gold, medal and counter changes above are written
        // together with the selected character.
        UserLocalStorage.setUserInfo();
        UserLocalStorage.SaveCharacterInfo(Constants.selectedCharacter);
    }

    /// <summary>
    /// Spends one entry before a run starts: a life for a normal game, otherwise a dekaron entry.
    /// With none left, it opens the matching shortage popup and the run does not start. Otherwise
    /// it decrements the count, saves it, and starts LifeEffect, which loads the loading scene.
    /// </summary>
    public void GameStart()
    {
        if (Constants.isNormalGame)
        {
            if (Constants.user.Life <= 0)
            {
                Constants.LessType = Constants._LESS_STATES._LESS_LIFE;
                UIManager.PopUpMgr.ShortPopupObj.SetActive(true);
                Debug.Log("FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF");
                // The shortage popup gets BuyShortype 7 for a missing life; CharacterBuy sets 6
                // for missing rubies.
                ShortPopupMar.BuyShortype = 7;
            }
            else
            {
                // The spent entry is saved before LifeEffect runs, so the decrement is already
                // stored when the scene change begins.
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
                UIManager.PopUpMgr.LessIcon.spriteName = "ico_big gold";
                UIManager.PopUpMgr.LessSprite.spriteName = "font_23";
                NGUITools.MakePixelPerfect(UIManager.PopUpMgr.LessIcon.transform);
                bStart = false;
            }
            else
            {
                Constants.user.inDekaronNumber -= 1;
                StartCoroutine(LifeEffect());
                UserLocalStorage.setUserInfo();
            }
        }
    }
    /// <summary>
    /// Plays the start animation and sound, waits 0.2 seconds, then asks for the loading scene. The
    /// lines after LoadLevel still run in this same frame: they charge the total buff price from
    /// gold, update the gold label and zero the static buff prices.
    /// </summary>
    IEnumerator LifeEffect()
    {
        UIManager.Start_ReadySmooth.GetComponent<Animation>().CrossFade("start");
        SoundController.playSound(SoundController._SoundType.Rosy_Attack_1);

        yield return new WaitForSeconds(0.2f);

        Application.LoadLevel("scLoading");

        // Buff prices chosen before the run are taken from gold only here, once the run is
        // actually starting; the total is cast to int first.
        Constants.user.Gold = Constants.user.Gold - (int)Constants.TotalBuffPrice;
        UIManager.PopUpMgr.Gold.text = Constants.user.Gold.ToString();

        bStart = false;
        // The static prices are cleared so that the next run starts with no buffs charged.
        ItemButton.AttackBuffPrice = 0;
        ItemButton.burnningTimeBuffPrice = 0;
        ItemButton.DropBuffPrice = 0;
        ItemButton.GoldBuffPrice = 0;
        ItemButton.HpBuffPrice = 0;
        ItemButton.NextLev1Price = 0;
        ItemButton.NextLev2Price = 0;
        ItemButton.NextLev3Price = 0;
        ItemButton.ScoreBuffPrice = 0;
        ItemButton.SkillTimeBuffPrice = 0;
        ItemButton.StaminaBuffPrice = 0;
    }

    /// <summary>
    /// Asks the web service to record a review. Only on RESULT_CODE_SUCCESS does it mark the user
    /// as reviewed, open the store page for the platform, add 10000 gold and save; any other result
    /// code changes nothing.
    /// </summary>
    public void GoReview()
    {

        switch (ClientController.callWebServiceReview(Constants.user.Idx))
        {
            case RootController._ResultCode.RESULT_CODE_SUCCESS:
                Constants.user.IsReview = 1;

                // Platforms other than Android and iPhone still receive the gold, but no store
                // page is opened.
                if (Application.platform == RuntimePlatform.Android)
                {
                    Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.wildshot");
                }
                else if (Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    Application.OpenURL("https://itunes.apple.com/app/wildshot/id000000000?mt=8");
                }

                Constants.user.Gold += 10000;
                UIManager.rank.gold.text = Constants.user.Gold.ToString();
                UserLocalStorage.setUserInfo();
                break;
        }

    }

    /// <summary>
    /// Fills the level-up panel with the character's level and the run's gold, with the ruby reward
    /// always shown as 0. It plays the level-up animation for 0.8 seconds, then hides it and shows
    /// the clear popup with its level-up info and shine flag.
    /// </summary>
    public IEnumerator effect()
    {
        UIManager.PopUpMgr.Level.text = Constants.selectedCharacter.CharLevel.ToString();
        UIManager.PopUpMgr.LevelGold.text = Constants.gold.ToString();

        UIManager.PopUpMgr.LevelRuby.text = "0";
        UIManager.LevelSmooth.SetActive(true);
        UIManager.LevelSmooth.GetComponent<Animation>().CrossFade("level up");
        yield return new WaitForSeconds(0.8f);
        UIManager.LevelSmooth.SetActive(false);
        UIManager.PopUpMgr.ClearPopUpObj.SetActive(true);
        UIManager.PopUpMgr.LevelUpInfo.SetActive(true);
        UIManager.PopUpMgr.bShine = true;
        UIManager.PopUpMgr.BlackOut.gameObject.SetActive(false);
    }

    /// <summary>
    /// Adds lives for shop keys 45 to 48: 5, 10, 15 or 20. Any other key adds nothing but still
    /// saves and refreshes the labels. The shop record goes into _shop, while the number of lives
    /// comes only from the switch.
    /// </summary>
    public void LifeBuy(int ShopType)
    {
        _shop = WildShotConstController.info<ConstShop>(WildShotConstController._ListType.Shop, ShopType);
        switch (ShopType)
        {
            case 45:
                Constants.user.Life += 5;
                break;
            case 46:
                Constants.user.Life += 10;
                break;
            case 47:
                Constants.user.Life += 15;
                break;
            case 48:
                Constants.user.Life += 20;
                break;
        }

        UserLocalStorage.setUserInfo();
        UIManager.rank.ruby.text = Constants.user.Ruby.ToString();
        UIManager.rank.UpdateBadges();
    }

    public void LoadKakaoUserInfo()
    {
    }

    /// <summary>
    /// Adds a fixed amount of gold by pack number: 1 gives 4000, 2 gives 13000, 3 gives 29000 and 4
    /// gives 58000. Any other number adds nothing but still saves and refreshes the gold label.
    /// </summary>
    public void GoldBuy(int ShopType)
    {
        switch (ShopType)
        {
            case 1:
                Constants.user.Gold += 4000;
                break;
            case 2:
                Constants.user.Gold += 13000;
                break;
            case 3:
                Constants.user.Gold += 29000;
                break;
            case 4:
                Constants.user.Gold += 58000;
                break;
        }

        UserLocalStorage.setUserInfo();
        UIManager.rank.gold.text = Constants.user.Gold.ToString();
    }

    /// <summary>
    /// Buys character ChaType with rubies: 580 for types 1 and 3, and 320 for type 2. Because the
    /// check is greater-or-equal, 580 rubies buys type 1 and leaves 0. On success it records the
    /// purchase, deducts and shows the new ruby count, reloads and saves through SettingCharacter,
    /// and shows only the RoleSprit entry whose index equals ChaType. Otherwise it opens the ruby
    /// shortage popup with BuyShortype 6.
    /// </summary>
    public void CharacterBuy(short key, int ChaType)
    {
        switch (ChaType)
        {
            case 1:
                if (Constants.user.Ruby >= 580)
                {
                    // BuyCharacter is called before the deduction, and the balance check above
                    // keeps the deduction from going below zero.
                    UserLocalStorage.BuyCharacter(ChaType);
                    Constants.user.Ruby -= 580;
                    UIManager.PopUpMgr.Ruby.text = Constants.user.Ruby.ToString();
                    SettingCharacter(WildShotConstController._CharacterType.CHARACTER_TYPE_RYN, key); //links
                    UIManager.rank.hp.text = "123456";
                    UIManager.buy.SetActive(false);
                    UIManager.btn1.SetActive(true);
                    UIManager.btn2.SetActive(true);
                    // RoleSprit needs at least seven entries; every entry but the bought
                    // character's is hidden.
                    UIManager.RoleSprit[0].SetActive(false);
                    UIManager.RoleSprit[1].SetActive(true);
                    UIManager.RoleSprit[2].SetActive(false);
                    UIManager.RoleSprit[3].SetActive(false);
                    UIManager.RoleSprit[4].SetActive(false);
                    UIManager.RoleSprit[5].SetActive(false);
                    UIManager.RoleSprit[6].SetActive(false);
                    manager.changeBtnBG(1);
                }
                else
                {
                    Constants.LessType = Constants._LESS_STATES._LESS_RUBY;
                    UIManager.PopUpMgr.ShortotherObj.SetActive(true);
                    ShortPopupMar.BuyShortype = 6;
                }
                break;
            case 2:
                if (Constants.user.Ruby >= 320)
                {
                    UserLocalStorage.BuyCharacter(ChaType);
                    Constants.user.Ruby -= 320;
                    UIManager.PopUpMgr.Ruby.text = Constants.user.Ruby.ToString();
                    SettingCharacter(WildShotConstController._CharacterType.CHARACTER_TYPE_RINA, key); //nayrina
                    // These hold markers are optional and are hidden only when they are assigned.
                    if (UIManager.chaBtnMgr.HoldRina_B != null)
                        UIManager.chaBtnMgr.HoldRina_B.SetActive(false);
                    if (UIManager.chaBtnMgr.HoldRina_C != null)
                        UIManager.chaBtnMgr.HoldRina_C.SetActive(false);
                    UIManager.rank.hp.text = "123456";
                    UIManager.btn3.SetActive(false);
                    UIManager.btn1.SetActive(true);
                    UIManager.btn2.SetActive(true);
                    UIManager.RoleSprit[0].SetActive(false);
                    UIManager.RoleSprit[1].SetActive(false);
                    UIManager.RoleSprit[2].SetActive(true);
                    UIManager.RoleSprit[3].SetActive(false);
                    UIManager.RoleSprit[4].SetActive(false);
                    UIManager.RoleSprit[5].SetActive(false);
                    UIManager.RoleSprit[6].SetActive(false);
                    manager.changeBtnBG(2);
                }
                else
                {
                    Constants.LessType = Constants._LESS_STATES._LESS_RUBY;
                    UIManager.PopUpMgr.ShortotherObj.SetActive(true);
                    ShortPopupMar.BuyShortype = 6;
                }
                break;
            case 3:
                if (Constants.user.Ruby >= 580)
                {
                    UserLocalStorage.BuyCharacter(ChaType);
                    Constants.user.Ruby -= 580;
                    UIManager.PopUpMgr.Ruby.text = Constants.user.Ruby.ToString();
                    SettingCharacter(WildShotConstController._CharacterType.CHARACTER_TYPE_MAX, key); //max
                    if (UIManager.chaBtnMgr.HoldMax_B != null)
                        UIManager.chaBtnMgr.HoldMax_B.SetActive(false);
                    if (UIManager.chaBtnMgr.HoldMax_c != null)
                        UIManager.chaBtnMgr.HoldMax_c.SetActive(false);
                    UIManager.rank.hp.text = "123456";
                    // Only type 3 also refreshes the attack, attack speed and magazine labels
                    // here.
                    UIManager.rank.attack.text = Constants.getAttackPower().ToString();
                    UIManager.rank.attackSpeed.text = Constants.getDisplayAttackSpeed().ToString();
                    UIManager.rank.magazine.text = Constants.getMagazine().ToString();
                    UIManager.buy.SetActive(false);
                    UIManager.btn1.SetActive(true);
                    UIManager.btn2.SetActive(true);
                    UIManager.RoleSprit[0].SetActive(false);
                    UIManager.RoleSprit[1].SetActive(false);
                    UIManager.RoleSprit[2].SetActive(false);
                    UIManager.RoleSprit[3].SetActive(true);
                    UIManager.RoleSprit[4].SetActive(false);
                    UIManager.RoleSprit[5].SetActive(false);
                    UIManager.RoleSprit[6].SetActive(false);
                    manager.changeBtnBG(3);
                }
                else
                {
                    Constants.LessType = Constants._LESS_STATES._LESS_RUBY;
                    UIManager.PopUpMgr.ShortotherObj.SetActive(true);
                    ShortPopupMar.BuyShortype = 6;
                }
                break;
        }

    }

    /// <summary>
    /// Trades 1500 gold for one dekaron entry. The check is strictly greater, so exactly 1500 gold
    /// is not enough and opens the gold shortage popup, while 1501 leaves 1 gold and adds one
    /// entry.
    /// </summary>
    public void DekaronBuy()
    {
        if (Constants.user.Gold > 1500)
        {
            Constants.user.inDekaronNumber += 1;
            Constants.user.Gold -= 1500;
            UserLocalStorage.setUserInfo();
            UIManager.rank.gold.text = Constants.user.Gold.ToString();
            UIManager.rank.HaveDekaronNumber.text = Constants.user.inDekaronNumber.ToString();
            // The success message text is entry 14109 of the text table; the shortage label below
            // uses entry 14103.
            UIManager.MessgePopUp(1, string.Format(WildShotConstController.getText(14109)), null, null);
        }

        else
        {
            Constants.LessType = Constants._LESS_STATES._LESS_GOLD;
            UIManager.PopUpMgr.BlackOut.gameObject.SetActive(true);
            UIManager.PopUpMgr.LessPopUpObj.SetActive(true);
            UIManager.PopUpMgr.LessLabel.text = string.Format(WildShotConstController.getText(14103));
            UIManager.PopUpMgr.LessIcon.spriteName = "ico_big gold";
            UIManager.PopUpMgr.LessSprite.spriteName = "font_23";
            NGUITools.MakePixelPerfect(UIManager.PopUpMgr.LessIcon.transform);
        }
    }

    /// <summary>
    /// Neither argument is used. It reloads item and character data from local storage and then
    /// writes the user info back.
    /// </summary>
    private void SettingCharacter(WildShotConstController._CharacterType type, short key)
    {
        UserLocalStorage.getItem();
        UserLocalStorage.GetCharacter();
        UserLocalStorage.setUserInfo();
    }
}
