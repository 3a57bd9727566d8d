using System;
using System.Collections.Generic;

/// <summary>
/// Matches runes of one of the given qualities.
/// </summary>
public class RuneQuailtyFilter : IRuneFilter
{
	public RuneQuailtyFilter(int[] arrValue)
	{
		this.m_kValueList = new List<int>(arrValue);
	}

	public bool Filter(RuneInfo rune)
	{
		return this.m_kValueList.Contains(rune.Quality);
	}

	private List<int> m_kValueList;
}
