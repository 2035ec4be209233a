/*
 * Holds one monster-table row as settable properties with no logic: indexes, combat stats,
 * rewards, drop rates, speeds and sound names.
 */
using UnityEngine;
using MellaNexUtil;

/// <summary>
/// 몬스터테이블 프록시
/// </summary>
public class ConstMonster
{
    public ushort Idx { get; set; }

    public ushort NameStringIdx { get; set; }

    public short AIType { get; set; }

    public byte Level { get; set; }

    public ushort AttackPower { get; set; }

    public double AttackSpeed { get; set; }

    public int HP { get; set; }

    public ushort Score { get; set; }

    public ushort Exp { get; set; }

    /// <summary>
    /// The gold drop bounds are two separate ushort values, each in the range 0 to 65535.
    /// </summary>
    public ushort DropMinGold { get; set; }

    public ushort DropMaxGold { get; set; }

    /// <summary>
    /// Drop rates and speeds are stored as double; the other numbers are fixed-width integers.
    /// </summary>
    public double ItemDropRate { get; set; }

    public double GoldDropRate { get; set; }

    public double DropHugeRate { get; set; }

    public double HPDropRate { get; set; }

    public double BulletDropRate { get; set; }

    public double SkillDropRate { get; set; }

    public double FriendDropRate { get; set; }

    public double BurrningDropRate { get; set; }

    public double MoveSpeed { get; set; }

    public double BulletSpeed { get; set; }

	/// <summary>
	/// These sound names have no paired count properties, unlike the sound entries in
	/// ConstCharacter.
	/// </summary>
	public string AppearedSound {get; set; }
	
	public string Attack1Sound {get; set; }
	
	public string Attack2Sound {get; set; }
	
	public string Attack3Sound {get; set; }
	
	public string Attack4Sound {get; set; }
	
	public string DeathSound {get; set; }
}
