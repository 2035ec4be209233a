/*
 * Holds one row of character data as settable properties with no logic: indexes, combat numbers,
 * level-up numbers, asset names, and string entries each paired with a byte count.
 */
using UnityEngine;
using MellaNexUtil;

/// <summary>
/// 캐릭터테이블 프록시
/// </summary>
public class ConstCharacter
{
	public short Idx { get; set; }
	
	/// <summary>
	/// NameStringIdx and DescStringIdx are ushort, while ConstString.StringIdx is short, so the two
	/// ranges agree only from 0 to 32767.
	/// </summary>
	public ushort NameStringIdx { get; set; }
	
	public short AddAttackPower { get; set; }
	
	/// <summary>
	/// This is the only floating-point stat here; the other numeric stats are short.
	/// </summary>
	public float AddAttackSpeed { get; set; }
	
	public short Magazine { get; set; }
	
	public short HP { get; set; }
	
	public short Critical { get; set; }
	
	public short CriticalDamage { get; set; }
	
	public short LevelUPAAS { get; set; }
	
	public short LevelUPAAP { get; set; }
	
	public short LevelUPM { get; set; }
	
	public short LevelUPHP { get; set; }
	
	public short LevelUPC { get; set; }
	
	public short GetGold { get; set; }
	
	public short GetGameItem { get; set; }
	
	public short GetScore { get; set; }
	
	public short MoveSpeed { get; set; }
	
	public short BurrningTime { get; set; }
	
	public string IconString { get; set; }
	
	public string ImageString { get; set; }
	
	public ushort DescStringIdx { get; set; }
		
	/// <summary>
	/// From here on, each string property is followed by a byte property with the same name plus
	/// Count, which limits each count to 0 to 255.
	/// </summary>
	public string WaitSound { get; set; }

	public byte WaitSoundCount { get; set; }
	
	public string MoveSound { get; set; }

	public byte MoveSoundCount { get; set; }
	
	public string RollingSound { get; set; }

	public byte RollingSoundCount { get; set; }
	
	public string AttackSound { get; set; }

	public byte AttackSoundCount { get; set; }
	
	public string ReloadSound { get; set; }

	public byte ReloadSoundCount { get; set; }
	
	public string DamageSound { get; set; }

	public byte DamageSoundCount { get; set; }
	
	public string BurnAttackSound { get; set; }

	public byte BurnAttackSoundCount { get; set; }
	
	public string BurnSound { get; set; }

	public byte BurnSoundCount { get; set; }
	
	public string StartSound { get; set; }

	public byte StartSoundCount { get; set; }

	public string LevelUpSound { get; set; }

	public byte LevelUpSoundCount { get; set; }

	public string DeathSound { get; set; }

	public byte DeathSoundCount { get; set; }

	public string Skill1Sound { get; set; }

	public byte Skill1SoundCount { get; set; }

	public string Skill2Sound { get; set; }

	public byte Skill2SoundCount { get; set; }

	/// <summary>
	/// Perfect, Great, Good and Bad follow the same string-plus-byte-count pairing as the sound
	/// entries above.
	/// </summary>
	public string Perfect { get; set; }

	public byte PerfectCount { get; set; }

	public string Great { get; set; }

	public byte GreatCount { get; set; }

	public string Good { get; set; }

	public byte GoodCount { get; set; }

	public string Bad { get; set; }

	public byte BadCount { get; set; }
}
