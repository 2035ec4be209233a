/*
 * Launches the bullet toward the position of the AimPos object, with a force scaled by speed, and
 * destroys it 1.2 seconds later.
 */
using UnityEngine;

public class BulletController : MonoBehaviour {
	public int damage = 30;
	public float speed = 300f;
	public AudioClip[] fireSfx;
	public Transform myDust;

	void Start () {
		Vector3 targetV = GameObject.Find("AimPos").transform.position;
		Vector3 fireV = new Vector3(targetV.x, targetV.y, targetV.z) - transform.position;
		rigidbody.AddForceAtPosition(fireV * speed, transform.position);
		Destroy(gameObject, 1.2f);
	}
}
