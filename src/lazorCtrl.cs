using UnityEngine;

public class lazorCtrl : MonoBehaviour {
    // Use this for initialization
    void Start () {
		// The laser object is destroyed 4.6 s after it starts.
		Destroy (gameObject, 4.6f);
		}
	}
