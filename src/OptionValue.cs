/*
 * Plain holder for three integer option codes: effect, music and vibration.
 */
using UnityEngine;

public class OptionValue {
	public int EffectOn_Off { get; set; }
	public int MusicOn_Off { get; set; }
	public int VibeOn_Off { get; set; }
}
