using System;
using System.Collections.Generic;

/// <summary>
/// Orders runes by quality, then level, highest first; for recycling the lowest come first. Ties
/// go by set, slot and guid.
/// </summary>
public class RuneSort
{
	public void Sort(List<RuneInfo> kRuneList, bool bRecycle)
	{
		int nOrder = bRecycle ? 1 : -1;
		kRuneList.Sort((RuneInfo a, RuneInfo b) =>
		{
			if (a.Quality != b.Quality)
			{
				return nOrder * a.Quality.CompareTo(b.Quality);
			}
			if (a.GetRuneLevel() != b.GetRuneLevel())
			{
				return nOrder * a.GetRuneLevel().CompareTo(b.GetRuneLevel());
			}
			if (a.Set != b.Set)
			{
				return a.Set.CompareTo(b.Set);
			}
			if (a.Pos != b.Pos)
			{
				return a.Pos.CompareTo(b.Pos);
			}
			return a.Guid.CompareTo(b.Guid);
		});
	}
}
