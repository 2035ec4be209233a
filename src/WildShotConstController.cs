/*
 * Loads the game's constant tables from JSON text files in the platform's streaming-assets
 * location into static lists and serves lookups from them. loadConstFile runs once, guarded by
 * isCompletedFileRead: it creates the lists, fills each one through initConst, parses the string
 * table through initString, and then copies values, sound names and monsters into arrays.
 * getConstList, info and getText read the static lists, so they depend on loadConstFile having run
 * first. The enums give the numeric codes for item, price, grade, skill, ability, character, value
 * and list kinds.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using LitJson;

public class WildShotConstController : RootController {

    // 버전
    public const float _SERVER_VERSION = 1.11f;
    public const int _COMMUNICATION_VERSION = 5;

    // CONST
    public static List<ConstShop> constShopList;
    public static List<ConstItem> constItemList;
    public static List<ConstLevelUp> constLevelUpList;
    public static List<ConstValue> constValueList;
    public static List<ConstCharacter> constCharacterList;
    public static List<ConstString> constStringList;
    public static List<ConstMonster> constMonsterList;
    public static List<ConstSound> constSoundAList;
    public static List<ConstSound> constSoundBList;
    public static List<ConstItemGradeup> constItemGradeupList;
    public static List<ConstAttendance> constAttendanceList; 

    //For Object's Parameter Read in C++
    public static float[] constValueArray;
    /// <summary>
    /// These arrays are built from the lists by position, so index i is the i-th row read from the
    /// file and not a row's Idx; the _ListConstType numbers name such positions.
    /// </summary>
    public static string[] constSoundArray;
    public static ConstMonster[] constMonsterArray;

    private static WildShotConstController getInstance() {
        return instance;
    }
    
    private static WildShotConstController instance = new WildShotConstController();

    // ** Const LIKE ENUM ** // 


    // 코드를 실행시키 위해서 강제 참조 ////////////////////////////
    // ** ItemType ** //
    public enum _ItemType
    {
        ITEM_TYPE_GOLD                      = 1,        // 골드                (암)
        ITEM_TYPE_RUBY                      = 2,        // 루비                (암)
        ITEM_TYPE_WEAPON                    = 3,        // 무기
        ITEM_TYPE_ARMOR                     = 4,        // 방어구
        ITEM_TYPE_SKILL                     = 5,        // 스킬
        ITEM_TYPE_CHARACTER                 = 6,        // 캐릭터              (암)
        ITEM_TYPE_GAMEITEM                  = 7,        // 인게임아이템        (암)
        ITEM_TYPE_LIFE                      = 8,        // 라이프              (암)
        ITEM_TYPE_PET                       = 9,        // PET               (암)
        ITEM_TYPE_ITEM_EXPERT_COUPON        = 10,       // 무기고급강화권      (암)
        ITEM_TYPE_ITEM_BASIC_COUPON         = 11,       // 무기기초강화권      (암)
        ITEM_TYPE_PET_EXPERT_COUPON         = 12,       // PET고급강화권       (암)
        ITEM_TYPE_PET_BASIC_COUPON          = 13,       // PET기초강화권       (암)
        ITEM_TYPE_BUFF_1                    = 14,       // 무한탄창            (암)
        ITEM_TYPE_BUFF_2                    = 15,       // 무적                (암)
        ITEM_TYPE_BUFF_3                    = 16,       // 라이프획득          (암)
        ITEM_TYPE_BUFF_4                    = 17,       // 폭탄충전            (암)
        ITEM_TYPE_BUFF_5                    = 18,       // 속도300%UP          (암)
        ITEM_TYPE_BUFF_6                    = 19,       // 발사속도300%UP      (암)
        ITEM_TYPE_BUFF_7                    = 20,       // 공격력300%UP        (암)
        ITEM_TYPE_BUFF_8                    = 21,       // 보너스점수UP        (암)
        ITEM_TYPE_SKIP_GAME_LEVEL_1         = 22,		// 스테이지건너뛰기1   (암)
        ITEM_TYPE_SKIP_GAME_LEVEL_2         = 23,		// 스테이지건너뛰기3   (암)
        ITEM_TYPE_SKIP_GAME_LEVEL_3         = 24,		// 스테이지건너뛰기4   (암)
        ITEM_TYPE_MEDAL1					= 25,		// 메달1               (암)
        ITEM_TYPE_MEDAL2					= 26,		// 메달2               (암)
        ITEM_TYPE_MEDAL3					= 27,		// 메달3               (암)
        ITEM_TYPE_MEDAL4					= 28,		// 메달4               (암)
        ITEM_TYPE_DEKARON                   = 29        // 데카론              (암)
    }

    // ** PriceType ** //
    public enum _PriceType
	{
        PRICE_TYPE_GOLD                     = 1,        // 암
        PRICE_TYPE_RUBY                     = 2,        // 암
        PRICE_TYPE_CASH                     = 3,        // 암
        PRICE_TYPE_ITEM_EXPERT_COUPON       = 4,        // 암
        PRICE_TYPE_ITEM_BASIC_COUPON        = 5,        // 암
        PRICE_TYPE_PET_EXPERT_COUPON        = 6,        // 암
        PRICE_TYPE_PET_BASIC_COUPON         = 7         // 암
	}


    // ** Grade ** //
    public enum _Grade
    {
         _Normal = 1
        ,_Elite = 2
        ,_Hero = 3
        ,_Legend = 4		
    }


    // 코드를 실행시키 위해서 강제 참조 ////////////////////////////

    // ** SkillType ** //
    public enum _SkillType
    {
        SCREEN_FULL_DAMAGE							= 1,	// 화면전체 데미지
        AIM_DAMAGE									= 2,	// 상지점 데미지
        BULLET_CLEAR								= 3,	// 상대 총알 지우기
        SCREEN_FULL_DAMAGE_AND_BULLET_CLEAR			= 4		// 화면전체 + 총알 지우기
    }


    // ** AbilityType ** // 
    public enum _AbilityType
    {
         GetGoldRate            = 1
        ,GetGameItemRate        = 2
        ,GetPointRate           = 3
        ,MoveSpeedUpRate        = 4
        ,AddBurningTimeRate     = 5
        ,CriticalRate           = 6
        ,CriticalDamageRate     = 7
    }


    // ** CharacterType ** //
    public enum _CharacterType
    {
        CHARACTER_TYPE_ROSY                     = 1,
        CHARACTER_TYPE_RYN                      = 2,
        CHARACTER_TYPE_RINA                     = 3,
        CHARACTER_TYPE_MAX                      = 4,
        CHARACTER_TYPE_5                        = 5,
        CHARACTER_TYPE_6                        = 6
    }


    // ** ConstValueType ** //
    public enum _ConstValueType
    {
        /// <summary>
        /// Runs from 0 to 71 with no gaps, so these 72 numbers match positions in constValueArray
        /// only if ConstValue.txt lists its rows in this order.
        /// </summary>
        CONST_VALUE_TYPE_BURNING_TIME_ADD_RATE					= 0,
        CONST_VALUE_TYPE_HP_ADD_RATE							= 1,
        CONST_VALUE_TYPE_MAX_BULLET_ADD_RATE					= 2,
        CONST_VALUE_TYPE_GAME_ITEM_DROP_RATE					= 3,
        CONST_VALUE_TYPE_SKILL_COOL_TIME_RATE					= 4,
        CONST_VALUE_TYPE_SCORE_ADD_RATE							= 5,
        CONST_VALUE_TYPE_COIN_ADD_RATE							= 6,
        CONST_VALUE_TYPE_BULLET_POWER_ADD_RATE					= 7,
        CONST_VALUE_TYPE_HP_RECOVERY_RATE						= 8,
        CONST_VALUE_TYPE_MAGAZINE_RECOVERY_RATE					= 9,
        CONST_VALUE_TYPE_BOOM_RECOVERY							= 10,
        CONST_VALUE_TYPE_ITEM_EXP_4								= 11,
        CONST_VALUE_TYPE_ITEM_EXP_3								= 12,
        CONST_VALUE_TYPE_ITEM_EXP_2								= 13,
        CONST_VALUE_TYPE_ITEM_EXP_1								= 14,
        CONST_VALUE_TYPE_ITEM_GOLD_4							= 15,
        CONST_VALUE_TYPE_ITEM_GOLD_3							= 16,
        CONST_VALUE_TYPE_ITEM_GOLD_2							= 17,
        CONST_VALUE_TYPE_ITEM_GOLD_1							= 18,
        CONST_VALUE_TYPE_ITEM_EXP_CONST_RATE					= 19,
        CONST_VALUE_TYPE_ITEM_GOLD_CONST_RATE					= 20,
        CONST_VALUE_TYPE_MAX_LIFE								= 21,
        CONST_VALUE_TYPE_TOTAL_MAX_LIFE							= 22,
        CONST_VALUE_TYPE_MAX_LEVEL								= 23,
        CONST_VALUE_TYPE_LIFE_RECOVERY_TIME						= 24,
        CONST_VALUE_TYPE_CHARACTER1_BASE_WEAPON_IDX				= 25,
        CONST_VALUE_TYPE_CHARACTER2_BASE_WEAPON_IDX				= 26,
        CONST_VALUE_TYPE_CHARACTER3_BASE_WEAPON_IDX				= 27,
        CONST_VALUE_TYPE_CHARACTER4_BASE_WEAPON_IDX				= 28,
        CONST_VALUE_TYPE_CHARACTER5_BASE_WEAPON_IDX				= 29,
        CONST_VALUE_TYPE_CHARACTER1_BASE_SKILL_IDX				= 30,
        CONST_VALUE_TYPE_CHARACTER2_BASE_SKILL_IDX				= 31,
        CONST_VALUE_TYPE_CHARACTER3_BASE_SKILL_IDX				= 32,
        CONST_VALUE_TYPE_CHARACTER4_BASE_SKILL_IDX				= 33,
        CONST_VALUE_TYPE_CHARACTER5_BASE_SKILL_IDX				= 34,
        CONST_VALUE_TYPE_MAX_ITEM_COUNT							= 35,
        CONST_VALUE_TYPE_MAX_PET_COUNT							= 36,
        CONST_VALUE_TYPE_MAX_FRIENDLY_SCORE						= 37,
        CONST_VALUE_TYPE_USE_FRIENDLY_SCORE						= 38,
        CONST_VALUE_TYPE_BUY_RUBY_FOR_FRIENDLY_SCORE			= 39,
        CONST_VALUE_TYPE_FRIENDLY_COUNT_FOR_INVITE				= 40,
        CONST_VALUE_TYPE_FRIENDLY_COUNT_FOR_SEND_LIFE			= 41,
        CONST_VALUE_TYPE_EVENT_ITEM_DROP_MONSTERID				= 42,
        CONST_VALUE_TYPE_EVENT_ITEM_DROP_RATE					= 43,
        CONST_VALUE_TYPE_BURNING_ADD_ATTACK_SPEED				= 44,
        CONST_VALUE_TYPE_BURNING_ADD_ATTACK_POWER				= 45,
        CONST_VALUE_TYPE_DAMAGE_MIN_RANDOM						= 46,
        CONST_VALUE_TYPE_MAX_BURNING_VALUE						= 47,
        CONST_VALUE_TYPE_BURNING_TIME							= 48,
        CONST_VALUE_TYPE_GAIN_BURNING_FOR_DODGE					= 49,
        CONST_VALUE_TYPE_GAIN_BURNING_FOR_DAMAGE				= 50,
        CONST_VALUE_TYPE_GAIN_BURNING_FOR_TIME					= 51,
        CONST_VALUE_TYPE_HUGE_GOLD_RATE							= 52,
        CONST_VALUE_TYPE_STAMINA_FOR_ROLLING					= 53,
        CONST_VALUE_TYPE_ITEM_EXP_5						        = 54,
        CONST_VALUE_TYPE_ITEM_EXP_6						        = 55,
        CONST_VALUE_TYPE_ITEM_GOLD_5						    = 56,
        CONST_VALUE_TYPE_ITEM_GOLD_6						    = 57,
        CONST_VALUE_TYPE_ITEM_MAX_LEVEL_1						= 58,
        CONST_VALUE_TYPE_ITEM_MAX_LEVEL_2						= 59,
        CONST_VALUE_TYPE_ITEM_MAX_LEVEL_3						= 60,
        CONST_VALUE_TYPE_ITEM_MAX_LEVEL_4						= 61,
        CONST_VALUE_TYPE_ITEM_MAX_LEVEL_5						= 62,
        CONST_VALUE_TYPE_ITEM_MAX_LEVEL_6						= 63,
        CONST_VALUE_TYPE_STAGE_PERFECT_RATE						= 64,
        CONST_VALUE_TYPE_STAGE_GREATE_RATE						= 65,
        CONST_VALUE_TYPE_STAGE_GOOD_RATE						= 66,
        CONST_VALUE_TYPE_STAGE_BAD_RATE							= 67,
        CONST_VALUE_TYPE_STAGE_PERFECT_CONST_RATE				= 68,
        CONST_VALUE_TYPE_STAGE_GREATE_CONST_RATE				= 69,
        CONST_VALUE_TYPE_STAGE_GOOD_CONST_RATE					= 70,
        CONST_VALUE_TYPE_STAGE_BAD_CONST_RATE					= 71
    }


    // ** ListType ** //
    public enum _ListType
    {
        /// <summary>
        /// SoundA has no case in getConstList or info, so both return null for it.
        /// </summary>
        Shop = 0,
        Item = 1,
        LevelUp = 2,
        Value = 3,
        Character = 4,
        Monster = 5,
        String = 6,
        SoundA = 7,
        SoundB = 8,
        ItemGradeUp = 9,
        ConstAttendance = 10
    }

    // ** ItemStates: item kinds and the shop rows of the draws ** //
    public enum _ITEM_STATES
    {
        /// <summary>
        /// 3 and 9 are the same numbers as ITEM_TYPE_WEAPON and ITEM_TYPE_PET in _ItemType.
        /// </summary>
        _WEAPON                 = 3,
        _PET                    = 9,
        _ITEM_HIGH_WEAPON       = 13,
        _ITEM_NOMAL_WEAPON      = 14,
        _ITEM_HIGH_PET          = 15,
        _ITEM_NOMAL_PET         = 16
    }

    // ** ConstString: text ids of the shop messages ** //
    public enum _CONST_STRING
    {
        /// <summary>
        /// initString reads StringIdx with Int16.Parse, so text ids must stay at or below 32767;
        /// all three here do.
        /// </summary>
        _CS_LESS_RUBY           = 14019,
        _CS_ITEM_MAX_ERROR      = 14049,
        _CS_GOLD_ERROR          = 14103
    }

    // ** ListConstType: rows of constValueArray ** //
    public enum _ListConstType
    {
        /// <summary>
        /// 37 is also CONST_VALUE_TYPE_MAX_FRIENDLY_SCORE in _ConstValueType.
        /// </summary>
        FRIENDSHIP_GAGE_LARGE   = 37
    }

    /// <summary>
    /// Set only at the end of loadConstFile. Because initConst and initString catch their own
    /// exceptions, a file that fails still lets this become true, and that list stays empty or
    /// partly filled; later calls then return at once.
    /// </summary>
    public static bool isCompletedFileRead = false;

    public static void loadConstFile() {

		if (isCompletedFileRead) return;

		// Fresh lists are created before any file is read, so a failed file leaves an empty list
		// rather than null.
		constShopList = new List<ConstShop>();
        constItemList = new List<ConstItem>();
        constLevelUpList = new List<ConstLevelUp>();
        constValueList = new List<ConstValue>();
        constCharacterList = new List<ConstCharacter>();
        constStringList = new List<ConstString>();
        constMonsterList = new List<ConstMonster>();
        constSoundBList = new List<ConstSound>();
        constItemGradeupList = new List<ConstItemGradeup>();
        constAttendanceList = new List<ConstAttendance>();

		initConst<ConstShop> ("ConstShop.txt", constShopList);
        initConst<ConstItem>("ConstItem.txt", constItemList);
        initConst<ConstLevelUp>("ConstLevelUp.txt", constLevelUpList);
        initConst<ConstValue>("ConstValue.txt", constValueList);
        initConst<ConstCharacter>("ConstCharacter.txt", constCharacterList);
        initConst<ConstMonster>("ConstMonster.txt", constMonsterList);
        initConst<ConstSound>("ConstSound.txt", constSoundBList);
        initConst<ConstItemGradeup>("ConstItemGradeup.txt", constItemGradeupList);
        initConst<ConstAttendance>("ConstAttendance.txt", constAttendanceList);
        // The string table goes through its own parser, which clears constStringList before adding
        // rows.
        initString("ConstString.txt");

        //For Object's Parameter Read in C++
        constValueArray = constValueList.Select(t => (float)t.Value).ToArray();
        constSoundArray = constSoundBList.Select(t => t.Value).ToArray();
        constMonsterArray = constMonsterList.ToArray();

		isCompletedFileRead = true;
    }

    // STRING FILE PARSE METHOD
    public static String getPathForThisPlatform() {    
        Utils.Log("Application.dataPath ===" + Application.dataPath);
        if (Application.platform == RuntimePlatform.Android) {
		   return "jar:file://" + Application.dataPath + "!/assets/";
		}else if(Application.platform == RuntimePlatform.IPhonePlayer){
           return Application.dataPath + "/Raw/";
        }else{
           return Application.streamingAssetsPath;
        } 
            
    }
    
    // STRING FILE PARSE METHOD
    public static string readTextFile(string url ) {	
		
		// On Android the URL is read through WWW and the caller is blocked by spinning until the
		// request finishes; the other platforms read the file directly, and a missing file throws
		// to the caller.
		string result = string.Empty;	

		if (Application.platform == RuntimePlatform.Android) {
			WWW reader = new WWW (url);
			while (!reader.isDone) {}
			
			result = reader.text;
			
		} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
			result = File.ReadAllText(url);
			
		} else  {
			result = File.ReadAllText(url);		
		}
        
		return result;    
    }

    // STRING FILE PARSE METHOD
    public static List<T> getListToJSON <T> (string JSONArrayString) {
        string errorTxt = string.Empty;
        
        try {

			List<T> mList = new List<T>();

			// Every bracket is removed, including any inside string values, and the split is on
			// "},", so values must not contain brackets or that sequence.
			JSONArrayString = JSONArrayString.Replace ("[", string.Empty).Replace ("]", string.Empty);
            
            string[] separators = { "}," };

			int idx = 0;
			string tempStr = string.Empty;
            foreach (var m in JSONArrayString.Split(separators, System.StringSplitOptions.None)) {
                
				tempStr = m;

				// The brace is added unless the piece, trimmed or untrimmed, already ends with
				// one. An empty piece, as from empty input, makes Substring(Length - 1) throw, and
				// the catch then returns null.
				if (!tempStr.Trim ().EndsWith ("}") && !tempStr.Substring (tempStr.Length-1).Equals ("}"))
				{
					tempStr = tempStr + "}";
				}

				mList.Add(JsonMapper.ToObject<T> (tempStr));
				idx++;
            }

            return mList;
        } catch(Exception e) {
			Utils.Log (e.StackTrace);
            return null;
        }
    }


    // STRING FILE PARSE METHOD
    private static void initConst<T>(string fileName, List<T> list) {

        int idx = 0;
        string errorTxt = string.Empty;

        try {

            string allJson = string.Empty;
            allJson = readTextFile(Path.Combine(getPathForThisPlatform(), fileName));

            Utils.LogWarning("initConst -> " + fileName + " " + allJson.Length);

            string[] separators = { "}," };

            allJson = allJson.Replace("[", string.Empty).Replace("]", string.Empty);

            string tempStr = string.Empty;            
            foreach (var m in allJson.Split(separators, System.StringSplitOptions.None)) {


                tempStr = m;

                if (!tempStr.Trim().EndsWith("}") && !tempStr.Substring(tempStr.Length - 1).Equals("}")) {
                    tempStr = tempStr + "}";
                }

                // Holds the piece being parsed, so the log in the catch shows the one that failed.
                errorTxt = tempStr;

                list.Add(JsonMapper.ToObject<T>(tempStr));
                idx++;
            }

            Utils.Log("list count = " + list.Count());

        } catch (Exception e) {
            Utils.Log("errorTxt = " + errorTxt);
            Utils.Log(fileName + " ERROR ! : \n" + e.Message + "//" + e.StackTrace);
        }
    }

    // STRING FILE PARSE METHOD
    private static void initString(string fileName) {

        int idx = 0;
        string errorTxt = string.Empty;

        try {

            string allJson = string.Empty;
            allJson = readTextFile(Path.Combine(getPathForThisPlatform(), fileName));

            Debug.LogWarning("initConst -> " + fileName + " " + allJson.Length);

            string[] separators = { "}," };

            allJson = allJson.Replace("[", string.Empty).Replace("]", string.Empty);

            string tempStr = string.Empty;

            constStringList.Clear();

            string[] separator = { ":",",",":"};
            string[] strs;
            string stringKR;

            foreach (var m in allJson.Split(separators, System.StringSplitOptions.None)) {

                tempStr = m;
                // For the piece {"StringIdx":14019,"StringKR":"abc" the split on colons and commas
                // yields {"StringIdx", 14019, "StringKR", "abc", so strs[1] is 14019. Colons or
                // commas inside the text come after it and do not move it.
                strs = tempStr.Split(separator, System.StringSplitOptions.RemoveEmptyEntries);

                // Skips the key name plus its closing quote, colon and opening quote (8 + 3 = 11
                // characters) and drops the final character after trimming any closing brace; with
                // no spaces, "StringKR":"abc"} yields abc. Any whitespace layout would shift this.
                tempStr = tempStr.TrimEnd().TrimEnd('}');
                stringKR = tempStr.Substring(tempStr.IndexOf("StringKR") + 11, tempStr.Length - tempStr.IndexOf("StringKR") - 11 - 1);

                // A quoted id or one outside -32768 to 32767 makes Int16.Parse throw, which stops
                // the whole file and leaves the rows read so far.
                constStringList.Add(new ConstString() {StringIdx = Int16.Parse(strs[1]), StringKR = stringKR});
                idx++;
            }

            Utils.Log("constStringList count = " + constStringList.Count());

            
        } catch (Exception e) {
            Utils.Log("errorTxt = " + errorTxt);
            Utils.Log(fileName + " ERROR ! : \n" + e.Message + "//" + e.StackTrace);
        }
    }

    // * 리스트를 반환해 줍니다. 
    public static IEnumerable<T> getConstList <T> (WildShotConstController._ListType listType) {
        switch (listType) {
            case _ListType.Shop:
				return constShopList.Cast<T>();

            case _ListType.Item:
                return constItemList.Cast<T>();

            case _ListType.LevelUp:
				return constLevelUpList.Cast<T>();

            case _ListType.Value:
				return constValueList.Cast<T>();

            case _ListType.Character:
				return constCharacterList.Cast<T>();

            case _ListType.Monster:
				return constMonsterList.Cast<T>();

            case _ListType.String:
				return constStringList.Cast<T>();

            case _ListType.SoundB:
				return constSoundBList.Cast<T>();

            case _ListType.ItemGradeUp:
                return constItemGradeupList.Cast<T>();

            case _ListType.ConstAttendance:
                return constAttendanceList.Cast<T>();


            default:
                return null;
        }
    }

    // * idx값에 해당하는 정보를 가져옵니다.
    public static T info <T> (WildShotConstController._ListType listType, int idx) { return (T)info (listType, idx); }

    /// <summary>
    /// Returns the first row whose key equals idx, so when a key is duplicated the earlier row in
    /// the file wins. Exceptions, such as a list that is still null, are caught and give null.
    /// </summary>
    private static object info (WildShotConstController._ListType listType, int idx)  {        
        try {

            switch (listType) {
                case _ListType.Shop:
					return constShopList.Where (t => t.Idx == idx).FirstOrDefault ();                

                case _ListType.Item:
					return constItemList.Where (t => t.Idx == idx).FirstOrDefault ();                

                case _ListType.LevelUp:
					return constLevelUpList.Where (t => t.Idx == idx).FirstOrDefault ();                

                case _ListType.Value:
					return constValueList.Where (t => t.Idx == idx).FirstOrDefault ();                

                case _ListType.Character:
					return constCharacterList.Where (t => t.Idx == idx).FirstOrDefault ();                

                case _ListType.Monster:
					return constMonsterList.Where (t => t.Idx == idx).FirstOrDefault ();                

                case _ListType.String:
					// Strings are keyed by StringIdx, not Idx.
					return constStringList.Where (t => t.StringIdx == idx).FirstOrDefault ();                

                case _ListType.SoundB:
					return constSoundBList.Where (t => t.Idx == idx).FirstOrDefault ();  
                
                case _ListType.ItemGradeUp:
					// Grade-up rows are matched on Grade, so idx here is a grade number rather
					// than a row index.
					return constItemGradeupList.Where (t => t.Grade == idx).FirstOrDefault ();  

                case _ListType.ConstAttendance:
                    // Attendance is matched on the date as yyyymmdd; a row with no year or month
                    // is matched by its day alone.
                    return constAttendanceList.Where(t => t.Year * 10000 + t.Month * 100 + t.Days == idx).FirstOrDefault();  

                default:
                    return null;
            }
        } catch(Exception e) {            
            Utils.Log("ERROR!! " +  e.Message + "//" + e.StackTrace);
            return null;
        }
    }

    // 해당하는 스트링 값을 얻는다
    public static string getText(UInt16 _TextNumber) {        
		var ConstStrings = constStringList.Where (t => t.StringIdx == _TextNumber).Select (t => t.StringKR).ToArray ();

		if (ConstStrings.Count () == 1) { 
			return ConstStrings [0];
		} else {
            return "NULL";
        }
    }
}
