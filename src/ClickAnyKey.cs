/*
 * On click hides this object and resumes play by clearing pause.
 */
using UnityEngine;

public class ClickAnyKey : MonoBehaviour {

	public PauseController pausecontroller;

	void OnClick()
	{
		this.gameObject.SetActive(false);
		Time.timeScale = 1.0f;
		Constants.isPause = false;
	}
}
