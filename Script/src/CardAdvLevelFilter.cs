/*
 * Narrows a list of card guids by advanced level. RemoveAll looks up each guid in the card system
 * and tests its level against a set of levels. The set is filled by AddAdvLevel and read during
 * RunFilter, so levels must be added before RunFilter runs.
 */
using System;
using System.Collections.Generic;

public class CardAdvLevelFilter : ICardFilter
{
	public CardAdvLevelFilter(CardAdvLevelFilter.ADV_FILTER_TYPE eFilterType)
	{
		this.m_eFilterType = eFilterType;
	}

	public void AddAdvLevel(int nAdvLevel)
	{
		// Duplicates are ignored, so the list stays a set of distinct levels.
		if (!this.m_kAdvLevelList.Contains(nAdvLevel))
		{
			this.m_kAdvLevelList.Add(nAdvLevel);
		}
	}

	public void RunFilter(ref List<int> kCardList)
	{
		kCardList.RemoveAll(new Predicate<int>(this.Remove));
	}

	private bool Remove(int nGuid)
	{
		// Keep mode removes every card whose level is absent. With an empty set that is every
		// card, while remove mode with an empty set removes none.
		if (this.m_eFilterType == CardAdvLevelFilter.ADV_FILTER_TYPE.AFT_KEEP)
		{
			Card card = Singleton<SYSCardSystem>.Instance().FindOneCard(nGuid);
			return !this.m_kAdvLevelList.Contains(card.GetAdvancedLevel());
		}
		if (this.m_eFilterType == CardAdvLevelFilter.ADV_FILTER_TYPE.AFT_REMOVE)
		{
			Card card2 = Singleton<SYSCardSystem>.Instance().FindOneCard(nGuid);
			if (!this.m_kAdvLevelList.Contains(card2.GetAdvancedLevel()))
			{
				return false;
			}
			return true;
		}
		return false;
	}
	private CardAdvLevelFilter.ADV_FILTER_TYPE m_eFilterType;
	private List<int> m_kAdvLevelList = new List<int>();
	public enum ADV_FILTER_TYPE
	{
		AFT_KEEP,
		AFT_REMOVE
	}
}
