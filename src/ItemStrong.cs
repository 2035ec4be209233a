/*
 * Builds the strengthen screen for one weapon: it resets the price label, rebuilds a grid of
 * material slots from every weapon in the inventory except the one whose Idx is
 * Constants.WeponIdx, and fills the main item's stats, icon, frame and grade stars. The main item
 * comes from Constants.StrItemIdx, so callers must set that index before calling ItemStrongInit.
 * Each call destroys the previous material clones, so the grid reflects the inventory at the
 * moment of the call. The method only turns stars on and relies on the caller to have hidden them
 * first.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemStrong : MonoBehaviour {
	
	public UISprite MainItemIcon;
	public UISprite MainItemFrame;
	public UILabel MainItemName;
	
	public UILabel Price;
	
	public UILabel MainOptionAtk;
	public UILabel MainOptionSpeed;
	public UILabel MainOptionSpecial;
	
	public GameObject RemodelOption;
	public GameObject StrongOption;
	
	/// <summary>
	/// Grade star objects; entries 0 to Grade-1 are switched on, so the list must hold at least as
	/// many entries as the highest grade.
	/// </summary>
	public List<GameObject> StartObjList = new List<GameObject>();
	public GameObject MainItemObj;
	/// <summary>
	/// Owns the material slot clones made from MainItemObj; each slot's name is the inventory Idx
	/// of the weapon it shows.
	/// </summary>
	public List<GameObject> materialList = new List<GameObject>();
	public GameObject PanelObj;
	
	public GameObject HoldObj;
	
	//아이템 강화 UI 초기화, ItemList 터치시 호출
	public void ItemStrongInit(){
		// Sets the help page and puts the strengthen cost back to 0 before any material is chosen.
		UIManager.help_type = UIManager.HELP_TYPE.HELP_STRONG;
		Constants.StorngPrice = 0;
		
		UIManager.itemStr.Price.text = Constants.StorngPrice.ToString ();
		//리스트 제어
		HoldObj.SetActive (false);
		StrongOption.SetActive (true);
		UIManager.itemStr.Price.text = Constants.StorngPrice.ToString();
		

		if (RemodelOption != null) {
			RemodelOption.SetActive (false);
		}
		//재료 오브젝트 초기화 
		for(int a = 0; a < materialList.Count; a++){
			// Destroying the old clones before Clear keeps a reopened screen from stacking a
			// second set of slots on top of the first.
			DestroyImmediate(materialList[a]);
		}
		materialList.Clear ();
		
		
		//카운트 초기화
		int iCount = 0;
		int iCount1 = 0;
		//인벤토리에 있는 아이템 리스트에 오브젝트 추가
		foreach(Item curItem in Constants.itemList){
			
			if(curItem.Type == (int)WildShotConstController._ItemType.ITEM_TYPE_WEAPON){
				
				// The weapon selected in the inventory (WeponIdx), the one being strengthened, is left
				// out, so it can never be offered as its own material.
				if(curItem.Idx != Constants.WeponIdx){
			
					// iCount counts only the slots actually added, so materialList[iCount] is
					// always the clone just created.
					materialList.Add((GameObject)Instantiate(MainItemObj));
					materialList[iCount].transform.parent = this.gameObject.transform;
					materialList[iCount].transform.localScale = Vector3.one;
					materialList[iCount].name = curItem.Idx.ToString();
					// Slots fill two per column, columns 90 apart and rows 100 apart downward;
					// e.g. iCount 5 falls in the 4..5 branch and lands at (180, -100).
					if(iCount < 2){
						materialList[iCount].transform.localPosition = new Vector3(0, iCount * -100, 0);
					}
					else if(iCount > 1 && iCount < 4){
						materialList[iCount].transform.localPosition = new Vector3(90, (iCount-2) * -100, 0);
					}
					else if(iCount > 3 && iCount < 6){
						materialList[iCount].transform.localPosition = new Vector3(180, (iCount-4) * -100, 0);
					}
					else if(iCount > 5 && iCount < 8){
						materialList[iCount].transform.localPosition = new Vector3(270, (iCount-6) * -100, 0);
					}
					else if(iCount > 7 && iCount < 10){
						materialList[iCount].transform.localPosition = new Vector3(360, (iCount-8) * -100, 0);
					}
					else if(iCount > 9 && iCount < 12){
						materialList[iCount].transform.localPosition = new Vector3(450, (iCount-10) * -100, 0);
					}
					else{
						// From slot 12 on, the same grid comes from integer division: iCount 13
						// gives x = 6 * 90 = 540 and y = (13 - 12) * -100 = -100.
						materialList[iCount].transform.localPosition = new Vector3(iCount/2*90, (iCount-iCount/2*2) * -100, 0);
					}
					
					ConstItem item = WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item, curItem.ItemIdx);
					ushort nameStr = (ushort)item.NameStringIdx;
				
					materialList[iCount].transform.FindChild("IconSprite").gameObject.GetComponent<UISprite> ().spriteName = item.ImageString;
					// A level above 0 adds "+level" to the name; e.g. level 3 shows the name
					// followed by "+3".
					if(Constants.getItem(curItem.Idx).ItemLevel>0){
						materialList[iCount].transform.FindChild("ItemName").gameObject.GetComponent<UILabel> ().text = string.Format (WildShotConstController.getText(nameStr))+"+"+Constants.getItem(curItem.Idx).ItemLevel;
					}else{
						materialList[iCount].transform.FindChild("ItemName").gameObject.GetComponent<UILabel> ().text = string.Format(WildShotConstController.getText(nameStr));
					}
					// Grade is 1-based, so grade 1 uses frameName[0]; a grade of 0 would index -1.
					materialList[iCount].transform.FindChild("Sprite (bx_inventory_03)").gameObject.GetComponent<UISprite> ().spriteName = UIManager.frameName[item.Grade-1];
					materialList[iCount].SetActive (true);
					
					// The Hold marker turns on when any character has this weapon equipped.
					foreach(Character curCharacter in Constants.characterList){
						if(curCharacter.WeaponIdx == curItem.Idx){
							materialList[iCount].transform.FindChild("Hold").gameObject.SetActive(true);
						}
					}
					
					iCount++;
				}
			}
		}
		//메인 아이템 설정 
		ConstItem mainItem = WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item, Constants.getItem(Constants.StrItemIdx).ItemIdx);
		// The level-up row is ItemLevel + 1, so the shown attack is the value after the next
		// strengthen; the row must exist for that level.
		ConstLevelUp levelUp = WildShotConstController.info<ConstLevelUp>(WildShotConstController._ListType.LevelUp, Constants.getItem(Constants.StrItemIdx).ItemLevel+1);
		
		// Attack is Value1 scaled by ItemPowerUp per thousand, then truncated; e.g. Value1 200 and
		// ItemPowerUp 150 give 200 * 1.15 = 230.
		MainOptionAtk.text = string.Format(WildShotConstController.getText(14027), (int)((mainItem.Value1)*(1.0f+(levelUp.ItemPowerUp*1.0f/1000.0f))));
		MainOptionSpeed.text = string.Format(WildShotConstController.getText(15008), (1000 - mainItem.Value2 + 1000)/1000);
		MainOptionSpecial.text = string.Format(WildShotConstController.getText(14036), mainItem.Value3);
		
		MainItemIcon.spriteName = mainItem.ImageString;
		MainItemFrame.spriteName = UIManager.frameName[mainItem.Grade-1];
		
		// Stars are only switched on here; InfoSetting in ShopItemBtnMansger hides all of them
		// first.
		for(int i = 0; i<mainItem.Grade; i++){
			StartObjList[i].SetActive(true);
		}
	}
	
}
