/*
 * Pushes its rigidbody toward a target with a force 500 times the offset, then destroys the object
 * 0.1 seconds later.
 */
using UnityEngine;

public class AirplaneBulletCtrl : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
		
		
	}
	
	public void shootToTarget (Vector3 target) {
		Vector3  toTarget =  target - transform.position;
		
		rigidbody.AddForceAtPosition(toTarget * 500, transform.position);
		
		Destroy(gameObject, 0.1f);
		
		}
}
