/*
 * RunFilter removes, in place, each guid that Remove marks. Remove looks the card up in
 * SYSCardSystem and compares its Quality() with the added qualities. FT_KEEP removes a card of an
 * unlisted quality and FT_ELIMINATE one of a listed quality. Example: qualities {4} under
 * FT_ELIMINATE take out a quality-4 card and leave the quality-2 and quality-3 cards.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Keeps or drops cards by quality. With no qualities added, KEEP empties the list and ELIMINATE
/// leaves it unchanged.
/// </summary>
public class CardQualityFilter : ICardFilter
{
	public CardQualityFilter(CardQualityFilter.FILTER_TYPE eFilterType)
	{
		this.m_eFilterType = eFilterType;
	}

	public void AddQuality(int nQuality)
	{
		// Repeated qualities are stored once.
		if (!this.m_kQualityList.Contains(nQuality))
		{
			this.m_kQualityList.Add(nQuality);
		}
	}

	public void RunFilter(ref List<int> kCardList)
	{
		kCardList.RemoveAll(new Predicate<int>(this.Remove));
	}

	private bool Remove(int nGuid)
	{
		if (this.m_eFilterType == CardQualityFilter.FILTER_TYPE.FT_KEEP)
		{
			Card card = Singleton<SYSCardSystem>.Instance().FindOneCard(nGuid);
			return !this.m_kQualityList.Contains(card.Quality());
		}
		if (this.m_eFilterType == CardQualityFilter.FILTER_TYPE.FT_ELIMINATE)
		{
			Card card = Singleton<SYSCardSystem>.Instance().FindOneCard(nGuid);
			return this.m_kQualityList.Contains(card.Quality());
		}
		// A mode outside the two removes nothing.
		return false;
	}
	private CardQualityFilter.FILTER_TYPE m_eFilterType;
	private List<int> m_kQualityList = new List<int>();
	public enum FILTER_TYPE
	{
		FT_KEEP,
		FT_ELIMINATE
	}
}
