using System;
using System.Collections.Generic;

/// <summary>
/// Matches runes equipped in a troop of any plan. With slots given, only runes in those slots
/// match.
/// </summary>
public class RuneTroopFilter : IRuneFilter
{
	public RuneTroopFilter(params int[] arrPos)
	{
		this.m_kPosList = new List<int>(arrPos);
	}

	public bool Filter(RuneInfo rune)
	{
		if (this.m_kPosList.Count > 0 && !this.m_kPosList.Contains(rune.Pos))
		{
			return false;
		}
		return Singleton<SYSRuneSystem>.Instance().GetRuneTroopPos(rune.Guid, false) != -1;
	}

	private List<int> m_kPosList;
}
