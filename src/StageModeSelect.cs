/*
 * Handles a click on a stage-mode button. If the buy object is showing, the click only opens a
 * purchase popup. Otherwise it initialises the map, swaps the two menu buttons for start2 and
 * moves the main manager's anchor. Type then picks the mode: 0 sets up normal play, and 1 sets up
 * challenge play by hiding the level objects, showing the three next-level objects, loading the
 * temporary skip buffs and resetting to stage 1, level 1. modeSelect applies the same toggles for
 * either mode, and when switching to normal it restores the stage and level saved in
 * PrestageNumber and PregameLevel.
 */
using UnityEngine;
using System;

public class StageModeSelect : MonoBehaviour {

	public int Type;
	
	public GameObject LevBtn;
	public GameObject NextLev1;
	public GameObject NextLev2;
	public GameObject NextLev3;
	
	public UISprite MainImage;
	public UISprite MainImage2;
	public GameObject obj1;
	public GameObject obj2;
	public GameObject StagenameObj;
	
	public UISprite btnNomal;
	public UISprite fontNomal;
	public UISprite btnChallenge;
	public UISprite fontChallenge;
	
	public GameObject DekaronTrans;
	public UILabel DekaronNum;

	public GameObject[] button;
	
	public UISprite Name;
	public GameObject start2;


	public GameObject[] lev;
	void OnClick()
	{
		// When the buy object is active, the click stops at the popup and none of the mode setup
		// below runs.
		if (UIManager.buy.activeSelf) {
			UIManager.PopUpMgr.PopupObj.SetActive(true);
			UIManager.PopUpMgr.MessageLabel.text = "当前角色还未拥有，需要购买吗？";
		
		} else {

			UIManager.Map.Init ();
			
			button [0].SetActive (false);
			button [1].SetActive (false);
			start2.SetActive (true);
			UIManager.help_type = UIManager.HELP_TYPE.HELP_STAGE;
			
			
			GameObject.Find ("MainManager").GetComponent<MainManagerCtrl> ().setAnchor (3);
			
			SoundController.playSound (SoundController._SoundType.Rosy_Reload_1);

			// Tutorial flags live in PlayerPrefs, where 0 is also what a missing key returns, so
			// each tutorial step is shown once and then stored as 1.
			if (PlayerPrefs.GetInt ("Tutorial2") == 0) {
				PlayerPrefs.SetInt ("Tutorial2", 1);
				UIManager.TutorialMgr.stageTutorial.Tutorial2.gameObject.SetActive (true);
				UIManager.TutorialMgr.stageTutorial.Tutorial1.gameObject.SetActive (false);
			}
			// Tutorial7 can appear only after Tutorial9 has been marked as seen.
			if (PlayerPrefs.GetInt ("Tutorial7") == 0 && PlayerPrefs.GetInt ("Tutorial9") != 0) {
				PlayerPrefs.SetInt ("Tutorial7", 1);
				UIManager.TutorialMgr.stageTutorial.Tutorial7.gameObject.SetActive (true);
				UIManager.TutorialMgr.stageTutorial.Tutorial11.gameObject.SetActive (false);
			}
			switch (Type) {
			// Normal mode leaves the current stage and level selection as it is.
			case 0:// 普通模式
				Constants.isNormalGame = true;
				ChangeMap.Flag = 0;
				GameObject.Find ("MainManager").GetComponent<MainManagerCtrl> ().setAnchor (3);
				break;
			case 1:// 挑战模式
				Constants.isNormalGame = false;
				
				for (int i = 0; i < lev.Length; i++) {
					lev [i].SetActive (false);
				}
				StagenameObj.SetActive (false);
				
				NextLev1.SetActive (true);
				NextLev2.SetActive (true);
				NextLev3.SetActive (true);
				
				// Challenge mode loads its skip buffs from the Temp values, while the normal
				// branch of modeSelect sets them to 0.
				Constants.SkipBuff1 = Constants.TempSkipBuff1;
				Constants.SkipBuff2 = Constants.TempSkipBuff2;
				Constants.SkipBuff3 = Constants.TempSkipBuff3;
				
				// The challenge reset does not touch PrestageNumber or PregameLevel, so normal
				// mode can later restore the selection made before it.
				Constants.gameLevel = 1;
				Constants.stageNumber = 1;
				
				DekaronTrans.SetActive (true);
				// The count shown is read once at click time and is not refreshed afterwards.
				DekaronNum.text = Constants.user.inDekaronNumber.ToString ();
					
				GameObject.Find ("MainManager").GetComponent<MainManagerCtrl> ().setAnchor (2);
					
				break;
			}
		}
	}

	void Start () {
		
	}
	
	/// <summary>
	/// Toggles the same objects in opposite directions for each mode, so the visible state always
	/// matches the last call. LevBtn is shown on the normal path but not hidden on the challenge
	/// path.
	/// </summary>
	void modeSelect( bool isNormal )
	{
		if( isNormal )
		{
			this.MainImage.enabled = true;
			this.MainImage2.enabled = false;
			
			this.obj1.SetActive(true);
			this.obj2.SetActive(true);
			StagenameObj.SetActive(true);
			
			LevBtn.SetActive(true);
			NextLev1.SetActive(false);
			NextLev2.SetActive(false);
			NextLev3.SetActive(false);

			Constants.SkipBuff1 = 0;
			Constants.SkipBuff2 = 0;
			Constants.SkipBuff3 = 0;

			// Restores the stage and level that StageSelectController saved, undoing the stage 1,
			// level 1 reset made for challenge.
			Constants.stageNumber = Constants.PrestageNumber;
			Constants.gameLevel = Constants.PregameLevel;

			DekaronTrans.SetActive(false);
			
			Name.spriteName = "UI_JDMS_jdms";
		}
		else
		{
			this.MainImage.enabled = false;
			this.MainImage2.enabled = true;
			
			this.obj1.SetActive(false);
			this.obj2.SetActive(false);
			StagenameObj.SetActive(false);
		
			NextLev1.SetActive(true);
			NextLev2.SetActive(true);
			NextLev3.SetActive(true);
			
			Constants.SkipBuff1 = Constants.TempSkipBuff1;
			Constants.SkipBuff2 = Constants.TempSkipBuff2;
			Constants.SkipBuff3 = Constants.TempSkipBuff3;
			
			Constants.gameLevel = 1;
			Constants.stageNumber = 1;
			
			DekaronTrans.SetActive(true);
			DekaronNum.text = Constants.user.inDekaronNumber.ToString ();
			
			Name.spriteName = "UI_TZMS_tzms";
		}
	}
}
