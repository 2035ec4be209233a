/*
 * Sets up the wanted-poster screen once in Start, using shared Constants values. In a normal game
 * it rolls a reward tier from the level, shows that many drop icons and fills the badge and weapon
 * sprites with further rolls. Otherwise it picks boss images by stage number. Then, when the first
 * nine characters of the last and selected stage names differ, it chains setClear, moveLeft and
 * moveComplete to show the clear image and slide both posters. moveComplete sets
 * loadCtrl.posterMoveFinished after a fixed delay.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class WantedPosterCtrl : MonoBehaviour
{		
	public GameObject poster1, poster2;
	public tk2dSprite main_img1, main_img2;
	public UISprite[] DropStar;
	public GameObject clearImg;
	/// <summary>
	/// Targets for poster1 and poster2 in moveLeft, so it needs at least two entries.
	/// </summary>
	public Transform[] point;
	public LoadingCtrl loadCtrl;
	public UISprite huizhangtype;
	/// <summary>
	/// Reward tier rolled in Start, 0 to 3; Num + 1 drop icons end up visible.
	/// </summary>
	int Num = 0;
	/// <summary>
	/// Used as the iTween speed and also added to the two-second wait in moveComplete.
	/// </summary>
	float moveSpeed = 1f;
	
	
	void Start ()
	{
		string str_last = Constants.LAST_STAGE_NAME;
		string str_selected = Constants.SELECTED_STAGE_NAME;
		
		// Zero-based level capped at 3, so gameLevel 5 gives 4 and then 3.
		int levelIdx = Constants.gameLevel-1;
		if(levelIdx>=4)
			levelIdx=3;
	
		// DropStar needs at least four entries; all start hidden and the chosen tier re-enables
		// some of them.
		for (int k = 0; k < 4; k++)
			this.DropStar[k].gameObject.SetActive (false);
		if(Constants.isNormalGame)
		{
			
			main_img1.spriteId = main_img1.GetSpriteIdByName("wanted_boss0" + Constants.stageNumber);
			
			switch(levelIdx)
			{
			case 0:
				// Random.Range on ints excludes the top, so tr is 0 to 99: 0-9 gives tier 1 (10%),
				// 10-49 tier 2 (40%), exactly 50 tier 3 (1%), and the rest tier 0 (49%).
				int tr = Random.Range(0,100);
				if(tr < 10)
				{
					Num = 1;
				}
				else if( tr >= 10 && tr <50)
				{
					Num = 2;
				}
				else if(tr == 50)
				{
					Num = 3;
				}
				else
				{
					Num = 0;
				}
				break;
			case 1:
				// Same shape with a narrower tier 2: 10%, 20%, 1% at exactly 30, and 69% for tier
				// 0.
				int tr1 = Random.Range(0,100);
				if(tr1 < 10)
				{
					Num = 1;
				}
				else if( tr1 >= 10 && tr1 <30)
				{
					Num = 2;
				}
				else if(tr1 == 30)
				{
					Num = 3;
				}
				else
				{
					Num = 0;
				}
				break;
			case 2:
				int tr2 = Random.Range(0,100);
				if(tr2 < 10)
				{
					Num = 1;
				}
				else if( tr2 >= 10 && tr2 <30)
				{
					Num = 2;
				}
				else if(tr2 == 30)
				{
					Num = 3;
				}
				else
				{
					Num = 0;
				}
				break;
			case 3:
				// Tier 2 widens to 10-59 (50%), and tier 3 happens only at exactly 60.
				int tr3 = Random.Range(0,100);
				if(tr3 < 10)
				{
					Num = 1;
				}
				else if( tr3 >= 10 && tr3 <60)
				{
					Num = 2;
				}
				else if(tr3 == 60)
				{
					Num = 3;
				}
				else
				{
					Num = 0;
				}
				break;
			case 4:
				int tr4 = Random.Range(0,100);
				if(tr4 < 20)
				{
					Num = 1;
				}
				else if( tr4 >= 20 && tr4 <50)
				{
					Num = 2;
				}
				else if(tr4 >=50 && tr4 < 52)
				{
					Num = 3;
				}
				else
				{
					Num = 0;
				}
				break;
			}
		
			// Tier 1 and up also rolls a badge; tier 2 and up replaces the sprite on DropStar[2]
			// with an item image rolled for the level.
			switch(Num)
			{
			case 0:
				DropStar[0].gameObject.SetActive (true);
				break;
			case 1:
				DropStar[0].gameObject.SetActive (true);
				DropStar[1].gameObject.SetActive (true);
				RandomHuizhang();
				break;
			case 2:
				DropStar[0].gameObject.SetActive (true);
				DropStar[1].gameObject.SetActive (true);
				DropStar[2].gameObject.SetActive (true);
				RandomHuizhang();
				DropStar[2].transform.GetComponent<UISprite>().spriteName = RandomWuqi(levelIdx);
				
				break;
			case 3:
				DropStar[0].gameObject.SetActive (true);
				DropStar[1].gameObject.SetActive (true);
				DropStar[2].gameObject.SetActive (true);
				DropStar[3].gameObject.SetActive (true);
				RandomHuizhang();
				DropStar[2].transform.GetComponent<UISprite>().spriteName = RandomWuqi(levelIdx);
				break;
			}
			StartCoroutine(moveComplete());
		}
		else
		{
			
			switch (Constants.stageNumber)
			{
			case 1:
				Debug.LogError("Constants.gameLevel=" + Constants.gameLevel + "/" + levelIdx);
				if(Constants.gameLevel > 1)
				{
					// The first poster sets all three flags, so the next one shows both bosses.
					if(!Constants.bSkipCheck1 || !Constants.bSkipCheck2 || !Constants.bSkipCheck3)
					{
						
						main_img2.spriteId = main_img2.GetSpriteIdByName("wanted_boss01");
						Constants.bSkipCheck1 = true;
						Constants.bSkipCheck2 = true;
						Constants.bSkipCheck3 = true;
						
					}
					else
					{
						main_img1.spriteId = main_img1.GetSpriteIdByName("wanted_boss04");
						main_img2.spriteId = main_img2.GetSpriteIdByName("wanted_boss01");
						// After this point levelIdx is only written to the log.
						levelIdx=Constants.gameLevel < 4 ? levelIdx-1 : levelIdx;
						
					}
					
					Debug.LogError("preGameLevel=" + levelIdx);
				}
				else
				{
					main_img1.spriteId = main_img1.GetSpriteIdByName("wanted_boss0" + Constants.stageNumber);
					
					StartCoroutine(moveComplete());
				}
				break;
			case 2:
				
				main_img1.spriteId = main_img1.GetSpriteIdByName("wanted_boss01");
				main_img2.spriteId = main_img2.GetSpriteIdByName("wanted_boss02");
				break;
			case 3:
				main_img1.spriteId = main_img1.GetSpriteIdByName("wanted_boss02");
				main_img2.spriteId = main_img2.GetSpriteIdByName("wanted_boss03");
				break;
			case 4:
				main_img1.spriteId = main_img1.GetSpriteIdByName("wanted_boss03");
				main_img2.spriteId = main_img2.GetSpriteIdByName("wanted_boss04");
				break;
			case 5:
				break;
			}
			// Compares the first nine characters; Substring throws if either name is shorter than
			// nine.
			string str_lastPrefix = str_last.Substring(0,9);                    
			string str_selectedPrefix =  str_selected.Substring(0,9);                        
			Debug.Log(str_lastPrefix + " // " + str_selectedPrefix);
			if(str_lastPrefix != str_selectedPrefix)
			{
				StartCoroutine(setClear());
			}
			else
			{
				StartCoroutine(moveComplete());
			}
		}	
	}

	IEnumerator setClear()
	{
		

		// The clear image appears after 2 s, and moveLeft waits 2 s more before the posters slide.
		yield return new WaitForSeconds(2f);
	
		clearImg.SetActive(true);

		StartCoroutine(moveLeft());

	}
	
	
	
	IEnumerator moveLeft()
	{

		yield return new WaitForSeconds(2f);
		// Started before the tweens, so the finished flag is set 3 s later however long the
		// posters take to travel at this speed.
		StartCoroutine(moveComplete());
	
		Hashtable hash = new Hashtable();
		hash.Add("easetype", iTween.EaseType.linear);
		// A Transform given as the position moves the poster to that transform's position.
		hash.Add("position", point[0]);					
		hash.Add("speed", moveSpeed);						
		iTween.MoveTo(poster1, hash);
		
	
		Hashtable hash2 = new Hashtable();
		hash2.Add("easetype", iTween.EaseType.linear);
		hash2.Add("position", point[1]);					
		hash2.Add("speed", moveSpeed);						
		iTween.MoveTo(poster2, hash2);
		
		
	}
	
	
	IEnumerator moveComplete()
	{
		// With moveSpeed 1 this waits 3 seconds.
		yield return new WaitForSeconds(moveSpeed + 2f);

		loadCtrl.posterMoveFinished = true;
	}
	
	
	void RandomHuizhang()
	{
		// The integer roll 0 to 3 picks one of four badge sprites, 25% each.
		int roll = Random.Range(0,4);
		
		if(roll == 0)
		{
			huizhangtype.GetComponent<UISprite>().spriteName = "bg_xz1";
		}
		else if(roll == 1)
		{
			huizhangtype.GetComponent<UISprite>().spriteName = "bg_xz2";
		}
		else if(roll == 2)
		{
			huizhangtype.GetComponent<UISprite>().spriteName = "bg_xz3";
		}
		else
		{
			huizhangtype.GetComponent<UISprite>().spriteName = "bg_xz4";
		}
	}
	
	string RandomWuqi(int Pregamelevel) 
	{
		// Item index ranges exclude their upper bound, giving 1-5, 6-45, 46-85 or 86-125. For
		// level 3, a roll below 10 gives 46-85, 10-49 gives 6-45, and anything else gives 1-5.
		int roll = Random.Range(0,100);
		// Stays 0 if the level matches no case, and index 0 is then looked up.
		int itemIdx = 0;
		switch(Pregamelevel)
		{
			case 0:
			itemIdx = Random.Range(1,6);
				break;
				
			case 1:
			if(roll < 20)
			{
				itemIdx = Random.Range(6,46);
			}
			else
			{
				itemIdx = Random.Range(1,6);
			}
			
				break;
			case 2:
			if(roll < 20)
			{
				itemIdx = Random.Range(6,46);
			}
			else
			{
				itemIdx = Random.Range(1,6);
			}
			
				break;
			case 3:
			if(roll < 10)
			{
				itemIdx = Random.Range(46,86);
			}
			else if(roll >= 10 && roll < 50)
			{
				itemIdx = Random.Range(6,46);
			}
			else
			{
				itemIdx = Random.Range(1,6);
			}
			
				break;
			case 4:
			if(roll < 80)
			{
				itemIdx = Random.Range(6,46);
			}
			else if(roll == 80)
			{
				itemIdx = Random.Range(86,126);
			}
			else
			{
				itemIdx = Random.Range(46,86);
			}
			
				break;
		}
		
		// The chosen item's ImageString becomes the sprite name of DropStar[2].
		return WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item, itemIdx).ImageString;
	}
	
}
