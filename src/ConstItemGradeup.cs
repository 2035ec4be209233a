/*
 * Holds one row pairing an int grade with four int medal amounts.
 */
using UnityEngine;
using MellaNexUtil;

public class ConstItemGradeup
{
	public int Grade { get; set; }
	
	public int StageMedal1 { get; set; }
	
	public int StageMedal2 { get; set; }
	
	public int StageMedal3 { get; set; }
	
	public int StageMedal4 { get; set; }
}
