/*
 * Runs a game screen that builds the friend ranking rows from Constants.friendRankList, fills the
 * player's gold, ruby, stat and level labels, shows the life counter with its refill countdown,
 * and applies purchase results once per frame. Start fills Constants with the selected character
 * and its equipment through UpdatePlayerConstants before UpdateCharacterState and UpdateBadges
 * read those values, so that order matters. CreateRankingList and UpdateRankingList call each
 * other: a build can request a fill, and a fill whose row count no longer matches the friend list
 * rebuilds first. Most shared state sits in static Constants, UIManager and PlayerPrefs keys, not
 * in this component.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System;
using System.Linq;

public class RankingCtrl : MonoBehaviour
{
    /// <summary>
    /// Delay in seconds handed to RegularUpdateFriends, which rebuilds the ranking first and only
    /// then waits.
    /// </summary>
    const float UPDATE_TIME = 60.0f;

    /// <summary>
    /// Template row cloned once per friend. The fill code finds its children by the paths "name",
    /// "score", "rank", "Sprite (medal)", "Sprite (icon)", "InviteBtn" and "InviteBtn/FontIma", so
    /// renaming any of them breaks the lookups.
    /// </summary>
    [SerializeField]
    private GameObject rankingRow;
    /// <summary>
    /// Parent of every cloned row. Rows are stacked downward from its origin in steps of 70 units.
    /// </summary>
    [SerializeField]
    private GameObject rankingRowParentObj;

    public UILabel FriendShipScoreLabel;
    public UISlider FriendShipSlider;
    public UISprite MsgNewSprite;

	public GameObject Counttimelab;
	/// <summary>
	/// Maps each friend's Idx, as a string, to the full untruncated name. UpdateRankingList clears
	/// and refills it on each pass, and Dictionary.Add throws if the friend list holds the same Idx
	/// twice.
	/// </summary>
	[HideInInspector]
	public Dictionary<string, string> DicNickName = new Dictionary<string, string>();
    
    
	#region 캐릭터정보
	/// <summary>
	/// Set by the character purchase in Update just before ReturnOnMax runs. Together with
	/// ChangeRole.CurrentPal it decides whether ReturnOnMax goes on to refresh the stat labels.
	/// </summary>
	public static bool IsCurrentMax = false;
	public ShopCharSelBtnManager manager;	
	public UILabel gold;
    public UILabel ruby;
	public UILabel level;
	public UILabel hp;
	public UILabel attack;
	public UILabel attackSpeed;
    public UILabel magazine;
	public UILabel HaveDekaronNumber;
	public UISprite username;
	
    public GameObject BadgeObj;     //좌측 상단 목숨에 관한 정보가 되는 기능의 게임오브젝트
	public GameObject ParentObj;	
	public UILabel life;			//목숨 갯수에 관한 레이블
	private long tick;				//목숨이 추가되는 시간과 관련한 틱 값
	/// <summary>
	/// UpdateTime keeps rescheduling itself only while this is false. UpdateBadges sets it back to
	/// false.
	/// </summary>
	private bool bBadgeCheck = false;//Badge 의 추가에 대한 체크

	private DateTime tmpDateTime;	//목숨 제한시간 값계산을 위한 시간값	
    #endregion
	public UILabel OneUpgold;
	public UIImageButton Upgradebtn;
	public GameObject OneupButton;
	public UILabel Nhp2, Nhp3, Nhp4, Nhp5;
	public UILabel nowlev, nowhp, nowat, nowats, nowmaz;
    /// <summary>
    /// Rows currently on screen, index-aligned with Constants.friendRankList. CreateRankingList
    /// replaces the whole list.
    /// </summary>
    private List<GameObject> rankingList = new List<GameObject>();

    [SerializeField]
    private GameObject RankPanel;

    public List<GameObject> BadgesList = new List<GameObject>();

    /// <summary>
    /// Medal sprite names for the first three rows, indexed by row position.
    /// </summary>
    private string[] names = new string[] { "ico_01", "ico_02", "ico_03" };

    /// <summary>
    /// Counter read only by the debug log line in UpdateTime.
    /// </summary>
    private int lifeLogCount;

    /// <summary>
    /// Destroys the old rows, clones one row per friend into the parent, and applies first-visit
    /// and purchase-flag UI changes. When isUpdate is true it then fills the rows through
    /// UpdateRankingList.
    /// </summary>
    public void CreateRankingList(bool isUpdate)
    {

        // The previous rows are destroyed before the list is replaced. Otherwise they would stay
        // under the parent with nothing referring to them.
        foreach (var row in rankingList)
        {
            Destroy(row);
        }

        rankingList = new List<GameObject>();

        for (int i = 0; i < Constants.friendRankList.Count; i++)
        {
            rankingList.Add((GameObject)Instantiate(rankingRow));
            
           
                rankingList[i].transform.parent = rankingRowParentObj.gameObject.transform;
                // Row i is placed at y = -70 * i. For example, the fourth row (i = 3) sits at
                // -210.
                rankingList[i].transform.localPosition = new Vector3(0, -70 * i, 0);
              
            

            rankingList[i].transform.localScale = Vector3.one;
            rankingList[i].SetActive(true);
			// The name label goes to x 92, y 1, with a z of 10 less than the parent's local z.
			rankingList[i].transform.FindChild("name").gameObject.transform.localPosition = new Vector3(92, 1, rankingList[i].transform.parent.localPosition.z - 10);
        }
				//若用户第一名次进这个界面，教程直接开启
		if(PlayerPrefs.GetInt("Tutorial1") == 0)
		{
		// The key is set to 1 before the tutorial is shown, so it appears only once.
		// UpdateCharacterState runs the same check, and whichever of the two runs first shows it.
		PlayerPrefs.SetInt("Tutorial1" , 1);
		UIManager.TutorialMgr.stageTutorial.Tutorial1.gameObject.SetActive(true);
		}
		// Each purchase button is hidden when its PlayerPrefs flag equals 1. Case 23 in Update
		// sets "buyRan".
		if (PlayerPrefs.GetInt("buyRan") == 1)
		{
			UIManager.buyRan.SetActive(false);
		}
		if (PlayerPrefs.GetInt("buyRain") == 1)
		{
			UIManager.buyRain.SetActive(false);
		}
		if (PlayerPrefs.GetInt("buyMax") == 1)
		{
			UIManager.buymax.SetActive(false);
		}

		Debug.Log(PlayerPrefs.GetInt("LastPlayedChar") + "HHHHHHHHHHHHHHHHHHHHHHHHHHHHHHHH");
        // With false, the rows stay as unfilled template copies. Passing true from
        // UpdateRankingList cannot loop, because the counts match after the rebuild.
        if (isUpdate)
        {
            UpdateRankingList();
        }
        
    }
    
    /// <summary>
    /// Writes each friend's name, score, rank or medal, and gift-button state into the matching
    /// row, then logs the weapon and pet item tables.
    /// </summary>
    public void UpdateRankingList()
    {
        UIManager.FriendShipScore();

        int i = 0;
		DicNickName.Clear();
		
        // On a count mismatch the rows are rebuilt with isUpdate true, which calls this method
        // once more. That second pass sees equal counts and does the fill. The return keeps this
        // pass from indexing past the end of the list.
        if (rankingList.Count != Constants.friendRankList.Count)
        {
            CreateRankingList(true);
            return;
        }
		  
		foreach (FriendCtrls info in Constants.friendRankList) 
		{
			
			rankingList[i].name = info.Idx.ToString();
            // Each fill resets the icon to the blank texture. callWWWForTexture can later replace
            // it using the row index.
            rankingList[i].transform.FindChild("Sprite (icon)").gameObject.GetComponent<UITexture>().mainTexture = Resources.Load("ico_blank image") as Texture;
			DicNickName.Add(info.Idx.ToString(),info.name);
            // The first three rows show a medal picked by position and hide the rank label. Every
            // later row hides the medal and shows its 1-based position instead, so i = 4 displays
            // "5".
            if (i < 3)
            {
                rankingList[i].transform.FindChild("Sprite (medal)").gameObject.GetComponent<UISprite>().spriteName = names[i];
                rankingList[i].transform.FindChild("score").gameObject.GetComponent<UILabel>().text = info.score.ToString();
                rankingList[i].transform.FindChild("rank").gameObject.SetActive(false);
            }
            else
            {
                rankingList[i].transform.FindChild("Sprite (medal)").gameObject.SetActive(false);
                rankingList[i].transform.FindChild("score").gameObject.GetComponent<UILabel>().text = info.score.ToString();
                rankingList[i].transform.FindChild("rank").gameObject.GetComponent<UILabel>().text = (i+1).ToString();
                rankingList[i].transform.FindChild("rank").gameObject.SetActive(true);
            }

            // Names longer than six characters are cut to six and given "...", so "Alexander"
            // becomes "Alexan...". DicNickName keeps the full name.
            if (info.name.Length > 6)
            {
                rankingList[i].transform.FindChild("name").gameObject.GetComponent<UILabel>().text = info.name.Substring(0, 6) + "...";
            }
            else
            {
                rankingList[i].transform.FindChild("name").gameObject.GetComponent<UILabel>().text = info.name;
            }

            // GiveLife selects the "ico_sand" sprite. Otherwise the row shows "ico_badge_off" and
            // the button's collider is disabled so taps do not reach it.
            if (info.GiveLife)
            {
                rankingList[i].transform.FindChild("InviteBtn/FontIma").gameObject.GetComponent<UISprite>().spriteName = "ico_sand";
            }
            else
            {
                rankingList[i].transform.FindChild("InviteBtn/FontIma").gameObject.GetComponent<UISprite>().spriteName = "ico_badge_off";
                rankingList[i].transform.FindChild("InviteBtn").gameObject.collider.enabled = false;
            }
            
            
			i++;
		}
        // From here on the method only logs weapon items grouped by grades 1 to 4 to the console,
        // and the ranking UI is not touched. Items of any other grade are not logged.
        var weapons = WildShotConstController.getConstList<ConstItem>(WildShotConstController._ListType.Item).Where(t => t.Type == (int)WildShotConstController._ItemType.ITEM_TYPE_WEAPON).ToArray();

      var weaponsGrade1= weapons.Where(t => t.Grade == 1).ToArray();
      var weaponsGrade2 = weapons.Where(t => t.Grade == 2).ToArray();
      var weaponsGrade3 = weapons.Where(t => t.Grade == 3).ToArray();
       var weaponsGrade4= weapons.Where(t => t.Grade == 4).ToArray();
        string  weaponsGrade1Log = string.Empty,
            weaponsGrade2Log= string.Empty,
            weaponsGrade3Log= string.Empty,
            weaponsGrade4Log= string.Empty;
        foreach (var x in weaponsGrade1)
        {
            weaponsGrade1Log += "grade: " + x.Grade + ",value1: " + x.Value1 + ",value2: " + x.Value2 + ",value3: " + x.Value3 + ",value4: " + x.Value3 + ",CharacterType : " + x.CharacterType + ",Ability :" + x.Ability + ",Ability1 :" + x.AbilityValue1 + ",Ability2 :" + x.AbilityValue2 + ",DescStringIdx :" + x.DescStringIdx + ",ImageString :" + x.ImageString + ",IconNumber :" + x.IconNumber + ",nameStringIdx :" + x.NameStringIdx + "}";
        }
        Debug.Log(weaponsGrade1Log);
        foreach (var x in weaponsGrade2)
        {
            weaponsGrade2Log += "grade: " + x.Grade + ",value1: " + x.Value1 + ",value2: " + x.Value2 + ",value3: " + x.Value3 + ",value4: " + x.Value3 + ",CharacterType : " + x.CharacterType + ",Ability :" + x.Ability + ",Ability1 :" + x.AbilityValue1 + ",Ability2 :" + x.AbilityValue2 + ",DescStringIdx :" + x.DescStringIdx + ",ImageString :" + x.ImageString + ",IconNumber :" + x.IconNumber + ",nameStringIdx :" + x.NameStringIdx + "}";
        }
        Debug.Log(weaponsGrade2Log);
        foreach (var x in weaponsGrade3)
        {
            weaponsGrade3Log += "grade: " + x.Grade + ",value1: " + x.Value1 + ",value2: " + x.Value2 + ",value3: " + x.Value3 + ",value4: " + x.Value3 + ",CharacterType : " + x.CharacterType + ",Ability :" + x.Ability + ",Ability1 :" + x.AbilityValue1 + ",Ability2 :" + x.AbilityValue2 + ",DescStringIdx :" + x.DescStringIdx + ",ImageString :" + x.ImageString + ",IconNumber :" + x.IconNumber + ",nameStringIdx :" + x.NameStringIdx + "}";
        }
        Debug.Log(weaponsGrade3Log);
        foreach (var x in weaponsGrade4)
        {
            weaponsGrade4Log += "grade: " + x.Grade + ",value1: " + x.Value1 + ",value2: " + x.Value2 + ",value3: " + x.Value3 + ",value4: " + x.Value3 + ",CharacterType : " + x.CharacterType + ",Ability :" + x.Ability + ",Ability1 :" + x.AbilityValue1 + ",Ability2 :" + x.AbilityValue2 + ",DescStringIdx :" + x.DescStringIdx + ",ImageString :" + x.ImageString + ",IconNumber :" + x.IconNumber + ",nameStringIdx :" + x.NameStringIdx + "}";
        }
        Debug.Log(weaponsGrade4Log);

        // Pet items get the same grade grouping, and each logged entry also carries the item type.
        var pets = WildShotConstController.getConstList<ConstItem>(WildShotConstController._ListType.Item).Where(t => t.Type == (int)WildShotConstController._ItemType.ITEM_TYPE_PET).ToArray();

        var petsGrade1 = pets.Where(t => t.Grade == 1).ToArray();
        var petsGrade2 = pets.Where(t => t.Grade == 2).ToArray();
        var petsGrade3 = pets.Where(t => t.Grade == 3).ToArray();
        var petsGrade4 = pets.Where(t => t.Grade == 4).ToArray();
      
        string petsGrade1Log = string.Empty,
            petsGrade2Log = string.Empty,
            petsGrade3Log = string.Empty,
            petsGrade4Log = string.Empty; ;
        foreach (var x in petsGrade1)
        {
            petsGrade1Log += "type :"+x.Type+",grade: " + x.Grade + ",value1: " + x.Value1 + ",value2: " + x.Value2 + ",value3: " + x.Value3 + ",value4: " + x.Value3 + ",CharacterType : " + x.CharacterType + ",Ability :" + x.Ability + ",Ability1 :" + x.AbilityValue1 + ",Ability2 :" + x.AbilityValue2 + ",DescStringIdx :" + x.DescStringIdx + ",ImageString :" + x.ImageString + ",IconNumber :" + x.IconNumber + ",nameStringIdx :" + x.NameStringIdx + "}";
        }
        Debug.Log(petsGrade1Log);
        foreach (var x in petsGrade2)
        {
            petsGrade2Log += "type" + x.Type + ",grade: " + x.Grade + ",value1: " + x.Value1 + ",value2: " + x.Value2 + ",value3: " + x.Value3 + ",value4: " + x.Value3 + ",CharacterType : " + x.CharacterType + ",Ability :" + x.Ability + ",Ability1 :" + x.AbilityValue1 + ",Ability2 :" + x.AbilityValue2 + ",DescStringIdx :" + x.DescStringIdx + ",ImageString :" + x.ImageString + ",IconNumber :" + x.IconNumber + ",nameStringIdx :" + x.NameStringIdx + "}";
        }
        Debug.Log(petsGrade2Log);
        foreach (var x in petsGrade3)
        {
            petsGrade3Log += "type" + x.Type + ",grade: " + x.Grade + ",value1: " + x.Value1 + ",value2: " + x.Value2 + ",value3: " + x.Value3 + ",value4: " + x.Value3 + ",CharacterType : " + x.CharacterType + ",Ability :" + x.Ability + ",Ability1 :" + x.AbilityValue1 + ",Ability2 :" + x.AbilityValue2 + ",DescStringIdx :" + x.DescStringIdx + ",ImageString :" + x.ImageString + ",IconNumber :" + x.IconNumber + ",nameStringIdx :" + x.NameStringIdx + "}";
        }
        Debug.Log(petsGrade3Log);
        foreach (var x in petsGrade4)
        {
            petsGrade4Log += "type" + x.Type + ",grade: " + x.Grade + ",value1: " + x.Value1 + ",value2: " + x.Value2 + ",value3: " + x.Value3 + ",value4: " + x.Value3 + ",CharacterType : " + x.CharacterType + ",Ability :" + x.Ability + ",Ability1 :" + x.AbilityValue1 + ",Ability2 :" + x.AbilityValue2 + ",DescStringIdx :" + x.DescStringIdx + ",ImageString :" + x.ImageString + ",IconNumber :" + x.IconNumber + ",nameStringIdx :" + x.NameStringIdx + "}";
        }
        Debug.Log(petsGrade4Log);
        Debug.LogError("Complete Update Friends");
    }

    /// <summary>
    /// Collects every character's level, sorts the list ascending and reverses it so index 0 holds
    /// the highest, then passes that value to SetUserLevel. For levels 3, 12 and 7 it reports 12.
    /// An empty characterList makes index 0 throw.
    /// </summary>
    private void UpdateFiveRocks()
    {
        List<int> tmpLevelList = new List<int>();
        foreach (var player in Constants.characterList)
        {
            tmpLevelList.Add(player.CharLevel);
        }

        tmpLevelList.Sort();
        tmpLevelList.Reverse();

        FiveRocksUnity.FiveRocks.SetUserLevel(tmpLevelList[0]);
    }



    /// <summary>
    /// Has no body. Start calls it only on non-handheld devices.
    /// </summary>
    private void SetPrimeInapp()
    {
    }

    /// <summary>
    /// On the first run (optionInit is 0) it marks the key and calls OptionReset. Later runs load
    /// the effect, music and vibration settings from PlayerPrefs, using the current value as the
    /// default when a key is missing.
    /// </summary>
    private void SetOption()
    {

        if (PlayerPrefs.GetInt("optionInit") == 0)
        {
            PlayerPrefs.SetInt("optionInit", 1);
            UIManager.option.OptionReset();
        }
        else
        {
            Constants.Option.EffectOn_Off = PlayerPrefs.GetInt("optionEffect", Constants.Option.EffectOn_Off);
            Constants.Option.MusicOn_Off = PlayerPrefs.GetInt("optionMusic", Constants.Option.MusicOn_Off);
            Constants.Option.VibeOn_Off = PlayerPrefs.GetInt("optionVibe", Constants.Option.VibeOn_Off);
        }

    }


    public void LoadKakaoUserInfo()
    {
    }
    /// <summary>
    /// Treats d as seconds since 1970-01-01 and converts the result to local time. The base
    /// DateTime has Kind Unspecified, which ToLocalTime treats as UTC, so d = 86400 gives
    /// 1970-01-02 00:00 UTC shown in the local zone.
    /// </summary>
    public DateTime DoubleToDateTime(double d)
    {
        DateTime dateTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
        dateTime = dateTime.AddSeconds(d).ToLocalTime();
        return dateTime;
    }

    /// <summary>
    /// Toggles the second UISprite from GetComponentsInChildren between "ico_badge_on" and
    /// "ico_badge_off"; any other name becomes "ico_badge_on". That array includes obj itself first
    /// when obj has a UISprite, so index 1 depends on the hierarchy order.
    /// </summary>
    public void Event_MybadgeBtn(GameObject obj)
    {
        if (obj.GetComponentsInChildren<UISprite>()[1].spriteName == "ico_badge_on")
        {
            obj.GetComponentsInChildren<UISprite>()[1].spriteName = "ico_badge_off";
        }
        else
        {
            obj.GetComponentsInChildren<UISprite>()[1].spriteName = "ico_badge_on";
        }
    }

    //자신의 캐릭터의 상태를 가져옴(레벨, 돈 등)
	public void UpdateCharacterState()
	{
		if(PlayerPrefs.GetInt("Tutorial1") == 0)
		{
			PlayerPrefs.SetInt("Tutorial1" , 1);
			UIManager.TutorialMgr.stageTutorial.Tutorial1.gameObject.SetActive(true);
		}
		//플레이어 골드와 다이아 정보를 가져옴
		gold.text = Constants.user.Gold.ToString();
		ruby.text = Constants.user.Ruby.ToString();

        // The attack speed string is cut to four characters, so 1.23456 shows as "1.23".
        string sattackSpeed = Constants.getDisplayAttackSpeed().ToString();
        if (sattackSpeed.Length > 4)
            sattackSpeed = sattackSpeed.Substring(0, 4);
		hp.text = Constants.getHP().ToString();
		attack.text = Constants.getAttackPower().ToString();
		attackSpeed.text = sattackSpeed;
		magazine.text = Constants.getMagazine().ToString();
		HaveDekaronNumber.text = Constants.user.inDekaronNumber.ToString();
		
		// fontName is indexed by character type minus one, so character types are expected to
		// start at 1.
		UIManager.rank.username.spriteName = UIManager.fontName[(int)Constants.selectedCharacterType-1];

		#region 레벨 셋팅
		// The level-up table's CharacterExp column is indexed by the current level to get a
		// percentage. For example, Exp 50 against a table value of 200 gives 25.
		int[] _cahrExp = WildShotConstController.getConstList<ConstLevelUp>(WildShotConstController._ListType.LevelUp).Select(t => t.CharacterExp).ToArray();
		int _expPercent = (int)((float)Constants.selectedCharacter.Exp / _cahrExp[Constants.selectedCharacter.CharLevel] * 100);

		// The shared StringBuilder is cleared by setting Length to 0 before "Lvl. N" is formatted.
		Constants.sb.Length= 0;
		Constants.sb.AppendFormat("{0}{1}", "Lvl. ", Constants.selectedCharacter.CharLevel);
		level.text = Constants.sb.ToString();
		#endregion
		
	
		
        // RankCharImageCtrl must sit on the same GameObject as this component.
        gameObject.GetComponent<RankCharImageCtrl>().changeCharImage();
    }

    public void UpdatePlayerConstants()
	{   
		// Loads items before characters, then resolves the selected character and the const-table
		// rows for its weapon, skills and pet into static Constants fields that later stat getters
		// read.
		Constants.bLifeUseTimeCheck = false;

        UserLocalStorage.getItem();
		Debug.Log(Constants.itemList.Count.ToString());
		// The last played character comes from PlayerPrefs, falling back to the current type when
		// the key is missing.
		Constants.selectedCharacterType = (WildShotConstController._CharacterType)PlayerPrefs.GetInt("LastPlayedChar", (int)Constants.selectedCharacterType);
        UserLocalStorage.GetCharacter();

		Utils.Log("Constants.selectedCharacterType=" + Constants.selectedCharacterType);
        // Takes the first character whose Type matches the selected type. ToArray()[0] throws when
        // none matches.
        Constants.selectedCharacter = Constants.characterList
            .Where(t => t.Type == (byte)Constants.selectedCharacterType).ToArray()[0];
        Debug.Log(Constants.characterList.Count.ToString());
        Constants.selectedConstCharacter = WildShotConstController.info<ConstCharacter>(
            WildShotConstController._ListType.Character,
            Constants.selectedCharacter.Type);



        Constants.weapon = Constants.getItem(Constants.selectedCharacter.WeaponIdx);
        Constants.constWeapon = WildShotConstController.info<ConstItem>(
            WildShotConstController._ListType.Item,
            Constants.weapon.ItemIdx);

        // Looks up the level-up row at the weapon's level plus one, which is the next level's
        // data.
        Constants.constItemLevelUp = WildShotConstController.info<ConstLevelUp>(
            WildShotConstController._ListType.LevelUp,
            Constants.weapon.ItemLevel + 1);

        // Each skill slot and the pet may be null. Their const entries are looked up only when the
        // slot holds an item.
        Constants.skill1 = Constants.getItem(Constants.selectedCharacter.ItemIdx1);
        if (Constants.skill1 != null)
        {
            Constants.constSkill1 = WildShotConstController.info<ConstItem>(
                WildShotConstController._ListType.Item,
                Constants.skill1.ItemIdx);
        }

        Constants.skill2 = Constants.getItem(Constants.selectedCharacter.ItemIdx2);
        if (Constants.skill2 != null)
        {
            Constants.constSkill2 = WildShotConstController.info<ConstItem>(
                WildShotConstController._ListType.Item,
                Constants.skill2.ItemIdx);
        }

        Constants.skill3 = Constants.getItem(Constants.selectedCharacter.ItemIdx3);
        if (Constants.skill3 != null)
        {
            Constants.constSkill3 = WildShotConstController.info<ConstItem>(
                WildShotConstController._ListType.Item,
                Constants.skill3.ItemIdx);
        }

        Constants.pet = Constants.getItem(Constants.selectedCharacter.PetIdx);
        if (Constants.pet != null)
        {
            Constants.constPet = WildShotConstController.info<ConstItem>(
                WildShotConstController._ListType.Item,
                Constants.pet.ItemIdx);
        }

        // Critical rates are computed after the equipment above has been loaded.
        Constants.bulletCriticalDamageRate = Constants.getCriticalDamageRate();
        Constants.bulletCriticalRate = Constants.getCriticalRate();
    }

    /// <summary>
    /// Shows life in three states. Above 5 it shows the number at scale 30, hides the countdown and
    /// stops the timer. Exactly 5 shows "MAX" at scale 25 with the timer stopped. Below 5 it shows
    /// the number and starts the countdown.
    /// </summary>
    public void UpdateBadges()
    {
        int lifeCount;
        if (SystemInfo.deviceType == DeviceType.Handheld)
        {
            lifeCount = Constants.user.Life;
        }
		else
		{
			 lifeCount = Constants.user.Life;
		}



		if (lifeCount > 5)
		{
			life.text = lifeCount.ToString();
			life.transform.localScale = new Vector3(30, 30, 1);
			Counttimelab.SetActive(false);
			GameUpdate.Instance.StopTimeUpdate();
			// In both full states the next refill time is set to LastUseLifeTime plus the number
			// of minutes in constValueArray[24].
			Constants.updateLifeTime = Constants.LastUseLifeTime.AddMinutes(WildShotConstController.constValueArray[24]);
		}
		else if(lifeCount == 5)
		{
			life.text = "MAX";
			life.transform.localScale = new Vector3(25, 25, 1);
			Counttimelab.SetActive(false);
			GameUpdate.Instance.StopTimeUpdate();
			Constants.updateLifeTime = Constants.LastUseLifeTime.AddMinutes(WildShotConstController.constValueArray[24]);
		}
        else
		{
			Counttimelab.SetActive(true);
            GameUpdate.Instance.StartTimerUpdate();
			life.text = lifeCount.ToString();
			life.transform.localScale = new Vector3(30, 30, 1);

        }

        // Setting this back to false lets UpdateTime keep refreshing the countdown label.
        bBadgeCheck = false;
    }

    /// <summary>
    /// Downloads an image and puts it into the icon of row index, or falls back to the blank
    /// texture on error. The index must still be valid when the download ends, because the rows may
    /// be rebuilt in the meantime.
    /// </summary>
    private IEnumerator callWWWForTexture(string url, int index)
    {

        WWW www = new WWW(url);
        yield return www;

        
        if (www.error == null)
        {
            rankingList[index].transform.FindChild("Sprite (icon)").gameObject.GetComponent<UITexture>().mainTexture = www.texture;
            
        }
        else
        {
            rankingList[index].transform.FindChild("Sprite (icon)").gameObject.GetComponent<UITexture>().mainTexture = Resources.Load("ico_blank image") as Texture;
            Debug.LogError("Texture Load Error");
        }
    }

    IEnumerator RegularUpdateFriends(float time)
    {

        // The rebuild runs only while the ranking panel is active. The wait comes afterwards and
        // nothing follows it.
        if (RankPanel.activeSelf)
        {
            CreateRankingList(true);
        }

        yield return new WaitForSeconds(time);
    }
    //배지 갯수 충전시간을 갱신해주는 코드로서 1초 마다 현재 목숨이 5개 미만시 실행 되도록 한다.
    IEnumerator UpdateTime()
    {
        
       
        // Starts a fresh copy of itself after a one-second wait, so one chain runs per call. The
        // chain ends once bBadgeCheck is true.
        if (!bBadgeCheck)
        {
			if (Constants.user.Life < 5)
			{
				UnityEngine.Debug.Log(lifeLogCount + "$$$$$$$$$$$$$$$$$$$$$$$$$$$$");
				lifeLogCount++;
				// Formats the remaining seconds as m:ss, so 125 shows "2:05".
				Counttimelab.GetComponent<UILabel>().text = string.Format("{0}:{1:00}", (int)GameUpdate.Instance.timelength / 60, (int)GameUpdate.Instance.timelength % 60);	// time left to the next life
			}
			yield return new WaitForSeconds(1f);
			StartCoroutine(UpdateTime());
        }
    }


    /// <summary>
    /// Fixes the screen at 1280x720 at 24 frames per second, starts the menu music, loads player
    /// state in the order constants, character labels, badges, then starts the coroutines.
    /// </summary>
    void Start()
    {
		//设置分辨率
		Screen.SetResolution(1280, 720 , true);
		//绘制时间间隔独立，可以设置固定的帧速率
		QualitySettings.vSyncCount = 0;
		//屏幕刷新率
		Application.targetFrameRate = 24;
        BGMController.Instance.PlayBGM(SoundController._SoundType.WildShot_Main_UI_Loop);

        // Non-handheld devices also report the level, call SetPrimeInapp and start the countdown
        // coroutine. Handheld devices load the const file first and skip UpdateTime.
        if (SystemInfo.deviceType != DeviceType.Handheld)
        {
			UpdatePlayerConstants();

			UpdateCharacterState();
			UpdateBadges();
			UpdateFiveRocks();
            SetOption();
            SetPrimeInapp();

            StartCoroutine(RegularUpdateFriends(UPDATE_TIME));
            StartCoroutine(UpdateTime());
        }
        else
        {
            WildShotConstController.loadConstFile();

            // Keeps only the digits of the device id and builds "myID" plus at most ten of them,
            // so the digits 12345678901234 give "myID1234567890".
            string deviceId = Regex.Replace(SystemInfo.deviceUniqueIdentifier, "[^0-9]+", "");
            string myID = "myID" + deviceId.Substring(0, Math.Min(10, deviceId.Length));

            UpdatePlayerConstants();
            
            UpdateCharacterState();
            UpdateBadges();
            
            SetOption();

            StartCoroutine(RegularUpdateFriends(UPDATE_TIME));
        }
    }
    void Update()
    {
        // On Android the Escape key exits through Exitgame.
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
				AliPay.Exitgame();
            }
        }


		// Polls a static purchase result, where -1 means nothing is pending. After handling it
		// resets the value to -1 and saves user info, so each result is applied once.
		if (AliPay.buyMoneySuccess != -1)
		{
			switch (AliPay.buyMoneySuccess)
			{
			    case 7:
			    case 8:
			    case 9:
			    case 10:
			    case 51:
			    case 52:
			    case 53:
			    case 54:
			    case 55:
			    case 56:
			        // The reward is chosen by Constants.ShopType, not by the case value. ShopType
			        // 7 or 51 adds 40 ruby, 8 or 52 adds 160, and 9 or 53 adds 330. Any other
			        // ShopType in this group only refreshes the label.
			        if (Constants.ShopType == 51 || Constants.ShopType == 7)
			        {
			            Constants.user.Ruby += 40;
			        }
			        else if (Constants.ShopType == 52 || Constants.ShopType == 8)
			        {
			            Constants.user.Ruby += 160;
			        }
			        else if (Constants.ShopType == 53 || Constants.ShopType == 9)
			        {
			            Constants.user.Ruby += 330;
			        }

			        UIManager.rank.ruby.text = Constants.user.Ruby.ToString();
			        break;
				case 11:
				case 12:
				case 13:
					// ShopType 11 adds 4000 gold, 12 adds 13000 and 13 adds 29000.
					if (Constants.ShopType == 11)
					{
						Constants.user.Gold += 4000;
					}
					else if (Constants.ShopType == 12)
					{
						Constants.user.Gold += 13000;
					}
					else if (Constants.ShopType == 13)
					{
						Constants.user.Gold += 29000;
					}

					UIManager.rank.gold.text = Constants.user.Gold.ToString();
					break;
				case 14:
					// Fills life to 5 and raises each of the four stage medal counters by one,
					// then saves and redraws the life display.
					Constants.user.Life = 5;
					Constants.user.StageMedal1++;
					Constants.user.StageMedal2++;
					Constants.user.StageMedal3++;
					Constants.user.StageMedal4++;
					UIManager.rank.ruby.text = Constants.user.Ruby.ToString();
					UserLocalStorage.setUserInfo();
					UIManager.rank.UpdateBadges();
					break;
				case 23:
					//购买橙色角色
					UserLocalStorage.BuyCharacter(1);

					UIManager.rank.hp.text = "123456";

					UserLocalStorage.getItem();
					UserLocalStorage.GetCharacter();
					UserLocalStorage.setUserInfo();

					if (ChangeRole.CurrentPal == 1)
					{
						UIManager.buy.SetActive(false);
						UIManager.btn1.SetActive(true);
						UIManager.btn2.SetActive(true);

						UIManager.RoleSprit[0].SetActive(false);
						UIManager.RoleSprit[1].SetActive(true);
						UIManager.RoleSprit[2].SetActive(false);
						UIManager.RoleSprit[3].SetActive(false);
						UIManager.RoleSprit[4].SetActive(false);
						UIManager.RoleSprit[5].SetActive(false);
						UIManager.RoleSprit[6].SetActive(false);
					}

					Constants.user.Gold += 50000;
					UIManager.PopUpMgr.Gold.text = Constants.user.Gold.ToString();

					UserLocalStorage.ShopBuyItem(1, 47);
					PlayerPrefs.SetInt("buyRan", 1);
					UIManager.buyRan.SetActive(false);
					// LastPlayedChar is written before changeCharacter, so it stores the type from
					// before the switch.
					PlayerPrefs.SetInt("LastPlayedChar", (int)Constants.selectedCharacterType);

					Constants.changeCharacter((WildShotConstController._CharacterType)((int)Constants.selectedCharacterType + 1));
                   IsCurrentMax = true;
					ReturnOnMax();
					
					UIManager.PopUpMgr.GiftRainbagObj.SetActive(false);
					UserLocalStorage.SaveCharacterInfo(Constants.selectedCharacter);
					UserLocalStorage.setUserInfo();

					PlayerPrefs.Save();
					break;
				case 30:
					// Case 30 runs only ReturnOnMax.
					ReturnOnMax();
					break;
			}

			AliPay.buyMoneySuccess = -1;
			UserLocalStorage.setUserInfo();
		}
		// The failure and cancel flags are cleared without any other effect.
		if (AliPay.isBuyMoneyFailed == true)
		{
			AliPay.isBuyMoneyFailed = false;
		}
		if (AliPay.isBuyMoneyCancelled == true)
		{
			AliPay.isBuyMoneyCancelled = false;
		}
    }

    void ReturnOnMax()
    {
        // The level is set to 30 first. The early return happens after this assignment but before
        // anything is saved.
        Constants.selectedCharacter.CharLevel = 30;
        if (IsCurrentMax == true && ChangeRole.CurrentPal != 1)
        {
            return;
        }
        UIManager.rank.hp.text = Constants.getHP().ToString();
        Constants.isUpgrade = true;
        UIManager.rank.attack.text = Constants.getAttackPower().ToString();
        UIManager.rank.attackSpeed.text = Constants.getDisplayAttackSpeed().ToString();
        UIManager.rank.magazine.text = Constants.getMagazine().ToString();
        UIManager.rank.level.text = "Lvl. " + Constants.selectedCharacter.CharLevel;
        OneUpgold.transform.gameObject.SetActive(false);
        // The upgrade button's sprites become "btn_ymj" and "btn_ymj_click", and the one-step
        // upgrade controls are hidden.
        Upgradebtn.transform.FindChild("Background").GetComponent<UISprite>().spriteName = "btn_ymj";
        Upgradebtn.normalSprite = "btn_ymj";
        Upgradebtn.hoverSprite = "btn_ymj_click";
        Upgradebtn.pressedSprite = "btn_ymj_click";
        OneupButton.SetActive(false);
        // The "now" labels copy the texts just written to the rank labels.
        nowhp.text = UIManager.rank.hp.text;
        nowat.text = UIManager.rank.attack.text;
        nowats.text = UIManager.rank.attackSpeed.text;
        nowmaz.text = UIManager.rank.magazine.text;
        nowlev.text = UIManager.rank.level.text;

        int tmphp = Constants.getHP();
        int tmpat = Constants.getAttackPower();
        int tmpas = (int)Constants.getDisplayAttackSpeed();
        int tmpma = Constants.getMagazine();


        // The level is raised by one and lowered again around zeroing the next-level labels, so
        // the saved level stays 30.
        Constants.selectedCharacter.CharLevel += 1;

        Nhp2.text = "0";
        Nhp3.text = "0";
        Nhp4.text = "0";
        Nhp5.text = "0";

        Constants.selectedCharacter.CharLevel -= 1;

        UserLocalStorage.SaveCharacterInfo(Constants.selectedCharacter);
        UserLocalStorage.setUserInfo();
    }
}
