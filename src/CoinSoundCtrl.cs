/*
 * Removes a spawned coin sound object one second after it appears.
 */
using UnityEngine;

public class CoinSoundCtrl : MonoBehaviour 
{
	void Start () 
    {
        Destroy(gameObject, 1f);
	}
}
