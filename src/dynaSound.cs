using UnityEngine;

/// <summary>
/// Plays the small-bomb sound once on spawn.
/// </summary>
public class dynaSound : MonoBehaviour {

	// Use this for initialization
	void Start () {
		SoundController.playSound(SoundController._SoundType.Mob_SmallBomb_1);
	}
}
