using UnityEngine;

public class FrameRate : MonoBehaviour {
	public float updateInterval = 0.5f;
	public UILabel myGuiText;
	
	private float accum   = 0f; // FPS accumulated over the interval
	private int   frames  = 0; // Frames drawn over the interval
	private float timeleft; // Left time for current interval
	
	void  Start(){
		enabled = true;
		
		timeleft = updateInterval;
	}
	
	void Update() {
		timeleft -= Time.deltaTime;
		// Adds the instant FPS scaled by timeScale; when deltaTime is zero, as when paused, this
		// divides by zero.
		accum += Time.timeScale/Time.deltaTime;
		++frames;
		
		if( timeleft <= 0.0 ) {
			// display two fractional digits (f2 format)
			float fps = accum/frames;
			myGuiText.text = System.String.Format("{0:F2} FPS",fps);
			
			// Below 30 shows red, 30 to 49.99 yellow, and 50 or more green.
			if(fps < 30)
				myGuiText.material.color = Color.red;
			else
				if(fps < 50)
					myGuiText.material.color = Color.yellow;
			else
				myGuiText.material.color = Color.green;
			timeleft = updateInterval;
			accum = 0f;
			frames = 0;
		}
	}
}
