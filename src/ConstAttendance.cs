using UnityEngine;

/// <summary>
/// One attendance reward entry: the date, plus a reward type and its index.
/// </summary>
public class ConstAttendance {
	
	public int Year														{ get; set; }			//출석 년	
	public int Month													{ get; set; }			//출석 월	
	public int Days														{ get; set; }			//출석 일	
	public int Type														{ get; set; }			//보상 종류	
	public int TypeIdx													{ get; set; }			//보상 고유번호	
}
