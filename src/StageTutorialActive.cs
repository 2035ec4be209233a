/*
 * Holds stage-scene tutorial sprites, including the Tutorial4, Tutorial12 and Tutorial15 pages
 * that PopUpManger turns on through UIManager.TutorialMgr.stageTutorial after a result. Clicking
 * this object opens the About popup through UIManager.PopUpMgr, so PopUpManger.Start must run
 * first. Each button handler plays the click sound, and the Toturial9 handler also hides
 * Tutorial3.
 */
using UnityEngine;
using OBVITEC.WildShot;

public class StageTutorialActive : MonoBehaviour {
	
	public GameObject btn_help;
	public UISprite Tutorial1;
	public UISprite Tutorial2;
	public UISprite Tutorial3;

	public UISprite Tutorial4;
	public UISprite Tutorial5;
	public UISprite Tutorial6;
	public UISprite Tutorial7;
	public UISprite Tutorial8;
	public UISprite Tutorial9;
	public UISprite Tutorial10;
	public UISprite Tutorial11;
	public UISprite Tutorial12;
	public UISprite Tutorial13;
	public UISprite Tutorial14;
	public UISprite Tutorial15;
	void Start () {
		
	}

		
	void OnClick()
	{
		UIManager.PopUpMgr.AboutPopupObj.SetActive(true);
	}
	
	void BtnEvent_Help(GameObject obj)
	{
		
	}
	void BtnEvent_Toturial1(GameObject obj)
	{
		SoundController.playSound(SoundController._SoundType.System_Click_1);
	}
	void BtnEvent_Toturial2(GameObject obj)
	{
		SoundController.playSound(SoundController._SoundType.System_Click_1);
	}
	void BtnEvent_Toturial9(GameObject obj)
	{
		SoundController.playSound(SoundController._SoundType.System_Click_1);
		Tutorial3.gameObject.SetActive(false);
	}

	void BtnEvent_Toturial5(GameObject obj)
	{
		SoundController.playSound(SoundController._SoundType.System_Click_1);
	}
}
