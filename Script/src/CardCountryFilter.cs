/*
 * Narrows a list of card guids by each card's country value. In keep mode only cards whose country
 * is in the collected set survive RemoveAll. In remove mode those cards are dropped instead.
 * Countries must be added before RunFilter is called.
 */
using System;
using System.Collections.Generic;

public class CardCountryFilter : ICardFilter
{
	public CardCountryFilter(CardCountryFilter.COUNTRY_FILTER_TYPE eFilterType)
	{
		this.m_eFilterType = eFilterType;
	}

	public void AddCountry(int nCountry)
	{
		// Duplicate countries are ignored.
		if (!this.m_kCountryList.Contains(nCountry))
		{
			this.m_kCountryList.Add(nCountry);
		}
	}

	public void RunFilter(ref List<int> kCardList)
	{
		kCardList.RemoveAll(new Predicate<int>(this.Remove));
	}

	private bool Remove(int nGuid)
	{
		// With no countries added, keep mode empties the list and remove mode leaves it unchanged.
		if (this.m_eFilterType == CardCountryFilter.COUNTRY_FILTER_TYPE.CFT_KEEP)
		{
			Card card = Singleton<SYSCardSystem>.Instance().FindOneCard(nGuid);
			return !this.m_kCountryList.Contains(card.Country());
		}
		if (this.m_eFilterType == CardCountryFilter.COUNTRY_FILTER_TYPE.CFT_REMOVE)
		{
			Card card2 = Singleton<SYSCardSystem>.Instance().FindOneCard(nGuid);
			if (!this.m_kCountryList.Contains(card2.Country()))
			{
				return false;
			}
			return true;
		}
		return false;
	}
	private CardCountryFilter.COUNTRY_FILTER_TYPE m_eFilterType;
	private List<int> m_kCountryList = new List<int>();
	public enum COUNTRY_FILTER_TYPE
	{
		CFT_KEEP,
		CFT_REMOVE
	}
}
