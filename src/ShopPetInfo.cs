/*
 * Handles a tap on a pet slot. It highlights only that slot in shopPetMgr.petObjList and sets
 * Constants.PetIdx to the matching pet's Idx, which the equip and sell buttons read.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShopPetInfo : MonoBehaviour
{
	public UILabel PetName;
	public UILabel PetOption;
	
	public UISprite SelectFrame;
	public UISprite MainIcon;
	
	public UILabel InUse;
	
	public List<GameObject> StarList = new List<GameObject>();
	
	
	void Start () {
		UIEventListener.Get( this.gameObject ).onClick += BtnEvent_PetInfo;
	}

	public void BtnEvent_PetInfo( GameObject obj )
	{
        SoundController.playSound(SoundController._SoundType.System_Click_1);

        // Cleared first, so if no pet matches, PetIdx stays 0 and EquipPet ignores it.
        Constants.PetIdx = 0;
		
		for( int i = 0; i < UIManager.shopPetMgr.petObjList.Count; i++ )
		{
			if( UIManager.shopPetMgr.petObjList[i].name == obj.name )
			{
                UIManager.shopPetMgr.petObjList[i].transform.FindChild("Sprite (bx_inventory_03_1)").gameObject.SetActive(true);
			}
			else
			{
				UIManager.shopPetMgr.petObjList[i].transform.FindChild("Sprite (bx_inventory_03_1)").gameObject.SetActive(false);
			}
		}
		
		foreach( Item item in Constants.itemList )
		{
			// Matches on this slot's own name and requires pet type, so an item with the same Idx
			// of another type isn't picked.
			if( item.Idx.ToString() == this.gameObject.name && item.Type == (int)WildShotConstController._ItemType.ITEM_TYPE_PET )
			{
				Constants.PetIdx = item.Idx;	
			}
		}
	}
}
