using System;
using System.Collections.Generic;

/// <summary>
/// Matches the runes with the given guids.
/// </summary>
public class RuneGuidFilter : IRuneFilter
{
	public RuneGuidFilter(int[] arrValue)
	{
		this.m_kValueList = new List<int>(arrValue);
	}

	public bool Filter(RuneInfo rune)
	{
		return this.m_kValueList.Contains(rune.Guid);
	}

	private List<int> m_kValueList;
}
