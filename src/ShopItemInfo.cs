/*
 * Shows a weapon's details when its slot in the shop list is tapped and records it as the current
 * weapon. It highlights only the tapped slot in shopItemMgr.itemObjList, matching by object name.
 * It then finds the weapon whose Idx string equals that name and stores the Idx in
 * Constants.WeponIdx, which the wear, sell and strengthen buttons read. It also fills the labels,
 * icon, grade frame and stars, and enables the wear button only for the selected character's type.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShopItemInfo : MonoBehaviour
{
	public static bool isSeleted = false;
	public UILabel itemName;
	public UILabel charType;
	public UILabel option;
	public UILabel attAck;
	public UILabel speCial;
    public UILabel shotSpeed;
	
	public UISprite GradeFrame;
	public UISprite SelectFrame;
	public UISprite MainIcon;
	
	public List<GameObject> listFrame = new List<GameObject>();
	public List<GameObject> StarList = new List<GameObject>();
	
	public GameObject wearBtn;
	
	Bounds DesireBounds; 

	void Start () 
	{
		UIEventListener.Get( this.gameObject ).onClick += BtnEvent_ItemIfo;	
	}

	/// <summary>
	/// The slot object's name must be the item's Idx as text; it is used here to find both the slot
	/// and the item.
	/// </summary>
	public void BtnEvent_ItemIfo( GameObject obj )
	{
        SoundController.playSound(SoundController._SoundType.System_Click_1);

        for (int i = 0; i < UIManager.shopItemMgr.itemObjList.Count; i++)
        {
            if (UIManager.shopItemMgr.itemObjList[i].name == obj.name)
            {
                UIManager.shopItemMgr.itemObjList[i].transform.FindChild("IconSpriteFrame").gameObject.SetActive(true);

                // PlayerPrefs keeps this tutorial step to the first time only, moving the guide
                // from step 8 to step 9.
                if (PlayerPrefs.GetInt("Tutorial9") == 0)
                {
                    PlayerPrefs.SetInt("Tutorial9", 1);
                    UIManager.TutorialMgr.stageTutorial.Tutorial9.gameObject.SetActive(true);
                    UIManager.TutorialMgr.stageTutorial.Tutorial8.gameObject.SetActive(false);
                }
                
            }
            else
            {
                UIManager.shopItemMgr.itemObjList[i].transform.FindChild("IconSpriteFrame").gameObject.SetActive(false);
            }
        }
        
        // Stars are cleared before the lookup, so a tap that matches no weapon leaves them all
        // hidden.
        foreach (var s in StarList)
            s.SetActive(false);
		
		foreach( Item item in Constants.itemList )
		{
            if (item.Type == (int)WildShotConstController._ItemType.ITEM_TYPE_WEAPON)
            {
                if (item.Idx.ToString() == obj.name)
                {
                    Constants.WeponIdx = item.Idx;

                    // Character types 1 to 5 map to text ids 13001 to 13005; any other type leaves
                    // the label with its previous text.
                    if (WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item, item.ItemIdx).CharacterType == 1)
                        charType.text = string.Format(WildShotConstController.getText(14025),  WildShotConstController.getText(13001));
                    else if (WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item, item.ItemIdx).CharacterType == 2)
                        charType.text = string.Format(WildShotConstController.getText(14025), WildShotConstController.getText(13002));
                    else if (WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item, item.ItemIdx).CharacterType == 3)
                        charType.text = string.Format(WildShotConstController.getText(14025), WildShotConstController.getText(13003));
                    else if (WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item, item.ItemIdx).CharacterType == 4)
                        charType.text = string.Format(WildShotConstController.getText(14025), WildShotConstController.getText(13004));
                    else if (WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item, item.ItemIdx).CharacterType == 5)
                        charType.text = string.Format(WildShotConstController.getText(14025), WildShotConstController.getText(13005));

                    // When the weapon doesn't belong to the selected character type, the wear
                    // button's collider is turned off and its sprite dimmed.
                    if ((byte)Constants.selectedCharacterType == WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item, item.ItemIdx).CharacterType)
                    {
                        wearBtn.GetComponent<BoxCollider>().enabled = true;
                        wearBtn.gameObject.transform.FindChild("Sprite (btn_take-2)").GetComponent<UISprite>().color = new Color(1f, 1f, 1f, 255f);
                    }
                    else
                    {
                        wearBtn.GetComponent<BoxCollider>().enabled = false;
                        wearBtn.gameObject.transform.FindChild("Sprite (btn_take-2)").GetComponent<UISprite>().color = new Color(0.5f, 0.5f, 0.5f, 255f);
                    }
                    ushort itemNameStr = (ushort)WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item, item.ItemIdx).NameStringIdx;

                    // A level above zero is appended to the name; for example, level 3 shows as
                    // the name followed by "+3".
                    if (Constants.getItem(item.Idx).ItemLevel > 0)
                    {
                        itemName.text = string.Format(WildShotConstController.getText(itemNameStr)) + "+" + Constants.getItem(item.Idx).ItemLevel;
                    }
                    else
                    {
                        itemName.text = string.Format(WildShotConstController.getText(itemNameStr));
                    }

                    ConstItem itemRow = WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item, item.ItemIdx);
                    // The bonus comes from the level-up row for ItemLevel + 1, so level 0 reads
                    // row 1.
                    ConstLevelUp levelUpRow = WildShotConstController.info<ConstLevelUp>(WildShotConstController._ListType.LevelUp, item.ItemLevel + 1);
                    // The attack scales Value1 by ItemPowerUp per thousand, then truncates. For
                    // example, Value1 100 with ItemPowerUp 250 gives 100 × 1.25 = 125.
                    attAck.text = string.Format(WildShotConstController.getText(14027), ((int)(itemRow.Value1 * (1 + ((float)levelUpRow.ItemPowerUp / 1000)))));
                    shotSpeed.text = string.Format(WildShotConstController.getText(15008), ((1000 - itemRow.Value2) + 1000) / 1000);
                    speCial.text = string.Format(WildShotConstController.getText(14036), itemRow.Value3);
                    option.text = string.Format(WildShotConstController.getText((ushort)itemRow.DescStringIdx));
 
                    MainIcon.spriteName = itemRow.ImageString;
                    // Grade is 1-based, so grade 1 uses frameName[0].
                    GradeFrame.spriteName = UIManager.frameName[itemRow.Grade - 1];

                    //星수
                    for (int i = 0; i < itemRow.Grade; i++)
                        StarList[i].SetActive(true);
                }
            }
        }
    }
}
