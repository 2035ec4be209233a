/*
 * Holds one item-table row as settable properties with no logic.
 */
using UnityEngine;
using MellaNexUtil;

/// <summary>
/// 아이템테이블 프록시
/// </summary>
public class ConstItem
{
	public short Idx { get; set; }
	
	public short NameStringIdx { get; set; }
	
	public byte Type { get; set; }
	
	/// <summary>
	/// Value1 to Value4 have the same names and int type as the fields on Item, and Type is a byte
	/// in both.
	/// </summary>
	public int Value1 { get; set; }
	
	public int Value2 { get; set; }
	
	public int Value3 { get; set; }
	
	public int Value4 { get; set; }
	
	public byte CharacterType { get; set; }
	
	public byte LimitLevel { get; set; }
	
	public short Gold { get; set; }
	
	public byte Grade { get; set; }
	
	public byte Ability { get; set; }
	
	public double AbilityValue1 { get; set; }
	
	public double AbilityValue2 { get; set; }
	
	public short DescStringIdx { get; set; }
	
	public string ImageString { get; set; }
	
	public byte IconNumber { get; set; }
}
