/*
 * Holds one owned item as settable properties. ItemIdx, Type and Value1 to Value4 match the names
 * and types of ConstItem's Idx, Type and Value fields.
 */
using UnityEngine;

using MellaNexUtil;

/// <summary>
/// 아이템 프록시
/// </summary>
public class Item
{
	
	public long Idx { get; set; }
	
	public long UserIdx { get; set; }
	
	public short ItemIdx { get; set; }
	
	public byte Type { get; set; }
	
	public int Value1 { get; set; }
	
	public int Value2 { get; set; }
	
	public int Value3 { get; set; }
	
	public int Value4 { get; set; }
	
	public short Exp { get; set; }
	
	public byte ItemLevel { get; set; }
}
