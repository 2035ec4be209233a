using UnityEngine;

public class LoadingUI : MonoBehaviour {

	public UILabel LoadingLabel;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Same blink as the start screen: fades by 1 per second and resets at 0.2.
		LoadingLabel.alpha -= 1f * Time.deltaTime;
		
		if (LoadingLabel.alpha < 0.2f) {
			LoadingLabel.alpha = 1f;
		}
	}
}
