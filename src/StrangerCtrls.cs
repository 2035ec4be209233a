using UnityEngine;

/// <summary>
/// Plain record for one stranger entry; it holds data only, with fewer fields than a friend.
/// </summary>
public class StrangerCtrls {
	
	
	public long Idx { get; set; }	//고유번호
	public string name { get; set; }	//이름 - 낯선이는 서버 유저이름 사용. 서버 유저이름이 null일 경우 그전대로 Kakao 이름 사용하도록 예외처리.
	public int score { get; set; }	//높은 점수
}
