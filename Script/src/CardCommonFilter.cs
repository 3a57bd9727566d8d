/*
 * Narrows a list of card guids by the value each card's Common() returns, checked against a set of
 * values. The keep-or-remove mode is chosen at construction. CardFilterController builds this
 * filter from user choices and may turn a keep request into the equivalent remove request.
 */
using System;
using System.Collections.Generic;

public class CardCommonFilter : ICardFilter
{
	public CardCommonFilter(CardCommonFilter.COMMON_FILTER_TYPE eFilterType)
	{
		this.m_eFilterType = eFilterType;
	}

	public void AddCommon(int nCommon)
	{
		// Only the first occurrence of a value is stored.
		if (!this.m_kCommonList.Contains(nCommon))
		{
			this.m_kCommonList.Add(nCommon);
		}
	}

	public void RunFilter(ref List<int> kCardList)
	{
		kCardList.RemoveAll(new Predicate<int>(this.Remove));
	}

	private bool Remove(int nGuid)
	{
		// Keep drops cards whose value is not in the set. Remove drops cards whose value is in the
		// set.
		if (this.m_eFilterType == CardCommonFilter.COMMON_FILTER_TYPE.CFT_KEEP)
		{
			Card card = Singleton<SYSCardSystem>.Instance().FindOneCard(nGuid);
			return !this.m_kCommonList.Contains(card.Common());
		}
		if (this.m_eFilterType == CardCommonFilter.COMMON_FILTER_TYPE.CFT_REMOVE)
		{
			Card card2 = Singleton<SYSCardSystem>.Instance().FindOneCard(nGuid);
			if (!this.m_kCommonList.Contains(card2.Common()))
			{
				return false;
			}
			return true;
		}
		return false;
	}
	private CardCommonFilter.COMMON_FILTER_TYPE m_eFilterType;
	private List<int> m_kCommonList = new List<int>();
	public enum COMMON_FILTER_TYPE
	{
		CFT_KEEP,
		CFT_REMOVE
	}
}
