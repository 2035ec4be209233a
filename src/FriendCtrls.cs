using UnityEngine;

/// <summary>
/// Plain record for one friend entry; it holds data only and does no checks of its own.
/// </summary>
public class FriendCtrls {

	public long Idx { get; set; }	//고유번호
	public string name { get; set; }	//이름 - 친구는 Kakao 이름 사용, 낯선이는 서버 유저이름 사용. 서버 유저이름이 null일 경우 그전대로 Kakao 이름 사용하도록 예외처리.
	public int Gold { get; set; }	//보유 골드
	public int Ruby { get; set; }	//보유 루비
	public int score { get; set; }	//높은 점수
	public byte rank { get; set; }	//등급
	public bool GiveLife { get; set; }
}
