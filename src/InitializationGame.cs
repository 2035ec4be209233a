/*
 * Runs the title scene. It loads scRanking_N in the background with activation held back, logs in
 * through local storage using a digits-only device id, and plays an opening sequence of BGM and
 * voice. When the opening and login are both done and the load has reached 0.85, the label reads
 * Press Any Key and a tap or click activates the next scene. Start flags keep the login and
 * opening from starting twice, and CommcationOkClick clears the login flag to retry. MakeGuest
 * instead fills Constants with a fixed guest profile and loads scLoading.
 */
using UnityEngine;
using System.Collections;
using System.Text.RegularExpressions;
public class InitializationGame : MonoBehaviour {
	
	private const string _FIRST_START_FLAG_NAME			= "firstStartFlag";
	private const string _NEXT_SCENE_NAME				= "scRanking_N";
	private const float _TIME_LOBBY_BGM					= 8.0f;
	private const float _TIME_VOICE						= 1.5f;
	private const float _TIME_ANIMATION					= 20.5f;
	private const float _SPEED_ANIMATION				= 0.6f;
	/// <summary>
	/// Unity's async load progress stops at 0.9 while activation is held, so reaching 0.85 means
	/// the scene is loaded and waiting.
	/// </summary>
	private const float _COMPLETE_PROGRESS				= 0.85f;

	[SerializeField] private UILabel LoadingLabel;

	private AsyncOperation operationNextScene;
	private CommunicationState state;
	private bool isStartOpening;
	private bool isCompleteOpening;
	private bool isStartWebServiceLogin;
	private bool isCompleteWebServiceLogin;
	private Vector3 fixedLabelPosition = new Vector3(3.7f,-297.1f,-9);
	private bool isActiveNextScene;
	/// <summary>
	/// While true, Update and the guarded part of ActiveNextScene return early; Start sets it to
	/// false.
	/// </summary>
	private bool VersionCheck = true;

	private static bool gameOff = true;

	// Use this for initialization
	void Start () {

		VersionCheck = false;

		GameObject.Find ("VersionLabel").GetComponent<UILabel> ().text = "Ver." + Constants.GameVersion;

		// Activation is turned off right after the load starts, so the scene waits in memory until
		// it is released.
		operationNextScene = Application.LoadLevelAsync( _NEXT_SCENE_NAME );
		operationNextScene.allowSceneActivation = false;		

		LoadingLabel.transform.localPosition = fixedLabelPosition;

		// A value of 1 marks the first launch; ActiveNextScene sets it to 0 when moving on.
		if( !PlayerPrefs.HasKey( _FIRST_START_FLAG_NAME ) ) {
			PlayerPrefs.SetInt( _FIRST_START_FLAG_NAME, 1 );
			PlayerPrefs.Save();
		}
	}
	/// <summary>
	/// Opens the store page for the running platform on Android or iPhone; other platforms do
	/// nothing.
	/// </summary>
	private void UpdatePopUpBtn_Event(GameObject obj){
			
		/*안드로이드 마켓*/
		if(Application.platform == RuntimePlatform.Android){
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");	
		}
		/*IOS 마켓*/
		else if (Application.platform == RuntimePlatform.IPhonePlayer){
			Application.OpenURL("https://itunes.apple.com/app/id000000000");
		}
	}

	/// <summary>
	/// A successful auth starts the login and the opening; a failed one does nothing.
	/// </summary>
	void KakaoCompleteMethod( bool auth ){

		if (auth) {
			LoadingLabel.enabled = true;

			WebServiceLogin();
			StartCoroutine( StartGame() );
		} else {
		}
	}

	/// <summary>
	/// Also resumes a pending account deletion. Only the _SERVER_DELETE_SEND state saved in
	/// PlayerPrefs sends a server delete with the stored id; every other state is left alone.
	/// </summary>
	public void LobbyStart () {
		LoadingLabel.enabled = true;
		
		WebServiceLogin();
		StartCoroutine( StartGame() );
		switch ((Constants._USER_DELETE_STATES)PlayerPrefs.GetInt("DELETE_USER_STATE")) {
		case Constants._USER_DELETE_STATES._DELETE_NONE:
			break;
		case Constants._USER_DELETE_STATES._KAKAO_DELETE_SEND:
			break;
		case Constants._USER_DELETE_STATES._SERVER_DELETE_SEND:
			ClientController.callWebServiceUserDelete(PlayerPrefs.GetString("DELETE_USER_KAKAO_ID"));
			break;
		default:
			break;
		}
	}

	// Update is called once per frame
	void Update () {

		if (VersionCheck) {
			return;
			}

		// The label blinks by losing 1 alpha per second and jumping back to 1 below 0.2, roughly
		// every 0.8 seconds.
		if( LoadingLabel.enabled ) {
			LoadingLabel.alpha -= 1f * Time.deltaTime;

			if (LoadingLabel.alpha < 0.2f) {
				LoadingLabel.alpha = 1f;
			}
			// Input is accepted only when the opening, the login and the background load have all
			// finished.
			if( isCompleteOpening && isCompleteWebServiceLogin && operationNextScene.progress >= _COMPLETE_PROGRESS ) {
				LoadingLabel.text = "Press Any Key";

				// Both a touch that has just begun and a left mouse press trigger activation.
				if(Input.touchCount > 0) {
					if(Input.GetTouch(0).phase == TouchPhase.Began) {
						ActiveNextScene();
					}
				}

				if(Input.GetMouseButtonDown(0)) {
					Debug.Log(VersionCheck);

					ActiveNextScene();
				}
			}

		}	
	}

	/// <summary>
	/// Builds a guest session without logging in. It sets up a level-5 pet and weapon, an empty
	/// user with 1 life, and a level-1 character of type 1 with fixed stats. It then fills in the
	/// weapon-based values through Constants.
	/// </summary>
	private void MakeGuest() {


		Constants.isGuest = true;


		#region 펫
		Constants.pet = new Item()
			{
				Idx 		= 1,
				UserIdx		= 0,
				ItemIdx		= 390,
				Type		= 9,
				Value1		= 0,
				Value2		= 0,
				Value3		= 0,
				Value4		= 0,
				Exp			= 0,
				ItemLevel = 5
			};
		
		
		// The pet's table entry is looked up by its ItemIdx of 390.
		Constants.constPet = WildShotConstController.info< ConstItem >( WildShotConstController._ListType.Item, Constants.pet.ItemIdx );

		#endregion


		#region 유저데이터

		Constants.user = new User()
		{
			Idx = 0,
			KakaoUserId = string.Empty,
			Gold = 0,
			Ruby = 0,
			ItemBasicCoupon = 0,
			ItemExpertCoupon = 0,
			PetBasicCoupon = 0,
			PetExpertCoupon = 0,
			PushId = string.Empty,
			IsReview = 0,
			LangKind = 0,
			ContinuityLogin = 0,
			FriendScore = 0,
			Life = 1,
			LastScore = 0,
			HighScore = 0,
			IP = string.Empty,
			DBName = string.Empty,
			SessionId = 0,
			ServerNo = 0,
			StageMedal1 = 0,
			StageMedal2 = 0,
			StageMedal3 = 0,
			StageMedal4 = 0,
			InviteCount = 0,
    	};
		#endregion


		#region 캐릭터

		Constants.selectedCharacterType = WildShotConstController._CharacterType.CHARACTER_TYPE_ROSY;
		ConstCharacter tempConstCharRosy = WildShotConstController.info<ConstCharacter> (WildShotConstController._ListType.Character, 1);

		Constants.selectedCharacter = new Character()
		{
			Idx						= 1,
			UserIdx					= 1,
			Type					= 1,
			CharLevel				= 1,
			WeaponIdx				= 1,
			ArmorIdx				= 0,
			ItemIdx1				= 0,
			ItemIdx2				= 0,
			ItemIdx3				= 0,
			PetIdx					= Constants.pet.Idx,
			FriendIdx				= 0,
			FriendCharacterType		= 0,
			FriendWeaponIdx			= 0,
			FriendArmorIdx			= 0,
			FriendPatIdx			= 0,
			FriendCharLevel			= 0,
			AttackPower				= 1000,
			AttackSpeed				= 1000,
			Magazine				= 50,
			HP						= 200,
			Exp						= 0
		};
		Constants.selectedConstCharacter = WildShotConstController.info< ConstCharacter >( WildShotConstController._ListType.Character, Constants.selectedCharacter.Type );


		#endregion


		#region 무기

		ConstItem	weaponConst				= WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item,	1);
		Constants.weapon = new Item()
		{
				Idx			= 1,
				UserIdx		= 0,
				ItemIdx		= 1,
				Type		= 3,
				Value1		= weaponConst.Value1,
				Value2		= weaponConst.Value2,
				Value3		= weaponConst.Value3,
				Value4		= weaponConst.Value4,
				Exp			= 0,
				ItemLevel	= 5
		};


		
		Constants.constWeapon = WildShotConstController.info<ConstItem>(WildShotConstController._ListType.Item,	1);
		
		Constants.constItemLevelUp = Constants.getConstLevelUp (1);
		
		// These values are computed last, after the weapon, character and level-up data are all
		// stored in Constants.
		Constants.bulletCriticalDamageRate	= Constants.getCriticalDamageRate();
		Constants.bulletCriticalRate	    = Constants.getCriticalRate ();
		Constants.getAttackPower ();
		Constants.getAttackSpeed ();
		
		
		#endregion
		
		// Setting the start flags keeps WebServiceLogin and StartGame from running later, and the
		// held load is released before switching to scLoading.
		isStartOpening = true;
		isActiveNextScene = true;
		isStartWebServiceLogin = true;
		operationNextScene.allowSceneActivation = true;

		Constants.inGameDataInit();
		Application.LoadLevel( "scLoading" );

	}

	private void WebServiceLogin() {
		Constants.isGuest = false;

		if( !isStartWebServiceLogin ) {
			isStartWebServiceLogin = true;


			// Non-digits are stripped from the device id, and at most the first 10 digits follow
			// "myID". For example, digits 1234567890123 give myID1234567890.
			string customUid = Regex.Replace(SystemInfo.deviceUniqueIdentifier, "[^0-9]+", System.String.Empty);
	
			string localId = "myID" + customUid.Substring(0, Mathf.Min(10, customUid.Length));
			if(SystemInfo.deviceType == DeviceType.Handheld) {
				UserLocalStorage.UserInfo(localId);
				Debug.Log(Constants.user.Idx);
				isCompleteWebServiceLogin = true;
			}else if (SystemInfo.deviceType != DeviceType.Handheld) {
				UserLocalStorage.UserInfo(localId);
				Debug.Log(Constants.user.Idx);
				isCompleteWebServiceLogin = true;
			}

		}	
	}

	/// <summary>
	/// Plays the start BGM and waits 8 seconds, then plays the voice and waits 1.5 seconds. It then
	/// marks the opening complete and waits another 8 seconds before activating, about 17.5 seconds
	/// in total.
	/// </summary>
	private IEnumerator StartGame() {
		if( !isStartOpening ) {
			isStartOpening = true;

			SoundController.playSound( SoundController._SoundType.Start_BGM );
			yield return new WaitForSeconds( _TIME_LOBBY_BGM );

			SoundController.playSound( SoundController._SoundType.WildShot_1 );
			yield return new WaitForSeconds( _TIME_VOICE );


			float waitTime = 0f;
			if( PlayerPrefs.GetInt( _FIRST_START_FLAG_NAME ) == 1 ) {

				waitTime = _TIME_LOBBY_BGM;

			} else {

				waitTime = _TIME_LOBBY_BGM;

			}

			isCompleteOpening = true;

			yield return new WaitForSeconds( waitTime );

			// If the login never started, a table text is shown for 3 seconds and the app quits.
			if( isStartWebServiceLogin ) {
				ActiveNextScene();

			} else {

				LoadingLabel.text = WildShotConstController.getText( 14112 );
				yield return new WaitForSeconds( 3 );
				Application.Quit();
			}
		}
	}

	/// <summary>
	/// Activation is allowed before the VersionCheck guard. The guarded part records that the first
	/// launch is over and sets isActiveNextScene, so it runs only once.
	/// </summary>
	private void ActiveNextScene() {
		operationNextScene.allowSceneActivation = true;
		if (VersionCheck) {
			return;
		}
		if( !isActiveNextScene && operationNextScene.progress >= _COMPLETE_PROGRESS ) {

			PlayerPrefs.SetInt( _FIRST_START_FLAG_NAME, 0 );
			PlayerPrefs.Save();

			isActiveNextScene = true;
			operationNextScene.allowSceneActivation = true;
		}
	}

	/// <summary>
	/// Retry path: clears the login flag and restores normal time, so WebServiceLogin runs its body
	/// again.
	/// </summary>
	private void CommcationOkClick( GameObject obj ) {
		isStartWebServiceLogin = false;
		Time.timeScale = 1;

		WebServiceLogin();
	}

	private void CommcationCancelClick( GameObject obj ) {
		Application.Quit();
	}

	private IEnumerator GameShop() {

		yield return 0;
	}
}
