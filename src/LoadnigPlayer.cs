/*
 * Turns a list of player objects on or off together and can destroy them along with itself.
 * Turning them off also calls resetFever on pCtrl.
 */
using UnityEngine;

public class LoadnigPlayer : MonoBehaviour {

	public PlayerCtrl_Button pCtrl;

	public GameObject[] playerOBJ;
	
	public int last_Gold;
	public int last_Score;
	public int last_HuntCnt;
	public int last_Exp;
	
	public int stageMapColorState;

	// Use this for initialization
	void Start () {
		stageMapColorState = 0;
	
		foreach(GameObject pOBJ in playerOBJ)	{
		}
	}
	
	/// <summary>
	/// Activation skips null entries, but deactivation touches every entry, so that path needs no
	/// null entries.
	/// </summary>
	public void setActiveSwitch(bool active) {
		
		Utils.Log("playerOBJ.Length : " + playerOBJ.Length);
		
		if(active && playerOBJ != null) {
			foreach (GameObject pOBJ in playerOBJ)	{
				
				if(pOBJ != null) {
					pOBJ.SetActive(true);
				}
			}
		
		} else {
			
			foreach (GameObject pOBJ in playerOBJ)	{
				pOBJ.SetActive(false);
			}
			pCtrl.resetFever();
		}
	}
	
	public void destroyPlayer() {
		foreach (GameObject pOBJ in playerOBJ)	{
			Destroy(pOBJ);
		}
		
		Destroy(this.gameObject);
	}
}
