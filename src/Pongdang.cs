/*
 * Plays the Mob_Pongdang_1 sound once, when the object starts.
 */
using UnityEngine;

public class Pongdang : MonoBehaviour {
	
	void Start () {
		SoundController.playSound(SoundController._SoundType.Mob_Pongdang_1);
	}
}
