/*
 * Drives the inventory weapon list: ItemInit rebuilds one tile per weapon, fills the details panel
 * of the equipped weapon and records its Idx in Constants.WeponIdx. ItemWear, ItemSell and
 * iTemSellPlay act on those tiles, and they count on the tile order and the tile names (the item
 * Idx as text) that ItemInit sets. ItemSell stores the pending sale in Constants.SellIdx and
 * SellItemGold, and iTemSellPlay completes it and rebuilds the list. ItemStrong and ItemRemodel
 * switch to the strengthen or remodel panel; both run InfoSetting to fill the shared experience
 * gauge, name and stars before the chosen panel's init runs.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class ShopItemBtnMansger : MonoBehaviour {
	/// <summary>
	/// One tile per weapon in Constants.itemList, in list order; ItemWear indexes it by counting
	/// weapons in that same order.
	/// </summary>
	public List<GameObject> itemObjList = new List<GameObject>();
	public List<GameObject> itemStarList = new List<GameObject>();
	public GameObject ItemObj;
	public GameObject StarObj;
	public GameObject PanelObj;
	bool bRefresh;
	
	public GameObject ObjStren_Remodel;
	public GameObject ObjStren;
	public GameObject ObjRemodel;
	
	public GameObject Itemstr;
	
	/// <summary>
	/// Scratch name-string index reused by ItemInit and ItemSell.
	/// </summary>
	ushort typeNum;
	
	public UISlider ExpSprite;
	public UILabel ExpLabel;
	
	public UISprite RoleSprite;
	public UILabel RoleLev;
	public UISprite RoleName;
	//아이템리스트 초기화 
	public void ItemInit(){
		// Updates the character portrait before the list is rebuilt.
		ChangeRoleSprite ();
		UIManager.help_type = UIManager.HELP_TYPE.HELP_ITEM;
		// Old tiles are destroyed before the list is cleared, so each call starts from an empty
		// grid.
		foreach(GameObject curObj in itemObjList){
			DestroyImmediate(curObj);
		}
		itemObjList.Clear ();
		
		//카운트 초기화
		int iCount = 0;
		//인벤토리에 있는 아이템 리스트에 오브젝트 추가
		foreach(Item curItem in Constants.itemList){
			
			// Only weapons get tiles; other item types are skipped and do not advance iCount.
			if(curItem.Type == (int)WildShotConstController._ItemType.ITEM_TYPE_WEAPON){
				itemObjList.Add((GameObject)Instantiate(ItemObj));
				itemObjList[iCount].transform.parent = this.gameObject.transform;
				itemObjList[iCount].transform.localScale = new Vector3(0.9f,0.9f,1.0f);
				// Tiles fill three per column, 90 apart across and 100 down, at z -20; e.g. iCount
				// 7 lands at (180, -100), and from 21 on integer division gives the same grid,
				// e.g. 22 at (630, -100).
				if(iCount < 3){itemObjList[iCount].transform.localPosition = new Vector3(0, iCount * -100, -20);}
				else if(iCount > 2 && iCount < 6){itemObjList[iCount].transform.localPosition = new Vector3(90, (iCount-3) * -100, -20);}
				else if(iCount > 5 && iCount < 9){itemObjList[iCount].transform.localPosition = new Vector3(180, (iCount-6) * -100, -20);}
				else if(iCount > 8 && iCount < 12){itemObjList[iCount].transform.localPosition = new Vector3(270, (iCount-9) * -100, -20);}
				else if(iCount > 11 && iCount < 15){itemObjList[iCount].transform.localPosition = new Vector3(360, (iCount-12) * -100, -20);}
				else if(iCount > 14 && iCount < 18){itemObjList[iCount].transform.localPosition = new Vector3(450, (iCount-15) * -100, -20);}
				else if(iCount > 17 && iCount < 21){itemObjList[iCount].transform.localPosition = new Vector3(540, (iCount-18) * -100, -20);}
				else{itemObjList[iCount].transform.localPosition = new Vector3((iCount/3)*90, (iCount-(iCount/3)*3) * -100, -20);}
				
				itemObjList[iCount].transform.FindChild("IconSprite").gameObject.GetComponent<UISprite> ().spriteName 
				= WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item, curItem.ItemIdx).ImageString;
				// The tile name is the inventory Idx as text; iTemSellPlay finds the sold tile by
				// this name.
				itemObjList[iCount].name = curItem.Idx.ToString();
				
				typeNum = (ushort)WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item, curItem.ItemIdx).NameStringIdx;
			
				if(Constants.getItem(curItem.Idx).ItemLevel>0){
					itemObjList[iCount].transform.FindChild("ItemName").gameObject.GetComponent<UILabel> ().text = string.Format(WildShotConstController.getText(typeNum))+" + "+Constants.getItem(curItem.Idx).ItemLevel;
				}else{
					itemObjList[iCount].transform.FindChild("ItemName").gameObject.GetComponent<UILabel> ().text = string.Format(WildShotConstController.getText(typeNum));
				}
				// The frame sprite is chosen by grade, 1-based, so grade 1 uses frameName[0].
				itemObjList[iCount].transform.FindChild("IconLevSprite").gameObject.GetComponent<UISprite> ().spriteName = UIManager.frameName[WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item, curItem.ItemIdx).Grade-1];
				itemObjList[iCount].SetActive (true);
				
				// The equipped weapon also fills the details panel on its own tile.
				if(Constants.weapon.Idx == curItem.Idx){
					if(WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item, curItem.ItemIdx).CharacterType == 1){
						// CharacterType 1 to 5 selects text entries 13001 to 13005 for the panel's
						// character label; any other value leaves the label as it was.
						itemObjList[iCount].GetComponent<ShopItemInfo>().charType.text = string.Format(WildShotConstController.getText(14025), WildShotConstController.getText(13001));
					}else if(WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item, curItem.ItemIdx).CharacterType == 2){
						itemObjList[iCount].GetComponent<ShopItemInfo>().charType.text = string.Format(WildShotConstController.getText(14025), WildShotConstController.getText(13002));
					}else if(WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item, curItem.ItemIdx).CharacterType == 3){
						itemObjList[iCount].GetComponent<ShopItemInfo>().charType.text = string.Format(WildShotConstController.getText(14025), WildShotConstController.getText(13003));
					}else if(WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item, curItem.ItemIdx).CharacterType == 4){
						itemObjList[iCount].GetComponent<ShopItemInfo>().charType.text = string.Format(WildShotConstController.getText(14025), WildShotConstController.getText(13004));
					}else if(WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item, curItem.ItemIdx).CharacterType == 5){
						itemObjList[iCount].GetComponent<ShopItemInfo>().charType.text = string.Format(WildShotConstController.getText(14025), WildShotConstController.getText(13005));
					}
					
					// Records the equipped weapon's Idx; ItemStrongInit leaves this weapon out of
					// the material list.
					Constants.WeponIdx = curItem.Idx;
					itemObjList[iCount].transform.FindChild("IconCheck").gameObject.SetActive(true);
					itemObjList[iCount].transform.FindChild("IconSpriteFrame").gameObject.SetActive(true);
					typeNum = (ushort)WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item, curItem.ItemIdx).NameStringIdx;
					if(Constants.getItem(curItem.Idx).ItemLevel>0){
						itemObjList[iCount].GetComponent<ShopItemInfo>().itemName.text = string.Format(WildShotConstController.getText(typeNum))+"+"+Constants.getItem(curItem.Idx).ItemLevel;
					}else{
						itemObjList[iCount].GetComponent<ShopItemInfo>().itemName.text = string.Format(WildShotConstController.getText(typeNum));
					}
					
					
					ConstItem itemInfo = WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item, curItem.ItemIdx);
					// Stats are shown for the level-up row at ItemLevel + 1, the same row
					// ItemStrongInit uses.
					ConstLevelUp levelUp = WildShotConstController.info<ConstLevelUp>(WildShotConstController._ListType.LevelUp, curItem.ItemLevel+1);
					
					// Attack is Value1 times (1 + ItemPowerUp / 1000), truncated; e.g. Value1 100
					// with ItemPowerUp 250 shows 125.
					itemObjList[iCount].GetComponent<ShopItemInfo>().attAck.text = string.Format(WildShotConstController.getText(14027), (int)((itemInfo.Value1)*(1.0f+(levelUp.ItemPowerUp*1.0f/1000.0f))));
					itemObjList[iCount].GetComponent<ShopItemInfo>().shotSpeed.text = string.Format(WildShotConstController.getText(15008), (1000 - itemInfo.Value2 + 1000)/1000);
					itemObjList[iCount].GetComponent<ShopItemInfo>().speCial.text = string.Format(WildShotConstController.getText(14036), itemInfo.Value3);
					itemObjList[iCount].GetComponent<ShopItemInfo>().option.text = string.Format(WildShotConstController.getText((ushort)itemInfo.DescStringIdx));
					
					itemObjList[iCount].GetComponent<ShopItemInfo>().MainIcon.spriteName = itemInfo.ImageString;
					NGUITools.MakePixelPerfect(itemObjList[iCount].GetComponent<ShopItemInfo>().MainIcon.transform);
					
					// All six stars are hidden, then the first Grade are shown, so StarList needs
					// at least six entries and Grade may not exceed its length.
					for(int i= 0; i < 6; i++){
						itemObjList[iCount].GetComponent<ShopItemInfo>().StarList[i].SetActive(false);
					}
					for(int i = 0; i < WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item, curItem.ItemIdx).Grade; i++){
						itemObjList[iCount].GetComponent<ShopItemInfo>().StarList[i].SetActive(true);
					}
				}else{
					// Tiles that are not equipped start with the check and frame hidden.
					if(itemObjList[iCount].transform.FindChild("IconCheck").gameObject != null){
						itemObjList[iCount].transform.FindChild("IconCheck").gameObject.SetActive(false);
						itemObjList[iCount].transform.FindChild("IconSpriteFrame").gameObject.SetActive(false);
					}
					// The check is shown again when a character of a type other than the selected
					// one holds this weapon.
					foreach(Character curCharacter in Constants.characterList){
						if(((byte)Constants.selectedCharacterType != curCharacter.Type) && curItem.Idx == curCharacter.WeaponIdx){
							itemObjList[iCount].transform.FindChild("IconCheck").gameObject.SetActive(true);
						}
					}
				}
			
			iCount++;
			print ("2311");}
		}
	}
	
	//장착버튼 터치시 모든 오브젝트 중에서 IconCheck(체크버튼) 을 비활성화, 터치된 오브젝트만 활성화 
	public void ItemWear(long idx){
		
		// Equips the weapon first, so the stat labels written below read the new loadout.
		Constants.changeWeapon (idx);
		int count = 0;
		
		// count goes up only on weapons, matching the tile order of ItemInit; this holds only if
		// itemList has not changed since the last ItemInit.
		foreach(Item curItem in Constants.itemList){
			if(curItem.Type == (int)WildShotConstController._ItemType.ITEM_TYPE_WEAPON){
				// Both checks are cleared on every tile before the new state is marked.
				itemObjList[count].transform.FindChild("IconCheck").gameObject.SetActive(false);
				itemObjList[count].transform.FindChild("IconCheck2").gameObject.SetActive(false);
				
				// IconCheck marks the weapon just equipped.
				if(Constants.getItem(idx).Idx == curItem.Idx){
					itemObjList[count].transform.FindChild("IconCheck").gameObject.SetActive(true);
				}
				// IconCheck2 marks weapons held by characters of other types.
				foreach(Character curCharacter in Constants.characterList){
					if(((byte)Constants.selectedCharacterType != curCharacter.Type) && curItem.Idx == curCharacter.WeaponIdx){
						itemObjList[count].transform.FindChild("IconCheck2").gameObject.SetActive(true);
					}
				}
				count++;	
			}
		}
		// Refreshes the rank panel's stats from Constants after the weapon change.
		UIManager.rank.hp.text = "  : " + Constants.getHP();
		UIManager.rank.attack.text = "  : " + Constants.getAttackPower();
		UIManager.rank.attackSpeed.text = ": " + Constants.getDisplayAttackSpeed();
		UIManager.rank.magazine.text = "  : " + Constants.getMagazine();
		
		// Reads the CharacterExp column of the LevelUp table, indexed by the character's current
		// level; that level must be a valid index into the array.
		int[] CharacterExp = WildShotConstController.getConstList<ConstLevelUp>(WildShotConstController._ListType.LevelUp).Select (t => t.CharacterExp).ToArray ();
		float m_exp = Constants.selectedCharacter.Exp/CharacterExp[Constants.selectedCharacter.CharLevel];
		// The experience ratio is scaled to a whole percent by truncation.
		int m_iExp = (int)(m_exp*100);
		
		UIManager.rank.level.text = "Lvl. "+Constants.selectedCharacter.CharLevel + " ("+m_iExp+"%)";
		// Saves the character with its new weapon.
		UserLocalStorage.SaveCharacterInfo(Constants.selectedCharacter);
		
	}
	
	//판매버튼 터치 이벤트
	public void ItemSell(long idx){
		print ("111");
		// Returns early when this item is already the pending sale in SellIdx.
		if(idx == Constants.SellIdx){
			return;
			}
		// An item equipped by any character as weapon or pet cannot be sold; text entry 14062 is
		// shown in a message popup instead.
		foreach(Character curCharacter in Constants.characterList){
			if(curCharacter.WeaponIdx == idx || curCharacter.PetIdx == idx){
				print("3232");
				UIManager.PopUpMgr.MessagePopupObj.SetActive(true);
				UIManager.PopUpMgr.BlackOut2.gameObject.SetActive(true);
				UIManager.PopUpMgr.MessageLabel.text = string.Format(WildShotConstController.getText(14062));
				return;
			}
		}
		
		// Opens the sell popup with its dark backdrop.
		UIManager.PopUpMgr.SellPopUpObj.SetActive (true);
		print ("222");
		UIManager.PopUpMgr.BlackOut2.gameObject.SetActive(true);
		typeNum = (ushort)WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item, Constants.getItem(idx).ItemIdx).NameStringIdx;
		
		if(Constants.getItem(idx).ItemLevel>0){
			// The sell label gets the "+level" suffix only when the level is above 0.
			UIManager.PopUpMgr.SellLabel.text = string.Format(WildShotConstController.getText(typeNum)+"+"+Constants.getItem(idx).ItemLevel);
		}else{
			UIManager.PopUpMgr.SellLabel.text = string.Format(WildShotConstController.getText(typeNum));
		}
		
		UIManager.PopUpMgr.SellPriceLabel.text = WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item, Constants.getItem(idx).ItemIdx).Gold.ToString();
		// Stores the pending sale; iTemSellPlay reads SellIdx and SellItemGold when the user
		// confirms.
		Constants.SellIdx = idx;
		
		// The payout is the item's Gold value from the item table.
		Constants.SellItemGold = WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item, Constants.getItem(idx).ItemIdx).Gold;
	}
	
	//판매자 결정시 발동 함수(판매자 유/무 알림 후 ok 를 누를시 발동)
	public void iTemSellPlay(){
		// Sets bRefresh to true here; ItemStrong and ItemRemodel set it to false.
		bRefresh = true;
		// Sends the sold Idx to local storage before the in-memory lists change.
		UserLocalStorage.ShopSellItemOrPet (Constants.SellIdx);//판매 idx 보냄
		for(int i = 0; i < itemObjList.Count; i++){//아이템 오브젝트(실제 게임에 보여지는 Object를 검색 
			// Tiles are matched by name, the Idx text set in ItemInit.
			if(itemObjList[i].name == Constants.SellIdx.ToString()){//idx를 스트링으로 변경 후 아이템 objList와 동일하다면
				// Destroys the tile, removes the item from itemList and adds SellItemGold to the
				// user's gold.
				DestroyImmediate(itemObjList[i]); //아이템 리스트에서 제거 
				Constants.itemList.Remove(Constants.getItem(Constants.SellIdx));
				Constants.user.Gold = Constants.user.Gold + Constants.SellItemGold;
				UIManager.PopUpMgr.Gold.text = Constants.user.Gold.ToString ();
			}
		}
		// Rebuilds every tile from the updated itemList, then saves the user record.
		ItemInit ();
		UserLocalStorage.setUserInfo ();
	}
	
	public void ItemStrong(long idx){
		bRefresh = false;

		// Hides the right-side anchor found by name, so an object named "Anchor_right" must be
		// active in the scene at this point.
		GameObject.Find ("Anchor_right").SetActive (false);
		ObjStren_Remodel.SetActive(true);
		// str_reModel 0 selects strengthen mode; ItemRemodel sets it to 1.
		Constants.str_reModel=0;
		ObjStren.SetActive(true);
		UIManager.Progress.gameObject.SetActive(true);
		if(ObjRemodel != null){
		ObjRemodel.SetActive(false);
		}
		
		// InfoSetting hides the stars and fills the shared gauge and name before ItemStrongInit
		// switches the grade stars on.
		InfoSetting(idx);
		// StrItemIdx must be set before ItemStrongInit, which reads the main item from it.
		Constants.StrItemIdx=idx;
		Constants.TempItemIdx = Constants.getItem(idx).ItemIdx;
		
		UIManager.itemStr.ItemStrongInit();
	}
	
	public void ItemRemodel(long idx){
		
		// Same panel switch as ItemStrong, but in remodel mode with the progress bar hidden and
		// the strengthen panel turned off.
		GameObject.Find ("Anchor_right").SetActive (false);

		bRefresh = false;
		ObjStren_Remodel.SetActive(true);
		ObjRemodel.SetActive(true);
		Constants.str_reModel=1;
		UIManager.Progress.gameObject.SetActive(false);
		ObjRemodel.SetActive(true);
		print (ObjRemodel.activeSelf);
		if(ObjStren != null){
		ObjStren.SetActive(false);
		}
		// InfoSetting also stores StrItemIdx and TempItemIdx before the remodel panel's init runs.
		InfoSetting(idx);
		
		UIManager.itemRe.ItemRemodelInit();
	}
	
	void InfoSetting(long idx){
		
		// Fills the experience gauges, name and stars of the strengthen screen shared by both
		// modes.
		ConstItem itemInfo = WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item, Constants.getItem(idx).ItemIdx);
		UIManager.itemStr.MainItemIcon.spriteName = itemInfo.ImageString;
		ConstLevelUp levelUp = null;
		// Level 0 uses LevelUp row 1, and any higher level uses its own row; e.g. level 0 reads
		// row 1 and level 3 reads row 3.
		if(Constants.getItem(idx).ItemLevel < 1)
		{
			levelUp = WildShotConstController.info<ConstLevelUp>(WildShotConstController._ListType.LevelUp, Constants.getItem(idx).ItemLevel + 1);
		}
		else
		{
			levelUp = WildShotConstController.info<ConstLevelUp>(WildShotConstController._ListType.LevelUp, Constants.getItem(idx).ItemLevel);
		}
		
		float expGauge = 0.0f;
		int itemMaxEXP = 0;
		
		// The maximum experience comes from the column that matches the grade; a grade outside 1
		// to 6 leaves it at 0.
		switch (itemInfo.Grade)
		{
			case 1 :
				itemMaxEXP = levelUp.ItemExp1;
				break;
			case 2 :
				itemMaxEXP = levelUp.ItemExp2;
				break;
			case 3 :
				itemMaxEXP = levelUp.ItemExp3;
				break;
			case 4 :
				itemMaxEXP = levelUp.ItemExp4;
				break;
			case 5 :
				itemMaxEXP = levelUp.ItemExp5;
				break;
			case 6 :
				itemMaxEXP = levelUp.ItemExp6;
				break;
		}
			
		// Gauge is the item's experience divided by that maximum; e.g. 150 of 200 gives 0.75.
		expGauge = (Constants.getItem(idx).Exp / (float)itemMaxEXP);
		// Zero experience over a zero maximum gives NaN, which is shown as 0.
		if(float.IsNaN(expGauge))
		{
			expGauge = 0;
		}
		
		// The label shows the truncated percent before any wrap; e.g. 1.25 shows "125%".
		ExpLabel.text = (int)(expGauge * 100) + "%";
		ExpSprite.GetComponent<UISlider>().sliderValue = expGauge;
		UIManager.PopUpMgr.ExpGauge.sliderValue = expGauge;
		
		// A full or overfilled gauge wraps the local slider, so 1.25 shows 0.25 and exactly 1.0
		// shows 0.
		if(expGauge >= 1.0f)
		{
			ExpSprite.GetComponent<UISlider>().sliderValue = expGauge - 1.0f;
		}
		
		// The popup gauge wraps only above 1.0, so at exactly 1.0 it stays full while the local
		// slider shows 0.
		if(expGauge > 1.0f)
		{
			UIManager.PopUpMgr.ExpGauge.sliderValue = expGauge - 1.0f;
		}
		
		
		// The "+level" suffix is added only when the level is above 0.
		ushort nameStr = (ushort)itemInfo.NameStringIdx;
		// + 수치표기 
		if(Constants.getItem(idx).ItemLevel>0){
			UIManager.itemStr.MainItemName.text = string.Format(WildShotConstController.getText(nameStr))+"+"+Constants.getItem(idx).ItemLevel;
		}else{
			UIManager.itemStr.MainItemName.text = string.Format(WildShotConstController.getText(nameStr));
		}
		
		// All stars are hidden first, then the first Grade are shown, so stars left over from a
		// higher-grade item disappear.
		foreach (GameObject curObj in UIManager.itemStr.StartObjList)
		{
			curObj.SetActive(false);
		}
		
		for(int i = 0; i < itemInfo.Grade; ++i)
		{
			UIManager.itemStr.StartObjList[i].SetActive(true);
		}
		
		//temp save
		Constants.StrItemIdx = idx;
		// Stores the selection in Constants; the strengthen and remodel screens read StrItemIdx
		// and TempItemIdx.
		Constants.TempItemIdx = Constants.getItem(idx).ItemIdx;
	}
	
	void ChangeRoleSprite(){
		// ChangeRole.false_role values 1 to 4 each pick a portrait, a name sprite and the level
		// text; any other value leaves all three unchanged.
		if(ChangeRole.false_role==1){
			RoleSprite.spriteName="UI_zhuye_RW1";
			RoleLev.text="Lvl. "+Constants.selectedCharacter.CharLevel;
			RoleName.spriteName="UI_zhuye_laisi";
			print("1");
		}
		if(ChangeRole.false_role==2){
			RoleSprite.spriteName="UI_zhuye_RW2";
			RoleLev.text="Lvl. "+Constants.selectedCharacter.CharLevel;
			RoleName.spriteName="UI_zhuye_laien";
			print("1");
		}
		if(ChangeRole.false_role==3){
			RoleSprite.spriteName="UI_zhuye_RW3";
			RoleLev.text="Lvl. "+Constants.selectedCharacter.CharLevel;
			RoleName.spriteName="UI_zhuye_leina";
			print("1");
		}
		if(ChangeRole.false_role==4){
			RoleSprite.spriteName="UI_zhuye_RW4";
			RoleLev.text="Lvl. "+Constants.selectedCharacter.CharLevel;
			RoleName.spriteName="UI_zhuye_maike";
			print("1");
		}
	}
}
