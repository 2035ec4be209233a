/*
 * Binds three buttons in Start to handlers that switch which views are shown: BackHome returns to
 * RankView and hides this object and the popup manager's BlackOut, back swaps CqView for
 * PetShowView, and NeCq opens UIManager.magGroup2 and calls its changeBtnBg with 4.
 */
using UnityEngine;

public class PetModel : MonoBehaviour {
	
	public GameObject RankView;
	public GameObject PetShowView;
	public GameObject CqView;
	public GameObject NeCq;
	public GameObject back;
	public GameObject BackHome;
	// Use this for initialization
	void Start () {
		UIEventListener.Get (BackHome).onClick = bhButtonOnclick;
		UIEventListener.Get (back).onClick = backButtonOnclick;
		UIEventListener.Get (NeCq).onClick = NeCqButtonOnclick;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void bhButtonOnclick(GameObject bh){
		RankView.SetActive(true);
		this.gameObject.SetActive(false);
		UIManager.PopUpMgr.BlackOut.gameObject.SetActive(false);
	}
	
	void backButtonOnclick(GameObject bh){
		CqView.SetActive(false);
		PetShowView.gameObject.SetActive(true);
	}
	void NeCqButtonOnclick(GameObject bh){
		UIManager.magGroup2.gameObject.SetActive(true);
		UIManager.magGroup2.changeBtnBg(4);
	}
}
