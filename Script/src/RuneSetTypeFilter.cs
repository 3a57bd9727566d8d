using System;
using System.Collections.Generic;

/// <summary>
/// Matches runes whose set id is one of the given ids.
/// </summary>
public class RuneSetTypeFilter : IRuneFilter
{
	public RuneSetTypeFilter(int[] arrValue)
	{
		this.m_kValueList = new List<int>(arrValue);
	}

	public bool Filter(RuneInfo rune)
	{
		return this.m_kValueList.Contains(rune.Set);
	}

	private List<int> m_kValueList;
}
