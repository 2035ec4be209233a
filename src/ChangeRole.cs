/*
 * Runs a four-slot character carousel on a shop panel. The left and right buttons step a signed
 * index ff, and each step decides which of the seven roleSpr objects is active, which name sprite
 * is shown, and which of the level, go, buy and alternate-buy buttons appear. A slot gets its
 * owned view only when Constants.characterList holds an entry of that slot's character type.
 * Otherwise it gets a locked view with a buy button, and UIManager.ItemType is set for the
 * purchase popup. OnEnable shows the first slot at once, and 0.1 s later change1 jumps to the slot
 * saved under LastPlayedChar.
 */
using UnityEngine;

public class ChangeRole : MonoBehaviour {
	public GameObject panel;
	public GameObject left;
	public GameObject right;
	/// <summary>
	/// Indices 0 to 3 are the owned views of slots 0 to 3, and indices 4 to 6 are the locked views
	/// of slots 1 to 3. Each branch below sets all seven, so only one is left active.
	/// </summary>
	public GameObject[]roleSpr;
	public ShopCharSelBtnManager manager;
	bool bCheck;
	public GameObject LevBtn;
	public GameObject BuyBtn;
	public GameObject GoingBtn;
	public GameObject buyRain;
	/// <summary>
	/// Set to 1 through 4 for the owned slot on view (ff 0 gives 1, ff 1 gives 2, and so on). A
	/// locked view does not touch it, so it keeps the last owned slot's number.
	/// </summary>
	public static int false_role;
	public UISprite weapenspr;
	public UISprite pet;
	/// <summary>
	/// Signed slot index kept within -3..3. Left and right step it, and it wraps to 0 on reaching
	/// -4 or 4, so ff and ff + 4 name the same slot.
	/// </summary>
	public int ff;
	private bool Have1,Have2,Have3;
	public UISprite rolename;
	public GameObject OneupButton;	
	public GameObject[] RoleSprite;
	/// <summary>
	/// Set to 1, 2 or 3 by the slot branches. The slot 0 branches leave it unchanged.
	/// </summary>
	public static int CurrentPal;	
	/// <summary>
	/// bz and er start at 1 and switch to 2 the first time the third or second slot finds its
	/// character owned. Nothing in this class sets them back, so after that the slot's locked view
	/// is skipped.
	/// </summary>
	public int bz=1;
	public int er =1;
	public static int flag=1;
	void OnEnable()
	{		
		LevBtn.SetActive(true);
		BuyBtn.SetActive(false);
		buyRain.SetActive(false);
		GoingBtn.SetActive(true);
		// Matches slot 0, which OnEnable shows straight away. The delayed change1 below then
		// redraws the saved slot.
		false_role = 1;
		rolename.spriteName = UIManager.fontName[0];
		Invoke ("change1",0.1f);
		flag = 4;
	}
	
	// Use this for initialization
	void Start () 
	{
		// Both arrows share one handler, which tells them apart by the clicked GameObject's name.
		// These objects must therefore be named exactly left and right.
		UIEventListener.Get (left).onClick = changerole;
		UIEventListener.Get (right).onClick = changerole;
		
	}
	void changerole(GameObject btn)
	{	
		// The catch also covers constPet itself being null. Reading ImageString then throws, and
		// the pet sprite falls back to the placeholder just as it does for a null image.
		try
		{
			if(Constants.constPet.ImageString == null)
			{
				pet.spriteName = "UI_zhuye_bantou";
			}
		}
		catch(System.Exception e)
		{
			pet.spriteName = "UI_zhuye_bantou";
		}
		// Example: from ff = 0, one left click gives -1, the fourth slot, and three more give -4,
		// which wraps to 0. From 3, a right click gives 4, which wraps to 0.
		if(btn.name == "left"){ff --;if(ff == -4){ff =0;}}
		if(btn.name == "right"){ff++;if(ff == 4){ff =0;}}
		
		// Slot 0 is shown as owned without any check of characterList.
		if(ff == 0)
		{
			rolename.spriteName = UIManager.fontName[0];
			roleSpr[0].SetActive(true);
			roleSpr[1].SetActive(false);
			roleSpr[2].SetActive(false);
			roleSpr[3].SetActive(false);
			roleSpr[4].SetActive(false);
			roleSpr[5].SetActive(false);
			roleSpr[6].SetActive(false);
			LevBtn.SetActive(true);
			BuyBtn.SetActive(false);
			GoingBtn.SetActive(true);
			false_role = 1;
			Debug.Log ("Zhouzhele--------------------============================");
			// changeBtnBG receives the slot number 0 to 3, and it is only ever called from an
			// owned view.
			manager.changeBtnBG(0);				
			weapenspr.spriteName = Constants.constWeapon.ImageString;
			try
			{
				if(Constants.constPet.ImageString != null)
				{
					pet.spriteName = Constants.constPet.ImageString;
				}
			}
			catch(System.Exception e)
			{
				pet.spriteName = "UI_zhuye_bantou";
			}
		}
		if(ff == 1 || ff == -3)
		{
			CurrentPal = 1;
			rolename.spriteName = UIManager.fontName[1];									
			// The loop does not stop at a match, so duplicate entries only repeat the same owned
			// view. An empty list leaves er unchanged.
			for(int i = 1; i <= Constants.characterList.Count; i++)
			{
				
				if(Constants.characterList[i-1].Type == (int)WildShotConstController._CharacterType.CHARACTER_TYPE_RYN)
				{																		
					BuyBtn.SetActive(false);
					buyRain.SetActive(false);
					roleSpr[1].SetActive(true);
					roleSpr[0].SetActive(false);
					roleSpr[2].SetActive(false);
					roleSpr[3].SetActive(false);
					roleSpr[4].SetActive(false);
					roleSpr[5].SetActive(false);
					roleSpr[6].SetActive(false);
					GoingBtn.SetActive(true);
					LevBtn.SetActive(true);
					manager.changeBtnBG(1);
					bCheck = true;
					false_role = 2;	
					er = 2;			
					weapenspr.spriteName = Constants.constWeapon.ImageString;
					try
					{
						if(Constants.constPet.ImageString != null)
						{
							pet.spriteName = Constants.constPet.ImageString;
						}
					}
					catch(System.Exception e)
					{
						pet.spriteName = "UI_zhuye_bantou";
					}
				}
				
			}
			// Whether the locked view shows depends on er, not on this call's scan. While er is
			// still 1, no entry has matched on any visit so far.
			if(er==1)
			{
				// Records which character the buy button is for. OpenPopUp recomputes this from ff
				// when the popup opens.
				UIManager.ItemType = 1;
				BuyBtn.SetActive(true);
				buyRain.SetActive(false);
				roleSpr[1].SetActive(false);
				roleSpr[0].SetActive(false);
				roleSpr[2].SetActive(false);
				roleSpr[3].SetActive(false);
				roleSpr[4].SetActive(true);
				roleSpr[5].SetActive(false);
				roleSpr[6].SetActive(false);
				OneupButton.SetActive(false);
				GoingBtn.SetActive(false);
				LevBtn.SetActive(false);	
				
			}
			
		}
		if(ff == 2 || ff == -2)
		{
			CurrentPal = 2;
			rolename.spriteName = UIManager.fontName[2];
			for(int i =1; i <= Constants.characterList.Count; i++)
			{
				if(Constants.characterList[i-1].Type == (int)WildShotConstController._CharacterType.CHARACTER_TYPE_RINA)
				{
					
					BuyBtn.SetActive(false);
					buyRain.SetActive(false);
					roleSpr[2].SetActive(true);
					roleSpr[1].SetActive(false);
					roleSpr[0].SetActive(false);
					roleSpr[3].SetActive(false);
					roleSpr[4].SetActive(false);
					roleSpr[5].SetActive(false);
					roleSpr[6].SetActive(false);
					GoingBtn.SetActive(true);
					LevBtn.SetActive(true);
					manager.changeBtnBG(2);
					bCheck = true;
					bz = 2;
					false_role = 3;
					weapenspr.spriteName = Constants.constWeapon.ImageString;
					try
					{
						if(Constants.constPet.ImageString != null)
						{
							pet.spriteName = Constants.constPet.ImageString;
						}
					}
					catch(System.Exception e)
					{
						pet.spriteName = "UI_zhuye_bantou";
					}
				}
			}
			// Slot 2's locked view uses buyRain instead of BuyBtn, together with roleSpr[5].
			if(bz==1)
			{
				
				UIManager.ItemType = 2;
				BuyBtn.SetActive(false);
				buyRain.SetActive(true);
				roleSpr[2].SetActive(false);
				roleSpr[1].SetActive(false);
				roleSpr[0].SetActive(false);
				roleSpr[3].SetActive(false);
				roleSpr[4].SetActive(false);
				roleSpr[5].SetActive(true);
				roleSpr[6].SetActive(false);
				OneupButton.SetActive(false);
				GoingBtn.SetActive(false);
				LevBtn.SetActive(false);
				
			}
			
		}
		if(ff == 3 || ff == -1)
		{
			
			CurrentPal = 3;
			rolename.spriteName = UIManager.fontName[3];				
			// Every entry up to the owned one rewrites the whole view, owned or locked, and the
			// loop stops at the owned entry.
			for(int i = 1; i <= Constants.characterList.Count; i++)
			{
				if(Constants.characterList[i-1].Type == (int)WildShotConstController._CharacterType.CHARACTER_TYPE_MAX)
				{
					
					BuyBtn.SetActive(false);
					buyRain.SetActive(false);
					roleSpr[3].SetActive(true);
					roleSpr[1].SetActive(false);
					roleSpr[2].SetActive(false);
					roleSpr[0].SetActive(false);
					roleSpr[4].SetActive(false);
					roleSpr[5].SetActive(false);
					roleSpr[6].SetActive(false);
					GoingBtn.SetActive(true);
					LevBtn.SetActive(true);
					manager.changeBtnBG(3);
					bCheck = true;
					false_role = 4;
					weapenspr.spriteName = Constants.constWeapon.ImageString;
					try
					{
						if(Constants.constPet.ImageString != null)
						{
							pet.spriteName = Constants.constPet.ImageString;
						}
					}
					catch(System.Exception e)
					{
						pet.spriteName = "UI_zhuye_bantou";
					}
					break;
				}
				else
				{
					// With an empty characterList neither branch runs, so the previous slot's
					// buttons and sprites stay and only the name sprite changes.
					UIManager.ItemType = 3;
					BuyBtn.SetActive(true);
					buyRain.SetActive(false);
					roleSpr[3].SetActive(false);
					roleSpr[1].SetActive(false);
					roleSpr[2].SetActive(false);
					roleSpr[0].SetActive(false);
					roleSpr[4].SetActive(false);
					roleSpr[5].SetActive(false);
					roleSpr[6].SetActive(true);
					OneupButton.SetActive(false);
					GoingBtn.SetActive(false);
					LevBtn.SetActive(false);
				}
				
			}
			
		}	
		
	}
	
	//process the buy button
	void OpenPopUp(GameObject Buybtn)
	{		
		// Opens the character purchase popup for the slot on view.
		Constants.buyType = Constants._BUY_TYPE._BUY_CHARECTER; 
		// The character on view, not one a cancelled card left: ff -3..-1 shows the same as ff + 4.
		CurrentPal = UIManager.ItemType = (ff + 4) % 4;
		// Slot 0 maps to ItemType 0, which no case matches, so the popup stays hidden. Cases 1 to
		// 3 all open the same popup and differ only in ItemType.
		switch(UIManager.ItemType)
		{
		case 1:
			
			UIManager.PopUpMgr.PopupObj.SetActive (true);
			break;
		case 2:
			
			UIManager.PopUpMgr.PopupObj.SetActive (true);
			break;
		case 3:
			
			UIManager.PopUpMgr.PopupObj.SetActive (true);			
			break;
		}
		// The message text is set for every ItemType, even when no popup was opened.
		UIManager.PopUpMgr.MessageLabel.text = string.Format (WildShotConstController.getText (14050));
	}
	
	private void change1()
	{
		// PlayerPrefs.GetInt returns 0 when the key is missing. That value, and any value outside
		// 1..4, falls to default and keeps ff as it was, so the slot already in ff is redrawn.
		// Values 1..4 map to ff = value - 1.
		switch(PlayerPrefs.GetInt("LastPlayedChar"))
		{
		case 1:
			ff = 0;
			break;
		case 2:
			ff = 1;
			break;
		case 3:
			ff = 2;
			break;
		case 4:
			ff = 3;
			break;
		default:
			break;
		}
		
		// The same branches as in changerole, run for the restored ff. Unlike changerole's slot 0
		// branch, this one also hides buyRain.
		if(ff == 0)
		{
			rolename.spriteName = UIManager.fontName[0];
			roleSpr[0].SetActive(true);
			roleSpr[1].SetActive(false);
			roleSpr[2].SetActive(false);
			roleSpr[3].SetActive(false);
			roleSpr[4].SetActive(false);
			roleSpr[5].SetActive(false);
			roleSpr[6].SetActive(false);
			LevBtn.SetActive(true);
			BuyBtn.SetActive(false);
			buyRain.SetActive(false);
			GoingBtn.SetActive(true);
			false_role = 1;
			manager.changeBtnBG(0);				
			weapenspr.spriteName = Constants.constWeapon.ImageString;
			try
			{
				if(Constants.constPet.ImageString != null)
				{
					pet.spriteName = Constants.constPet.ImageString;
				}
			}
			catch(System.Exception e)
			{
				pet.spriteName = "UI_zhuye_bantou";
			}
		}
		// change1 itself only assigns 0..3, but when default keeps ff, a negative value left by
		// earlier clicks can remain, and the -3 test covers it.
		if(ff == 1 || ff == -3)
		{
			CurrentPal = 1;
			rolename.spriteName = UIManager.fontName[1];									
			for(int i = 1; i <= Constants.characterList.Count; i++)
			{
				
				if(Constants.characterList[i-1].Type == (int)WildShotConstController._CharacterType.CHARACTER_TYPE_RYN)
				{																		
					BuyBtn.SetActive(false);
					buyRain.SetActive(false);
					roleSpr[1].SetActive(true);
					roleSpr[0].SetActive(false);
					roleSpr[2].SetActive(false);
					roleSpr[3].SetActive(false);
					roleSpr[4].SetActive(false);
					roleSpr[5].SetActive(false);
					roleSpr[6].SetActive(false);
					GoingBtn.SetActive(true);
					LevBtn.SetActive(true);
					manager.changeBtnBG(1);
					bCheck = true;
					false_role = 2;	
					er = 2;	
					weapenspr.spriteName = Constants.constWeapon.ImageString;
					try
					{
						if(Constants.constPet.ImageString != null)
						{
							pet.spriteName = Constants.constPet.ImageString;
						}
					}
					catch(System.Exception e)
					{
						pet.spriteName = "UI_zhuye_bantou";
					}
				}
				
			}
			if(er==1)
			{
				UIManager.ItemType = 1;
				BuyBtn.SetActive(true);
				buyRain.SetActive(false);
				roleSpr[1].SetActive(false);
				roleSpr[0].SetActive(false);
				roleSpr[2].SetActive(false);
				roleSpr[3].SetActive(false);
				roleSpr[4].SetActive(true);
				roleSpr[5].SetActive(false);
				roleSpr[6].SetActive(false);
				OneupButton.SetActive(false);
				GoingBtn.SetActive(false);
				LevBtn.SetActive(false);	
				
			}
			
		}
		if(ff == 2 || ff == -2)
		{
			CurrentPal = 2;
			rolename.spriteName = UIManager.fontName[2];
			for(int i =1; i <= Constants.characterList.Count; i++)
			{
				if(Constants.characterList[i-1].Type == (int)WildShotConstController._CharacterType.CHARACTER_TYPE_RINA)
				{
					
					BuyBtn.SetActive(false);
					buyRain.SetActive(false);
					roleSpr[2].SetActive(true);
					roleSpr[1].SetActive(false);
					roleSpr[0].SetActive(false);
					roleSpr[3].SetActive(false);
					roleSpr[4].SetActive(false);
					roleSpr[5].SetActive(false);
					roleSpr[6].SetActive(false);
					GoingBtn.SetActive(true);
					LevBtn.SetActive(true);
					manager.changeBtnBG(2);
					bCheck = true;
					bz = 2;
					false_role = 3;
					weapenspr.spriteName = Constants.constWeapon.ImageString;
					try
					{
						if(Constants.constPet.ImageString != null)
						{
							pet.spriteName = Constants.constPet.ImageString;
						}
					}
					catch(System.Exception e)
					{
						pet.spriteName = "UI_zhuye_bantou";
					}
				}
			}
			if(bz==1)
			{
				
				UIManager.ItemType = 2;
				BuyBtn.SetActive(false);
				buyRain.SetActive(true);
				roleSpr[2].SetActive(false);
				roleSpr[1].SetActive(false);
				roleSpr[0].SetActive(false);
				roleSpr[3].SetActive(false);
				roleSpr[4].SetActive(false);
				roleSpr[5].SetActive(true);
				roleSpr[6].SetActive(false);
				OneupButton.SetActive(false);
				GoingBtn.SetActive(false);
				LevBtn.SetActive(false);
				
			}
			
		}
		if(ff == 3 || ff == -1)
		{
			
			CurrentPal = 3;
			rolename.spriteName = UIManager.fontName[3];				
			for(int i = 1; i <= Constants.characterList.Count; i++)
			{
				if(Constants.characterList[i-1].Type == (int)WildShotConstController._CharacterType.CHARACTER_TYPE_MAX)
				{
					
					BuyBtn.SetActive(false);
					buyRain.SetActive(false);
					roleSpr[3].SetActive(true);
					roleSpr[1].SetActive(false);
					roleSpr[2].SetActive(false);
					roleSpr[0].SetActive(false);
					roleSpr[4].SetActive(false);
					roleSpr[5].SetActive(false);
					roleSpr[6].SetActive(false);
					GoingBtn.SetActive(true);
					LevBtn.SetActive(true);
					manager.changeBtnBG(3);
					bCheck = true;
					false_role = 4;
					weapenspr.spriteName = Constants.constWeapon.ImageString;
					try
					{
						if(Constants.constPet.ImageString != null)
						{
							pet.spriteName = Constants.constPet.ImageString;
						}
					}
					catch(System.Exception e)
					{
						pet.spriteName = "UI_zhuye_bantou";
					}
					break;
				}
				else
				{
					UIManager.ItemType = 3;
					BuyBtn.SetActive(true);
					buyRain.SetActive(false);
					roleSpr[3].SetActive(false);
					roleSpr[1].SetActive(false);
					roleSpr[2].SetActive(false);
					roleSpr[0].SetActive(false);
					roleSpr[4].SetActive(false);
					roleSpr[5].SetActive(false);
					roleSpr[6].SetActive(true);
					OneupButton.SetActive(false);
					GoingBtn.SetActive(false);
					LevBtn.SetActive(false);
				}
				
			}
			
		}	
		// Runs after every branch, so the weapon sprite and the pet placeholder are refreshed even
		// when no branch set them, as with an empty list on the fourth slot. A non-null pet image
		// set above is left as it is.
		weapenspr.spriteName = Constants.constWeapon.ImageString;
		try
		{
			if(Constants.constPet.ImageString == null)
			{
				pet.spriteName = "UI_zhuye_bantou";
			}
		}
		catch(System.Exception e)
		{
			pet.spriteName = "UI_zhuye_bantou";
		}
		
	}
}
