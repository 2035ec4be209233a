using UnityEngine;

public class RailShake : MonoBehaviour {

	public bool shakeFalg;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	private float time;
	/// <summary>
	/// The flag is set again in the same frame it is cleared, so this never stops; it only restarts
	/// the timer.
	/// </summary>
	void Update () {
		if(!shakeFalg){
			time = Time.time;
			shakeFalg = true;
		}
		if(shakeFalg){
			// A new 4 to 9 second window is rolled every frame, not once per shake.
			int shake = Random.Range(4,10);
			if(Time.time >= time+shake){
				shakeFalg = false;
			}
		}
	}
}
