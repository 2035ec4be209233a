/*
 * Provides shared enums for log types, languages and server result codes, plus a file logger and
 * conversion between DateTime and text. WriteLine appends one timestamped line to a file chosen by
 * log type and day on the d: drive. StringToDate reads a fixed-width timestamp back into a
 * DateTime.
 */
using UnityEngine;

using System.IO;
using System.Text;
using System;

public class RootController
{
	protected bool isTrueServer;

	//로그를 쓰는 위치
	public enum _GameLogType
	{
		LOG_TYPE_CRITICAL,
		LOG_TYPE_SERVICE,
		LOG_TYPE_ERROR,
		LOG_TYPE_WARNING,
		LOG_TYPE_TEST,
		LOG_TYPE_DEBUG,
	}


	//언어 종류
	public enum _LanguageCode
	{
		LANGUAGE_CODE_KOREA   = 1,
		LANGUAGE_CODE_ENGLISH = 2,
		LANGUAGE_CODE_CHANA_S = 3,
		LANGUAGE_CODE_CHANA_T = 4,
		LANGUAGE_CODE_JAPAN	  = 5,
	}
	
	//Result Code
	public enum _ResultCode
	{
		RESULT_CODE_ACCESS_DENIED	= 0,
		RESULT_CODE_ALREADY_ACTION	= 1,
		RESULT_CODE_ALREADY_DEVICE	= 2,
		RESULT_CODE_ALREADY_EMAIL   = 3,
		RESULT_CODE_ALREADY_EXIST   = 4,
		RESULT_CODE_ALREADY_EXIST_GUEST_ID = 5,
		RESULT_CODE_ALREADY_EXIST_USER_ID = 6,
		RESULT_CODE_ALREADY_LOGIN   = 7,
		RESULT_CODE_CREATE_GUEST_ID = 8,
		RESULT_CODE_FAIL			= 9,
		RESULT_CODE_GRADE_LESS		= 10,
		RESULT_CODE_IS_NULL			= 11,
		RESULT_CODE_IS_FULL 		= 12,
		RESULT_CODE_LEVEL_LESS      = 13,
		RESULT_CODE_CLEAR_DEVICE_TIME_LESS = 14,
		RESULT_CODE_MAX_LEVEL		= 15,
		RESULT_CODE_NOT_EQUIPABLE 	= 16,
		RESULT_CODE_NOT_IMPLEMENT	= 17,
		RESULT_CODE_NOT_REGISTER_DEVICE = 18,
		RESULT_CODE_RESOURCE_GOLD_LESS	= 19,
		RESULT_CODE_RESOURCE_RUBY_LESS = 20,
		RESULT_CODE_RESOURCE_ITEM_EXPERT_COUPON_LESS = 21,
		RESULT_CODE_RESOURCE_ITEM_BASIC_COUPON_LESS = 22,
		RESULT_CODE_RESOURCE_PET_EXPERT_COUPON_LESS = 23,
		RESULT_CODE_RESOURCE_PET_BASIC_COUPON_LESS = 24,
		RESULT_CODE_RESOURCE_LIFE_LESS = 25,
		RESULT_CODE_RESOURCE_FRIENDLY_SCORE_LESS = 26,
		RESULT_CODE_RESOURCE_LEVEL_LESS = 27,
		
		RESULT_CODE_UPDATE_NON      = 28,
		RESULT_CODE_SERVER_UPDATE  = 29,
	
		RESULT_CODE_SESSION_OVER  = 30,
		RESULT_CODE_SUCCESS			= 31,
		RESULT_CODE_TIME_OVER      = 32,
		RESULT_CODE_RESOURCE_CHALLENGES_LESS = 33,
		RESULT_CODE_SERVER_COMMUNICATION_ABNORMAL = 34,
	}
	
	/// <summary>
	/// This is WriteLine's threshold: a message is written only when its type's value is at most
	/// this one. At DEBUG (5), every defined type passes.
	/// </summary>
	int logLevel = (int)_GameLogType.LOG_TYPE_DEBUG;
	
	public void WriteLine(_GameLogType logType, string message)
	{
		try
		{
			if(logLevel < (int)logType)
				return;
	
			string saveFilePath;
			
			switch(logType)
			{
			case _GameLogType.LOG_TYPE_CRITICAL:
				// Each type writes to its own folder, and the short date string in the file name
				// gives one file per day.
				saveFilePath = "d:\\Log_Critical\\client_log_" + DateTime.Now.ToShortDateString() + ".log";
				break;
			case _GameLogType.LOG_TYPE_SERVICE:
				saveFilePath = "d:\\Log_Service\\client_log_" + DateTime.Now.ToShortDateString() + ".log";
				break;
			case _GameLogType.LOG_TYPE_ERROR:
				saveFilePath = "d:\\Log_Error\\client_log_" + DateTime.Now.ToShortDateString() + ".log";
				break;
			case _GameLogType.LOG_TYPE_WARNING:
				saveFilePath = "d:\\Log_Warning\\client_log_" + DateTime.Now.ToShortDateString() + ".log";
				break;
			case _GameLogType.LOG_TYPE_DEBUG:
				saveFilePath = "d:\\Log_Debug\\client_log_" + DateTime.Now.ToShortDateString() + ".log";
				break;
			case _GameLogType.LOG_TYPE_TEST:
				saveFilePath = "d:\\Log_Test\\client_log_" + DateTime.Now.ToShortDateString() + ".log";
				break;
			// This branch is reached only for a value outside the enum, such as a cast integer.
			default:
				saveFilePath = "d:\\client_log_" + DateTime.Now.ToShortDateString() + ".log";
				break;
			}
			
			// Append creates the file if it is absent, but not its folder. FileShare.None makes a
			// concurrent open fail, and that failure, like any exception here, drops the message
			// silently.
			FileStream fs = File.Open(saveFilePath, FileMode.Append, FileAccess.Write, FileShare.None);
			StreamWriter sw = new StreamWriter(fs, Encoding.UTF8);
			// Each line is the long date, the long time and the milliseconds in brackets, followed
			// by the message.
			sw.WriteLine("[" + DateTime.Now.ToLongDateString() + " " + DateTime.Now.ToLongTimeString() + ":" + DateTime.Now.Millisecond.ToString() + "]" + message);
			sw.Close();
			fs.Close();
		}
		catch
		{
		}
	}

	public string DateToString(DateTime dt)
	{
		return dt.ToString("yyyy-MM-dd HH:mm:ss.ms");
	}
	
	public System.DateTime StringToDate(string dtString)
	{
		// Expects exactly "yyyy-MM-dd HH:mm:ss" (19 characters) and reads each field at a fixed
		// offset. Separators are not checked, and a non-numeric field makes int.Parse throw.
		if(dtString.Length == 19)
		{
			return new DateTime(int.Parse(dtString.Substring(0, 4)),
										int.Parse(dtString.Substring(5, 2)),
										int.Parse(dtString.Substring(8, 2)),
										int.Parse(dtString.Substring(11, 2)),
										int.Parse(dtString.Substring(14, 2)),
										int.Parse(dtString.Substring(17, 2)));
		}

		// Any other length returns the current local time instead of failing.
		return DateTime.Now;
	}
}
