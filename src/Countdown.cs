/*
 * Counts from 3 down to 1 on a label whenever shortpanel is hidden, then calls gameOverExit on
 * pauseController.
 */
using UnityEngine;

public class Countdown : MonoBehaviour {



	 public static float leaveSeconds;
	private UILabel timelabel;
	public PauseController pauseController;
	public GameObject shortpanel;
	// Use this for initialization
	void Start () {
		leaveSeconds = 4.0f;
		timelabel = GetComponent<UILabel>();
	}
	
	// Update is called once per frame
	void Update () {
		if(shortpanel.gameObject.activeSelf == true)
		{}else
		{
			// Subtracts 0.02 per frame, not per second. 4.0 becomes 3.98 and shows 3; any value
			// between 1 and 2 shows 1.
			if(leaveSeconds > 1)
			{
				leaveSeconds -= 0.02f;
				timelabel.text = ((int)leaveSeconds).ToString();
			}else
			{
				pauseController.gameOverExit();
			}
		}
	}
}
