/*
 * Handles a tap on a skill slot. It highlights only that slot in shopSkillMgr.skillObjList and
 * finds the skill item whose Idx matches the slot's name. It stores that Idx in Constants.SkillIdx
 * and fills the name, required level, cooldown, description and icon from the item's ConstItem
 * row. The arrow is shown only when the skill's CharacterType equals the selected character type.
 */
using UnityEngine;

public class ShopSkillInfo : MonoBehaviour
{
	public UILabel skillName;
	public UILabel skillCoolTime;
	public UILabel skillInfo;
	public UILabel skillEquipLev;

	public UISprite SelectFrame;
	public UISprite MainIcon;

    public GameObject ArrowObj;

	void Start () {
		UIEventListener.Get( this.gameObject ).onClick += BtnEvent_SkillInfo;
	}

	public void BtnEvent_SkillInfo( GameObject obj )
	{
		for( int i = 0; i < UIManager.shopSkillMgr.skillObjList.Count; i++ )
		{
			if( UIManager.shopSkillMgr.skillObjList[i].name == obj.name )
			{
                UIManager.shopSkillMgr.skillObjList[i].transform.FindChild("Sprite (bx_inventory_03_1)").gameObject.SetActive(true);
			}
			else
			{
				UIManager.shopSkillMgr.skillObjList[i].transform.FindChild("Sprite (bx_inventory_03_1)").gameObject.SetActive(false);
			}
		}
		
		// If no skill matches, SkillIdx and every label keep their values from the last tap.
		foreach( Item item in Constants.itemList )
		{
			if( item.Idx.ToString() == this.gameObject.name && item.Type == (int)WildShotConstController._ItemType.ITEM_TYPE_SKILL )
			{
				Debug.Log( obj.name );
				
				Constants.SkillIdx = item.Idx;	
							
				ushort itemNameStr = (ushort)WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item, item.ItemIdx).NameStringIdx;
				
				skillName.text = string.Format( WildShotConstController.getText( itemNameStr ) );
				skillEquipLev.text = string.Format(WildShotConstController.getText(14026), WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item, item.ItemIdx).LimitLevel);
				// The cooldown shows the raw Value3 with no text template, unlike the other
				// labels.
				skillCoolTime.text = WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item, item.ItemIdx).Value3.ToString();
				skillInfo.text = string.Format(WildShotConstController.getText((ushort)WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item, item.ItemIdx).DescStringIdx));
				MainIcon.spriteName = WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item, item.ItemIdx).ImageString;

                if ((byte)Constants.selectedCharacterType == WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item, item.ItemIdx).CharacterType)
                { 
                    ArrowObj.SetActive(true); 
                }
                else 
                {
                    ArrowObj.SetActive(false);
                }
			}
		}
		
	}
}
