/*
 * Wraps every game-server request behind static methods that build a query URL, block on an HTTP
 * GET, and turn the reply into a result code or into records in the shared Constants lists. Each
 * call goes through getResult or getResult1. These send the request, spin until it completes or
 * ten seconds pass, then cut the payload out of the XML string element that wraps the reply. The
 * public callWebService methods pass their arguments through WATCrypt.Encrypt as one '}'-joined
 * string. They parse comma-separated fields from the reply, with '}' between records, and hand
 * numeric replies to resultPrint, which logs the code and may open a popup. initClientController
 * should run first so the progress panel is found and hidden before any request shows it.
 */
using System;
using UnityEngine;
using WildShotController;
using System.Collections;
using System.Collections.Generic;

public class ClientController : MonoBehaviour {
	/// <summary>
	/// The base URL is read once, when the class is first used, from the GAME_SERVER_URL
	/// environment variable, with a local loopback default when it is unset. Every endpoint name is
	/// appended directly to it, so it must end with a slash.
	/// </summary>
	private static string serverBaseUrl = System.Environment.GetEnvironmentVariable("GAME_SERVER_URL") ?? "http://127.0.0.1:3595/Func.asmx/";

	public static string getServerBaseUrl() {
		return serverBaseUrl;
	}

	/// <summary>
	/// 39 equals the character count of startString, so adding it to the tag's start index lands on
	/// the first payload character.
	/// </summary>
	private const byte CONST_START_INDEX = 39;
	/// <summary>
	/// Replies arrive as a single string element; the payload is the text between this opening tag
	/// and the last endString.
	/// </summary>
	private static string startString = "<string xmlns=\"http://gamesv.example/\">";
	private static string endString = "</string>";

	/// <summary>
	/// Name of the scene object that initClientController looks up; requests show it while they run
	/// and hide it again afterwards.
	/// </summary>
	private const string progressObjName = "ClientProgressPanel";
	/// <summary>
	/// Seconds of real time each request may take before the polling loop gives up and reports
	/// "FAIL"; LIMIT_TIME1 plays the same role for getResult.
	/// </summary>
	private const float LIMIT_TIME = 10.0f;
	private const float LIMIT_TIME1 = 10.0f;
	/// <summary>
	/// One request object and one response buffer are shared by all calls, so each new request
	/// overwrites the previous one.
	/// </summary>
	private static HTTP.Request Request;
	private static string responceTXT;
	
	/// <summary>
	/// buyItem and GradeItem keep the most recent item built from a shop purchase or an upgrade
	/// reply, after it has also been added to Constants.itemList.
	/// </summary>
	public static Item buyItem;
	public static Item GradeItem;
	
	/// <summary>
	/// messAge and notice hold the last record parsed by the message and notice list calls; each
	/// parsed record is also appended to its Constants list.
	/// </summary>
	public static Message messAge;
	public static Notice notice;
	
	private static GameObject progressObject;
	/// <summary>
	/// isContainPanel stays false, its static default, until initClientController finds the panel,
	/// so every request skips the panel calls until then.
	/// </summary>
	private static bool isContainPanel;
	private static float comunicationTime;
	private static float comunicationTime1;
	/// <summary>
	/// strUri records the last URI sent through getResult, so serverCommunicationOn can send it
	/// again.
	/// </summary>
	private static string strUri;
	
	/// <summary>
	/// Looks up the panel and, if it is found, keeps it alive across scene loads, marks it usable
	/// and hides it. If the object is absent, the method only clears isContainPanel and returns.
	/// </summary>
	public static void initClientController()
	{
		if(GameObject.Find(progressObjName)==null)
		{
			isContainPanel = false;
			return;
		}
		progressObject = GameObject.Find(progressObjName);
		GameObject.DontDestroyOnLoad(progressObject);
		isContainPanel = true;
		
		progressObject.SetActive(false);
	}
	
	
	/// <summary>
	/// Assumes progressObject has been assigned; every caller checks isContainPanel first, so it is
	/// only reached after a successful init.
	/// </summary>
	private static void setPanelActive(bool state)
	{
		progressObject.SetActive(state);
	}
	
	
	//서버와통신 결과로 얻은 해당문자열이 특정위치에 대해 길이를 구하여
	//그 결과를 돌려준다
	private static string getResult1(string uri)
	{
		// getResult1 sends a GET to uri and returns either the unwrapped payload string or the
		// literal "FAIL". Callers compare against "FAIL" before parsing, so a server payload of
		// exactly "FAIL" cannot be told apart from an error.
		Debug.Log(uri + "@@@@@@@@@@@");
		
		Debug.Log("URl");
		Debug.Log("URL==" + uri);
		if(isContainPanel)
		{
			setPanelActive(true);
		}
		
		// A new request replaces the shared Request. Its start time is taken right after Send, so
		// the ten-second window covers only the wait.
		Request = new HTTP.Request("get", uri);
		Request.Send();
		comunicationTime = Time.realtimeSinceStartup;
		// The loop polls isDone without yielding, so the calling thread is held until the request
		// finishes or the limit passes. For example, with a start of 100.0 s the loop returns
		// "FAIL" once realtimeSinceStartup exceeds 110.0.
		while(!Request.isDone)
		{
			if(comunicationTime + LIMIT_TIME < Time.realtimeSinceStartup)
			{
				Debug.Log("服务器连接超时！！！！！！！！！！！！！！！！！！！");
				return "FAIL";
			}
		}
		// A transport exception returns "FAIL" without touching the panel. Only the
		// missing-end-tag and success paths set it inactive again.
		if(Request.exception != null)
		{
			return "FAIL";
		}
		
		responceTXT = Request.response.Text;
		// Drops everything before the payload. If the opening tag begins at index 40, the kept
		// text starts at index 79.
		responceTXT = responceTXT.Substring(responceTXT.IndexOf(startString) + CONST_START_INDEX);
		// A reply without the closing tag counts as a failed exchange; the panel is hidden before
		// returning "FAIL".
		if(responceTXT.LastIndexOf(endString) < 0)
		{
			Debug.Log("无效的网络连接！！！！！！！！！！！！！！！！");
			if(isContainPanel)
			{
				setPanelActive(false);
			}
			return "FAIL";
		}
		// Keeps only the text before the last closing tag, so "12</string>" becomes "12".
		responceTXT = responceTXT.Substring(0, responceTXT.LastIndexOf(endString));
		
		if(isContainPanel)
		{
			setPanelActive(false);
		}
		Debug.Log("222222222222222222222222222222");
		return responceTXT;
	}
	
	
	
	/// <summary>
	/// getResult behaves the same as getResult1. In addition, it remembers the URI in strUri and
	/// times the wait with comunicationTime1. Most state-changing calls use this variant, while the
	/// list loads, the login, user creation and the client log use getResult1.
	/// </summary>
	private static string getResult(string uri)
	{
		Debug.Log(uri + "###########");
		// Stored before sending, so serverCommunicationOn can repeat this request even if it times
		// out.
		strUri = uri;
		Debug.Log("URl");
		Debug.Log("URL==" + uri);
		if(isContainPanel)
		{
			setPanelActive(true);
		}
		
		Request = new HTTP.Request("get", uri);
		Request.Send();
		comunicationTime1 = Time.realtimeSinceStartup;
		while(!Request.isDone)
		{
			if(comunicationTime1 + LIMIT_TIME1 < Time.realtimeSinceStartup)
			{
				Debug.Log("服务器连接超时！！！！！！！！！！！！！！！！！！！");
				return "FAIL";
			}
		}
		if(Request.exception != null)
		{
			return "FAIL";
		}
		
		responceTXT = Request.response.Text;
		responceTXT = responceTXT.Substring(responceTXT.IndexOf(startString) + CONST_START_INDEX);
		if(responceTXT.LastIndexOf(endString) < 0)
		{
			Debug.Log("无效的网络连接！！！！！！！！！！！！！！！！");
			if(isContainPanel)
			{
				setPanelActive(false);
			}
			return "FAIL";
		}
		responceTXT = responceTXT.Substring(0, responceTXT.LastIndexOf(endString));
		
		if(isContainPanel)
		{
			setPanelActive(false);
		}
		Debug.Log("222222222222222222222222222222");
		return responceTXT;
	}

    /// <summary>
    /// Sends the last getResult URI again and discards the reply; nothing is parsed or returned.
    /// </summary>
    public static void serverCommunicationOn()
    {
        getResult(strUri);
    }

    public static void ServerCommunicationOff()
    {
        // Application.Quit ends a player build but has no effect when running inside the editor.
        Application.Quit();
    }
       
    //로그를 서버로 전송
    public static void callWebServiceSaveClientLog(string log)
    {
        // The log text is appended to the query string as given, and the reply is discarded. Using
        // getResult1 leaves strUri pointing at the last getResult request.
        string result;

        result = getResult1(serverBaseUrl + "saveClientLog?log=" + log);

    }

    /// <summary>
    /// A "FAIL" exchange maps to RESULT_CODE_ACCESS_DENIED. Any other payload must be an integer,
    /// because int.Parse throws FormatException otherwise; the value is cast to a result code and
    /// passed through resultPrint.
    /// </summary>
    public static RootController._ResultCode callWebServiceUserMake(string KakaoUserId)
    {
        string result;

        result = getResult1(serverBaseUrl + "userMake?parametors=" + WATCrypt.Encrypt(KakaoUserId));
        if (result.Equals("FAIL") == true)
        {
            return RootController._ResultCode.RESULT_CODE_ACCESS_DENIED;
        }
        return resultPrint((RootController._ResultCode)int.Parse(result));
    }

	/// <summary>
	/// Sends a fixed string through WATCrypt.Encrypt and returns the raw payload. On failure the
	/// caller receives the string "FAIL" itself, not a result code.
	/// </summary>
	public static string callWebServiceUserMakeForGuest()
	{
		string result;
		
		result = getResult1(serverBaseUrl + "userMakeForGuest?parametors=" + WATCrypt.Encrypt("WildShot"));
		
		// Double quotes are stripped, so a payload of "\"abc\"" is returned as abc.
		result = result.Replace("\"", string.Empty);
		
		return result;
		
	}

	/// <summary>
	/// A numeric payload is a result code. Any other payload is one comma-separated user record,
	/// which replaces Constants.user.
	/// </summary>
	public static RootController._ResultCode callWebServiceUserLogin(string KakaoUserId)
	{
		string result;
		
		result = getResult1(serverBaseUrl + "userLogin2?parametors=" + WATCrypt.Encrypt(KakaoUserId));
		Utils.Log("result=" + result);
		if (result.Equals("FAIL") == true)
		{
			return RootController._ResultCode.RESULT_CODE_ACCESS_DENIED;
		}
		
		int val = 0;
		// TryParse separates the two reply shapes. For example, "7" goes to resultPrint as code 7,
		// while "12,abc,..." falls through to record parsing.
		if (int.TryParse(result, out val))
		{
			return resultPrint((RootController._ResultCode)val);
		}
		
		// Fields are read by fixed position, and positions 11, 15 and 21 are never read. The
		// server's field order must match this layout exactly, or the Parse calls throw or fill
		// the wrong properties.
		string[] temp = result.Split(',');
		Constants.user = new User
		{
		 Idx = long.Parse(temp[0]),
		 KakaoUserId = temp[1],
		 Gold = int.Parse(temp[2]),
		 Ruby = int.Parse(temp[3]),
		 ItemBasicCoupon = short.Parse(temp[4]),
		 ItemExpertCoupon = short.Parse(temp[5]),
		 PetBasicCoupon = short.Parse(temp[6]),
		 PetExpertCoupon = short.Parse(temp[7]),
		 PushId = temp[8],
		 IsReview = byte.Parse(temp[9]),		//db table user field name isReply
		 LangKind = byte.Parse(temp[10]),
		 ContinuityLogin = byte.Parse(temp[12]),
		 FriendScore = byte.Parse(temp[13]),
		 Life = byte.Parse(temp[14]),
		 LastScore = int.Parse(temp[16]),
		 HighScore = int.Parse(temp[17]),
		 IP = temp[18],
		 DBName = temp[19],
		 SessionId = long.Parse(temp[20]),
		 ServerNo = short.Parse(temp[22]),
		 StageMedal1 = short.Parse(temp[23]),
		 StageMedal2 = short.Parse(temp[24]),
		 StageMedal3 = short.Parse(temp[25]),
		 StageMedal4 = short.Parse(temp[26]),
		 InviteCount = short.Parse(temp[27]),
		 inDekaronNumber = int.Parse(temp[28]),
		 inResurrectionNumber = 0
		};
		Utils.Log("after ====================");
		return RootController._ResultCode.RESULT_CODE_SUCCESS;
	}

    /// <summary>
    /// Deletes the account. A SUCCESS code clears the pending-delete keys and quits; a FAIL code
    /// quits; a TIME_OVER code sends the same request again.
    /// </summary>
    public static RootController._ResultCode callWebServiceUserDelete(string KakaoUserId)
    {
        string result;

        result = getResult(serverBaseUrl + "userDelete?parametors=" + WATCrypt.Encrypt(KakaoUserId));
        // Written before the outcome is known. It is removed only on SUCCESS, so after any other
        // reply the key remains set to 3.
        PlayerPrefs.SetInt("DELETE_USER_STATE", 3);
        if (result.Equals("FAIL") == true)
        {
            return RootController._ResultCode.RESULT_CODE_ACCESS_DENIED;
        }

        int val = 0;
        // If the payload is not numeric, TryParse leaves val at 0 and the switch matches whichever
        // code has value 0, if any. The int.Parse on the return line would then throw.
        int.TryParse(result, out val);

        switch ((RootController._ResultCode)val)
        {
            case RootController._ResultCode.RESULT_CODE_SUCCESS:
                {
                    PlayerPrefs.DeleteKey("DELETE_USER_STATE");
                    PlayerPrefs.DeleteKey("DELETE_USER_KAKAO_ID");
                    Application.Quit();
                    break;
                }
            case RootController._ResultCode.RESULT_CODE_TIME_OVER:
                {
                    // Each TIME_OVER reply starts another full request with its own ten-second
                    // limit; this method sets no cap on the number of repeats.
                    callWebServiceUserDelete(KakaoUserId);
                    break;
                }
            case RootController._ResultCode.RESULT_CODE_FAIL:
                {
                    Application.Quit();
                    break;
                }
        }

        return resultPrint((RootController._ResultCode)int.Parse(result));
    }

    /// <summary>
    /// Arguments are joined with '}' before encryption. UserIdx 7, BuffType 2, BulletCount 30 and
    /// ChallengeType 1 become "7}2}30}1".
    /// </summary>
    public static RootController._ResultCode callWebServiceUserGamePlay(long UserIdx, int BuffType, byte BulletCount, byte ChallengeType)
    {
        string result;

        result = getResult(serverBaseUrl + "userGamePlay?parametors=" + WATCrypt.Encrypt(UserIdx + "}" + BuffType + "}" + BulletCount + "}" + ChallengeType));
        if (result.Equals("FAIL") == true)
        {
            return RootController._ResultCode.RESULT_CODE_ACCESS_DENIED;
        }
        return resultPrint((RootController._ResultCode)int.Parse(result));
    }

    public static RootController._ResultCode callWebServiceUserRevival(long UserIdx)
    {
        string result;

        result = getResult(serverBaseUrl + "userRevival?parametors=" + WATCrypt.Encrypt(UserIdx.ToString()));
        if (result.Equals("FAIL") == true)
        {
            return RootController._ResultCode.RESULT_CODE_ACCESS_DENIED;
        }
        return resultPrint((RootController._ResultCode)int.Parse(result));
    }

    public static RootController._ResultCode callWebServiceUserInvite(long UserIdx)
    {
        string result;

        result = getResult(serverBaseUrl + "userInvite?parametors=" + WATCrypt.Encrypt(UserIdx.ToString()));
        if (result.Equals("FAIL") == true)
        {
            return RootController._ResultCode.RESULT_CODE_ACCESS_DENIED;
        }
        return resultPrint((RootController._ResultCode)int.Parse(result));
    }

    /// <summary>
    /// ItemType is cast to byte so its numeric value, not the enum name, goes into the joined
    /// string.
    /// </summary>
    public static RootController._ResultCode callWebServiceCharacterEquip(long UserIdx, long CharacterIdx, long ItemIdx, WildShotConstController._ItemType ItemType)
    {
        string result;

        result = getResult(serverBaseUrl + "characterEquip?parametors=" + WATCrypt.Encrypt(UserIdx + "}" + CharacterIdx + "}" + ItemIdx + "}" + (byte)ItemType));
        if (result.Equals("FAIL") == true)
        {
            return RootController._ResultCode.RESULT_CODE_ACCESS_DENIED;
        }
        return resultPrint((RootController._ResultCode)int.Parse(result));
    }

    /// <summary>
    /// Loads the full character list and replaces the contents of Constants.characterList, one
    /// record per '}'-separated segment.
    /// </summary>
    public static RootController._ResultCode callWebServiceCharacterList(long UserIdx)
    {

		string result;

        result = getResult1(serverBaseUrl + "characterList2?parametors=" + WATCrypt.Encrypt(UserIdx.ToString()));
		Utils.Log("result=" + result);
        if (result.Equals("FAIL") == true)
        {
            return RootController._ResultCode.RESULT_CODE_ACCESS_DENIED;
        }
        // The list is cleared only when it exists. The Add calls below run regardless, so
        // Constants.characterList must already be created.
        if (Constants.characterList != null)
        {
            Constants.characterList.Clear();
        }

        // Each segment must hold 21 comma fields in the order read below. No empty segments are
        // skipped here, so the payload must not end with a '}'.
        string[] temps = result.Split('}');
        foreach (string temp in temps)
        {
            string[] elements = temp.Split(',');
            Constants.characterList.Add(new Character
            {
                Idx = long.Parse(elements[0]),
                UserIdx = long.Parse(elements[1]),
                Type = byte.Parse(elements[2]),
                CharLevel = byte.Parse(elements[3]),
                WeaponIdx = long.Parse(elements[4]),
                ArmorIdx = long.Parse(elements[5]),
                ItemIdx1 = int.Parse(elements[6]),
                ItemIdx2 = int.Parse(elements[7]),
                ItemIdx3 = int.Parse(elements[8]),
                PetIdx = long.Parse(elements[9]),
                FriendIdx = long.Parse(elements[10]),
                FriendCharacterType = byte.Parse(elements[11]),
                FriendWeaponIdx = long.Parse(elements[12]),
                FriendArmorIdx = long.Parse(elements[13]),
                FriendPatIdx = long.Parse(elements[14]),
                FriendCharLevel = byte.Parse(elements[15]),
                AttackPower = short.Parse(elements[16]),
                AttackSpeed = short.Parse(elements[17]),
                Magazine = short.Parse(elements[18]),
                HP = short.Parse(elements[19]),
                Exp = int.Parse(elements[20])
            });
        }
        return RootController._ResultCode.RESULT_CODE_SUCCESS;
	}
	
	public static RootController._ResultCode callWebServiceCharacterUpLevel(long UserIdx, long characterIdx, int exp, int gold)
	{
		string result;
		
		// Sends user, character, exp and gold joined with '}'; the reply is a single result code.
		result = getResult(serverBaseUrl + "characterUpLevel?parametors=" + WATCrypt.Encrypt(UserIdx + "}" + characterIdx + "}" + exp + "}" + gold));
		if (result.Equals("FAIL") == true)
		{
			return RootController._ResultCode.RESULT_CODE_ACCESS_DENIED;
		}
		return resultPrint((RootController._ResultCode)int.Parse(result));
	}
	
	/// <summary>
	/// SacrificeItemIdxString is inserted into the joined parameter as given, so its own format
	/// must be what the server expects.
	/// </summary>
	public static RootController._ResultCode callWebServiceItemLevelUp(long UserIdx, long ItemIdx, string SacrificeItemIdxString)
	{
		string result;
		
		result = getResult(serverBaseUrl + "itemLevelUp?parametors=" + WATCrypt.Encrypt(UserIdx + "}" + ItemIdx + "}" + SacrificeItemIdxString));
		if (result.Equals("FAIL") == true)
		{
			return RootController._ResultCode.RESULT_CODE_ACCESS_DENIED;
		}
		
		int val = 0;
		if (int.TryParse(result, out val))
		{
			return resultPrint((RootController._ResultCode)val);
		}
		
		string[] temp = result.Split(',');
		// The upgraded item is removed by index and re-added as a freshly parsed record, so it
		// moves to the end of Constants.itemList.
		Constants.itemList.Remove(Constants.getItem(ItemIdx));
		GradeItem = new Item
		{
			Idx = long.Parse(temp[0]),
			UserIdx = long.Parse(temp[1]),
			ItemIdx = short.Parse(temp[2]),
			Type = byte.Parse(temp[3]),
			Value1 = int.Parse(temp[4]),
			Value2 = int.Parse(temp[5]),
			Value3 = int.Parse(temp[6]),
			Value4 = int.Parse(temp[7]),
			Exp = short.Parse(temp[8]),
			ItemLevel = byte.Parse(temp[9])
		};
		Constants.itemList.Add(GradeItem);
		
		
		return resultPrint(RootController._ResultCode.RESULT_CODE_SUCCESS);
		
    }
	
	/// <summary>
	/// Same flow as the level-up call, except that quotes are stripped from the record before it is
	/// split.
	/// </summary>
	public static RootController._ResultCode callWebServiceItemGradeUp(long UserIdx, long ItemIdx)
	{
		string result;
		
		result = getResult(serverBaseUrl + "itemGradeUp?parametors=" + WATCrypt.Encrypt(UserIdx + "}" + ItemIdx));
		if (result.Equals("FAIL") == true)
		{
			return RootController._ResultCode.RESULT_CODE_ACCESS_DENIED;
		}
		
		int val = 0;
		if (int.TryParse(result, out val))
		{
			return resultPrint((RootController._ResultCode)val);
		}
		
		Constants.itemList.Remove(Constants.getItem(ItemIdx));
		
		// Quotes are stripped only after the numeric check, so a quoted code such as "\"5\"" would
		// be parsed as an item record.
		result = result.Replace("\"", string.Empty);
		string[] temp = result.Split(',');
		
		
		GradeItem = new Item
		{
			Idx = long.Parse(temp[0]),
			UserIdx = long.Parse(temp[1]),
			ItemIdx = short.Parse(temp[2]),
			Type = byte.Parse(temp[3]),
			Value1 = int.Parse(temp[4]),
			Value2 = int.Parse(temp[5]),
			Value3 = int.Parse(temp[6]),
			Value4 = int.Parse(temp[7]),
			Exp = short.Parse(temp[8]),
			ItemLevel = byte.Parse(temp[9])
		};
		Constants.itemList.Add(GradeItem);
		
		return resultPrint(RootController._ResultCode.RESULT_CODE_SUCCESS);
		
	}
	
	/// <summary>
	/// Replaces Constants.itemList with the items from the reply. LastReadIdx is sent along with
	/// the user index.
	/// </summary>
	public static RootController._ResultCode callWebServiceItemList(long UserIdx, long LastReadIdx)
	{
		string result;
		
		result = getResult1(serverBaseUrl + "itemList2?parametors=" + WATCrypt.Encrypt(UserIdx + "}" + LastReadIdx));
		if (result.Equals("FAIL") == true)
		{
            
			return RootController._ResultCode.RESULT_CODE_ACCESS_DENIED;
		}
		
        Utils.Log(result);
		if (Constants.itemList != null)
		{
			Constants.itemList.Clear();
		}
		
	string[] temps = result.Split('}');

			foreach (string temp in temps)
		{
			// Empty segments are skipped with continue, so "a}b}" yields two records: the split
			// gives three segments and the trailing empty one is ignored.
			if(temp==string.Empty) continue;
			string[] elements = temp.Split(',');
			Constants.itemList.Add(new Item
			{
				Idx = long.Parse(elements[0]),
				UserIdx = long.Parse(elements[1]),
				ItemIdx = short.Parse(elements[2]),
				Type = byte.Parse(elements[3]),
				Value1 = int.Parse(elements[4]),
				Value2 = int.Parse(elements[5]),
				Value3 = int.Parse(elements[6]),
				Value4 = int.Parse(elements[7]),
				Exp = short.Parse(elements[8]),
				ItemLevel = byte.Parse(elements[9])
			});
		}
        Utils.Log("after itemList result ==========================="+Constants.itemList.Count);
		return RootController._ResultCode.RESULT_CODE_SUCCESS;
	}

    /// <summary>
    /// Message records are appended to Constants.messageList without clearing it first. A numeric
    /// payload returns through resultPrint, and "FAIL" adds nothing but still returns SUCCESS.
    /// </summary>
    public static RootController._ResultCode callWebServiceMessageList(string KakaoUserId, long LastReadIdx)
	{
		string result;
        
		result = getResult1(serverBaseUrl + "messageList?parametors=" + WATCrypt.Encrypt(KakaoUserId + "}" + LastReadIdx));
		int val = 0;
		if(int.TryParse(result, out val))
		{
		    return resultPrint((RootController._ResultCode)val);
		}
        if (result!="FAIL")
		{
			string[] temps = result.Split('}');

			foreach (string temp in temps)
			{
				// Unlike the item list, the first empty segment ends the loop, so records after it
				// are not read.
				if(temp==string.Empty) break;

				string[] elements = temp.Split(',');				
				// Field 2 is the message type and field 3 the recipient id; the reply uses that
				// order even though the initializer lists them the other way round.
				messAge = new Message
				{
				 Idx = long.Parse(elements[0]),
				 FromUserIdx = long.Parse(elements[1]),
                 ToKakaoUserId = elements[3],
				 MessageType = byte.Parse(elements[2]),
				 TypeIdx = short.Parse(elements[4])
				};
			    Constants.messageList.Add(messAge);								
			}
		}
		return RootController._ResultCode.RESULT_CODE_SUCCESS;
	}

    public static RootController._ResultCode callWebServiceMessageReceive(long UserIdx, long MessageIdx, WildShotConstController._ItemType ItemType, short TypeIdx)
    {
        string result;

		// ItemType travels as its byte value, followed by the type index.
		result = getResult(serverBaseUrl + "messageReceive?parametors=" + WATCrypt.Encrypt(UserIdx + "}" + MessageIdx + "}" + (byte)ItemType + "}" + TypeIdx));
        if (result.Equals("FAIL") == true)
        {
            return RootController._ResultCode.RESULT_CODE_ACCESS_DENIED;
        }
        return resultPrint((RootController._ResultCode)int.Parse(result));
       
    }

    public static RootController._ResultCode callWebServiceMessageReceiveAll(long UserIdx)
    {
        string result;

        result = getResult(serverBaseUrl + "messageReceiveAll?parametors=" + WATCrypt.Encrypt(UserIdx.ToString()));
        if (result.Equals("FAIL") == true)
        {
            return RootController._ResultCode.RESULT_CODE_ACCESS_DENIED;
        }
        return resultPrint((RootController._ResultCode)int.Parse(result));
    }

    public static RootController._ResultCode callWebServiceMessageSendLife(long FromUserIdx, string ToKakaoUserId)
    {
        string result;

        result = getResult(serverBaseUrl + "messageSendLife?parametors=" + WATCrypt.Encrypt(FromUserIdx + "}" + ToKakaoUserId));
        if (result.Equals("FAIL") == true)
        {
            return RootController._ResultCode.RESULT_CODE_ACCESS_DENIED;
        }
        return resultPrint((RootController._ResultCode)int.Parse(result));
    }

    /// <summary>
    /// Nine values are joined in the order of the parameters, and the reply is a single result
    /// code.
    /// </summary>
    public static RootController._ResultCode callWebServiceScoreSave(long UserIdx, long CharacterIdx, int Score, int Exp, int Gold, int StageMedal1, int StageMedal2, int StageMedal3,int StageMedal4)
    {
        string result;

        result = getResult(serverBaseUrl + "scoreSave?parametors=" + WATCrypt.Encrypt(UserIdx + "}" + CharacterIdx + "}" + Score + "}" + Exp + "}" + Gold + "}" + StageMedal1 + "}" + StageMedal2 + "}" + StageMedal3 + "}" + StageMedal4));
        if (result.Equals("FAIL") == true)
        {
            return RootController._ResultCode.RESULT_CODE_ACCESS_DENIED;
        }
        return resultPrint((RootController._ResultCode)int.Parse(result));
    }

    public static RootController._ResultCode callWebServiceStageClear(long UserIdx, short StageIdx)
    {
        string result;

        result = getResult(serverBaseUrl + "stageClear?parametors=" + WATCrypt.Encrypt(UserIdx + "}" + StageIdx));
        if (result.Equals("FAIL") == true)
        {
            return RootController._ResultCode.RESULT_CODE_ACCESS_DENIED;
        }
        return resultPrint((RootController._ResultCode)int.Parse(result));
    }

    /// <summary>
    /// A non-numeric reply is treated as JSON and replaces Constants.stageList through
    /// WildShotConstController.getListToJSON&lt;Stage&gt;.
    /// </summary>
    public static RootController._ResultCode callWebServiceStagePlayList(long UserIdx)
    {
        string result;

        result = getResult(serverBaseUrl + "stagePlayList?parametors=" + WATCrypt.Encrypt(UserIdx.ToString()));
        if (result.Equals("FAIL") == true)
        {
            return RootController._ResultCode.RESULT_CODE_ACCESS_DENIED;
        }

        int val = 0;
        if (int.TryParse(result, out val))
        {
            return resultPrint((RootController._ResultCode)val);
        }

        Constants.stageList = WildShotConstController.getListToJSON<Stage>(result);
        return RootController._ResultCode.RESULT_CODE_SUCCESS;
    }

    public static RootController._ResultCode callWebServiceShopBuyCharacter(long UserIdx, short ShopIdx, byte ItemType)
    {
        string result;

        result = getResult(serverBaseUrl + "shopBuyCharacter?parametors=" + WATCrypt.Encrypt(UserIdx + "}" + ShopIdx + "}" + ItemType));
        if (result.Equals("FAIL") == true)
        {
            return RootController._ResultCode.RESULT_CODE_ACCESS_DENIED;
        }
        return resultPrint((RootController._ResultCode)int.Parse(result));
    }

    public static RootController._ResultCode callWebServiceShopBuyGold(long UserIdx, short ShopIdx, byte ItemType)
    {
        string result;

        result = getResult(serverBaseUrl + "shopBuyGold?parametors=" + WATCrypt.Encrypt(UserIdx + "}" + ShopIdx + "}" + ItemType));
        if (result.Equals("FAIL") == true)
        {
            return RootController._ResultCode.RESULT_CODE_ACCESS_DENIED;
        }
        return resultPrint((RootController._ResultCode)int.Parse(result));
    }

	
	/// <summary>
	/// On a record reply, the new item is appended to Constants.itemList and kept in buyItem. A
	/// numeric reply only goes through resultPrint.
	/// </summary>
	public static RootController._ResultCode callWebServiceShopBuyItem(long UserIdx, short ShopIdx, byte ItemType)
	{
		string result;
		
		result = getResult(serverBaseUrl + "shopBuyItem?parametors=" + WATCrypt.Encrypt(UserIdx + "}" + ShopIdx + "}" + ItemType));
		if (result.Equals("FAIL") == true)
		{
			return RootController._ResultCode.RESULT_CODE_ACCESS_DENIED;
		}
		
		int val = 0;
		if (int.TryParse(result, out val))
		{
			return resultPrint((RootController._ResultCode)val);
		}
		
		string[] temp = result.Split(',');
		buyItem = new Item
		{
			Idx = long.Parse(temp[0]),
			UserIdx = long.Parse(temp[1]),
			ItemIdx = short.Parse(temp[2]),
			Type = byte.Parse(temp[3]),
			Value1 = int.Parse(temp[4]),
			Value2 = int.Parse(temp[5]),
			Value3 = int.Parse(temp[6]),
			Value4 = int.Parse(temp[7]),
			Exp = short.Parse(temp[8]),
			ItemLevel = byte.Parse(temp[9])
		};
		Constants.itemList.Add(buyItem);
		
		return resultPrint(RootController._ResultCode.RESULT_CODE_SUCCESS);
	}
	
    public static RootController._ResultCode callWebServiceShopBuyLife(long UserIdx, short ShopIdx, byte ItemType)
    {
        string result;

		result = getResult(serverBaseUrl + "shopBuyLife?parametors=" + WATCrypt.Encrypt(UserIdx + "}" + ShopIdx + "}" + ItemType));
        if (result.Equals("FAIL") == true)
        {
            return RootController._ResultCode.RESULT_CODE_ACCESS_DENIED;
        }
        return resultPrint((RootController._ResultCode)int.Parse(result));
    }

    /// <summary>
    /// Unlike its sibling calls, a "FAIL" exchange here maps to
    /// RESULT_CODE_SERVER_COMMUNICATION_ABNORMAL.
    /// </summary>
    public static RootController._ResultCode callWebServiceShopBuyRuby(long UserIdx, short ShopIdx, byte ItemType)
    {
        string result;

        result = getResult(serverBaseUrl + "shopBuyRuby?parametors=" + WATCrypt.Encrypt(UserIdx + "}" + ShopIdx + "}" + ItemType));
        if (result.Equals("FAIL") == true)
        {
            return RootController._ResultCode.RESULT_CODE_SERVER_COMMUNICATION_ABNORMAL;
        }
        return resultPrint((RootController._ResultCode)int.Parse(result));
    }

    public static RootController._ResultCode callWebServiceShopChangeFriendlyScoreToRuby(long UserIdx)
    {
        string result;

        result = getResult(serverBaseUrl + "shopChangeFriendlyScoreToRuby?parametors=" + WATCrypt.Encrypt(UserIdx.ToString()));
        if (result.Equals("FAIL") == true)
        {
            return RootController._ResultCode.RESULT_CODE_ACCESS_DENIED;
        }
        return resultPrint((RootController._ResultCode)int.Parse(result));
    }

    public static RootController._ResultCode callWebServiceShopSellItem(long UserIdx, long ItemIdx)
    {
        string result;

        result = getResult(serverBaseUrl + "shopSellItem?parametors=" + WATCrypt.Encrypt(UserIdx + "}" + ItemIdx));
        if (result.Equals("FAIL") == true)
        {
            return RootController._ResultCode.RESULT_CODE_ACCESS_DENIED;
        }
        return resultPrint((RootController._ResultCode)int.Parse(result));
    }

    public static RootController._ResultCode callWebServiveShopBuyDekaron(long UserIdx)
    {
        string result;

        // The parameter is the user index followed by a fixed count of 1, for example "7}1".
        result = getResult(serverBaseUrl + "shopBuyDekaron?parametors=" + WATCrypt.Encrypt(UserIdx + "}" + 1));
        if (result.Equals("FAIL") == true)
        {
            return RootController._ResultCode.RESULT_CODE_ACCESS_DENIED;
        }
        return resultPrint((RootController._ResultCode)int.Parse(result));
    }

	
	/// <summary>
	/// Needs no parameters. Notices are appended to Constants.NoticeList without clearing it, and
	/// each record holds an id, a banner URL and a link URL.
	/// </summary>
	public static RootController._ResultCode callWebServiceNotice()
	{
		string result;
		
		result = getResult1(serverBaseUrl + "constNotice");	

		int val = 0;
		if(int.TryParse(result, out val))
		{
		    return resultPrint((RootController._ResultCode)val);
		}
        if (result!="FAIL")
		{
			string[] temps = result.Split('}');
			
			foreach (string temp in temps)
			{
				if(temp==string.Empty) break;
				
				string[] elements = temp.Split(',');				
				notice = new Notice
				{
				 IDX = long.Parse(elements[0]),
				 BennerURL = elements[1],
                 LinkURL = elements[2]
				};
			    Constants.NoticeList.Add(notice);								
			}
		}
		else if (result.Equals("FAIL") == true)
        {
            // "FAIL" is not numeric, so it passes the TryParse check and is turned into
            // RESULT_CODE_FAIL here without calling resultPrint.
            return RootController._ResultCode.RESULT_CODE_FAIL;
        }
		return RootController._ResultCode.RESULT_CODE_SUCCESS;
	}

    public static RootController._ResultCode callWebServiceReview(long UserIdx)
    {
        string result;

        result = getResult(serverBaseUrl + "setReview?parametors=" + WATCrypt.Encrypt(UserIdx.ToString()));
        if (result.Equals("FAIL") == true)
        {
            return RootController._ResultCode.RESULT_CODE_ACCESS_DENIED;
        }
        return resultPrint((RootController._ResultCode)(int.Parse(result)));
    }

	
    /// <summary>
    /// A numeric reply is a result code; otherwise the payload is parsed as a float and becomes
    /// Constants.GameVersion.
    /// </summary>
    public static RootController._ResultCode callWebServiceGameVersion(string param)
    {
        string result;
		
		
        result = getResult(serverBaseUrl + "gameServerVersion?parametors=" + WATCrypt.Encrypt(param));
        if (result.Equals("FAIL") == true)
        {
            return RootController._ResultCode.RESULT_CODE_ACCESS_DENIED;
        }
		int val = 0;
		if(int.TryParse(result, out val))
		{
		    return resultPrint((RootController._ResultCode)val);
		}
        if (result!="FAIL")
		{
	        // The version is written to PlayerPrefs only when no stored value exists yet; later
	        // calls update Constants.GameVersion but leave the stored value unchanged.
	        if (!PlayerPrefs.HasKey("GameVersion"))
	        {
	            Constants.GameVersion = float.Parse(result);
	            PlayerPrefs.SetFloat("GameVersion", Constants.GameVersion);
			}
			else
			{ 
				Constants.GameVersion = float.Parse(result);
			}
		}
        return RootController._ResultCode.RESULT_CODE_SUCCESS;
    }

    public static RootController._ResultCode callWebServiceSendLifeScore(long UserIdx, long friendIdx)
    {
        string result;

        // Uses the same messageSendLife endpoint as callWebServiceMessageSendLife, but sends a
        // numeric friend index in place of a user id string.
        result = getResult(serverBaseUrl + "messageSendLife?parametors=" + WATCrypt.Encrypt(UserIdx + "}" + friendIdx));
        if (result.Equals("FAIL") == true)
        {
            return RootController._ResultCode.RESULT_CODE_ACCESS_DENIED;
        }
        return resultPrint((RootController._ResultCode)int.Parse(result));
    }

    public static RootController._ResultCode callWebServiceSendInviteScore(long UserIdx, long inviteIdx)
    {
        string result;

        // Uses the userInvite endpoint with two fields, while callWebServiceUserInvite sends only
        // the user index.
        result = getResult(serverBaseUrl + "userInvite?parametors=" + WATCrypt.Encrypt(UserIdx + "}" + inviteIdx));
        if (result.Equals("FAIL") == true)
        {
            return RootController._ResultCode.RESULT_CODE_ACCESS_DENIED;
        }
        return resultPrint((RootController._ResultCode)int.Parse(result));
    }

    /// <summary>
    /// Makes no request: it refills Constants.friendRankList with five fixed entries. For i = 0 the
    /// entry has Idx 8888 and score 300; for i = 4 it has Idx 8892 and score 304.
    /// </summary>
    public static RootController._ResultCode callWebServiceFriendCtrls(long UserIdx)
    {
        if (Constants.friendRankList != null)
        {
            Constants.friendRankList.Clear();
        }
        for (int i = 0; i < 5; i++)
        {
            Constants.friendRankList.Add(new FriendCtrls { Idx = 8888 + i, name = "myID" + (2494591149 + i).ToString(), score = 300 + i, GiveLife = true});
        }

        return RootController._ResultCode.RESULT_CODE_SUCCESS;
    }

    public static RootController._ResultCode callWebServiceStrangerCtrls(long UserIdx)
    {
        string result;

        // The reply is a list of id, name and score triples separated by '}'. It replaces
        // Constants.StrangerRankList, and parsing stops at the first empty segment.
        result = getResult(serverBaseUrl + "getStrangerList?parametors=" + WATCrypt.Encrypt("mytest01"));

        if (result.Equals("FAIL") == true)
        {
            return RootController._ResultCode.RESULT_CODE_FAIL;
        }
        Constants.StrangerRankList.Clear();
        foreach (string temp in result.Split('}'))
        {
            if (temp == string.Empty) break;
            string[] elements = temp.Split(',');
            Constants.StrangerRankList.Add(new FriendCtrls { Idx = long.Parse(elements[0]), name = elements[1], score = int.Parse(elements[2]) });
        }
        return RootController._ResultCode.RESULT_CODE_SUCCESS;
    }

    /// <summary>
    /// Logs the name of the code and, for some codes, sets UIManager.Message or opens a popup. It
    /// returns its argument unchanged, so callers can wrap a return value with it.
    /// </summary>
    public static RootController._ResultCode resultPrint(RootController._ResultCode resultCode)
    {
        switch (resultCode)
        {
            case RootController._ResultCode.RESULT_CODE_ACCESS_DENIED:
                Utils.Log("RESULT_CODE_ACCESS_DENIED");
                break;
            case RootController._ResultCode.RESULT_CODE_ALREADY_ACTION:
                Utils.Log("RESULT_CODE_ALREADY_ACTION");
                break;
            case RootController._ResultCode.RESULT_CODE_ALREADY_DEVICE:
                Utils.Log("RESULT_CODE_ALREADY_DEVICE");
                break;
            case RootController._ResultCode.RESULT_CODE_ALREADY_EMAIL:
                Utils.Log("RESULT_CODE_ALREADY_EMAIL");
                break;
            case RootController._ResultCode.RESULT_CODE_ALREADY_EXIST:
                Utils.Log("RESULT_CODE_ALREADY_EXIST");
                break;
            case RootController._ResultCode.RESULT_CODE_ALREADY_EXIST_GUEST_ID:
                Utils.Log("RESULT_CODE_ALREADY_EXIST_GUEST_ID");
                break;
            case RootController._ResultCode.RESULT_CODE_ALREADY_EXIST_USER_ID:
                Utils.Log("RESULT_CODE_ALREADY_EXIST_USER_ID");
                break;
            case RootController._ResultCode.RESULT_CODE_ALREADY_LOGIN:
                Utils.Log("RESULT_CODE_ALREADY_LOGIN");
                break;
            case RootController._ResultCode.RESULT_CODE_CLEAR_DEVICE_TIME_LESS:
                Utils.Log("RESULT_CODE_CLEAR_DEVICE_TIME_LESS");
                break;
            case RootController._ResultCode.RESULT_CODE_CREATE_GUEST_ID:
                Utils.Log("RESULT_CODE_CREATE_GUEST_ID");
                break;
            case RootController._ResultCode.RESULT_CODE_FAIL:
                Utils.Log("RESULT_CODE_FAIL");
                UIManager.Message = "RESULT_CODE_FAIL";
                // Only this case checks PopUpMgr for null. The other popup cases dereference it
                // directly, so UIManager.PopUpMgr must exist whenever those codes can arrive.
                if (UIManager.PopUpMgr == null) break;
                UIManager.PopUpMgr.MessagePopupObj.SetActive(true);
                UIManager.PopUpMgr.MessageLabel.text = UIManager.Message;
                break;
            case RootController._ResultCode.RESULT_CODE_GRADE_LESS:
                Utils.Log("RESULT_CODE_GRADE_LESS");
                UIManager.Message = "RESULT_CODE_GRADE_LESS";
                UIManager.PopUpMgr.MessagePopupObj.SetActive(true);
                UIManager.PopUpMgr.MessageLabel.text = UIManager.Message;
                break;
            case RootController._ResultCode.RESULT_CODE_IS_FULL:
                Utils.Log("RESULT_CODE_IS_FULL");
                break;
            case RootController._ResultCode.RESULT_CODE_IS_NULL:
                Utils.Log("RESULT_CODE_IS_NULL");
                break;
            case RootController._ResultCode.RESULT_CODE_LEVEL_LESS:
                Utils.Log("RESULT_CODE_LEVEL_LESS");
                UIManager.Message = "RESULT_CODE_LEVEL_LESS";
                UIManager.PopUpMgr.MessagePopupObj.SetActive(true);
                UIManager.PopUpMgr.MessageLabel.text = UIManager.Message;
                break;
            case RootController._ResultCode.RESULT_CODE_MAX_LEVEL:
                Utils.Log("RESULT_CODE_MAX_LEVEL");
				UIManager.Message = string.Format(WildShotConstController.getText(14067), new object[0]);//"MAX LEVEL"
                UIManager.PopUpMgr.MessagePopupObj.SetActive(true);
                UIManager.PopUpMgr.MessageLabel.text = UIManager.Message;
                break;
            case RootController._ResultCode.RESULT_CODE_NOT_EQUIPABLE:
                Utils.Log("RESULT_CODE_NOT_EQUIPABLE");
                break;
            case RootController._ResultCode.RESULT_CODE_NOT_IMPLEMENT:
                Utils.Log("RESULT_CODE_NOT_IMPLEMENT");
                break;
            case RootController._ResultCode.RESULT_CODE_NOT_REGISTER_DEVICE:
                Utils.Log("RESULT_CODE_NOT_REGISTER_DEVICE");
                break;
            case RootController._ResultCode.RESULT_CODE_RESOURCE_FRIENDLY_SCORE_LESS:
                Utils.Log("RESULT_CODE_RESOURCE_FRIENDLY_SCORE_LESS");
                break;
            case RootController._ResultCode.RESULT_CODE_RESOURCE_GOLD_LESS:
                Utils.Log("RESULT_CODE_RESOURCE_GOLD_LESS");
                // LessType records which resource ran short, and the shared "less" popup is then
                // filled with the gold label and sprites.
                Constants.LessType = Constants._LESS_STATES._LESS_GOLD;
				UIManager.PopUpMgr.LessLabel.text = string.Format(WildShotConstController.getText(14103), new object[0]);//"GOLD";
                UIManager.PopUpMgr.LessPopUpObj.SetActive(true);
                UIManager.PopUpMgr.LessIcon.spriteName = "ico_big gold";
                UIManager.PopUpMgr.LessSprite.spriteName = "font_23";
                
                break;
            case RootController._ResultCode.RESULT_CODE_RESOURCE_ITEM_BASIC_COUPON_LESS:
                Utils.Log("RESULT_CODE_RESOURCE_ITEM_BASIC_COUPON_LESS");
                break;
            case RootController._ResultCode.RESULT_CODE_RESOURCE_ITEM_EXPERT_COUPON_LESS:
                Utils.Log("RESULT_CODE_RESOURCE_ITEM_EXPERT_COUPON_LESS");
                break;
            case RootController._ResultCode.RESULT_CODE_RESOURCE_LEVEL_LESS:
                Utils.Log("RESULT_CODE_RESOURCE_LEVEL_LESS");
                break;
            case RootController._ResultCode.RESULT_CODE_RESOURCE_LIFE_LESS:
                Utils.Log("RESULT_CODE_RESOURCE_LIFE_LESS");
                break;
            case RootController._ResultCode.RESULT_CODE_RESOURCE_PET_BASIC_COUPON_LESS:
                Utils.Log("RESULT_CODE_RESOURCE_PET_BASIC_COUPON_LESS");
                break;
            case RootController._ResultCode.RESULT_CODE_RESOURCE_PET_EXPERT_COUPON_LESS:
                Utils.Log("RESULT_CODE_RESOURCE_PET_EXPERT_COUPON_LESS");
                break;
            case RootController._ResultCode.RESULT_CODE_RESOURCE_RUBY_LESS:
                Utils.Log("RESULT_CODE_RESOURCE_RUBY_LESS");
                Constants.LessType = Constants._LESS_STATES._LESS_RUBY;
                UIManager.PopUpMgr.LessPopUpObj.SetActive(true);
				UIManager.PopUpMgr.LessLabel.text = string.Format(WildShotConstController.getText(14019), new object[0]);//"RUBY";
                UIManager.PopUpMgr.LessIcon.spriteName = "ico_big ruby";
                UIManager.PopUpMgr.LessSprite.spriteName = "font_22";
                // Only the ruby branch resizes the icon to its sprite's pixel size after swapping
                // the sprite name.
                NGUITools.MakePixelPerfect(UIManager.PopUpMgr.LessIcon.transform);
                break;
            case RootController._ResultCode.RESULT_CODE_SERVER_UPDATE:
                Utils.Log("RESULT_CODE_SERVER_UPDATE");
                break;
            case RootController._ResultCode.RESULT_CODE_SESSION_OVER:
                Utils.Log("RESULT_CODE_SESSION_OVER");
                break;
            case RootController._ResultCode.RESULT_CODE_SUCCESS:
                Utils.Log("RESULT_CODE_SUCCESS");
                // Setting Message on success overwrites any earlier failure text left in
                // UIManager.Message.
                UIManager.Message = "RESULT_CODE_SUCCESS";
                break;
            case RootController._ResultCode.RESULT_CODE_TIME_OVER:
                Utils.Log("RESULT_CODE_TIME_OVER");
                // Shows the text with id 14096 from WildShotConstController.getText in a popup of
                // type ETC_POPUP_TYPE_CTRLS.
                UIManager.MessgePopUp((int)ETC_POPUP_TYPE.ETC_POPUP_TYPE_CTRLS, WildShotConstController.getText(14096));
                break;
            case RootController._ResultCode.RESULT_CODE_UPDATE_NON:
                Utils.Log("RESULT_CODE_UPDATE_NON");
                break;
        }
        // Codes without a case fall through the switch silently and are still returned.
        return resultCode;
	}

	
    /// <summary>
    /// Unlike the static members, this is an instance coroutine, so it needs a MonoBehaviour to
    /// start it; it shows the loading object and then yields for one frame.
    /// </summary>
    public IEnumerator LoadingUI()//loding UI
    {
		UIManager.PopUpMgr.LoadingTrans.SetActive(true);
        yield return 0;
    }
}
