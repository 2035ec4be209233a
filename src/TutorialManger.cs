/*
 * Holds tutorial page sprites 1 to 15 and a StageTutorialActive reference for the stage pages.
 * Each BtnEvent_Toturial handler plays the click sound and then hides the page with its own
 * number, covering pages 1 to 9. Closing happens only through these handlers and the Btn_Tutorial
 * ones in TutorialActive; nothing here opens a page.
 */
using UnityEngine;

public class TutorialManger : MonoBehaviour {
	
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
	/// <summary>
	/// PopUpManger shows Tutorial4, Tutorial12 and Tutorial15 through a stageTutorial reference
	/// after a result, so this field needs a StageTutorialActive assigned in the scene.
	/// </summary>
	public StageTutorialActive stageTutorial;
	// Use this for initialization
	void Start () {
		
	}
	
	/// <summary>
	/// The sound plays before the page is hidden; handlers 2 to 9 repeat this for their own page,
	/// and each needs its sprite assigned or the hide throws.
	/// </summary>
	void BtnEvent_Toturial1(GameObject obj)
	{
		SoundController.playSound(SoundController._SoundType.System_Click_1);
		Tutorial1.gameObject.SetActive(false);
	}
	void BtnEvent_Toturial2(GameObject obj)
	{
		SoundController.playSound(SoundController._SoundType.System_Click_1);
		Tutorial2.gameObject.SetActive(false);
	}
	void BtnEvent_Toturial3(GameObject obj)
	{
		SoundController.playSound(SoundController._SoundType.System_Click_1);
		Tutorial3.gameObject.SetActive(false);
	}
	void BtnEvent_Toturial4(GameObject obj)
	{
		SoundController.playSound(SoundController._SoundType.System_Click_1);
		Tutorial4.gameObject.SetActive(false);
	}
	
	void BtnEvent_Toturial5(GameObject obj)
	{
		SoundController.playSound(SoundController._SoundType.System_Click_1);
		Tutorial5.gameObject.SetActive(false);
	}
	void BtnEvent_Toturial6(GameObject obj)
	{
		SoundController.playSound(SoundController._SoundType.System_Click_1);
		Tutorial6.gameObject.SetActive(false);
	}
	void BtnEvent_Toturial7(GameObject obj)
	{
		SoundController.playSound(SoundController._SoundType.System_Click_1);
		Tutorial7.gameObject.SetActive(false);
	}
	void BtnEvent_Toturial8(GameObject obj)
	{
		SoundController.playSound(SoundController._SoundType.System_Click_1);
		Tutorial8.gameObject.SetActive(false);
	}
	void BtnEvent_Toturial9(GameObject obj)
	{
		SoundController.playSound(SoundController._SoundType.System_Click_1);
		Tutorial9.gameObject.SetActive(false);
	}
}
