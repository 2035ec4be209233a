/*
 * After delay seconds from Start, lowers the child sprite's alpha by strength each frame until it
 * reaches zero, so the fade speed follows the frame rate.
 */
using UnityEngine;

public class FadeOutUtil : MonoBehaviour {
	public float strength = 0;
	public float delay = 0;
	private float startTime = 0;

	private Color c;

	private tk2dAnimatedSprite sprite;

	void Start () {
		sprite = gameObject.GetComponentInChildren<tk2dAnimatedSprite>();
		c = sprite.color;
		startTime = Time.time;
	}

	void Update () {
		if (c.a > 0 && Time.time > startTime + delay) {
			c.a -= strength;
			sprite.color = c;
		}

	}
}
