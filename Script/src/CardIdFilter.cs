/*
 * RunFilter removes, in place, each guid for which Remove returns true. Remove looks the card up
 * in SYSCardSystem and tests its csv id against the ids added. FT_KEEP removes a card whose id is
 * not listed, so with no ids added it empties the list; FT_ELIMINATE removes a card whose id is
 * listed.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Keeps or drops cards by card id (GetCsvId), e.g. to hide cards of a kind already placed.
/// </summary>
public class CardIdFilter : ICardFilter
{
	public CardIdFilter(CardIdFilter.ID_FILTER_TYPE eFilterType)
	{
		this.m_eFilterType = eFilterType;
	}

	public void AddId(int nId)
	{
		// Repeated ids are stored once.
		if (!this.m_kIdList.Contains(nId))
		{
			this.m_kIdList.Add(nId);
		}
	}

	public void RunFilter(ref List<int> kCardList)
	{
		kCardList.RemoveAll(new Predicate<int>(this.Remove));
	}

	private bool Remove(int nGuid)
	{
		if (this.m_eFilterType == CardIdFilter.ID_FILTER_TYPE.FT_KEEP)
		{
			Card card = Singleton<SYSCardSystem>.Instance().FindOneCard(nGuid);
			return !this.m_kIdList.Contains(card.GetCsvId());
		}
		if (this.m_eFilterType == CardIdFilter.ID_FILTER_TYPE.FT_ELIMINATE)
		{
			Card card = Singleton<SYSCardSystem>.Instance().FindOneCard(nGuid);
			return this.m_kIdList.Contains(card.GetCsvId());
		}
		// A mode outside the two removes nothing.
		return false;
	}
	private CardIdFilter.ID_FILTER_TYPE m_eFilterType;
	private List<int> m_kIdList = new List<int>();
	public enum ID_FILTER_TYPE
	{
		FT_KEEP,
		FT_ELIMINATE
	}
}
