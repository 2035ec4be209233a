using System;
using UnityEngine;
using MellaNexUtil;

/// <summary>
/// 유저정보 프록시
/// </summary>
public class User
{
    public long Idx { get; set; }

    public string KakaoUserId { get; set; }

    public int Gold { get; set; }

    public int Ruby { get; set; }

    public short ItemBasicCoupon { get; set; }

    public short ItemExpertCoupon { get; set; }

    public short PetBasicCoupon { get; set; }

    public short PetExpertCoupon { get; set; }

    /// <summary>
    /// Medal kinds 1 to 4 match the StageMedal columns in ConstItemGradeup.
    /// </summary>
    public short StageMedal1 { get; set; }

    public short StageMedal2 { get; set; }

    public short StageMedal3 { get; set; }

    public short StageMedal4 { get; set; }

    public string PushId { get; set; }

    public byte IsReview { get; set; }

    public byte LangKind { get; set; }

	/// <summary>
	/// 마지막 로컬타임
	/// </summary>
    public DateTime LoginDateTime { get; set; }

	/// <summary>
	/// 누적 로그인 회수
	/// </summary>
    public byte ContinuityLogin { get; set; }

    public byte FriendScore { get; set; }

    /// <summary>
    /// Life is a byte, so it caps at 255.
    /// </summary>
    public byte Life { get; set; }

	/// <summary>
	/// 마지막 로컬타임
	/// </summary>
    public DateTime LifeTime { get; set; }

    public int LastScore { get; set; }

    public int HighScore { get; set; }

    public string IP { get; set; }

    public string DBName { get; set; }

    public long SessionId { get; set; }

	/// <summary>
	/// 마지막 로컬타임
	/// </summary>
    public DateTime LastActionTime { get; set; }
	/// <summary>
	/// 유저가 속한 본섭 서버번호 1~
	/// </summary>
    public short ServerNo { get; set; }
    /// <summary>
    /// 초대한 카운트
    /// </summary>
    public short InviteCount { get; set; }

	#region 2014-07-22 추가
	/// <summary>
	/// The 2014-07-22 region comes from the existing code; do not remove it.
	/// </summary>
	public int inDekaronNumber {get; set;} // 획득데카론 숫자, 이거 나중에 CheckListData에서 체크리스트 넘버가 이 숫자보다 적으면 데카론 안나옴.
	
	public int inResurrectionNumber {get; set;} // 부활 추가여부. 보유하나 안하나 갯수 체크 CheckListData에서 체크리스트가 이것보다 적으면 부활 추가안됨.
	
	public int ItemHaveNumber {get; set;} // 보유한 아이템 갯수 // 업데이트, 인벤토리 뷰시 보유 아이템 수량 알기위해 나누기 뺄셈 등의 계산이 필요할 때만 리턴됨.
	
	public string ItemHaveIdxList {get; set;} // 가지고 있는 데카론 idx의 문자열 박스
	#endregion 

	public int ItemNo {get; set;} //아이템을 업글해주기 위해 필요하다.

	/// <summary>
	/// Read LevNum and LevNume together; LevNume holds the level after the upgrade.
	/// </summary>
	public short LevNum {get; set;} //레벨넘~ 6성 7성 같은거인듯
	public short LevNume {get; set;} //레벨넘~ 업글시 업글후의 레벨이 필요한듯.
	public int Gridupgold {get; set;} //강화할때 필요한 골드의 양을 저장시킨다.
}
