/*
 * Builds the monthly attendance board and plays the daily stamp. ApperInit greys out and disables
 * the popup button, stores today's day of the month in PlayerPrefs, and creates one row per day
 * from the attendance table, giving a default reward to days with no entry. It then ticks the days
 * already attended, scrolls the panel to the current day, and stamps that day after timed waits.
 * At the end it refreshes the gold and ruby labels and re-enables the button. Rows are kept in day
 * order in apperList, so a day's row is always at index day-1.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class ApperUI : MonoBehaviour {
	
	public GameObject apperObj;
	List<GameObject> apperList = new List<GameObject>();
	
	public UIPanel panel;
	
	// Use this for initialization
	void Start () {
		StartCoroutine(ApperInit());
	}
	
	/// <summary>
	/// day is 1-based and must equal the list count plus one, since the new row is read back at index
	/// day-1. Rows are 80 units apart going down.
	/// </summary>
	public void makeAttendanceRow (int day, string Reward, int spNum)
	{
		// Setting transform.parent keeps the world transform, so the scale is reset to one after
		// reparenting.
		apperList.Add((GameObject)Instantiate(apperObj));
		apperList[day-1].transform.parent =  gameObject.transform;
		apperList[day-1].transform.localScale = Vector3.one;
		// For example, day 3 is placed at y = -160.
		apperList[day-1].transform.localPosition = new Vector3(0, (-80 * (day-1)), 0);
		apperList[day-1].name = ((day-1) + 1).ToString();
		apperList[day-1].transform.FindChild("Check").gameObject.SetActive(false);
		apperList[day-1].transform.FindChild("Date").gameObject.GetComponent<UILabel>().text = string.Format(WildShotConstController.getText(14065),(day-1) + 1);
		apperList[day-1].transform.FindChild("ItemName").gameObject.GetComponent<UILabel>().text = Reward;
		// spNum indexes RewardSprite, so it must be between 0 and 5.
		apperList[day-1].transform.FindChild("ItemIMG").gameObject.GetComponent<UISprite>().spriteName = RewardSprite[spNum];
		apperList[day-1].SetActive(true);
	}
	
	/// <summary>
	/// The order follows the spNum values in ApperInit: index 0 is for type 1 and for default rows,
	/// index 1 is for type 2, and indexes 2 to 5 are for types 10, 12, 11 and 13.
	/// </summary>
	string[] RewardSprite = {"ico_attendance_02", "ico_attendance_01", "ico_attendance_03", "ico_attendance_05", "ico_attendance_04", "ico_attendance_06" };
	int spNum;
	public IEnumerator ApperInit()
	{
		// The button stays grey and unclickable while the sequence runs, and the last lines of
		// ApperInit restore it.
		UIManager.PopUpMgr.ApperBtn.GetComponentsInChildren<UISprite>()[0].color = new Color(0.5f,0.5f,0.5f, 255);
        UIManager.PopUpMgr.ApperBtn.GetComponentsInChildren<UISprite>()[1].color = new Color(0.5f,0.5f,0.5f, 255);
		UIManager.PopUpMgr.ApperBtn.collider.enabled = false;
		UIManager.PopUpMgr.BlackOut2.gameObject.SetActive(true);

		// 출석 체크
		PlayerPrefs.SetInt(Constants.user.KakaoUserId+"Attan1", System.DateTime.Now.Day);
		PlayerPrefs.Save();
		
		UIManager.PopUpMgr.MonthLabel.text = System.DateTime.Now.Month.ToString();
		List<ConstAttendance> constAttendanceList = WildShotConstController.getConstList<ConstAttendance>(WildShotConstController._ListType.ConstAttendance).ToList();
        System.DateTime time = System.DateTime.Now;
		int day= 1;
		string Reward = string.Empty;
		foreach(ConstAttendance attendance in constAttendanceList)
		{
			// day is shared across entries: days with no entry get a default row, and the matching
			// day gets this entry's reward. Days must be ascending, and at most 30 rows are built.
			for(;day < 31; day++)
			{
				if(attendance.Days == day)
				{
					// A Type that is not listed keeps the Reward and spNum of the previous matched
					// entry.
					switch(attendance.Type)
					{
					case 1:
						Reward = string.Format(WildShotConstController.getText(14069),attendance.TypeIdx);
						spNum = 0;
						break;
					case 2:
						Reward = string.Format(WildShotConstController.getText(14068),attendance.TypeIdx);
						spNum = 1;
						break;
					case 10:
						Reward = string.Format(WildShotConstController.getText(10017));
						spNum = 2;
						break;
					case 12:
						Reward = string.Format(WildShotConstController.getText(10019));
						spNum = 3;
						break;
					case 11:
						Reward = string.Format(WildShotConstController.getText(10018));
						spNum = 4;
						break;
					case 13:
						Reward = string.Format(WildShotConstController.getText(10020));
						spNum = 5;
						break;
					}
					// The break leaves day on the matched value, and day++ after the loop moves it
					// past that day.
					makeAttendanceRow(day, Reward, spNum);
					break;
				}
				else
				{
					// Filler rows use text 14069 formatted with 2000 and sprite index 0.
					Reward = string.Format(WildShotConstController.getText(14069),2000);
					makeAttendanceRow(day, Reward, 0);
				}
			}
			// Trace with entries for Days 1 and 3: the first entry builds row 1 and day becomes 2.
			// The second builds a default row 2, then row 3, and day becomes 4. Days after the
			// last entry get no row.
			day ++;
		}
		
		// With a positive ContinuityLogin, rows 0 to ContinuityLogin-2 are ticked now, and the
		// current day's row is left for the stamp. With 0, nothing is ticked here.
		if(Constants.user.ContinuityLogin >= 1)
		{
			for(int i = 0; i < Constants.user.ContinuityLogin - 1; i++)
			{
				apperList[i].transform.FindChild("Check").gameObject.SetActive(true);
			}
		}
		else
		{
			for(int i = 0; i < Constants.user.ContinuityLogin; i++)
			{
				apperList[i].transform.FindChild("Check").gameObject.SetActive(true);
			}
		}
		// The current day is passed as rank ContinuityLogin+1 out of 31, with 4.5 rows visible and
		// 80 units per row.
		SetGridToShowApper(ref panel, 4.5f, Constants.user.ContinuityLogin+1, 31, 80, Vector3.down);
		
		// The waits space the sequence out: 1 s before the stamp appears, 0.2 s until the sound
		// and tick, then 1 s before the stamp is hidden.
		yield return new WaitForSeconds(1);
		UIManager.StampSmooth.SetActive(true);
		
		if(Constants.user.ContinuityLogin >= 1)
		{
			// The stamp sits 25 units below the row of the current day. For example,
			// ContinuityLogin 3 targets row index 2 at -160, so the stamp goes to y = -185.
			UIManager.StampSmooth.transform.localPosition = new Vector3(-98, (-25 + -80 * (Constants.user.ContinuityLogin -1)), -1);
		}
		else
		{
			UIManager.StampSmooth.transform.localPosition = new Vector3(-98, (-25 + -80 * Constants.user.ContinuityLogin), -1); 
		}
		UIManager.StampSmooth.GetComponent<Animation>().CrossFade("Stemp");
			
		yield return new WaitForSeconds(0.2f);
		SoundController.playSound(SoundController._SoundType.Stamp);
		if(Constants.user.ContinuityLogin >= 1)
		{
			// The current day's tick is revealed together with the stamp sound.
			apperList[Constants.user.ContinuityLogin - 1].transform.FindChild("Check").gameObject.SetActive(true);
		}
		else
		{
			apperList[Constants.user.ContinuityLogin].transform.FindChild("Check").gameObject.SetActive(true);
		}
		
		yield return new WaitForSeconds(1f);
		UIManager.StampSmooth.SetActive(false);
		
		UIManager.rank.gold.text = Constants.user.Gold.ToString();
		UIManager.rank.ruby.text = Constants.user.Ruby.ToString();
		
		UIManager.PopUpMgr.ApperBtn.GetComponentsInChildren<UISprite>()[0].color = new Color(1,1,1, 255);
        UIManager.PopUpMgr.ApperBtn.GetComponentsInChildren<UISprite>()[1].color = new Color(1,1,1, 255);
		UIManager.PopUpMgr.ApperBtn.collider.enabled = true;
	}
	
	
	void SetGridToShowApper(ref UIPanel _uiPanel, float _beShownNum, int _myRank, int _allRank, float _itemSize, Vector3 _dir)
    {
        // This is the number of rows below the target row.
        int restRankNum = _allRank - _myRank;

        // No scroll happens for rank 1 or a rank past the end. Otherwise adjust =
        // itemSize*(rank-2), which leaves one row above the target.
        if (_myRank > 1 && restRankNum >= 0)
        {
            float adjust = _itemSize * (_myRank - 2);

            // Near the end the scroll is reduced so the list bottom is not passed. For example,
            // rank 30 of 31 gives rest 1, so adjust = 80*28 - 80*(4.5-1-2) = 2120.
            if (restRankNum < _beShownNum - 1)
                adjust -= _itemSize * (_beShownNum - restRankNum - 2);

            // Only the x component picks the axis, so Vector3.down scrolls vertically.
            if (_dir.x != 0)
            {
                _uiPanel.transform.localPosition += new Vector3(adjust, 0, 0);
                _uiPanel.clipRange -= new Vector4(adjust, 0, 0, 0);
            }
            else
            {
                // The panel moves by adjust while the clip center moves back by the same amount,
                // so the visible window stays in place and the content scrolls under it.
                _uiPanel.transform.localPosition += new Vector3(0, adjust, 0);
                _uiPanel.clipRange -= new Vector4(0, adjust, 0, 0);
            }
        }
    }
}
