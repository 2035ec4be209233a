/*
 * Fills eleven price labels once, when the object starts. Each label shows the Price of one
 * ConstShop entry, looked up in the shop table by a fixed integer key and converted with ToString.
 * No other state is read or kept.
 */
using UnityEngine;
using GameStructManager;


public class BuffItemMgr : MonoBehaviour {

    public UILabel Buff1Price;
    public UILabel Buff2Price;
    public UILabel Buff3Price;
    public UILabel Buff4Price;
    public UILabel Buff5Price;
    public UILabel Buff6Price;
    public UILabel Buff7Price;
    public UILabel Buff8Price;
    public UILabel Buff9Price;
    public UILabel Buff10Price;
    public UILabel Buff11Price;

    // Use this for initialization
    void Start()
    {
        // The keys do not follow label order: the first label uses 38, the fourth 39 and the fifth
        // 37. Changing a key or swapping labels changes which price shows where. Every label must
        // be assigned, because an unassigned one throws and leaves all later labels unfilled.
        Buff1Price.text = WildShotConstController.info<ConstShop>(WildShotConstController._ListType.Shop,
            38).Price.ToString();

        Buff2Price.text = WildShotConstController.info<ConstShop>(WildShotConstController._ListType.Shop,
            41).Price.ToString();
        Buff3Price.text = WildShotConstController.info<ConstShop>(WildShotConstController._ListType.Shop,
            44).Price.ToString();
        Buff4Price.text = WildShotConstController.info<ConstShop>(WildShotConstController._ListType.Shop,
            39).Price.ToString();
        Buff5Price.text = WildShotConstController.info<ConstShop>(WildShotConstController._ListType.Shop,
            37).Price.ToString();
        Buff6Price.text = WildShotConstController.info<ConstShop>(WildShotConstController._ListType.Shop,
            42).Price.ToString();
        Buff7Price.text = WildShotConstController.info<ConstShop>(WildShotConstController._ListType.Shop,
            43).Price.ToString();
        Buff8Price.text = WildShotConstController.info<ConstShop>(WildShotConstController._ListType.Shop,
            40).Price.ToString();
        Buff9Price.text = WildShotConstController.info<ConstShop>(WildShotConstController._ListType.Shop,
            48).Price.ToString();
        Buff10Price.text = WildShotConstController.info<ConstShop>(WildShotConstController._ListType.Shop,
            49).Price.ToString();
        Buff11Price.text = WildShotConstController.info<ConstShop>(WildShotConstController._ListType.Shop,
            50).Price.ToString();
    }
}
