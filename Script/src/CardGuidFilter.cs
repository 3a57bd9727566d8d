using System;
using System.Collections.Generic;

/// <summary>
/// Drops the cards whose guids were added, e.g. the card already chosen on the other side.
/// </summary>
public class CardGuidFilter : ICardFilter
{
	public void AddGuid(int nGuid)
	{
		if (!this.m_kGuidList.Contains(nGuid))
		{
			this.m_kGuidList.Add(nGuid);
		}
	}

	public void RunFilter(ref List<int> kCardList)
	{
		kCardList.RemoveAll(new Predicate<int>(this.m_kGuidList.Contains));
	}

	private List<int> m_kGuidList = new List<int>();
}
