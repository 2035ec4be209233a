/*
 * Routes a UI button's click to the PauseController action picked by its buttonType. The game-over
 * continue button resumes play with a 4-second countdown when the user holds more than 10 ruby,
 * and otherwise opens the short panel.
 */
using UnityEngine;

public class ButtonController : MonoBehaviour {
	public enum _ButtonType {
		InGameExit,
		InGameContinue,
		InGameExitCancle,
		InGameExitCommit,
		InGameGameOverContinue,
		InGameGameOverExit
	}
	public _ButtonType buttonType;
	public PauseController pauseController;

	public GameObject Shortpanel;

	private void OnClick() {
		switch(buttonType) {
		case _ButtonType.InGameExit : 
			pauseController.gameExitPopup();
			break;
		case _ButtonType.InGameContinue :
			pauseController.gameContinue();
			break;
		// Cancelling the exit popup resumes the game in the same way as the continue button.
		case _ButtonType.InGameExitCancle :
			pauseController.gameContinue();
			break;
		case _ButtonType.InGameExitCommit :
			pauseController.gameExit();
			break;
		case _ButtonType.InGameGameOverContinue :
			if(inResurrectionNumber())
			{
				Constants.user.inResurrectionNumber++;
				Countdown.leaveSeconds = 4.0f;
				pauseController.gameContinuePlay();
			}
			else
			{
				Shortpanel.SetActive(true);
				ShortPopupMar.BuyShortype = 8;
			}

			break;
		case _ButtonType.InGameGameOverExit :
			pauseController.gameOverExit();
			break;
		}
	}

	private bool inResurrectionNumber()
	{
		bool bCheck = true;

		// Strictly more than 10, so a user with exactly 10 ruby gets the panel instead of a
		// resurrection.
		if(Constants.user.Ruby > 10)
			bCheck = true;
		else
			bCheck = false;

		return bCheck;
	}
}
