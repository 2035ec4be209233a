using UnityEngine;

/// <summary>
/// Character record; the stat fields are short, so values stay within 32767.
/// </summary>
public class Character  {


	public long		Idx														{ get; set; }		//캐릭터 고유 번호
	public long		UserIdx													{ get; set; }		//유저 고유 번호
	public byte		Type													{ get; set; }		//캐릭터 종류
	public byte		CharLevel												{ get; set; }		//캐릭터 레벨
	public long		WeaponIdx												{ get; set; }		//무기 고유 번호 아이템테이블 참조
	public long		ArmorIdx												{ get; set; }		//방어구 고유 번호 아이템테이블 참조
	public int		ItemIdx1												{ get; set; }		//아이템 고유 번호
	public int		ItemIdx2												{ get; set; }		//아이템 고유 번호
	public int		ItemIdx3												{ get; set; }		//아이템 고유 번호
	public long		PetIdx													{ get; set; }		//펫 고유번호 아이템테이블 참조
	public long		FriendIdx												{ get; set; }		//내가 프랜드 사용시 Server Unique Key
	public byte		FriendCharacterType										{ get; set; }		//친구가 사용중인 캐릭터 종류
	public long		FriendWeaponIdx											{ get; set; }		//친구가 착용중인 무기 치팅 발생 예방 Server Unique Key
	public long		FriendArmorIdx											{ get; set; }		//친구가 착용중인 방어구 치팅 발생 예방 Server Unique Key
	public long		FriendPatIdx											{ get; set; }		//친구가 사용중인 펫 Server Unique Key
	public byte		FriendCharLevel											{ get; set; }		//내가 친구 캐릭터 사용시 레벨 정보
	public short	AttackPower												{ get; set; }		//공격력
	public short	AttackSpeed												{ get; set; }		//공격 속도
	public short    Magazine												{ get; set; }		//장전수
	public short	HP														{ get; set; }		//플레이어 체력
	public float	Exp														{ get; set; }		//경험치
}
