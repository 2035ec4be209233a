/*
 * Rotates an enemy bullet once at start so it faces the target point held by its MobBulletCtrl.
 */
using UnityEngine;

public class BlueNinjabulletRotate : MonoBehaviour 
{
	Vector3 targetDir;
	public MobBulletCtrl myBulletCtrl;
	// Use this for initialization
	void Start ()
	{
		targetDir = myBulletCtrl.targetDir;
		float angl=-getAngle(gameObject.transform.position.x, gameObject.transform.position.y, 
		                      targetDir.x, targetDir.y)+180;
		
		gameObject.transform.rotation = Quaternion.Euler(0,0,angl);
	}
	
	float getAngle(float aX, float aY, float bX, float bY) 
	{
     float deltaX = (bX - aX);
     float deltaY = (bY - aY);
     // Atan2 takes dx first, so 0 degrees means straight up and 90 means right. After negating and
     // adding 180, a target to the right gives 90.
     float rad = Mathf.Atan2(deltaX, deltaY);
     return rad * 180 / Mathf.PI;
	}
}
