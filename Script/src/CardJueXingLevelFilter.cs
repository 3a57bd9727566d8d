using System;
using System.Collections.Generic;

/// <summary>
/// Narrows a list of card guids by JueXing state and level, against a single threshold set through
/// SetJueXingLevel. The threshold starts at 0 if it is never set.
/// </summary>
public class CardJueXingLevelFilter : ICardFilter
{
	public CardJueXingLevelFilter(CardJueXingLevelFilter.JUEXING_LEVEL_FILTER_TYPE eFilterType)
	{
		this.m_eFilterType = eFilterType;
	}

	public void SetJueXingLevel(int nLevel)
	{
		this.m_nJueXingLevel = nLevel;
	}

	public void RunFilter(ref List<int> kCardList)
	{
		kCardList.RemoveAll(new Predicate<int>(this.Remove));
	}

	private bool Remove(int nGuid)
	{
		// Keep removes inactive cards and any card at or below the threshold, so only active cards
		// strictly above it remain. Example: threshold 3 drops level 3 and keeps level 4.
		if (this.m_eFilterType == CardJueXingLevelFilter.JUEXING_LEVEL_FILTER_TYPE.SFT_KEEP)
		{
			Card card = Singleton<SYSCardSystem>.Instance().FindOneCard(nGuid);
			return !card.GetJueXingActive() || card.GetJueXingLevel() <= this.m_nJueXingLevel;
		}
		if (this.m_eFilterType == CardJueXingLevelFilter.JUEXING_LEVEL_FILTER_TYPE.SFT_REMOVE)
		{
			Card card2 = Singleton<SYSCardSystem>.Instance().FindOneCard(nGuid);
			// Remove drops active cards at or above the threshold. With threshold 3, a level 3
			// card goes.
			return card2.GetJueXingActive() && card2.GetJueXingLevel() >= this.m_nJueXingLevel;
		}
		return false;
	}
	private float m_nJueXingLevel;
	private CardJueXingLevelFilter.JUEXING_LEVEL_FILTER_TYPE m_eFilterType;
	public enum JUEXING_LEVEL_FILTER_TYPE
	{
		SFT_KEEP,
		SFT_REMOVE
	}
}
