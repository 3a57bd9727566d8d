using System;
using System.Collections.Generic;

/// <summary>
/// Narrows a list of card guids by each card's Militype value, cast to int and tested against a set
/// of values. Keep mode drops cards outside the set, and remove mode drops cards inside it. Values
/// must be added before RunFilter is called.
/// </summary>
public class CardMilitypeFilter : ICardFilter
{
	public CardMilitypeFilter(CardMilitypeFilter.MILI_FILTER_TYPE eFilterType)
	{
		this.m_eFilterType = eFilterType;
	}

	public void AddMilitype(int nMilitype)
	{
		// Duplicate values are stored once.
		if (!this.m_kMilitypeList.Contains(nMilitype))
		{
			this.m_kMilitypeList.Add(nMilitype);
		}
	}

	public void RunFilter(ref List<int> kCardList)
	{
		kCardList.RemoveAll(new Predicate<int>(this.Remove));
	}

	private bool Remove(int nGuid)
	{
		// An empty set in keep mode removes every card, and in remove mode removes none.
		if (this.m_eFilterType == CardMilitypeFilter.MILI_FILTER_TYPE.MFT_KEEP)
		{
			Card card = Singleton<SYSCardSystem>.Instance().FindOneCard(nGuid);
			return !this.m_kMilitypeList.Contains((int)card.Militype());
		}
		if (this.m_eFilterType == CardMilitypeFilter.MILI_FILTER_TYPE.MFT_REMOVE)
		{
			Card card2 = Singleton<SYSCardSystem>.Instance().FindOneCard(nGuid);
			if (!this.m_kMilitypeList.Contains((int)card2.Militype()))
			{
				return false;
			}
			return true;
		}
		return false;
	}
	private CardMilitypeFilter.MILI_FILTER_TYPE m_eFilterType;
	private List<int> m_kMilitypeList = new List<int>();
	public enum MILI_FILTER_TYPE
	{
		MFT_KEEP,
		MFT_REMOVE
	}
}
