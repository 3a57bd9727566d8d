using System;
using System.Collections.Generic;

/// <summary>
/// Keeps or drops diamond cards by their sub quality. KEEP also drops every card that is not of
/// diamond quality; ELIMINATE only drops diamond cards of the listed sub qualities.
/// </summary>
public class CardDiamondSubQualityFilter : ICardFilter
{
	public CardDiamondSubQualityFilter(CardDiamondSubQualityFilter.FILTER_TYPE eFilterType)
	{
		this.m_eFilterType = eFilterType;
	}

	public void AddDiamondSubQuality(int nSubQuality)
	{
		if (!this.m_kSubQualityList.Contains(nSubQuality))
		{
			this.m_kSubQualityList.Add(nSubQuality);
		}
	}

	public void RunFilter(ref List<int> kCardList)
	{
		kCardList.RemoveAll(new Predicate<int>(this.Remove));
	}

	/// <summary>
	/// RemoveAll predicate: true drops the card. An unknown filter type keeps every card.
	/// </summary>
	private bool Remove(int nGuid)
	{
		Card card = Singleton<SYSCardSystem>.Instance().FindOneCard(nGuid);
		bool bMatch = card.Quality() == (int)ECardQuality.CQ_Diamond && this.m_kSubQualityList.Contains(card.SubQuality());
		if (this.m_eFilterType == CardDiamondSubQualityFilter.FILTER_TYPE.FT_KEEP)
		{
			return !bMatch;
		}
		if (this.m_eFilterType == CardDiamondSubQualityFilter.FILTER_TYPE.FT_ELIMINATE)
		{
			return bMatch;
		}
		return false;
	}
	private CardDiamondSubQualityFilter.FILTER_TYPE m_eFilterType;
	private List<int> m_kSubQualityList = new List<int>();
	public enum FILTER_TYPE
	{
		FT_KEEP,
		FT_ELIMINATE
	}
}
