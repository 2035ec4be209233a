/*
 * On click, plays the click sound and opens the help page for the screen named by
 * UIManager.help_type. The Btn_Tutorial handlers close those pages again, and every page is a
 * sprite reached through UIManager.TutorialMgr.
 */
using UnityEngine;
using OBVITEC.WildShot;

public class TutorialActive : MonoBehaviour {
	void OnClick()
	{
		SoundController.playSound(SoundController._SoundType.System_Click_1);
		ShowTutorial(UIManager.help_type);
	}
	void ShowTutorial(UIManager.HELP_TYPE type)
	{
		// Only Tutorial4 is hidden first. Help types without a case, such as HELP_RANK set by
		// PopUpManger.Start, and HELP_CHARACTER end with nothing newly shown.
		UIManager.TutorialMgr.Tutorial4.gameObject.SetActive(false);


		switch(type)
		{
			case UIManager.HELP_TYPE.HELP_CHARACTER:
				break;
			case UIManager.HELP_TYPE.HELP_PLUCK:
				UIManager.TutorialMgr.Tutorial4.gameObject.SetActive(true);
				break;
			case UIManager.HELP_TYPE.HELP_ITEM:
				UIManager.TutorialMgr.Tutorial5.gameObject.SetActive(true);
				break;
			case UIManager.HELP_TYPE.HELP_PET:
				UIManager.TutorialMgr.Tutorial8.gameObject.SetActive(true);
				break;
			case UIManager.HELP_TYPE.HELP_STRONG:
				UIManager.TutorialMgr.Tutorial7.gameObject.SetActive(true);
				break;
			case UIManager.HELP_TYPE.HELP_REMODEL:
				UIManager.TutorialMgr.Tutorial6.gameObject.SetActive(true);
				break;
		}
	}



	/// <summary>
	/// Each Btn_Tutorial handler hides the page with its number, matching the pages ShowTutorial
	/// can open: 4 for pluck, 5 item, 6 remodel, 7 strong, 8 pet.
	/// </summary>
	void Btn_Tutorial4(GameObject obj)
	{
		UIManager.TutorialMgr.Tutorial4.gameObject.SetActive(false);
	}

	void Btn_Tutorial5(GameObject obj)
	{
		UIManager.TutorialMgr.Tutorial5.gameObject.SetActive(false);
	}

	void Btn_Tutorial6(GameObject obj)
	{
		UIManager.TutorialMgr.Tutorial6.gameObject.SetActive(false);
	}
	void Btn_Tutorial7(GameObject obj)
	{
		UIManager.TutorialMgr.Tutorial7.gameObject.SetActive(false);
	}
	void Btn_Tutorial8(GameObject obj)
	{
		UIManager.TutorialMgr.Tutorial8.gameObject.SetActive(false);
	}

	// Use this for initialization
	void Start () {
		
	}
}
