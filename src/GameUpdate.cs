/*
 * Keeps one persistent object whose Update runs the gameUpdate delegate each frame, and uses it to
 * refill Life on a timer. Instance creates the object on first use if none exists. Run counts 360
 * seconds down, then adds one Life, saves, updates the badges and restarts the count.
 */
using UnityEngine;

public class GameUpdate : MonoBehaviour {

	private static GameUpdate instance = null;
	public delegate void DeleUpdate ();
	public DeleUpdate gameUpdate;

	public float timelength = 6.0f*60.0f;


	/**
	 * 保存されているタイマーが動いているか
	 */
	private bool isTimerUpdate = false;


	public static GameUpdate Instance {
		get {
			if ( instance == null ) {
				GameObject go = new GameObject ();
				go.name = "GameUpdate";
				instance = go.AddComponent<GameUpdate> ();
			}
			return instance;
		}
	}

	private void Awake () {
		instance = this;
	}

	// Use this for initialization
	void Start () {
		DontDestroyOnLoad (gameObject);
	}
	

	/**
	 * タイマー処理を開始する
	 */
	public void StartTimerUpdate () {
		// The flag keeps Run from being added twice, which would make the count run at double
		// speed.
		if ( isTimerUpdate == true ) {
			return;
		}
		Instance.gameUpdate += Run;

		isTimerUpdate = true;
	}

	/**
	 * タイマー処理を終了する
	 */
	public void StopTimeUpdate () {
		Instance.gameUpdate -= Run;

		isTimerUpdate = false;
	}
	
	// Update is called once per frame
	void Update () {

		if ( gameUpdate != null ) {

			gameUpdate();

		}

	}


	private void Run () {
		
		timelength -= Time.deltaTime;

		if ( timelength <= 0 ) {

			Constants.user.Life++;

			UserLocalStorage.setUserInfo();


			UIManager.rank.UpdateBadges ();

			timelength = 6.0f*60.0f;
			// Once Life is 5 or more, Run unhooks itself; StartTimerUpdate must be called again to
			// resume.
			if ( Constants.user.Life >= 5 ) {
				Instance.gameUpdate -= Run;
				isTimerUpdate = false;
			}

		}

	
	}
	
}
