/*
 * Drifts the object left by a fixed 0.001 units every frame.
 */
using UnityEngine;

public class CloudeMove : MonoBehaviour{
	
	void Update () {
		
		transform.position += new Vector3 (-0.001f,0,0);
		
		
	}
}
