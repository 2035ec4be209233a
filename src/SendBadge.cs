using UnityEngine;

public class SendBadge : MonoBehaviour {
	// Use this for initialization
	void Start () 
	{
		
	}
	
	void OnClick()
	{
		// The parent name identifies the row this button belongs to.
		Utils.Log(transform.parent.name);
		
	}
}
