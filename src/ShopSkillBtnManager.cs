/*
 * Builds and keeps up the shop's list of skill items. SkillInit discards the current rows and
 * creates one row from ItemObj for each skill-type entry in Constants.itemList. It names each row
 * with the item's Idx and ticks the row when the selected character has that item equipped.
 * SkillWear and SkillSell call the web service first and change local state only on success, and
 * SkillSell then always rebuilds through SkillInit. The sell button finds its item through the row
 * names set here.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShopSkillBtnManager : MonoBehaviour {
	public GameObject ItemObj;
	public GameObject PanelObj;
	/// <summary>
	/// These rows are owned here; at the start of every SkillInit they are destroyed and the list
	/// is cleared.
	/// </summary>
	public List<GameObject> skillObjList = new List<GameObject>();

	/// <summary>
	/// While this is false, SkillInit re-lays out the grid and panel. SkillSell sets it to true,
	/// and nothing here sets it back.
	/// </summary>
	bool bRefresh;
	public UISprite skill1;
	public UISprite skill2;
	public UISprite skill3;

	public void SkillInit()
	{
		foreach(GameObject obj in skillObjList)
			DestroyImmediate(obj);
		
		
		skillObjList.Clear();	
		
		
		// i counts skill rows only, so it indexes skillObjList and drives the layout even when
		// other item types sit between skill items.
		int i = 0;

		foreach(Item item in Constants.itemList)
		{
			if(item.Type == (int)WildShotConstController._ItemType.ITEM_TYPE_SKILL)
			{
				skillObjList.Add(Instantiate(ItemObj) as GameObject);
				skillObjList[i].transform.parent = this.gameObject.transform;
				skillObjList[i].transform.localScale = Vector3.one;
				// Rows stack 95 units apart going down, so the third skill row (i = 2) sits at y
				// -190.
				skillObjList[i].transform.localPosition = new Vector3(0,-95*i,-0.03f);
				skillObjList[i].transform.FindChild("IconSprite").gameObject.GetComponent<UISprite>().spriteName = WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item, item.ItemIdx).ImageString;
				// SkillSell and the sell button use this name to find the item.
				skillObjList[i].name = item.Idx.ToString();
				
				ushort String_Key = (ushort)WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item, item.ItemIdx).NameStringIdx;
				skillObjList[i].SetActive(true);
				skillObjList[i].transform.FindChild("ItemName").gameObject.GetComponent<UILabel>().text = string.Format(WildShotConstController.getText(String_Key));
		
				skillObjList[i].transform.FindChild("ItemEquipLev").gameObject.GetComponent<UILabel>().text = string.Format(WildShotConstController.getText(14026), WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item, item.ItemIdx).LimitLevel);

				// Only the skill in slot 1 fills the ShopSkillInfo detail fields and the skill1
				// icon.
				if(Constants.selectedCharacter.ItemIdx1 == item.Idx)
				{	
					skillObjList[i].transform.FindChild("IconCheck").gameObject.SetActive(true);
					skillObjList[i].GetComponent<ShopSkillInfo>().skillName.text = string.Format(WildShotConstController.getText(String_Key));
					skillObjList[i].GetComponent<ShopSkillInfo>().skillCoolTime.text = WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item, item.ItemIdx).Value3.ToString();
					skillObjList[i].GetComponent<ShopSkillInfo>().skillEquipLev.text = string.Format(WildShotConstController.getText(14026), WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item, item.ItemIdx).LimitLevel);
					skillObjList[i].GetComponent<ShopSkillInfo>().skillInfo.text = string.Format(WildShotConstController.getText((ushort)WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item, item.ItemIdx).DescStringIdx));
					skillObjList[i].GetComponent<ShopSkillInfo>().MainIcon.spriteName = WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item, Constants.getItem(item.Idx).ItemIdx).ImageString;
					
					
					skill1.spriteName = WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item, Constants.getItem(item.Idx).ItemIdx).ImageString;
				}
				if(Constants.selectedCharacter.ItemIdx2 == item.Idx)
				{
					skillObjList[i].transform.FindChild("IconCheck").gameObject.SetActive(true);
				}	
				// The else below belongs to this slot-3 test alone. It unticks the row only when
				// the item is in none of the three slots.
				if(Constants.selectedCharacter.ItemIdx3 == item.Idx)
				{
					skillObjList[i].transform.FindChild("IconCheck").gameObject.SetActive(true);
				}	
				else if (Constants.selectedCharacter.ItemIdx1!= item.Idx && Constants.selectedCharacter.ItemIdx2 != item.Idx && Constants.selectedCharacter.ItemIdx3 != item.Idx)
				{
					if(skillObjList[i].transform.FindChild("IconCheck").gameObject != null)
						skillObjList[i].transform.FindChild("IconCheck").gameObject.SetActive(false);
				}
				i++;	
			}

		}
		
		if(bRefresh == false)
		{
			this.gameObject.GetComponent<UIGrid>().Reposition();
			
			PanelObj.gameObject.GetComponent<UIDraggablePanel>().ResetPosition();
			PanelObj.gameObject.GetComponent<UIPanel>().Refresh();
		}
	}

	public void SkillWear(long idx, int type)
	{
		// Equipping does nothing unless the skill info arrow object exists.
		if(UIManager.SkillInfo.ArrowObj == null)
	         return;

		RootController._ResultCode nResult = ClientController.callWebServiceCharacterEquip(Constants.user.Idx, Constants.selectedCharacter.Idx, idx,WildShotConstController._ItemType.ITEM_TYPE_SKILL);
		
		
		// A failed call leaves everything unchanged.
		if(nResult != RootController._ResultCode.RESULT_CODE_SUCCESS)
		{
		
		}
		else
		{
			Debug.Log("장착성공");

			// type selects the slot: 0, 1 and 2 update the skill1, skill2 and skill3 icons, and
			// any other value changes no icon here.
			Constants.changeSkill(idx,type);
			
			if(type == 0)
			{
				skill1.spriteName = WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item, Constants.getItem(idx).ItemIdx).ImageString;
			}
			
			if(type == 1)
			{
				skill2.spriteName = WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item, Constants.getItem(idx).ItemIdx).ImageString;
			}
			if(type == 2)
			{
				skill3.spriteName = WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item, Constants.getItem(idx).ItemIdx).ImageString;
			}
			
			
		}
	}

	public void SkillSell(long idx)
	{
		// Selling is refused when the item matches the equipped weapon's Idx or an equipped skill slot.
		if(Constants.weapon.Idx == Constants.getItem(idx).Idx
			|| Constants.selectedCharacter.ItemIdx1 == idx || Constants.selectedCharacter.ItemIdx2 == idx || Constants.selectedCharacter.ItemIdx3 == idx)
		{
			Debug.Log("현재 장착하고 있는 아이템이라서 판매 못함");
			return;
		}
		
		// This is set before the service call, so even a failed sale skips the grid reset in the
		// rebuild below.
		bRefresh = true;
		int i;
		RootController._ResultCode nResult = ClientController.callWebServiceShopSellItem(Constants.user.Idx, idx);
		if(nResult != RootController._ResultCode.RESULT_CODE_SUCCESS)
		{
		}
		else
		{
			// Rows are matched by the name that SkillInit gave them.
			for(i=0; i < skillObjList.Count; i++)
			{
				if(skillObjList[i].name == idx.ToString())
				{
					DestroyImmediate(skillObjList[i]);
					Constants.itemList.Remove(Constants.getItem(idx));
				}
			}
			
		}
		// Runs whether or not the sale succeeded and rebuilds the rows from the current itemList.
		SkillInit();
		
	}

	void Start () {
		
		
	}
}
