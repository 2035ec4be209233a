/*
 * Holds the game's global state in static fields and works out the selected character's combat
 * stats from it. changeCharacter picks the character by type, loads its weapon, armor and pet
 * items and their constant rows, and sets the critical rates. It then calls getAttackPower and
 * getAttackSpeed, which write the shared bullet damage and speed fields. The buff byte array,
 * filled by SetBuffTypes, switches on multipliers in those stat methods, and inGameDataInit copies
 * HP, magazine and damage into the in-game fields. Further static methods on the same state handle
 * experience, bonus medals, move speed and user deletion.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;
using System.Text;

public class Constants : MonoBehaviour {
	/// <summary>
	/// Each value is an index into buff and, in getBuffTypes, a bit position. SetBuffTypes fills
	/// entries 0 to 10 while the array holds 14.
	/// </summary>
	public enum _BUFF_TYPE {
		_BUFF_BURNING_TIME,		//점액
		_BUFF_MAX_HP,			//체력
		_BUFF_MAX_MAGAZINE,		//스태미너
		_BUFF_ITEM_DROP_RATE,	//드롭률
		_BUFF_SKILL_COOL_TIME,	//스킬쿨타임
		_BUFF_SCOUR_BONUS,		//메달
		_BUFF_COIN_BONUS,		//골드
		_BUFF_POWER	//파워
	}
	public enum _ANGLE_TYPE {
		_LEFT_45,
		_LEFT_60,
		_TOP,
		_RIGHT_60,
		_RIGHT_45,
		_BURN_LEFT_45,
		_BURN_LEFT_60,
		_BURN_TOP,
		_BURN_RIGHT_60,
		_BURN_RIGHT_45,
		_SKILL_LEFT_45,
		_SKILL_LEFT_60,
		_SKILL_TOP,
		_SKILL_RIGHT_60,
		_SKILL_RIGHT_45,
		_SKILL_LEFT_90,
		_SKILL_RIGHT_90,
	}
	
	public enum _DIRECTION_TYPE {
		_LEFT,
		_RIGHT
	}
	
	public enum _RELOAD_TYPE {
		_LEFT,
		_TOP,
		_RIGHT
	}
	
	//옵션 셋팅 사운드 소리
	public enum _OPTION_TYPE {
		/// <summary>
		/// Numbering starts at 1, so an unset optionMusic pref reads as 0, matches none of these
		/// values, and BGMController still plays music.
		/// </summary>
		_OPTION_VIBE_ON = 1,
		_OPTION_VIBE_OFF,
		_OPTION_BGM_ON,
		_OPTION_BGM_OFF,
		_OPTION_EFFECT_ON,
		_OPTION_EFFECT_OFF
	}
	
	/// <summary>
	/// BuffItemDisplayController shows a buff icon only when that buff's byte is above _LESS_GOLD,
	/// which means 2 or more.
	/// </summary>
	public enum _LESS_STATES {
		_LESS_LIFE,
		_LESS_GOLD,
		_LESS_RUBY,
		_LESS_DEKARON
	}
	
	public enum _BUY_TYPE {
		_BUY_CHARECTER,
		_BUY_ITEM,
		_BUY_SKILL,
		_BUY_LIFE,
		_BUY_RUBY,
		_BUY_GOLD,
		_BUY_DEKARON
	}
	
	public enum _USER_DELETE_STATES {
		_DELETE_NONE,
		_KAKAO_DELETE_SEND,
		_KAKAO_DELETE_RECEIVE,
		_SERVER_DELETE_SEND
	}

	public enum _SELL_TYPE {
		_SELL_PET,
		_SELL_ITEM,
		_SELL_SKILL,
		_SELL_NONE
	}

	public enum _WEB_SERVICCE_STATE {
		LOADING,
		FINISH
	}
	
	public static int NowLev = 0;
	public static bool GameOver = false;
	public static int STAGE_LIFE = 10000;
	public static string SELECTED_STAGE_NAME = "scStage01";
	public static string LAST_STAGE_NAME = "scStage01";
	public static WildShotConstController._CharacterType selectedCharacterType = WildShotConstController._CharacterType.CHARACTER_TYPE_ROSY;
	/// <summary>
	/// One byte per _BUFF_TYPE index. A nonzero entry turns the matching multiplier on, and only
	/// the magazine buff also scales by the byte's value.
	/// </summary>
	public static byte[] buff = new byte[14];
	public static int SELECTED_MASS_SKILL = 1;
	public static _LESS_STATES LessType = _LESS_STATES._LESS_LIFE;
	public static _BUY_TYPE buyType = _BUY_TYPE._BUY_CHARECTER;
	public static _SELL_TYPE sellType = _SELL_TYPE._SELL_NONE;

	//InApp
	public static string InAppItem = String.Empty;
	public static byte ShopType = 0;
	//SoundBuffer
	public static WWW SoundsWWW = null;
	public static StringBuilder sb = new StringBuilder();
	//StageSetting
	public static bool IsClear = true;  //초기 1스테이지는 항상 플레이 가능.
	public static short StageIdx = 0;
	/// <summary>
	/// Starts null, unlike the lists below, which start empty.
	/// </summary>
	public static List<Stage> stageList;
	
	public static float GameVersion = 1.0f;
	
	public static int burnningTimeBuff = 0;
	public static int HpBuff = 0;
	public static int StaminaBuff = 0;
	public static int DropBuff = 0;
	public static int SkillTimeBuff = 0;
	public static int GoldBuff = 0;
	public static int ScoreBuff = 0;
	public static int AttackBuff = 0;
	public static int SkipBuff1 = 0;
	public static int SkipBuff2 = 0;
	public static int SkipBuff3 = 0;
	public static int TempSkipBuff1 = 0;
	public static int TempSkipBuff2 = 0;
	public static int TempSkipBuff3 = 0;
	public static double TotalBuffPrice = 0.0f;
	public static Dictionary<string, string> DicKakaoFriends = new Dictionary<string, string>();
	public static bool bSkipCheck1 = false;
	public static bool bSkipCheck2 = false;
	public static bool bSkipCheck3 = false;
	public static bool bOut = false;

	//OutGame
	public static int PrestageNumber = 1;
	public static long WeponIdx = 0;
	public static long PetIdx = 0;
    public static long SkillIdx = 0;
    public static int str_reModel = 0;
    public static List<long> MateList = new List<long>();
    public static long StrItemIdx = 0;
    public static short TempItemIdx = 0;
    public static long ItemIdx = 0;
    public static OptionValue Option = new OptionValue();
    public static int StorngPrice = 0;
    //GameOverToGame
    public static int gameLevel = 1;
    public static int PregameLevel = 1;
    public static bool gameApper = false;
    /// <summary>
    /// Worked out once, when the class's static fields are first initialized, as one less than the
    /// day of the month, so on the 1st it is 0.
    /// </summary>
    public static int Day = DateTime.Now.Day - 1;
    public static bool isNormalGame = true;
    public static bool LevelUp = false;

    //판매 버튼클릭시 판매하는 ITEM IDX  //판매아이템가격
    public static long SellIdx = 0;
    public static int SellItemGold = 0;
    //공지사항
    public static Dictionary<long, Texture2D> Dicnotice = new Dictionary<long, Texture2D>();

	//OnlineState
	public static Constants._WEB_SERVICCE_STATE webServiceState = Constants._WEB_SERVICCE_STATE.FINISH;
	/// <summary>
	/// Starts null; getItem and userDelete dereference it, so it must be set before either runs.
	/// </summary>
	public static User user = null;
	public static List<Character> characterList = new List<Character>();
	public static List<Item> itemList = new List<Item>();
	/// <summary>
	/// Set by changeCharacter. The stat methods read it and selectedConstCharacter without null
	/// checks.
	/// </summary>
	public static Character selectedCharacter;
	public static ConstCharacter selectedConstCharacter;
	public static ConstItem constWeapon;
	public static ConstItem constPet;
	public static ConstItem constSkill;
	public static ConstLevelUp constItemLevelUp;
	public static ConstItem constSkill1;
	public static ConstItem constSkill2;
	public static ConstItem constSkill3;
	/// <summary>
	/// Shared with getHP and getOriginalHP, which add its Value4 from whatever lookup last stored
	/// it here.
	/// </summary>
	public static Item weapon;
	public static Item armor;
	public static Item pet;
	public static Item skill;
	public static Item skill1;
	public static Item skill2;
	public static Item skill3;
	
	//Message Count
	public static List<Message> messageList = new List<Message>();
	//Notice Count
	public static List<Notice> NoticeList = new List<Notice>();
	
	//자정부터 흘러간 시간. 온라인 / 오프리인에따라 바뀜
	public static DateTime updateLifeTime;
	public static DateTime LastUseLifeTime;
	
	//라이프 소모 중단 체크. true 인경우 돌아가는 UseLifeTime 미 적용.
	public static bool bLifeUseTimeCheck = false;
	
	//히어로 인겜 계산 
	public static float bulletDmgMax = 0.0f; //총알총데미지
	public static float bulletDmgMin = 0.0f;
	public static float bulletCriticalDmgMax = 0.0f; //총알크리티컬데미지
	public static float bulletCriticalDmgMin = 0.0f;
	public static float bulletCriticalRate = 0.0f; //크리티컬확률
	public static float bulletCriticalDamageRate = 0.0f; //크리티컬데미지율
	/// <summary>
	/// Read only when getAttackPower or getAttackSpeed runs, so the fever multipliers take effect
	/// after one of them is called again.
	/// </summary>
	public static bool feverFlag = false; //한타임이상공격중에 존재하는가?
	public static float attackSpeed = 0; //공격속도
	public static float magazine = 0; //
	public static float attackpower = 10;

	/// <summary>
	/// Sums the character's base attack, the weapon's Value1, twice the level and the pet's Value1,
	/// then applies the power-buff and fever multipliers. It stores the bullet damage range in the
	/// static fields and returns the power truncated to an int. It also reloads weapon and
	/// constWeapon on every call.
	/// </summary>
	public static int getAttackPower() {
		weapon = getItem(selectedCharacter.WeaponIdx);
		constWeapon = WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item, weapon.ItemIdx);
		Utils.Log("selectedCharacter.CharLevel=" + selectedCharacter.CharLevel);
		Utils.Log("selectedCharacter.LevelUPAAP=" + selectedConstCharacter.LevelUPAAP);
		Utils.Log("selectedCharacter.AddAttackPower=" + selectedConstCharacter.AddAttackPower);
		Utils.Log("weapon.Value1Up=" + weapon.Value1);
		Utils.Log("constItemLevelUp.ItemPowerUp=" + constItemLevelUp.ItemPowerUp);
		// Example: AddAttackPower 10, weapon Value1 20 and level 5 give 10 + 20 + 10 = 40 before
		// buffs.
		float _ap = selectedConstCharacter.AddAttackPower + constWeapon.Value1 + selectedCharacter.CharLevel * 2;

		_ap += (pet != null) ? pet.Value1 : 0;

		//부스터 적용
		if( buff[ (int)_BUFF_TYPE._BUFF_POWER ] > 0 ) {
			_ap = _ap * (1.0f + WildShotConstController.constValueArray[7]);
		}

		//피버 타임 적용
		if(Constants.feverFlag) {
			_ap = _ap * (1.0f + WildShotConstController.constValueArray[45]);
		}
		
		// Example: a power of 40 gives a maximum of 40 * 1.1 + 1 = 45 and a minimum of 45 * 0.9 -
		// 1 = 39.5.
		bulletDmgMax = _ap * 1.1f + 1;
		bulletDmgMin = bulletDmgMax * 0.9f - 1;
		// Uses whatever bulletCriticalDamageRate holds at this point. changeCharacter sets the
		// rate before calling this method.
		bulletCriticalDmgMax = bulletDmgMax * bulletCriticalDamageRate;
		bulletCriticalDmgMin = bulletDmgMin * bulletCriticalDamageRate;
		Utils.Log(bulletDmgMax + "//" + bulletCriticalDmgMax + "//" + bulletCriticalDamageRate);
		
		// The cast truncates toward zero; the damage fields keep the unrounded float values.
		return (int)_ap;
	}
	
	/// <summary>
	/// Reloads the weapon and its constant row, then adds the pet's Value2 and applies the fever
	/// multiplier. The result is stored in attackSpeed as well as returned.
	/// </summary>
	public static float getAttackSpeed() {
		weapon = getItem(selectedCharacter.WeaponIdx);
		constWeapon = WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item, weapon.ItemIdx);
		
		// Worked out at every level; the integer division steps it every three levels.
		// Example: level 7 gives 5 + 2 * Value2 / 1000.
		attackSpeed = (5+((selectedCharacter.CharLevel - 1) / 3) * (constWeapon.Value2/1000.0f));

		//pet item
		if(pet != null)
			attackSpeed += pet.Value2;

		//피버 타임 적용
		if(feverFlag) {
			attackSpeed = attackSpeed * (1.0f + WildShotConstController.constValueArray[44]);
		}
		
		Utils.Log("selectedConstCharacter.AddAttackSpeed=" + selectedConstCharacter.AddAttackSpeed);
		Utils.Log("selectedCharacter.CharLevel=" + selectedCharacter.CharLevel);
		Utils.Log("selectedConstCharacter.LevelUPAAS=" + selectedConstCharacter.LevelUPAAS);
		Utils.Log("weapon.Value2=" + weapon.Value2);
		
		return attackSpeed;
	}

	/// <summary>
	/// Its result is the value from getAttackSpeed, including that method's updates to weapon,
	/// constWeapon and attackSpeed.
	/// </summary>
	public static float getDisplayAttackSpeed() {
		
		float _as = getAttackSpeed();
		
		//무기별 버스트발사 횟수
		int[][] numBscfireArr =	new int[][] { new int[]{2, 2, 2}, new int[]{2, 3, 4}, new int[]{1, 1, 1}, new int[]{5, 5, 5}};
		float _denominator = 0.0f;
		float _numerator = 0.0f;
		switch(selectedCharacterType) {
		case WildShotConstController._CharacterType.CHARACTER_TYPE_ROSY: 
			_denominator= numBscfireArr[(int)selectedCharacterType-1].Sum() * 0.27f + 0.4f + 0.28f;
			_numerator=  numBscfireArr[(int)selectedCharacterType-1].Sum()*2 / _denominator;
			break;
		case WildShotConstController._CharacterType.CHARACTER_TYPE_RYN: 
			_denominator = numBscfireArr[(int)selectedCharacterType-1].Sum() * 0.25f + 0.4f + 0.47f; 
			_numerator=  numBscfireArr[(int)selectedCharacterType-1].Sum() / _denominator;
			break;
		case WildShotConstController._CharacterType.CHARACTER_TYPE_RINA: 
			_denominator = numBscfireArr[(int)selectedCharacterType-1].Sum() * 0.27f + 0.4f + 0.35f;
			_numerator=  numBscfireArr[(int)selectedCharacterType-1].Sum() / _denominator;
			break;
		case WildShotConstController._CharacterType.CHARACTER_TYPE_MAX: 
			_denominator = numBscfireArr[(int)selectedCharacterType-1].Sum() * 0.16f + 0.4f + 0.35f;
			_numerator=  numBscfireArr[(int)selectedCharacterType-1].Sum()*2 / _denominator;
			break;
		
		}
		
		return _as;
	}
	
	/// <summary>
	/// Uses a local weapon lookup and leaves the static weapon field as it was. On an exception it
	/// logs and returns whatever magazine held at that moment, which may be the previous run's
	/// value.
	/// </summary>
	public static int getMagazine() {
		try {
			Item weapon = getItem(selectedCharacter.WeaponIdx);
			// Worked out at every level; the integer division steps it every three levels.
			// Example: level 4, Magazine 20, weapon Value3 10 gives 5 + 20 + 10 = 35.
			magazine = (5 * ((selectedCharacter.CharLevel - 1) / 3)) + selectedConstCharacter.Magazine + weapon.Value3; //기본값
			
			//pet item
			magazine += (pet != null) ? pet.Value3 : 0;

			//부스터 적용
			if( buff[ (int)_BUFF_TYPE._BUFF_MAX_MAGAZINE ] > 0 ) {
				// Unlike the HP and power buffs, this multiplier grows with the byte's value: a
				// byte of 2 doubles the fraction added.
				magazine = magazine * (1.0f + WildShotConstController.constValueArray[2] * buff[ (int)_BUFF_TYPE._BUFF_MAX_MAGAZINE ]);
			}
		} catch(Exception ex) {
			Utils.Log("Constants getMagazine:" + ex.StackTrace);
		}
		return (int)magazine;
	}
	
	/// <summary>
	/// Adds 20 per level above 1 to the base HP, then the pet's Value4 and the static weapon's
	/// Value4. On an exception it logs and returns the HP reached so far.
	/// </summary>
	public static int getHP() {
		float _hp = 0;
		try {
			// Example: level 3 with base HP 100 gives 140 before items and buffs.
			_hp = (selectedCharacter.CharLevel - 1) * 20 + selectedConstCharacter.HP;
			Debug.Log(selectedCharacter.CharLevel + "플레이어 현재 레벨");
			//pet item
			_hp += (pet != null) ? pet.Value4 : 0;
			_hp += (weapon != null) ? weapon.Value4 : 0;

			//부스터 적용
			if( buff[ (int)_BUFF_TYPE._BUFF_MAX_HP ] > 0 ) {
				_hp = _hp * (1.0f + WildShotConstController.constValueArray[1]);
			}
		} catch(Exception ex) {
			Utils.Log("Constants getHP:" + ex.StackTrace);
		}
		return (int)_hp;
	}
	
	//버프 착용 전 체력 반환
	public static int getOriginalHP() {
		float _hp = 0;
		try {
			Utils.Log("constCharacter length=" + WildShotConstController.constCharacterList.ToArray().Length);
			_hp = (selectedCharacter.CharLevel - 1) * selectedConstCharacter.LevelUPHP + selectedConstCharacter.HP;
			
			//pet item
			_hp += (pet != null) ? pet.Value4 : 0;
			_hp += (weapon != null) ? weapon.Value4 : 0;
		} catch(Exception ex) {
			Utils.Log("Constants getOriginalHP:" + ex.StackTrace);
		}
		
		return (int)_hp;
	}
	
	/// <summary>
	/// Packs each nonzero buff entry from 0 to 10 into bit i of the result. Example: entries 1 and
	/// 7 set give 2 + 128 = 130. It also calls inGameDataInit, so every call resets the in-game HP,
	/// stamina and burning values.
	/// </summary>
	public static int getBuffTypes() {
		int buffTypes = 0;
		buffTypes += buff[(int)_BUFF_TYPE._BUFF_BURNING_TIME] > 0 ? (int)(Mathf.Pow(2, (int)_BUFF_TYPE._BUFF_BURNING_TIME)): 0;
		buffTypes += buff[(int)_BUFF_TYPE._BUFF_MAX_HP] > 0 ? (int)(Mathf.Pow(2, (int)_BUFF_TYPE._BUFF_MAX_HP)): 0;
		buffTypes += buff[(int)_BUFF_TYPE._BUFF_MAX_MAGAZINE] > 0 ? (int)(Mathf.Pow(2, (int)_BUFF_TYPE._BUFF_MAX_MAGAZINE)): 0;
		buffTypes += buff[(int)_BUFF_TYPE._BUFF_ITEM_DROP_RATE] > 0 ? (int)(Mathf.Pow(2, (int)_BUFF_TYPE._BUFF_ITEM_DROP_RATE)): 0;
		buffTypes += buff[(int)_BUFF_TYPE._BUFF_SKILL_COOL_TIME] > 0 ? (int)(Mathf.Pow(2, (int)_BUFF_TYPE._BUFF_SKILL_COOL_TIME)): 0;
		buffTypes += buff[(int)_BUFF_TYPE._BUFF_SCOUR_BONUS] > 0 ? (int)(Mathf.Pow(2, (int)_BUFF_TYPE._BUFF_SCOUR_BONUS)): 0;
		buffTypes += buff[(int)_BUFF_TYPE._BUFF_COIN_BONUS] > 0 ? (int)(Mathf.Pow(2, (int)_BUFF_TYPE._BUFF_COIN_BONUS)): 0;
		buffTypes += buff[(int)_BUFF_TYPE._BUFF_POWER] > 0 ? (int)(Mathf.Pow(2, (int)_BUFF_TYPE._BUFF_POWER)): 0;
		buffTypes += buff[8] > 0 ? (int)(Mathf.Pow(2, 8)): 0;
		buffTypes += buff[9] > 0 ? (int)(Mathf.Pow(2, 9)): 0;
		buffTypes += buff[10] > 0 ? (int)(Mathf.Pow(2, 10)): 0;
		inGameDataInit();
		
		return buffTypes;
	}
	
	/// <summary>
	/// Writes entries 0 to 10 in _BUFF_TYPE order. The log line calls getBuffTypes, so setting
	/// buffs also reinitializes the in-game stats.
	/// </summary>
	public static void SetBuffTypes(byte _burningTime, byte _maxHp, byte _maxMagazine, byte _itemDropRate, byte _skillCoolTime, byte _scourBonus, byte _coinBonus, byte _power, byte _buff8, byte _buff9, byte _buff10) {
		buff[0] = _burningTime;
		buff[1] = _maxHp;
		buff[2] = _maxMagazine;
		buff[3] = _itemDropRate;
		buff[4] = _skillCoolTime;
		buff[5] = _scourBonus;
		buff[6] = _coinBonus;
		buff[7] = _power;
		buff[8] = _buff8;
		buff[9] = _buff9;
		buff[10] = _buff10;
		
		Utils.Log("Buff / " + getBuffTypes());
	}
	
	//최종적으로 감소된 불머금는 시간 반환.
	public static float getBurningTime() {
		// Example: a constant entry of 2 and a BurrningTime of 3000 give 6 before the buff is
		// applied.
		float ambientBurnningTime = (WildShotConstController.constValueArray[48] * selectedConstCharacter.BurrningTime) / 1000.0f;
		
		if(buff[0] > 0) {
			ambientBurnningTime = (ambientBurnningTime * (1.0f + WildShotConstController.constValueArray[0]));
		}
		
		return ambientBurnningTime;
	}
	
	//최종적으로 증가된 크리티컬 확률 반환.
	public static float getCriticalRate() {
		// Base critical plus LevelUPC for each level above 1, in thousandths. Example: 50 and 5 at
		// level 3 give 60 / 1000 = 0.06.
		float ambientCriticalRate = ((selectedConstCharacter.Critical + ((selectedCharacter.CharLevel - 1) * selectedConstCharacter.LevelUPC)) / 1000.0f);
		
		if(constWeapon.Ability == (int)_BUFF_TYPE._BUFF_COIN_BONUS)
			ambientCriticalRate += (float)((constWeapon.AbilityValue1) / 1000);
		
		// constPet is guarded only through pet, so it must be set whenever pet is, as
		// changeCharacter does.
		if(pet != null && constPet.Ability == (int)_BUFF_TYPE._BUFF_COIN_BONUS)
			ambientCriticalRate += (float)((constPet.AbilityValue1) / 1000);
		
		return ambientCriticalRate;
	}

	//최종적으로 증가된 크리티컬 데미지율 반환.
	public static float getCriticalDamageRate() {
		// Critical damage is kept in thousandths, so 1500 gives a 1.5 multiplier on the bullet
		// damage range worked out in getAttackPower.
		float ambientCriticalDamageRate = ((selectedConstCharacter.CriticalDamage) / 1000.0f);
		
		if(constWeapon.Ability == (int)_BUFF_TYPE._BUFF_POWER)
			ambientCriticalDamageRate += (float)((constWeapon.AbilityValue1) / 1000.0);

		if(pet != null && constPet.Ability == (int)_BUFF_TYPE._BUFF_POWER)
			ambientCriticalDamageRate += (float)((constPet.AbilityValue1) / 1000.0);
		
		return ambientCriticalDamageRate;
	}
	
	/// <summary>
	/// Returns the first item in itemList whose Idx matches, or null when none does. The debug
	/// lines dereference user, so user must already be set.
	/// </summary>
	public static Item getItem(long ItemIdx) {
        Debug.Log("user Idx" + user.Idx);
        Debug.Log("user KakaoUSerId" + user.KakaoUserId);
        Debug.Log("itemLIst.count" + itemList.Count);
        
		return
		(from t in itemList
		 where t.Idx == ItemIdx
		 select t).FirstOrDefault();
	}
	
	/// <summary>
	/// The weapon and pet rows are loaded before the rate methods read constWeapon and constPet. If
	/// no character has that type, selectedCharacter becomes null and the next line throws.
	/// weapon.ItemIdx is also read without a check, so the character's weapon must be in itemList.
	/// </summary>
	public static void changeCharacter(WildShotConstController._CharacterType characterType)
	{
		print (characterType);
		selectedCharacter =
			(from t in characterList
			 where t.Type == (byte)characterType
			 select t).FirstOrDefault();
		
		selectedConstCharacter = WildShotConstController.info<ConstCharacter>(WildShotConstController._ListType.Character, selectedCharacter.Type);
		weapon = getItem(selectedCharacter.WeaponIdx);
		constWeapon = getConstItem(weapon.ItemIdx);
		// The level-up row is looked up at ItemLevel + 1 by getConstLevelUp.
		constItemLevelUp = getConstLevelUp(weapon.ItemLevel);
		armor = getItem(selectedCharacter.ArmorIdx);
		pet = getItem(selectedCharacter.PetIdx);
		constPet = (pet != null) ? getConstItem(pet.ItemIdx) : null;

		bulletCriticalDamageRate = getCriticalDamageRate();
		bulletCriticalRate = getCriticalRate();
		getAttackPower();
		getAttackSpeed();
	}

	//choose skill
	public static void changeWeapon(long WeaponIdx) {
		// Only the weapon rows are refreshed. Bullet damage, attack speed and the critical rates
		// keep their old values until changeCharacter or getAttackPower runs again.
		selectedCharacter.WeaponIdx = WeaponIdx;

		weapon = getItem(selectedCharacter.WeaponIdx);
		constWeapon = WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item, weapon.ItemIdx);
		constWeapon = getConstItem(constWeapon.Idx);
		constItemLevelUp = getConstLevelUp(weapon.ItemLevel);
	}

	/// <summary>
	/// Like changeWeapon, this recomputes no stats. A PetIdx missing from itemList leaves pet null,
	/// and reading pet.ItemIdx then throws.
	/// </summary>
	public static void changePet(long PetIdx) {
		selectedCharacter.PetIdx = PetIdx;

		pet = getItem(selectedCharacter.PetIdx);
		constPet = WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item, pet.ItemIdx);
	}

	/// <summary>
	/// Slots 0 and 1 pick the first two skill slots; any other value, negatives included, goes to
	/// the third. The index is cast to int, so values outside int range wrap.
	/// </summary>
	public static void changeSkill(long SkillIdx, int slot) {
        if(slot == 0)
        {
         selectedCharacter.ItemIdx1 = (int)SkillIdx;
         skill1 = getItem(selectedCharacter.ItemIdx1);
         constSkill1 = WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item, skill1.ItemIdx);
        }
        else if(slot == 1)
        {
            selectedCharacter.ItemIdx2 = (int)SkillIdx;
            skill2 = getItem(selectedCharacter.ItemIdx2);
            constSkill2 = WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item, skill2.ItemIdx);
        }
        else
        {
            selectedCharacter.ItemIdx3 = (int)SkillIdx;
            skill3 = getItem(selectedCharacter.ItemIdx3);
            constSkill3 = WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item, skill3.ItemIdx);
        }
	}

	/// <summary>
	/// Level 0 maps to LevelUp row 1, so each row sits one above the item level it serves.
	/// </summary>
	public static ConstLevelUp getConstLevelUp(int level) {
		return
		WildShotConstController.info<ConstLevelUp>(WildShotConstController._ListType.LevelUp, (level+1));
	}
	
	private static ConstItem getConstItem(int itemIdx) {
		return WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item, itemIdx);
	}
	
	/// <summary>
	/// Allows the purchase for every character type.
	/// </summary>
	public static bool enableBuyCharacter(WildShotConstController._CharacterType CharacterType) {
		return true;
	}
	
	public static void getExpForLevelUp(int Exp) {
		int[] expArr = WildShotConstController.getConstList<ConstLevelUp>(WildShotConstController._ListType.LevelUp)
			.Select(t => t.CharacterExp)
			.ToArray();
		float leftExp = selectedCharacter.Exp;
		// CharLevel is 1-based and expArr is 0-based. Example: expArr[0] = 100, Exp 80, gain 50.
		// 20 fills the level, the level rises, and 30 carries over. Past the table's last row no
		// more is gained.
		byte CharacterLevel = (byte)(selectedCharacter.CharLevel - 1);
		while(Exp > 0 && CharacterLevel < expArr.Length) {
			// A gain that exactly fills the level goes to the else branch, so the character levels
			// up with 0 experience left over.
			if(expArr[CharacterLevel] - leftExp > Exp) {
				// The short casts cut Exp to 16 bits, so a gain above 32767 wraps before it is
				// added.
				leftExp = leftExp + (short)Exp; 
				Exp = 0;
				break;
			} else {
				Exp -= (short)(expArr[CharacterLevel] - leftExp);
				leftExp = 0;
				CharacterLevel++;
				// LevelUp is only ever set here, never cleared.
				LevelUp = true;
			}
		}
		
		selectedCharacter.Exp = leftExp;
		// Stored back 1-based; the loop bound keeps it at most expArr.Length + 1 when starting
		// inside the table.
		selectedCharacter.CharLevel = (byte)(CharacterLevel + 1);
	}
	
	/// <summary>
	/// Adds the game level, capped at 4, to the current stage's slot. Example: gameLevel 6 adds 4.
	/// stageNumber is 1-based and must be 1 to 4 to index the four slots.
	/// </summary>
	public static void killBossForMedal() {
		bonusStageMedalCount[stageNumber-1] = bonusStageMedalCount[stageNumber-1] + (gameLevel < 4 ? gameLevel : 4);
		for(int i=0; i<4; i++) {
			Utils.Log("bonusStageMedalCount[" + i + "]" + bonusStageMedalCount[i]);
		}
	}
	
	/// <summary>
	/// Hands back the current array and puts a fresh zeroed one in its place, so each call returns
	/// the counts gathered since the previous call and the caller owns the array it gets.
	/// </summary>
	public static int[] getBonusMedals() {
		int[] bonusStageMedalCountTemp = bonusStageMedalCount;
		bonusStageMedalCount = new int[4];
		
		return bonusStageMedalCountTemp;
	}
	
	/// <summary>
	/// Example: MoveSpeed 1000 with no abilities gives 1.0 - 0.2 = 0.8. constWeapon must be set,
	/// while constPet may be null.
	/// </summary>
	public static float getMoveSpeed() {
		float _ms = 0;
		_ms += (selectedConstCharacter.MoveSpeed * 0.001f);
		
		if(constWeapon.Ability == (int)_BUFF_TYPE._BUFF_SKILL_COOL_TIME)
			_ms += (float)(constWeapon.AbilityValue1 / 1000.0);
		
		if(constPet != null && constPet.Ability == (int)_BUFF_TYPE._BUFF_SKILL_COOL_TIME)
			_ms += (float)(constPet.AbilityValue1 / 1000.0);
		
		// Move speed and its abilities are in thousandths, with a flat 0.2 subtracted at the end.
		return (_ms - 0.2f);
	}
	
	//--------------------------------------
	// USER DELETE
	//--------------------------------------
	public static void userDelete() {
		//로컬에 저장된 데이터 클리어
		PlayerPrefs.DeleteAll();
		//카카오 서버 삭제 준비 시작 = 1. 결과 확인 후 로컬에 저장된 데이터 클리어 + 디비 클리어까지.
		PlayerPrefs.SetInt("DELETE_USER_STATE", (int)_USER_DELETE_STATES._KAKAO_DELETE_SEND);
		//서버 디비 삭제 요청 케쉬
		PlayerPrefs.SetString("DELETE_USER_KAKAO_ID", user.KakaoUserId);
		//서버 디비 삭제 트리거 작동.
		ClientController.callWebServiceUserDelete(user.KakaoUserId);
	}
	
	/// <summary>
	/// Overwrites the DELETE_USER_STATE value written by userDelete; the stored
	/// DELETE_USER_KAKAO_ID is left in place.
	/// </summary>
	private static void receiveKakakoUserDelete() {
		//응답 받아옴.
		PlayerPrefs.SetInt("DELETE_USER_STATE", (int)_USER_DELETE_STATES._KAKAO_DELETE_RECEIVE);
	}
	
	/// <summary>
	/// Sets both the current and the total HP and stamina from getHP and getMagazine, so each call
	/// restores full bars and clears the burning value.
	/// </summary>
	public static void inGameDataInit() {
		inGameTotalHP = inGameCurrentHP = getHP();
		inGameTotalStamina = inGameCurrentStamina = getMagazine();
		inGameCurrentBurning = 0;
		// The shots' damage too, with the power buff of the run (nothing else works it out before a run).
		getAttackPower();
	}
	
	//in-game life bar UI
	public static int inGameCurrentHP = 0;
	public static int inGameTotalHP = 0;
	public static int inGameCurrentStamina = 0;
	public static int inGameTotalStamina = 0;
	public static int inGameCurrentBurning = 0;
	
	/// <summary>
	/// One counter per bonus stage, indexed by stageNumber - 1; getBonusMedals swaps this array out
	/// for a new zeroed one.
	/// </summary>
	public static int[] bonusStageMedalCount = {
		0, 0, 0, 0
	};
	public static int stageNumber = 1;
	public static int score = 0;
	public static int exp = 0;
 
	//Constants
	public static int ruby = 0;
	public static int gold = 0;
	//---------------------------------
	
	//Kakao Friends Variables
	public static List<FriendCtrls> friendRankList = new List<FriendCtrls>();
	//---------------------------------
	
	//게임 결과 환면 활성화 여부
	public static bool isGameResult = false;
	
	//일시정지여부
	public static bool isPause = false;
	
	//Stranger List
	public static List<FriendCtrls> StrangerRankList = new List<FriendCtrls>();
	
	public static bool isGuest = false;
	
	//버전 업 여부
	public static bool isUpgrade = false;
}
