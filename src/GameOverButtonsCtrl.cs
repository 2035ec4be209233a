/*
 * Handles a game-over button click. In "RESULT" mode it ends the run, resets pause and time state,
 * and loads scStageResult. In any other mode it quits the application.
 */
using UnityEngine;

public class GameOverButtonsCtrl : MonoBehaviour {

	public string mode;
	void OnClick() {
		if(mode.Equals("RESULT")) {
			LoadnigPlayer lp = GameObject.Find("PlayerLoadingCtrl").GetComponent<LoadnigPlayer>();

			GameManager01 gm = GameObject.Find("GameManager").GetComponent<GameManager01>();

			// Drops any "_Boss" part from the stage name, so the result scene sees the plain stage
			// name.
			Constants.SELECTED_STAGE_NAME = Constants.SELECTED_STAGE_NAME.Replace( "_Boss", System.String.Empty );

			PauseController.isPause = false;

			gm.playerDie();

			lp.setActiveSwitch(false);

			Time.timeScale = 1;

			Application.LoadLevel("scStageResult");

		} else {
			Application.Quit();
		}
	}
}
