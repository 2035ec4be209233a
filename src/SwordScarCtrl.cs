/*
 * On start, moves the object linearly to the AimPos scene object in 0.1 seconds with iTween and
 * plays one randomly chosen clip from soundFX. This class does not destroy the object.
 */
using UnityEngine;

public class SwordScarCtrl : MonoBehaviour {
    private Transform aimPos;
    public AudioClip[] soundFX;

    // Use this for initialization
    void Start()
    {
        aimPos = GameObject.Find("AimPos").transform;
        iTween.MoveTo(this.gameObject, iTween.Hash("position", aimPos, "time", 0.1f, "easetype", iTween.EaseType.linear));
        playSoundFX();

    }

    void playSoundFX()
    {
        this.audio.PlayOneShot(soundFX[Random.Range(0, soundFX.Length)], 1f);
    }
}
