/*
 * Switches the main screen between four panel roots so that at most one is active at a time.
 */
using UnityEngine;

public class MainManagerCtrl : MonoBehaviour {
	
	public GameObject anchor_Rank;
	public GameObject anchor_Char;
	public GameObject anchor_Shop;
	public GameObject anchor_Stage;


	/// <summary>
	/// Hides the panels and then shows the one chosen.
	/// </summary>
	public void setAnchor(int num) {

		anchor_Rank.SetActive(false);
		anchor_Char.SetActive(false);
		anchor_Shop.SetActive(false);
		anchor_Stage.SetActive(false);


		// 0 shows rank, 1 character, 2 shop and 3 stage; any other number leaves all four panels
		// hidden.
		switch(num) {
		case 0:
			anchor_Rank.SetActive(true);
			break;
			
		case 1:
			anchor_Char.SetActive(true);
			break;

		case 2:
			anchor_Shop.SetActive(true);
			break;
		case 3:
			anchor_Stage.SetActive(true);
			break;
		}
	}
}
