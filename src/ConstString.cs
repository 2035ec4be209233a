/*
 * Holds one string-table row: a short index and its text.
 */
using UnityEngine;
using MellaNexUtil;

public class ConstString
{
	public short StringIdx { get; set; }
	
	public string StringKR { get; set; }
}
