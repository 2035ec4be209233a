/*
 * In scStage01 scenes, shifts the object 0.02 units along +x every frame, scaled by timeScale.
 */
using UnityEngine;

public class RiderGunnerDead : MonoBehaviour {
	public int type;
	public float horusRunSpeed =-0.02f;
	
	void Awake () {
	}
	
	void Update () {
		if(Application.loadedLevelName.StartsWith("scStage01")){
			transform.position -= new Vector3(horusRunSpeed * Time.timeScale, 0);
		}
	}
}
