/*
 * Drives the in-game pause menu, the game-over popup and the resume countdown by switching
 * Time.timeScale and the shared Constants.isPause flag. Pausing from the button or the home key
 * shows the Run and Exit menu and freezes time. gameContinue starts a three-second countdown,
 * which Update runs on real time and ends by hiding the menu and restoring normal speed. On game
 * over the player can revive for 10 rubies, which also saves the user, or exit, which hands
 * control to the game manager.
 */
using UnityEngine;

public class PauseController : MonoBehaviour
{
	public GameObject Run;
	public GameObject Exit;
	public GameObject MessageBox;
	public GameObject spriteBlack;
	public GameObject GameOverMessageBox;
	public GameObject Tutorial_Btn;
	public GameObject Tutorial_s4;
	public GameObject Shortpanel;
	
	public UILabel TimeCountLable;
	
	GameManager01 gameManager;
	PlayerCtrl_Button playerController;
	CameraCtrl cameraController;
	
	public bool isUseRevival;
	
	static float SystemTime = 4f;
	static bool bTimeCount;
	static float countStartTime;
	public UILabel TimeSecond;
	static float second;
	
	public static bool isPause;
	
	void Start()
	{
		// In levels 0 and 1, the pause button is made unclickable and greyed out until tutorial 13
		// has been seen.
		if(Constants.NowLev == 0 || Constants.NowLev == 1)
		{
			if(PlayerPrefs.GetInt("Tutorial13") == 0)
			{
				transform.GetComponent<BoxCollider>().enabled = false;
				transform.FindChild("back1").GetComponent<UISlicedSprite>().color = new Color(0.3f, 0.3f, 0.3f);
			}
		}
		Shortpanel.SetActive(false);
		
		// These lookups replace any references set in the inspector, and setDisable below relies
		// on Tutorial_Btn being found here.
		Tutorial_Btn = GameObject.Find("Btn_Help");
		Tutorial_s4 = GameObject.Find("Anchor_Tutorial/toturial04");
		
		setDisable();
		
		isUseRevival = false;
		
		// GameObject.Find returns null for a missing object, so GetComponent throws. The exception
		// is only logged, and any reference after the one that failed stays unassigned.
		try
		{
			gameManager = GameObject.Find("GameManager").GetComponent<GameManager01>();
			playerController = GameObject.Find("Player_Anim").GetComponent<PlayerCtrl_Button>();
			cameraController = GameObject.Find("PlayerMainCamera").GetComponent<CameraCtrl>();
		} catch(System.Exception e) { Utils.Log ("PauseController error:"+e.StackTrace); }
	}
	
	void OnClick()
	{
		// Clicks are ignored while the game is already paused, tutorial pauses included, so the
		// menu never opens on top of them.
		if (!Constants.isPause)
		{
			Tutorial_Btn.gameObject.SetActive(false);
			MessageBox.SetActive(false);
			Run.SetActive(true);
			Exit.SetActive(true);
			spriteBlack.SetActive(true);
			
			Constants.isPause = true;
			Time.timeScale = 0;
		}
	}
	
	public void gameOverPause()
	{
		// Freezes time through timeScale only and leaves Constants.isPause as it was.
		Time.timeScale = 0;
		GameOverMessageBox.SetActive(true);
		TimeCountLable.gameObject.SetActive(true);
		cameraController.endShake();
	}
	
	public void gameTutorialPlay()
	{
		Time.timeScale = 0;
		Constants.isPause = true;
	}
	
	public void gameTutorialStop()
	{
		Time.timeScale = 1;
		Constants.isPause = false;
	}
	
	public void gameContinuePlay()
	{
		playerController.playerRevival();
		
		// Removes every object tagged MOB_BULLET_PARENT that exists at the moment of revival.
		GameObject[] destroyEffect = GameObject.FindGameObjectsWithTag("MOB_BULLET_PARENT");
		foreach(GameObject effect in destroyEffect)
		{
			Object.Destroy(effect);
		}
		
		Time.timeScale = 1;

		Constants.isPause = false;
		GameOverMessageBox.SetActive(false);
		// Charges 10 rubies for the revival and saves the user data right after.
		Constants.user.Ruby -= 10;
		isUseRevival = true;

		UserLocalStorage.setUserInfo();
	}
	
	public void gameOverExit()
	{
		Time.timeScale = 1;
		Constants.isPause = false;
		Constants.IsClear = false;
		// The static isPause is cleared here but set to true in gameExit. Both methods reset
		// timeScale to 1 before playerDie runs.
		isPause = false;
		
		gameManager.playerDie();
	}

	public void gameExit()
	{
		Time.timeScale = 1;
		Constants.isPause = false;
		isPause = true;
		gameManager.playerDie();
	}
	
	public void gameContinue()
	{
		// Uses real time, because Time.time stands still while timeScale is 0.
		countStartTime = Time.realtimeSinceStartup;
		bTimeCount = true;
		TimeSecond.gameObject.SetActive(true);
	}
	
	public void gameExitPopup()
	{
		MessageBox.SetActive(true);
		Run.SetActive(false);
		Exit.SetActive(false);
	}
	
	void setDisable()
	{
		Tutorial_Btn.gameObject.SetActive(true);
		GameOverMessageBox.SetActive(false);
		MessageBox.SetActive(false);
		Run.SetActive(false);
		Exit.SetActive(false);
		spriteBlack.SetActive(false);
	}
	
	void Update()
	{
		if(bTimeCount)
		{
			// Elapsed real time picks the label: 0.5 s shows "3", 1.5 s shows "2", 2.5 s shows
			// "1", and past 3 s the game resumes. At exactly 1, 2 or 3 s no branch matches, so the
			// label keeps its last text.
			if(Time.realtimeSinceStartup - countStartTime > 0 && Time.realtimeSinceStartup - countStartTime < 1)
			{
				TimeSecond.text = "3";
			}
			if(Time.realtimeSinceStartup - countStartTime > 1 && Time.realtimeSinceStartup - countStartTime < 2)
			{
				TimeSecond.text = "2";
			}
			if(Time.realtimeSinceStartup - countStartTime > 2 && Time.realtimeSinceStartup - countStartTime < 3)
			{
				TimeSecond.text = "1";
			}
			if(Time.realtimeSinceStartup - countStartTime > 3)
			{
				Constants.isPause = false;
				setDisable();
				Time.timeScale = 1.0f;
				bTimeCount = false;
				TimeSecond.gameObject.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Behaves the same as OnClick, for the device home button.
	/// </summary>
	public void PhoneHomeBtnClick()
	{
		if (!Constants.isPause)
		{
			Tutorial_Btn.gameObject.SetActive(false);
			MessageBox.SetActive(false);
			Run.SetActive(true);
			Exit.SetActive(true);
			spriteBlack.SetActive(true);
			Constants.isPause = true;
			Time.timeScale = 0;
		}
	}
}
