using MellaNexUtil;

/// <summary>
/// 공지 프록시
/// </summary>
public class Notice
{
	/// <summary>
	/// 공지 ID
	/// </summary>
	public long IDX { get; set; }
	
	/// <summary>
	/// 이미지주소
	/// </summary>
	public string BennerURL { get; set; }
	
	/// <summary>
	/// 링크주소(웹페이지)
	/// </summary>
	public string LinkURL { get; set; }
}
