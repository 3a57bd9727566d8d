using System;
using System.Collections.Generic;

/// <summary>
/// Holds rune filters and runs them in the order they were added. A filter added with bKeep keeps
/// only the runes it matches; one added without it drops the runes it matches.
/// </summary>
public class RuneFilterControler
{
	public void AddFilter(IRuneFilter kFilter, bool bKeep)
	{
		this.m_kFilterList.Add(new KeyValuePair<IRuneFilter, bool>(kFilter, bKeep));
	}

	public void Run(List<RuneInfo> kRuneList)
	{
		foreach (KeyValuePair<IRuneFilter, bool> current in this.m_kFilterList)
		{
			kRuneList.RemoveAll((RuneInfo rune) => current.Key.Filter(rune) != current.Value);
		}
	}

	private List<KeyValuePair<IRuneFilter, bool>> m_kFilterList = new List<KeyValuePair<IRuneFilter, bool>>();
}
