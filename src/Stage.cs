/*
 * Wraps a single short stage index as a settable property.
 */
using UnityEngine;

using MellaNexUtil;


public class Stage 
{
	
	public short StageIdx { get; set; }
}
