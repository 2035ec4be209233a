/*
 * Turns off automatic playback of the object's Animation at start, then plays named clips when
 * asked.
 */
using UnityEngine;
using SmoothMoves;

public class EffectController : MonoBehaviour {
	public BoneAnimationData bad;
	public BoneAnimation ba;
	AnimationEvent animationEvent;

	void Start() {
		gameObject.GetComponent<Animation>().playAutomatically = false;
	}

	public void playAnimation(string name) {
		gameObject.GetComponent<Animation>().Play(name);
	}
}
