/*
 * Runs shop draws for weapons, pets, special items and treasure. Pluck plays a click. For the four
 * paid types it checks a fixed ruby or gold threshold and shows a shortfall popup if that check
 * fails. Otherwise it passes the type to one of four Pluck methods, each of which records the
 * purchase through UserLocalStorage.ShopBuyItem and then starts the PluckEffect coroutine.
 * PluckEffect spends a coupon or charges the shop table price, shows the drawn item or a random
 * gem in the shared popup, and saves the user. The item shown is read from
 * ClientController.buyItem and is not computed here.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class ShopItemPluckBtnManager : MonoBehaviour {
	/// <summary>
	/// Type codes for coupon, special and treasure draws. Pluck and PluckEffect compare them
	/// alongside the _ITEM_STATES values cast to short.
	/// </summary>
	public const short TYPE_COUPON_HIGH_ITEM = 17;
	public const short TYPE_COUPON_NOMAL_ITEM = 18;
	public const short TYPE_COUPON_HIGH_PET = 19;
	public const short TYPE_COUPON_NOMAL_PET = 20;
	public const short TYPE_SPECIAL_ITEM_1 = 21;
	public const short TYPE_SPECIAL_ITEM_2 = 22;
	public const short TYPE_SPECIAL_ITEM_3 = 23;
	public const short TYPE_SPECIAL_ITEM_4 = 24;
	public const short TYPE_SPECIAL_ITEM_5 = 25;
	public const short TYPE_SPECIAL_ITEM_6 = 26;
	public const short TYPE_TREASURE = 1001;

	public UISprite StarIcon = null;
	public bool bAuto = false;
	public bool bAuto2 = false;
	private string[] WeponIconNames
	            = new string[] {"ico_01_01", "ico_01_04", "ico_01_05", "ico_02_01", "ico_02_04", "ico_02_05",
										"ico_03_01", "ico_03_04", "ico_03_05", "ico_04_01", "ico_04_02", "ico_04_05" };
	private string[] PetIconNames
	 =
	 new string[] {
			"ico_pet_01", "ico_pet_02", "ico_pet_03", "ico_pet_06", "ico_pet_07", "ico_pet_09",
			"ico_pet_011", "ico_pet_13", "ico_pet_15", "ico_pet_16", "ico_pet_17", "ico_pet_18"
	};
	private string[] StarIconNames = new string[] {"ico_star_001", "ico_star_002", "ico_star_003", "ico_star_004", "ico_star_005", "ico_star_006" };
	
	/// <summary>
	/// Opens the draw popup over the blackout before doing anything else. A type that matches no
	/// branch only opens the popup and saves.
	/// </summary>
	public IEnumerator PluckEffect(short type)
	{
		UIManager.PopUpMgr.PluckPopupObj.SetActive(true);
		UIManager.PopUpMgr.BlackOut.gameObject.SetActive(true);
		if(type == (short)WildShotConstController._ITEM_STATES._ITEM_HIGH_WEAPON ||
		   type == (short)WildShotConstController._ITEM_STATES._ITEM_NOMAL_WEAPON ||
		   type == TYPE_COUPON_HIGH_ITEM ||
		   type == TYPE_COUPON_NOMAL_ITEM)
		{
			// Only the weapon branch waits 0.05 seconds before charging and filling the popup. The
			// pet branch does both in the same frame.
			yield return new WaitForSeconds((float)0.05);
			
			if (type == (short)WildShotConstController._ITEM_STATES._ITEM_HIGH_WEAPON ||
				type == TYPE_COUPON_HIGH_ITEM)
			{
				// A held expert coupon is spent first, even when Pluck was called with the paid
				// high weapon type. Ruby is charged only when no coupon is left.
				if(Constants.user.ItemExpertCoupon >0)
				{
				   	Constants.user.ItemExpertCoupon -= 1;
				}
				else
				{
					// Price from the shop table row for this type is cast to int and subtracted.
					// For example, Ruby 5 with Price 3 leaves 2, and the popup's ruby label is
					// refreshed to match.
					Constants.user.Ruby = Constants.user.Ruby - (int)
	                WildShotConstController.info<ConstShop>(WildShotConstController._ListType.Shop, type).Price;
					UIManager.PopUpMgr.Ruby.text = Constants.user.Ruby.ToString ();
				}
				SetPluckItem();
			}
			else
			{
					// Normal weapon draws spend a basic item coupon if one is held, otherwise they
					// take the shop price from Gold and refresh the gold label.
					if(Constants.user.ItemBasicCoupon >0)
				{
					Constants.user.ItemBasicCoupon--;
				}
				else
				{
					Constants.user.Gold = Constants.user.Gold - (int)
	                WildShotConstController.info<ConstShop>(WildShotConstController._ListType.Shop, type).Price;
					UIManager.PopUpMgr.Gold.text = Constants.user.Gold.ToString ();
				}
				 
				SetPluckItem();
			}
		}
		else if(type == (short)WildShotConstController._ITEM_STATES._ITEM_HIGH_PET ||
		        type == (short)WildShotConstController._ITEM_STATES._ITEM_NOMAL_PET||
			    type == TYPE_COUPON_HIGH_PET ||
			    type == TYPE_COUPON_NOMAL_PET)
		{
			// Pet draws follow the weapon rules with the pet coupons: high pet spends an expert
			// coupon or Ruby, and normal pet spends a basic coupon or Gold.
			if (type == (short)WildShotConstController._ITEM_STATES._ITEM_HIGH_PET ||
			    type == TYPE_COUPON_HIGH_PET)
			{
				if(Constants.user.PetExpertCoupon >0)
				{
					Constants.user.PetExpertCoupon -= 1;
					
				}
				else
				{
				Constants.user.Ruby = Constants.user.Ruby - (int)
					WildShotConstController.info<ConstShop>(WildShotConstController._ListType.Shop, type).Price;
				UIManager.PopUpMgr.Ruby.text = Constants.user.Ruby.ToString ();
				}
				SetPluckItem();
				}
			else
			{
				if(Constants.user.PetBasicCoupon >0)
				{
					Constants.user.PetBasicCoupon--;
					
				}
				else
				{
				Constants.user.Gold = Constants.user.Gold - (int)
					WildShotConstController.info<ConstShop>(WildShotConstController._ListType.Shop, type).Price;
				UIManager.PopUpMgr.Gold.text = Constants.user.Gold.ToString ();
				}
				SetPluckItem();
			}
		}
		else if(type == TYPE_SPECIAL_ITEM_1 ||
		        type == TYPE_SPECIAL_ITEM_2 ||
		        type == TYPE_SPECIAL_ITEM_3 ||
		        type == TYPE_SPECIAL_ITEM_4 ||
		        type == TYPE_SPECIAL_ITEM_5 ||
		        type == TYPE_SPECIAL_ITEM_6)
		{
			// Special draws spend an expert item coupon when one is held. Otherwise nothing is
			// charged in this method.
			if (Constants.user.ItemExpertCoupon > 0) 
			{
				Constants.user.ItemExpertCoupon -= 1;
			}
			
			SetPluckItem();
		}
		else if(type == TYPE_TREASURE)
		{
			// Range with int bounds excludes the maximum, so gem is 0 to 3 and each gem has a one
			// in four chance.
			int gem =  UnityEngine.Random.Range(0, 4);
			// Each gem value sets an icon sprite and a label and adds one to a StageMedal counter.
			// Values 0 to 2 raise StageMedal2 to StageMedal4, while 3 raises StageMedal1.
			if(gem == 0)
			{
				UIManager.PopUpMgr.PluckPopUpIcon.GetComponent<UISprite>().spriteName = "bg_xz1";
				UIManager.PopUpMgr.PluckLabel.text = "绿宝石";
				Constants.user.StageMedal2 ++;
			}
			else if(gem == 1)
			{
				UIManager.PopUpMgr.PluckPopUpIcon.GetComponent<UISprite>().spriteName = "bg_xz2";
				UIManager.PopUpMgr.PluckLabel.text = "黄宝石";
				Constants.user.StageMedal3 ++;
			}
			else if(gem == 2)
			{
				UIManager.PopUpMgr.PluckPopUpIcon.GetComponent<UISprite>().spriteName = "bg_xz3";
				UIManager.PopUpMgr.PluckLabel.text = "蓝宝石";
				Constants.user.StageMedal4 ++;
			}
			else if(gem == 3)
			{
				UIManager.PopUpMgr.PluckPopUpIcon.GetComponent<UISprite>().spriteName = "bg_xz4";
				UIManager.PopUpMgr.PluckLabel.text = "红宝石";
				Constants.user.StageMedal1 ++;
			}
			
			UserLocalStorage.setUserInfo();
		}
		
		// Runs for every type, so the coupon and currency changes made above are written to local
		// storage.
		UserLocalStorage.setUserInfo();
	}
	
	/// <summary>
	/// Looks up the item table row for ClientController.buyItem.ItemIdx, then enables the popup
	/// label and icon. It shows the text for the row's name-string index and uses ImageString as
	/// the sprite.
	/// </summary>
	void SetPluckItem()
	{
			ConstItem shopitem =
					WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item,
					ClientController.buyItem.ItemIdx);
			// getText takes a ushort index, so the row's NameStringIdx is narrowed here.
			ushort strIdx = (ushort)shopitem.NameStringIdx;
			UIManager.PopUpMgr.PluckLabel.enabled = true;
			UIManager.PopUpMgr.PluckPopUpIcon.GetComponent<UISprite>().enabled = true;
			UIManager.PopUpMgr.PluckLabel.text = 
				string.Format(WildShotConstController.getText(strIdx));

			UIManager.PopUpMgr.PluckPopUpIcon.GetComponent<UISprite>().spriteName =shopitem.ImageString; 
						
	}

	/// <summary>
	/// Only the four paid types are checked against a balance. Coupon, special and treasure types
	/// go straight to a Pluck method, and any other type only plays the click sound.
	/// </summary>
	public void Pluck(short type)
	{
		SoundController.playSound(SoundController._SoundType.System_Click_1);
		switch(type)
		{
		case (short)
			WildShotConstController._ITEM_STATES._ITEM_HIGH_WEAPON :
			if(Constants.user.Ruby >= 3) HighItemPluck(type);
			else
			{
				// Fills the shortfall popup: LessType records which currency was short, and the
				// label, icon and title sprite are set for ruby. MakePixelPerfect then resizes the
				// icon to its new sprite.
				Constants.LessType = Constants._LESS_STATES._LESS_RUBY;
				UIManager.PopUpMgr.BlackOut.gameObject.SetActive(true);
				UIManager.PopUpMgr.LessPopUpObj.SetActive(true);
				UIManager.PopUpMgr.LessLabel.text = string.Format (WildShotConstController.getText((ushort)WildShotConstController._CONST_STRING._CS_LESS_RUBY)) ;
				UIManager.PopUpMgr.LessIcon.spriteName = "ico_big ruby";
				UIManager.PopUpMgr.LessSprite.spriteName = "font_22";
				NGUITools.MakePixelPerfect(UIManager.PopUpMgr.LessIcon.transform);
			}
			break ;	
		
		case (short)WildShotConstController._ITEM_STATES._ITEM_NOMAL_WEAPON:
			// Normal weapon draws need at least 1200 Gold, otherwise the gold shortfall popup is
			// shown.
			if(Constants.user.Gold >= 1200) NomalItemPluck(type);
			else
			{
				Constants.LessType = Constants._LESS_STATES._LESS_GOLD;
				UIManager.PopUpMgr.BlackOut.gameObject.SetActive(true);
				UIManager.PopUpMgr.LessPopUpObj.SetActive(true);
				UIManager.PopUpMgr.LessLabel.text = string.Format (WildShotConstController.getText((ushort)WildShotConstController._CONST_STRING._CS_GOLD_ERROR)) ;
				UIManager.PopUpMgr.LessIcon.spriteName = "ico_big gold";
				UIManager.PopUpMgr.LessSprite.spriteName = "font_23";
				NGUITools.MakePixelPerfect(UIManager.PopUpMgr.LessIcon.transform);
			}
			
			break ;
		case (short)WildShotConstController._ITEM_STATES._ITEM_HIGH_PET:
			// High pet draws need at least 2 Ruby, and normal pet draws need at least 800 Gold.
			if(Constants.user.Ruby >=  2) HighPetPluck(type);
			else
			{
				Constants.LessType = Constants._LESS_STATES._LESS_RUBY;
				UIManager.PopUpMgr.BlackOut.gameObject.SetActive(true);
				UIManager.PopUpMgr.LessPopUpObj.SetActive(true);
				UIManager.PopUpMgr.LessLabel.text = string.Format (WildShotConstController.getText((ushort)WildShotConstController._CONST_STRING._CS_LESS_RUBY)) ;
				UIManager.PopUpMgr.LessIcon.spriteName = "ico_big ruby";
				UIManager.PopUpMgr.LessSprite.spriteName = "font_22";
				NGUITools.MakePixelPerfect(UIManager.PopUpMgr.LessIcon.transform);
			}
			break ;
			
		case (short)WildShotConstController._ITEM_STATES._ITEM_NOMAL_PET:
			if(Constants.user.Gold >= 800) NomalPetPluck(type);
			else
			{
				Constants.LessType = Constants._LESS_STATES._LESS_GOLD;
				UIManager.PopUpMgr.BlackOut.gameObject.SetActive(true);
				UIManager.PopUpMgr.LessPopUpObj.SetActive(true);
				UIManager.PopUpMgr.LessLabel.text = string.Format (WildShotConstController.getText((ushort)WildShotConstController._CONST_STRING._CS_GOLD_ERROR)) ;
				UIManager.PopUpMgr.LessIcon.spriteName = "ico_big gold";
				UIManager.PopUpMgr.LessSprite.spriteName = "font_23";
				NGUITools.MakePixelPerfect(UIManager.PopUpMgr.LessIcon.transform);
			}
			break ;
			
		// Coupon types skip the balance check. PluckEffect still falls back to charging currency
		// if no coupon is held by then.
		case TYPE_COUPON_HIGH_ITEM:
			HighItemPluck(type);
			break;
			
		case TYPE_COUPON_NOMAL_ITEM :
			NomalItemPluck(type);
			break;
		
		case TYPE_COUPON_HIGH_PET :
			HighPetPluck(type);
			break;
		case TYPE_COUPON_NOMAL_PET :
			NomalPetPluck(type);
			break;
		// Treasure goes through ShopBuyItem like
		// the other draws.
		case TYPE_SPECIAL_ITEM_1:
		case TYPE_SPECIAL_ITEM_2:
		case TYPE_SPECIAL_ITEM_3:
		case TYPE_SPECIAL_ITEM_4:
		case TYPE_SPECIAL_ITEM_5:
		case TYPE_SPECIAL_ITEM_6:
		case TYPE_TREASURE:
			NomalItemPluck(type);
			break;
		}
	}
	
	/// <summary>
	/// All four Pluck methods share one body: ShopBuyItem(type, 0) runs before the coroutine
	/// starts, so the purchase is recorded before PluckEffect charges or shows anything.
	/// </summary>
	public void HighItemPluck(short type)
	{
		UserLocalStorage.ShopBuyItem(type,0);
		StartCoroutine(PluckEffect(type));
	}

	public void NomalItemPluck(short type)
	{
		UserLocalStorage.ShopBuyItem(type,0);
		StartCoroutine(PluckEffect(type));
	}
	
	public void HighPetPluck(short type)
	{
		UserLocalStorage.ShopBuyItem(type,0);
		StartCoroutine(PluckEffect(type));
	}
	
	public void NomalPetPluck(short type)
	{
		UserLocalStorage.ShopBuyItem(type,0);
		StartCoroutine(PluckEffect(type));
	}

}
