/*
 * A loading screen that picks a player scene from the selected character type and a stage scene
 * from Constants.stageNumber. It loads the stage asynchronously with activation held. Once the
 * load reaches 0.8 and posterMoveFinished is set, it releases the stage and starts the character
 * scene's additive load a single time.
 */
using UnityEngine;

public class LoadingCtrl : MonoBehaviour {
	

	public tk2dAnimatedSprite sprite;
	public UILabel label;

	public bool posterMoveFinished;

	private string str ="";

	private AsyncOperation operationNextScene;
	private AsyncOperation operationAdditiveScene;
	
	private GameObject loadingPlayer;
	
	private int cnt;
	
	private bool firstScanFlag;
	
	private string charScene = "";
	private string stageScene = "";
	private bool onCompleteChar = false;
	private bool onCompleteStage = false;

	
	// Use this for initialization
	void Start () {

		// A character type with no case leaves charScene empty.
		switch( Constants.selectedCharacterType ) {
		case WildShotConstController._CharacterType.CHARACTER_TYPE_ROSY:
			charScene = "scPlayerRosy";
			break;

		case WildShotConstController._CharacterType.CHARACTER_TYPE_RYN:
			charScene = "scPlayerRyn";
			break;

		case WildShotConstController._CharacterType.CHARACTER_TYPE_RINA:
			charScene = "scPlayerRina";
			break;

		case WildShotConstController._CharacterType.CHARACTER_TYPE_MAX:
			charScene = "scPlayerMax";
			break;

		}


		// Stage numbers outside 1 to 4 keep whatever SELECTED_STAGE_NAME already holds.
		switch(Constants.stageNumber) {
		case 1:
			Constants.SELECTED_STAGE_NAME = "scStage01";
			Debug.LogError(Constants.LAST_STAGE_NAME);
			Debug.LogError(Constants.SELECTED_STAGE_NAME);
			break;
		case 2:
			Constants.SELECTED_STAGE_NAME = "scStage02";
			Debug.LogError(Constants.LAST_STAGE_NAME);
			Debug.LogError(Constants.SELECTED_STAGE_NAME);
			break;
		case 3:
			Constants.SELECTED_STAGE_NAME = "scStage03";
			Debug.LogError(Constants.LAST_STAGE_NAME);
			Debug.LogError(Constants.SELECTED_STAGE_NAME);
			break;
		case 4:
			Constants.SELECTED_STAGE_NAME = "scStage04";
			Debug.LogError(Constants.LAST_STAGE_NAME);
			Debug.LogError(Constants.SELECTED_STAGE_NAME);
			break;
		}

		stageScene = Constants.SELECTED_STAGE_NAME;


		label.text = str;
		
		operationNextScene = Application.LoadLevelAsync( stageScene );
		operationNextScene.allowSceneActivation = false;
		
	}
	
	// Update is called once per frame
	void Update () {

			// PlayerLoadingCtrl is searched for only on the first frame and switched off if found.
			// firstScanFlag stops later searches even when it was missing.
			if( loadingPlayer == null && !firstScanFlag ) {
				loadingPlayer = GameObject.Find( "PlayerLoadingCtrl" );
				if( loadingPlayer != null ) {
					loadingPlayer.GetComponent<LoadnigPlayer>().setActiveSwitch( false );
				}
				firstScanFlag = true;
			}
		
		// 0.8 is below the 0.9 where a held load stops, so this branch runs once loading has
		// finished and posterMoveFinished is true.
		if( operationNextScene.progress >= 0.8f && posterMoveFinished ) {

			Debug.LogWarning("Complete & Activate");

			operationNextScene.allowSceneActivation = true;
			
			if( !onCompleteChar ) {
				// onCompleteChar keeps the additive load from starting again on later frames,
				// while allowSceneActivation is set every frame.
				operationAdditiveScene = Application.LoadLevelAdditiveAsync( charScene );

				onCompleteChar = true;
			}


		}
	}
}
