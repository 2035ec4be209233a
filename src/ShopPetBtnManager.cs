/*
 * Builds and maintains the pet inventory row. PetInit destroys the old slots and creates one per
 * pet item, named by its Idx so the pet info, sell and equip code can find it. Each slot gets its
 * grade stars, a selected frame and markers showing which character wears the pet. EquipPet and
 * petSellPlay change the shared state, save it to local storage and then rebuild the row with
 * PetInit.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShopPetBtnManager : MonoBehaviour
{
	public GameObject PetObj;
	public GameObject PanelObj;
	
	public List<GameObject> petObjList = new List<GameObject>();
	
	bool bRefresh = false;
	
	void Start () 
	{
	}
	
	/// <summary>
	/// Rebuilds the row from scratch, so any state set on the old slots is lost.
	/// </summary>
	public void PetInit()
	{
		UIManager.help_type = UIManager.HELP_TYPE.HELP_PET;
		
		foreach( GameObject iem in petObjList )
		{
			Object.DestroyImmediate( iem );
		}
		
		petObjList.Clear();
		
		// Counts pets only, so petObjList[index] is always the slot just added for this pet.
		int index = 0 ;
	
		foreach( Item item in Constants.itemList )
		{
			if( item.Type == (int)WildShotConstController._ItemType.ITEM_TYPE_PET )
			{
				petObjList.Add( (GameObject)Object.Instantiate( PetObj ) );
				petObjList[index].transform.parent = this.gameObject.transform;
				petObjList[index].transform.localScale = Vector3.one;
				
				// Slots are laid out 185 units apart from the parent; for example, the third pet
				// sits at x = 370.
				petObjList[index].transform.localPosition = new Vector3( index * 185.0f, 0, -20.0f );
				
				petObjList[index].transform.FindChild("IconSprite").gameObject.GetComponent<UISprite>().spriteName = WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item, item.ItemIdx).ImageString;
				// Slot names are the item Idx as text, which ShopPetInfo and petSellPlay use to
				// match.
				petObjList[index].name = item.Idx.ToString();
				
				petObjList[index].SetActive(true);

				ushort itemNameStr = (ushort)WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item, item.ItemIdx).NameStringIdx;
				petObjList[index].transform.FindChild("PetName").gameObject.GetComponent<UILabel>().text = string.Format( WildShotConstController.getText( itemNameStr ) );
				petObjList[index].transform.FindChild("PetOption").gameObject.GetComponent<UILabel>().text = string.Format(WildShotConstController.getText((ushort)WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item, item.ItemIdx).DescStringIdx));
				
				//전부홀휜다
				for( int i = 0 ; i < 6 ; i++ )	{	petObjList[index].transform.FindChild("Star" + (i+1).ToString() ).gameObject.SetActive(false);	}
				//요 개수에 맞게 켜진다.
				for( int i = 0 ; i < WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item, item.ItemIdx).Grade ; i++ )	{	petObjList[index].transform.FindChild("Star" + (i+1).ToString()).gameObject.SetActive(true);	}

				// The frame is shown for the selected character's pet only when a pet is set.
				// Otherwise the frame and check mark are hidden.
				if( Constants.pet != null )
				{
					if( Constants.selectedCharacter.PetIdx == item.Idx )
					{
						petObjList[index].transform.FindChild("Sprite (bx_inventory_03_1)").gameObject.SetActive(true);
					}
					else if( petObjList[index].transform.FindChild("IconCheck").gameObject != null )
					{
						petObjList[index].transform.FindChild("IconCheck").gameObject.SetActive(false);
						petObjList[index].transform.FindChild("Sprite (bx_inventory_03_1)").gameObject.SetActive(false);
					}
				}
				else
				{
					petObjList[index].transform.FindChild("IconCheck").gameObject.SetActive(false);
					petObjList[index].transform.FindChild("Sprite (bx_inventory_03_1)").gameObject.SetActive(false);
				}

				foreach( Character charitem in Constants.characterList )
				{
				    // Each character wearing this pet gets a check mark plus a portrait chosen by
				    // type. For other types IconCheck2 stays hidden.
				    if( item.Idx == charitem.PetIdx)
					{
						petObjList[index].transform.FindChild("IconCheck2").gameObject.SetActive(false);
							
						if(charitem.Type == (int)WildShotConstController._CharacterType.CHARACTER_TYPE_ROSY)
						{
							petObjList[index].transform.FindChild("IconCheck").gameObject.SetActive(true);
							petObjList[index].transform.FindChild("IconCheck2").gameObject.SetActive(true);
							petObjList[index].transform.FindChild("IconCheck2").GetComponent<UISprite>().spriteName = "bg_touxiang2";
						}
						else if(charitem.Type == (int)WildShotConstController._CharacterType.CHARACTER_TYPE_RYN)
						{
							petObjList[index].transform.FindChild("IconCheck").gameObject.SetActive(true);
							petObjList[index].transform.FindChild("IconCheck2").gameObject.SetActive(true);
							petObjList[index].transform.FindChild("IconCheck2").GetComponent<UISprite>().spriteName = "bg_touxiang1";
						}
						else if(charitem.Type == (int)WildShotConstController._CharacterType.CHARACTER_TYPE_RINA)
						{
							petObjList[index].transform.FindChild("IconCheck").gameObject.SetActive(true);
							petObjList[index].transform.FindChild("IconCheck2").gameObject.SetActive(true);
							petObjList[index].transform.FindChild("IconCheck2").GetComponent<UISprite>().spriteName = "bg_touxiang3";
						}
						else if(charitem.Type == (int)WildShotConstController._CharacterType.CHARACTER_TYPE_MAX)
						{
							petObjList[index].transform.FindChild("IconCheck").gameObject.SetActive(true);
							petObjList[index].transform.FindChild("IconCheck2").gameObject.SetActive(true);
							petObjList[index].transform.FindChild("IconCheck2").GetComponent<UISprite>().spriteName = "bg_touxiang4";
						}
	
					}
				}
				
				index++;
			}
		}
	}
	
	/// <summary>
	/// An idx of 0 means no pet is selected, since ShopPetInfo resets PetIdx to 0 before looking
	/// for a match.
	/// </summary>
	public void EquipPet( long idx )
	{	
		if( idx == 0 ) { return; }
		
		//장착전처리
		foreach( Character charitem in Constants.characterList )
		{
			if( charitem.PetIdx == idx ) 
            {
                Debug.Log("不能选择已经装备了的宠物00");
                return;
            }
		}
 
		Debug.Log("장착성공");
		
		Constants.changePet( idx );

		bRefresh = true;
		
		// User info and the selected character are saved before the row is rebuilt, so the new
		// equipped marker reflects saved state.
		UserLocalStorage.setUserInfo();		
		UserLocalStorage.SaveCharacterInfo( Constants.selectedCharacter );
		
		PetInit();
	}
	
	/// <summary>
	/// Sells the pet in Constants.SellIdx. Gold goes up by SellItemGold only when a slot with that
	/// name exists.
	/// </summary>
	public void petSellPlay()
	{
        UIManager.PopUpMgr.SellPopUpObj.SetActive(true);
        UIManager.PopUpMgr.BlackOut2.gameObject.SetActive(true);

		bRefresh = true;
		
		UserLocalStorage.ShopSellItemOrPet( Constants.SellIdx );
		
		for( int i = 0; i < petObjList.Count; i++ )
		{
			if( petObjList[i].name == Constants.SellIdx.ToString() )
			{
				// The destroyed reference stays in petObjList until the PetInit call below clears
				// and rebuilds the list.
				Object.DestroyImmediate( petObjList[i] );	
			
				Constants.itemList.Remove( Constants.getItem( Constants.SellIdx ) );
			
				Constants.user.Gold = Constants.user.Gold + Constants.SellItemGold;
				UIManager.PopUpMgr.Gold.text = Constants.user.Gold.ToString();
			}
		}

		UserLocalStorage.setUserInfo();
		
		PetInit();
	}
}
