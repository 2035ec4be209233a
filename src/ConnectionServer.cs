using UnityEngine;

public class ConnectionServer : MonoBehaviour {
	
	
	public string texPop;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick()
	{
		// Popup type 0 shows the message popup as type 1 does; its OK calls ShowRank.
		UIManager.MessgePopUp(0,texPop,ShowRank, null);
		
		Debug.Log("啦啦啦啦啦啦啦啦啦啦 逗比沙!!!!!!!!!!!!!!!!!");
	}
	
	void ShowRank()
	{
		
		UIManager.rank.CreateRankingList(true);
		
		Debug.Log("heheheheheheehehehehe 逗比沙");
	}
	
}
