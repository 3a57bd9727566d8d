/*
 * Narrows a list of card guids by whether the card system reports a card's CSV id as special,
 * meaning IsSpecialCard returns exactly 1.
 */
using System;
using System.Collections.Generic;

public class CardSpecailFilter : ICardFilter
{
	public CardSpecailFilter(CardSpecailFilter.SPECAIL_FILTER_TYPE eFilterType)
	{
		this.m_eFilterType = eFilterType;
	}

	public void RunFilter(ref List<int> kCardList)
	{
		kCardList.RemoveAll(new Predicate<int>(this.Remove));
	}

	private bool Remove(int nGuid)
	{
		Card card = Singleton<SYSCardSystem>.Instance().FindOneCard(nGuid);
		// A guid with no card is always kept in either mode.
		if (card == null)
		{
			return false;
		}
		if (this.m_eFilterType == CardSpecailFilter.SPECAIL_FILTER_TYPE.SFT_KEEP)
		{
			// Keep removes every card whose IsSpecialCard result is anything but 1.
			return Singleton<SYSCardSystem>.Instance().IsSpecialCard(card.GetCsvId()) != 1;
		}
		return this.m_eFilterType == CardSpecailFilter.SPECAIL_FILTER_TYPE.SFT_REMOVE && Singleton<SYSCardSystem>.Instance().IsSpecialCard(card.GetCsvId()) == 1;
	}
	private CardSpecailFilter.SPECAIL_FILTER_TYPE m_eFilterType;
	public enum SPECAIL_FILTER_TYPE
	{
		SFT_KEEP,
		SFT_REMOVE
	}
}
