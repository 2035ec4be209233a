/*
 * Moves targetObj under myMain, then the target's own MapSwap reparents its targetObj to that
 * component's myEndPosition and snaps it there.
 */
using UnityEngine;

public class MapSwap : MonoBehaviour {

	public Transform targetObj;
	public Transform myEndPosition;
	public Transform myMain;

	public void swapStart() {

		targetObj.parent = myMain;

		targetObj.GetComponent<MapSwap>().swapEnd();

	}

	public void swapEnd() {
		
		targetObj.parent = myEndPosition;
		
		targetObj.position = myEndPosition.position;
		 
	}
}
