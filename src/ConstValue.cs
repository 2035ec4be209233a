/*
 * Holds one constant-table row: a byte index mapped to a double value.
 */
using UnityEngine;
using MellaNexUtil;

public class ConstValue
{
	public byte Idx { get; set; }

	public double Value { get; set; }
}
