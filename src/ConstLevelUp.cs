/*
 * Holds one level-up row: a short index, a character experience value, six item experience values
 * and an item power-up value, all int.
 */
using UnityEngine;
using MellaNexUtil;

public class ConstLevelUp
{
	public short Idx { get; set; }
	
	public int CharacterExp { get; set; }
	
	public int ItemExp1 { get; set; }
	
	public int ItemExp2 { get; set; }
	
	public int ItemExp3 { get; set; }
	
	public int ItemExp4 { get; set; }
	
	public int ItemExp5 { get; set; }
	
	public int ItemExp6 { get; set; }
	
	public int ItemPowerUp { get; set; }
}
