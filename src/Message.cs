/*
 * Holds message properties: long ids, a recipient id string, a byte type, a short type index, a
 * flag, an image URL and a message id.
 */
using UnityEngine;

using MellaNexUtil;

public class Message
{
	
	
	public long Idx { get; set; }
    
	
	public long FromUserIdx { get; set; }
	
	public string ToKakaoUserId { get; set; }
    
	
	public byte MessageType { get; set; }
    
	
	public short TypeIdx { get; set; }
	/// <summary>
	/// 카카오로 보낸 메세지인지
	/// </summary>
	public bool isKakakoMessage { get; set; }
	
	public string ImageUrl { get; set; }
	
	public string KakaoMessageID { get; set; }
}
