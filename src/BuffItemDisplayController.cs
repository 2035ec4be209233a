using UnityEngine;

public class BuffItemDisplayController : MonoBehaviour {
	public GameObject[] buffItems;

	void Start () {
		int i = 0;
		//유저가 보유한 버프 갯수만큼 이미지 표출. UI로 관리.
		foreach(byte buffState in Constants.buff) {
			// An icon shows only when its byte is above _LESS_GOLD (1).
			buffItems[i].SetActive((buffState > (int)Constants._LESS_STATES._LESS_GOLD) ? true : false);
			++i;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
