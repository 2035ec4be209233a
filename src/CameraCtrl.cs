/*
 * Shakes the camera with iTween at one of three fixed strengths for a given time, then snaps it
 * back to x 0, y 0.
 */
using UnityEngine;
using System.Collections;

public class CameraCtrl : MonoBehaviour {
	
	private Vector3 hardShake = new Vector3(0.15f, 0.15f, 0);
	private Vector3 normalShake = new Vector3(0.1f, 0.1f, 0);
	private Vector3 easyShake = new Vector3(0.03f, 0.03f, 0);
	
	public enum _SHAKE_TYPE
	{
		EASY,
		NORMAL,
		HARD
	}

	public void shakeCamera(_SHAKE_TYPE _type, float _time)
	{
		// An enum value outside the three cases leaves amount at zero.
		Vector3 amount = Vector3.zero;
		
		switch(_type)
		{
		case _SHAKE_TYPE.EASY:
			amount = easyShake;
			break;
		case _SHAKE_TYPE.NORMAL:
			amount = normalShake;
			break;
		case _SHAKE_TYPE.HARD:
			amount = hardShake;
			break;
		}
		
		Hashtable hash = new Hashtable();
		hash.Add("amount", amount);
		hash.Add("islocal", true);
		hash.Add("looptype",iTween.LoopType.none);
		hash.Add("time", _time);
		hash.Add("oncomplete", "endShake");
		iTween.ShakePosition(this.gameObject, hash);	
		
	}
	
	public void endShake()
	{
		// World x and y are set to 0 whatever they were before the shake; only z is kept.
		transform.position = new Vector3(0.0f, 0.0f, transform.position.z);
	}
}
