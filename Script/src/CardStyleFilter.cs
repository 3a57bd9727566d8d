using System;
using System.Collections.Generic;

/// <summary>
/// Narrows a list of card guids by each card's Style value, using a set of styles gathered through
/// AddStyle. Keep mode drops cards outside the set, and remove mode drops cards inside it. Styles
/// must be added before RunFilter is called.
/// </summary>
public class CardStyleFilter : ICardFilter
{
	public CardStyleFilter(CardStyleFilter.STYLE_FILTER_TYPE eFilterType)
	{
		this.m_eFilterType = eFilterType;
	}

	public void AddStyle(int nStyle)
	{
		// Repeated styles are stored only once.
		if (!this.m_kStyleList.Contains(nStyle))
		{
			this.m_kStyleList.Add(nStyle);
		}
	}

	public void RunFilter(ref List<int> kCardList)
	{
		kCardList.RemoveAll(new Predicate<int>(this.Remove));
	}

	private bool Remove(int nGuid)
	{
		// With no styles, keep mode removes every card and remove mode removes none.
		if (this.m_eFilterType == CardStyleFilter.STYLE_FILTER_TYPE.SFT_KEEP)
		{
			Card card = Singleton<SYSCardSystem>.Instance().FindOneCard(nGuid);
			return !this.m_kStyleList.Contains(card.Style());
		}
		if (this.m_eFilterType == CardStyleFilter.STYLE_FILTER_TYPE.SFT_REMOVE)
		{
			Card card2 = Singleton<SYSCardSystem>.Instance().FindOneCard(nGuid);
			if (!this.m_kStyleList.Contains(card2.Style()))
			{
				return false;
			}
			return true;
		}
		return false;
	}
	private CardStyleFilter.STYLE_FILTER_TYPE m_eFilterType;
	private List<int> m_kStyleList = new List<int>();
	public enum STYLE_FILTER_TYPE
	{
		SFT_KEEP,
		SFT_REMOVE
	}
}
