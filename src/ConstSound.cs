/*
 * Pairs a byte index and a string value with an AudioClip reference.
 */
using UnityEngine;

public class ConstSound
{
	public byte Idx { get; set; }
	
	public string Value { get; set; }
	
	public AudioClip audioData { get; set; }
}
