using System;
using System.Collections.Generic;

/// <summary>
/// Narrows a list of card guids by membership in the current task card list from SysResProduce.
/// Keep mode keeps only cards in it, and remove mode drops them.
/// </summary>
public class CardResTaskFilter : ICardFilter
{
	public CardResTaskFilter(CardResTaskFilter.RESTASK_FILTER_TYPE eFilterType)
	{
		this.m_eFilterType = eFilterType;
	}

	public void RunFilter(ref List<int> kCardList)
	{
		kCardList.RemoveAll(new Predicate<int>(this.Remove));
	}

	/// <summary>
	/// The task card list is fetched again for every guid tested.
	/// </summary>
	private bool Remove(int nGuid)
	{
		if (this.m_eFilterType == CardResTaskFilter.RESTASK_FILTER_TYPE.SFT_KEEP)
		{
			List<int> curTaskCard = Singleton<SysResProduce>.Instance().GetCurTaskCard();
			return !curTaskCard.Contains(nGuid);
		}
		if (this.m_eFilterType == CardResTaskFilter.RESTASK_FILTER_TYPE.SFT_REMOVE)
		{
			List<int> curTaskCard2 = Singleton<SysResProduce>.Instance().GetCurTaskCard();
			if (curTaskCard2.Contains(nGuid))
			{
				return true;
			}
			return false;
		}
		return false;
	}
	private CardResTaskFilter.RESTASK_FILTER_TYPE m_eFilterType;
	public enum RESTASK_FILTER_TYPE
	{
		SFT_KEEP,
		SFT_REMOVE
	}
}
