/*
 * On click, deactivates the parent object, closing the panel.
 */
using UnityEngine;

public class CloseNotOpen : MonoBehaviour {
	void OnClick()
	{
		transform.parent.gameObject.SetActive(false);
	}
}
