/*
 * Removes its own game object 0.1 seconds after it starts.
 */
using UnityEngine;

public class SparkCtrl : MonoBehaviour 
{
	
	void Start()
	{
		Destroy(this.gameObject, 0.1f);
	}
}
