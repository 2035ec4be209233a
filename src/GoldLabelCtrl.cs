/*
 * Plays the gold pickup clip unless it is already running, so repeated calls don't restart it.
 */
using UnityEngine;

public class GoldLabelCtrl : MonoBehaviour {

	public void playGettingEffect() {
		if( !animation.IsPlaying( "gold_get_effect" ) ) {
			animation.Play( "gold_get_effect" );
		}

	}
}
