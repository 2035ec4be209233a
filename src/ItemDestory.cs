using UnityEngine;

public class ItemDestory : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Removes uncollected pickups after 10 s.
		Destroy(gameObject, 10f);
	}

}
