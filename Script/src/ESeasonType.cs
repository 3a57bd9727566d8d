/************************************************************************/
/* 竞速赛 —— 灭                                                           */
/************************************************************************/
public enum ESeasonType
{
	/// <summary>
	/// Numbering starts at 1, so a default or zero value matches neither member.
	/// </summary>
	EST_ThisSeason = 1,
	EST_LastSeason = 2,
}
