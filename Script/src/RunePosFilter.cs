using System;
using System.Collections.Generic;

/// <summary>
/// Matches runes in one of the given slots (1-based, like RuneInfo.Pos).
/// </summary>
public class RunePosFilter : IRuneFilter
{
	public RunePosFilter(int[] arrValue)
	{
		this.m_kValueList = new List<int>(arrValue);
	}

	public bool Filter(RuneInfo rune)
	{
		return this.m_kValueList.Contains(rune.Pos);
	}

	private List<int> m_kValueList;
}
