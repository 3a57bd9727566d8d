/*
 * Narrows a list of card guids by each card's CSV id, looked up through the card system. In keep
 * mode, cards whose id is outside the collected set are dropped. In remove mode, cards whose id is
 * inside it are dropped. Ids must be added before RunFilter is called.
 */
using System;
using System.Collections.Generic;

public class CardCSVIDFilter : ICardFilter
{
	public CardCSVIDFilter(CardCSVIDFilter.CSV_ID_FILTER_TYPE eFilterType)
	{
		this.m_eFilterType = eFilterType;
	}

	public void AddCSVID(int nCSVID)
	{
		// Repeated ids are skipped, so each id appears once.
		if (!this.m_kCSVIDList.Contains(nCSVID))
		{
			this.m_kCSVIDList.Add(nCSVID);
		}
	}

	public void RunFilter(ref List<int> kCardList)
	{
		kCardList.RemoveAll(new Predicate<int>(this.Remove));
	}

	private bool Remove(int nGuid)
	{
		// An empty id set in keep mode removes every card, and in remove mode removes none.
		if (this.m_eFilterType == CardCSVIDFilter.CSV_ID_FILTER_TYPE.TIFT_KEEP)
		{
			Card card = Singleton<SYSCardSystem>.Instance().FindOneCard(nGuid);
			return !this.m_kCSVIDList.Contains(card.GetCsvId());
		}
		if (this.m_eFilterType == CardCSVIDFilter.CSV_ID_FILTER_TYPE.TIFT_REMOVE)
		{
			Card card2 = Singleton<SYSCardSystem>.Instance().FindOneCard(nGuid);
			if (!this.m_kCSVIDList.Contains(card2.GetCsvId()))
			{
				return false;
			}
			return true;
		}
		return false;
	}
	private CardCSVIDFilter.CSV_ID_FILTER_TYPE m_eFilterType;
	private List<int> m_kCSVIDList = new List<int>();
	public enum CSV_ID_FILTER_TYPE
	{
		TIFT_KEEP,
		TIFT_REMOVE
	}
}
