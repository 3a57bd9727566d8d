/*
 * RunFilter removes, in place, each guid whose card, found through SYSCardSystem, fails the level
 * test. AFT_KEEP removes a card whose GetLevel is not among the added levels, and AFT_REMOVE
 * removes one whose level is. Example: with levels {5} under AFT_KEEP, cards at levels 3, 5 and 7
 * leave only the level-5 card.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Keeps or drops cards by level. With no levels added, KEEP empties the list and REMOVE leaves it
/// unchanged.
/// </summary>
public class CardLevelFilter : ICardFilter
{
	public CardLevelFilter(CardLevelFilter.Level_FILTER_TYPE eFilterType)
	{
		this.m_eFilterType = eFilterType;
	}

	public void AddLevel(int nLevel)
	{
		// Repeated levels are stored once.
		if (!this.m_kLevelList.Contains(nLevel))
		{
			this.m_kLevelList.Add(nLevel);
		}
	}

	public void RunFilter(ref List<int> kCardList)
	{
		kCardList.RemoveAll(new Predicate<int>(this.Remove));
	}

	private bool Remove(int nGuid)
	{
		if (this.m_eFilterType == CardLevelFilter.Level_FILTER_TYPE.AFT_KEEP)
		{
			Card card = Singleton<SYSCardSystem>.Instance().FindOneCard(nGuid);
			return !this.m_kLevelList.Contains(card.GetLevel());
		}
		if (this.m_eFilterType == CardLevelFilter.Level_FILTER_TYPE.AFT_REMOVE)
		{
			Card card = Singleton<SYSCardSystem>.Instance().FindOneCard(nGuid);
			return this.m_kLevelList.Contains(card.GetLevel());
		}
		// A mode outside the two removes nothing.
		return false;
	}
	private CardLevelFilter.Level_FILTER_TYPE m_eFilterType;
	private List<int> m_kLevelList = new List<int>();
	public enum Level_FILTER_TYPE
	{
		AFT_KEEP,
		AFT_REMOVE
	}
}
