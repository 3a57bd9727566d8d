using System;
using System.Collections.Generic;

/// <summary>
/// Narrows a list of card guids by each card's troop id, looked up through the card system. In keep
/// mode only cards whose troop id is in the collected set survive. In remove mode those cards are
/// dropped. Ids must be added before RunFilter runs.
/// </summary>
public class CardTroopIDFilter : ICardFilter
{
	public CardTroopIDFilter(CardTroopIDFilter.TROOP_ID_FILTER_TYPE eFilterType)
	{
		this.m_eFilterType = eFilterType;
	}

	public void AddTroopID(int nTroopID)
	{
		// Ids already present are skipped.
		if (!this.m_kTroopIDList.Contains(nTroopID))
		{
			this.m_kTroopIDList.Add(nTroopID);
		}
	}

	public void RunFilter(ref List<int> kCardList)
	{
		kCardList.RemoveAll(new Predicate<int>(this.Remove));
	}

	private bool Remove(int nGuid)
	{
		// An empty set in keep mode removes every card, and in remove mode removes none.
		if (this.m_eFilterType == CardTroopIDFilter.TROOP_ID_FILTER_TYPE.TIFT_KEEP)
		{
			Card card = Singleton<SYSCardSystem>.Instance().FindOneCard(nGuid);
			return !this.m_kTroopIDList.Contains(card.TroopID());
		}
		if (this.m_eFilterType == CardTroopIDFilter.TROOP_ID_FILTER_TYPE.TIFT_REMOVE)
		{
			Card card2 = Singleton<SYSCardSystem>.Instance().FindOneCard(nGuid);
			if (!this.m_kTroopIDList.Contains(card2.TroopID()))
			{
				return false;
			}
			return true;
		}
		return false;
	}
	private CardTroopIDFilter.TROOP_ID_FILTER_TYPE m_eFilterType;
	private List<int> m_kTroopIDList = new List<int>();
	public enum TROOP_ID_FILTER_TYPE
	{
		TIFT_KEEP,
		TIFT_REMOVE
	}
}
