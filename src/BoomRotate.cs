/*
 * Spins the object ten degrees about its z axis on every frame.
 */
using UnityEngine;

public class BoomRotate : MonoBehaviour 
{
	void Start () 
	{
	
	}
	void Update () 
	{
		transform.Rotate(Vector3.forward * 10);
	}
}
