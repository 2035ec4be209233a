/*
 * Each button pays for or refunds one pre-stage item. Start redraws it as unselected after 0.1 s.
 * OnClick looks up the price in the Shop table, refuses a purchase the user can't afford, updates
 * the Constants flags and static price fields, then moves the price into or out of
 * Constants.user.Gold. Update animates the floating pay_Label. The price fields are static, so all
 * buttons share them, which is how one skip button refunds another.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Pre-stage shop toggle for one buff or stage skip, with a floating price label; gold is charged
/// on a select and given back on a deselect.
/// </summary>
public class ItemButton : MonoBehaviour
{
	/// <summary>
	/// Shop table id: 37, 38 and 40 to 44 are on/off buffs, 39 is stackable stamina, and 48 to 50
	/// are the exclusive stage skips.
	/// </summary>
	public int myItemNum;
	public UILabel Item_Intro;
	public UILabel itemCountLabel;
	public UILabel pay_Label;
	/// <summary>
	/// Selection state for the on/off buffs; stamina and skips keep their state in Constants.
	/// </summary>
	bool bCheck;
	/// <summary>
	/// True when the last click charged gold and false when it refunded; Update also reads it to
	/// pick the label's drift and tint.
	/// </summary>
	bool payCheck;
	float alpha;
	float vPosy;
	private double itemPrice;

	/// <summary>
	/// Price currently paid for each chosen item, reset to 0 when it is deselected.
	/// </summary>
	public static double burnningTimeBuffPrice = 0;
	public static double HpBuffPrice;

	public static double StaminaBuffPrice;
	/// <summary>
	/// Stamina stacks bought through this button, used to size the refund and the Item_Pay label.
	/// </summary>
	public int StaminaCount;
	public static double DropBuffPrice;
	public static double SkillTimeBuffPrice;
	public static double GoldBuffPrice;
	public static double ScoreBuffPrice;
	public static double AttackBuffPrice;

	public static double NextLev1Price;
	public static double NextLev2Price;
	public static double NextLev3Price;
	public GameObject SkipObj1;
	public GameObject SkipObj2;
	public GameObject SkipObj3;


	private static double tempprice;
	void Start () {
		StartCoroutine (setItemValue ());
	}
	IEnumerator setItemValue()
	{
		// itemPrice is still 0 here, so the Item_Pay label starts as +0 until the first click.
		yield return new WaitForSeconds (0.1f);
		selectItem (gameObject, false);
	}
	void OnClick () 
	{		
		SoundController.playSound (SoundController._SoundType.System_Click_1);		
		pay_Label.gameObject.SetActive (true);
		alpha = 1;
		vPosy = 50;
		pay_Label.color = new Color (1, 1, 1, alpha);
		itemPrice = 0;
		// The price is read fresh on every click from the Shop table entry for myItemNum.
		itemPrice = WildShotConstController.info <ConstShop>(WildShotConstController._ListType.Shop,myItemNum).Price;
		Constants.TotalBuffPrice = 0;

		// The price is truncated to int for both the check and the charge. Only a select is held
		// back; a deselect (the sixth stamina click, a ticked skip or buff) gives gold back.
		bool deselect = myItemNum == 39 ? Constants.StaminaBuff >= 5
			: myItemNum == 48 ? Constants.bSkipCheck1
			: myItemNum == 49 ? Constants.bSkipCheck2
			: myItemNum == 50 ? Constants.bSkipCheck3
			: bCheck;
		if(Constants.user.Gold < (int)itemPrice && !deselect){ 
			Constants.LessType = Constants._LESS_STATES._LESS_GOLD;
			UIManager.PopUpMgr.ShortotherObj.SetActive(true);
			ShortPopupMar.BuyShortype=1;
			return;
		}
		// Stamina (39) stacks up to 5; a sixth click resets the count to 0, deselects it and gives
		// back the price of every stack.
		if(myItemNum == 39)
		{
				
			// Example with a price of 100: clicks one to five charge 100 each and show x1 to x5.
			// The sixth raises StaminaBuff to 6, so itemPrice becomes 100 * 5 = 500, and that
			// amount is refunded.
			Constants.StaminaBuff ++;
			if (Constants.StaminaBuff > 5) {
				// selectItem runs before StaminaCount is cleared, so the label shows the full
				// refund.
				selectItem(gameObject,false);
				itemPrice *= StaminaCount;
				Constants.StaminaBuff = 0;
				itemCountLabel.text = "x" + Constants.StaminaBuff;
				StaminaCount = 0;
				StaminaBuffPrice = 0;
				payCheck = false;
			}else{
			StaminaCount++;			
			selectItem(gameObject, true);
			payCheck = true;

			itemCountLabel.text = "x" + Constants.StaminaBuff;
			Item_Intro.text = string.Format (WildShotConstController.getText (10139));
			}
			// Runs for both branches; after a reset StaminaBuff is 0, so this price drops to 0.
			StaminaBuffPrice = itemPrice * Constants.StaminaBuff;
		
		}else{
			// Buffs flip bCheck, and that same flag decides below whether gold is charged or
			// refunded.
			bCheck = !bCheck;
			payCheck = bCheck;
			switch (myItemNum) {
			case 37:			
				// Each buff case stores its price, clears it on deselect, and sets its Constants
				// flag to 1 or 0.
				burnningTimeBuffPrice = itemPrice;
				
				if(!bCheck){
					Constants.burnningTimeBuff = 0;
					burnningTimeBuffPrice = 0;
					selectItem(gameObject, bCheck);
				}else{
					Constants.burnningTimeBuff = 1;
					selectItem(gameObject, bCheck);
				}
				Item_Intro.text = string.Format (WildShotConstController.getText (10137));
				break;
			case 38:
				HpBuffPrice = itemPrice;
				
				if(!bCheck){
					Constants.HpBuff = 0;
					HpBuffPrice =  0;
					selectItem(gameObject, bCheck);
				}else{
					Constants.HpBuff = 1;
					selectItem(gameObject, bCheck);
				}
				Item_Intro.text = string.Format (WildShotConstController.getText (10138));
				break;
			case 40:
				DropBuffPrice = itemPrice;
				if(!bCheck){
					Constants.DropBuff = 0;
					DropBuffPrice =  0;
					selectItem(gameObject, bCheck);
				}else{
					Constants.DropBuff = 1;
					selectItem(gameObject, bCheck);
				}
				Item_Intro.text = string.Format (WildShotConstController.getText (10140));
				break;
			case 41:
				SkillTimeBuffPrice = itemPrice;
				if(!bCheck){
					Constants.SkillTimeBuff = 0;
					SkillTimeBuffPrice =  0;
					selectItem(gameObject, bCheck);
				}else{
					Constants.SkillTimeBuff = 1;
					selectItem(gameObject, bCheck);
				}
				Item_Intro.text = string.Format (WildShotConstController.getText (10141));
				break;
			case 42:
				ScoreBuffPrice = itemPrice;				
				if(!bCheck){
					Constants.ScoreBuff = 0;
					ScoreBuffPrice =  0;
					selectItem(gameObject, bCheck);
				}else{
					Constants.ScoreBuff = 1;
					selectItem(gameObject, bCheck);
				}
				Item_Intro.text = string.Format (WildShotConstController.getText (10142));
				break;
			case 43:
				GoldBuffPrice = itemPrice;
				if(!bCheck){
					Constants.GoldBuff = 0;
					GoldBuffPrice =  0;
					selectItem(gameObject, bCheck);
				}else{
					Constants.GoldBuff = 1;
					selectItem(gameObject, bCheck);
				}
				Item_Intro.text = string.Format (WildShotConstController.getText (10143));
				break;
			case 44:
				AttackBuffPrice = itemPrice;
				if(!bCheck){
					Constants.AttackBuff = 0;
					AttackBuffPrice =  0;
					selectItem(gameObject, bCheck);
				}else{
					Constants.AttackBuff = 1;
					selectItem(gameObject, bCheck);
				}
				Item_Intro.text = string.Format (WildShotConstController.getText (10144));
				break;
			// Skip items 48 to 50 are mutually exclusive and set gameLevel to 2, 3 or 4; clicking
			// the selected one again returns to level 1 and clears all three. Choosing another gives
			// back the price of the one it unticks.
			case 48:			//스테이지 건너뛰기
				NextLev1Price = itemPrice;
				if(Constants.bSkipCheck1){
					// The other two skip flags are already false, as only one can be set.
					Constants.gameLevel = 1;
					Constants.bSkipCheck1 = false;
					selectItem(SkipObj1.gameObject, false);
					selectItem(SkipObj2.gameObject, false);
					selectItem(SkipObj3.gameObject, false);
					payCheck = false;

					NextLev1Price =  0;
					Constants.SkipBuff1 = 0;
					Constants.SkipBuff2 = 0;
					Constants.SkipBuff3 = 0;
				}else{
					// At most one of these prices is nonzero. For example, holding skip 2 at 300
					// and picking skip 1 at 200 refunds 300 here and charges 200 below, a net cost
					// of 100.
					Constants.user.Gold += (int)(NextLev2Price + NextLev3Price);
					NextLev2Price = 0;
					NextLev3Price = 0;
					Constants.gameLevel = 2;
					selectItem(SkipObj2.gameObject, false);
					selectItem(SkipObj3.gameObject, false);

					selectItem(SkipObj1.gameObject, true);
					Constants.bSkipCheck1 = true;
					Constants.bSkipCheck2 = false;
					Constants.bSkipCheck3 = false;
					Constants.SkipBuff1 = 1;
					Constants.SkipBuff2 = 0;
					Constants.SkipBuff3 = 0;
					payCheck = true;
				}
				
				// Copies of the skip flags are kept in the Temp fields after every skip click.
				Constants.TempSkipBuff1 = Constants.SkipBuff1;
				Constants.TempSkipBuff2 = Constants.SkipBuff2;
				Constants.TempSkipBuff3 = Constants.SkipBuff3;
				Item_Intro.text = string.Format(WildShotConstController.getText (16419));
				break;
			case 49:
				NextLev2Price = itemPrice;
				if(Constants.bSkipCheck2){
					Constants.gameLevel = 1;
					Constants.bSkipCheck2 = false;
					selectItem(SkipObj1.gameObject, false);
					selectItem(SkipObj2.gameObject, false);
					selectItem(SkipObj3.gameObject, false);
					payCheck = false;
					NextLev2Price = 0;
					
					Constants.SkipBuff1 = 0;
					Constants.SkipBuff2 = 0;
					Constants.SkipBuff3 = 0;
				}else{
					Constants.user.Gold += (int)(NextLev1Price + NextLev3Price);
					NextLev1Price = 0;
					NextLev3Price = 0;
					Constants.gameLevel = 3;
					NextLev2Price = itemPrice;
					selectItem(SkipObj1.gameObject, false);
					selectItem(SkipObj3.gameObject, false);
					selectItem(SkipObj2.gameObject, true);
					Constants.bSkipCheck2 = true;
					Constants.bSkipCheck1 = false;
					Constants.bSkipCheck3 = false;
					payCheck = true;
					Constants.SkipBuff1 = 0;
					Constants.SkipBuff2 = 1;
					Constants.SkipBuff3 = 0;
				}
				Constants.TempSkipBuff1 = Constants.SkipBuff1;
				Constants.TempSkipBuff2 = Constants.SkipBuff2;
				Constants.TempSkipBuff3 = Constants.SkipBuff3;
				
				Item_Intro.text = string.Format(WildShotConstController.getText (16420));
				break;
			case 50:
				NextLev3Price = itemPrice;
				if(Constants.bSkipCheck3){
					Constants.gameLevel = 1;
					Constants.bSkipCheck3 = false;
					selectItem(SkipObj1.gameObject, false);
					selectItem(SkipObj2.gameObject, false);
					selectItem(SkipObj3.gameObject, false);
					payCheck = false;
					NextLev3Price = 0;
					
					Constants.SkipBuff1 = 0;
					Constants.SkipBuff2 = 0;
					Constants.SkipBuff3 = 0;
				}else{
					Constants.user.Gold += (int)(NextLev1Price + NextLev2Price);
					NextLev1Price = 0;
					NextLev2Price = 0;
					Constants.gameLevel = 4;
					NextLev3Price = itemPrice;
					selectItem(SkipObj1.gameObject, false);
					selectItem(SkipObj2.gameObject, false);
					selectItem(SkipObj3.gameObject, true);
					Constants.bSkipCheck3 = true;
					Constants.bSkipCheck1 = false;
					Constants.bSkipCheck2 = false;
					payCheck = true;
					Constants.SkipBuff1 = 0;
					Constants.SkipBuff2 = 0;
					Constants.SkipBuff3 = 1;
				}
				Constants.TempSkipBuff1 = Constants.SkipBuff1;
				Constants.TempSkipBuff2 = Constants.SkipBuff2;
				Constants.TempSkipBuff3 = Constants.SkipBuff3;
				
				Item_Intro.text = string.Format(WildShotConstController.getText (16421));
				break;
			}
		}

		// A select charges the price once; a deselect gives back what its label shows.
		Constants.user.Gold = Constants.user.Gold - (payCheck ? (int)itemPrice : -(int)itemPrice);
		UIManager.PopUpMgr.Gold.text = Constants.user.Gold.ToString();
		
		
	}
	/// <summary>
	/// Greys the button and hides its tick when deselecting, and whitens it and shows the tick when
	/// selecting. It expects child objects named Sprite1, Check and Item_Pay, plus one named 1 when
	/// selecting.
	/// </summary>
	public void selectItem(GameObject obj, bool selectCheck)
	{
		
		if(!selectCheck) {
			obj.GetComponentInChildren<UISprite>().color = new Color(0.5f, 0.5f, 0.5f, 255);
			obj.transform.FindChild("Sprite1").GetComponent<UISprite>().color = new Color(0.5f, 0.5f, 0.5f, 255);
			obj.transform.FindChild("Check").GetComponent<UISprite>().enabled = false;
			if(myItemNum == 39)
			{
				// Item_Pay shows + for an unselected item and - for a selected one, always using
				// this button's itemPrice and myItemNum, even when obj is another skip button.
				obj.transform.FindChild("Item_Pay").GetComponent<UILabel>().text = "+" + itemPrice * StaminaCount;
			}else{
				obj.transform.FindChild("Item_Pay").GetComponent<UILabel>().text = "+" + itemPrice;
			}
		} else {
			obj.GetComponentInChildren<UISprite>().color = new Color(1f, 1f, 1f, 255);
			obj.transform.FindChild("Sprite1").GetComponent<UISprite>().color = new Color(1f, 1f, 1f, 255);
			obj.transform.FindChild("Check").GetComponent<UISprite>().enabled = true;
			obj.transform.FindChild("1").gameObject.SetActive(false);
			obj.transform.FindChild("Check").GetComponent<UISprite>().GetComponent<BoxCollider>().enabled = true;
			if(myItemNum == 39)
			{
				
				obj.transform.FindChild("Item_Pay").GetComponent<UILabel>().text = "-" + itemPrice * StaminaCount;
				
			}else{
				obj.transform.FindChild("Item_Pay").GetComponent<UILabel>().text = "-" + itemPrice;
			}
		}
		
	}
	void Update()
	{
		if(pay_Label == null) return;
		// Alpha starts at 1 on each click and drops 0.05 per frame, so the label fades over about
		// 20 frames.
		if(alpha >= 0)
		{
			alpha -= 0.05f;
			// Refund labels rise one unit a frame from 50; charge labels sink and turn yellow.
			if(!payCheck)
			{
				vPosy++;
				pay_Label.transform.localPosition = new Vector3(0,vPosy,0);
				
			}else{
				vPosy--;
				pay_Label.transform.localPosition = new Vector3(0,vPosy,0);
				pay_Label.color = new Color(1, 1, 0, alpha);
			}
			
			pay_Label.alpha = alpha;
		}
	}
}
