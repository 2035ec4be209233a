/*
 * Holds one shop-table row as settable properties with no logic.
 */
using UnityEngine;
using MellaNexUtil;

/// <summary>
/// 상점테이블 프록시
/// </summary>
public class ConstShop
{
	public short Idx { get; set; }
	
	public short NameStringIdx { get; set; }
	
	public byte PriceType { get; set; }
	
	public double Price { get; set; }
	
	public byte ItemType { get; set; }
	
	public int ItemIdx { get; set; }
	
	public byte CharacterType { get; set; }
	
	public byte CharacterLevel { get; set; }
	
	public short Stage { get; set; }
	
	public short DescStringIdx { get; set; }
	
	/// <summary>
	/// IsSale, CashType and Event are bytes rather than bool, so any value from 0 to 255 fits.
	/// </summary>
	public byte IsSale { get; set; }
	
	public byte CashType { get; set; }
	
	public byte Event { get; set; }
}
