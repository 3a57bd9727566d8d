using System;
using System.Collections.Generic;

/// <summary>
/// Narrows a list of card guids by whether JueXing is active on each card. Keep mode removes
/// inactive cards, and remove mode removes active ones.
/// </summary>
public class CardJuexingFilter : ICardFilter
{
	public CardJuexingFilter(CardJuexingFilter.JUEXING_FILTER_TYPE eFilterType)
	{
		this.m_eFilterType = eFilterType;
	}

	public void RunFilter(ref List<int> kCardList)
	{
		kCardList.RemoveAll(new Predicate<int>(this.Remove));
	}

	/// <summary>
	/// Any mode value other than the two listed removes nothing.
	/// </summary>
	private bool Remove(int nGuid)
	{
		if (this.m_eFilterType == CardJuexingFilter.JUEXING_FILTER_TYPE.SFT_KEEP)
		{
			Card card = Singleton<SYSCardSystem>.Instance().FindOneCard(nGuid);
			return !card.GetJueXingActive();
		}
		if (this.m_eFilterType == CardJuexingFilter.JUEXING_FILTER_TYPE.SFT_REMOVE)
		{
			Card card2 = Singleton<SYSCardSystem>.Instance().FindOneCard(nGuid);
			if (!card2.GetJueXingActive())
			{
				return false;
			}
			return true;
		}
		return false;
	}
	private CardJuexingFilter.JUEXING_FILTER_TYPE m_eFilterType;
	public enum JUEXING_FILTER_TYPE
	{
		SFT_KEEP,
		SFT_REMOVE
	}
}
