using System;
using System.Collections.Generic;

/// <summary>
/// Narrows a list of card guids by lock state. Keep mode leaves only locked cards, and remove mode
/// leaves only unlocked ones.
/// </summary>
public class CardLockedFilter : ICardFilter
{
	public CardLockedFilter(CardLockedFilter.LOCK_FILTER_TYPE filterType)
	{
		this.m_eFilterType = filterType;
	}

	public void RunFilter(ref List<int> kCardList)
	{
		kCardList.RemoveAll(new Predicate<int>(this.Remove));
	}

	/// <summary>
	/// Returns true to remove. Each guid is looked up in the card system for its lock flag.
	/// </summary>
	private bool Remove(int nGuid)
	{
		if (this.m_eFilterType == CardLockedFilter.LOCK_FILTER_TYPE.CFT_KEEP)
		{
			Card card = Singleton<SYSCardSystem>.Instance().FindOneCard(nGuid);
			return !card.GetLock();
		}
		if (this.m_eFilterType == CardLockedFilter.LOCK_FILTER_TYPE.CFT_REMOVE)
		{
			Card card2 = Singleton<SYSCardSystem>.Instance().FindOneCard(nGuid);
			return card2.GetLock();
		}
		return false;
	}
	private CardLockedFilter.LOCK_FILTER_TYPE m_eFilterType;
	public enum LOCK_FILTER_TYPE
	{
		CFT_KEEP,
		CFT_REMOVE
	}
}
