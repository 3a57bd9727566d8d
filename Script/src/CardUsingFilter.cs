using System;
using System.Collections.Generic;

/// <summary>
/// Narrows a list of card guids by usage state. A state cache is built once per RunFilter from the
/// card system, with the changeRole flag passed through. Each card's state is then tested against
/// the states collected by AddUsingState.
/// </summary>
public class CardUsingFilter : ICardFilter
{
	public CardUsingFilter(CardUsingFilter.USING_FILTER_TYPE eFilterType, bool changeRole = false)
	{
		this.m_eFilterType = eFilterType;
		this.m_bChangeRole = changeRole;
	}

	public void AddUsingState(ECardUsingState eUsingState)
	{
		// Duplicates are not checked. They change nothing, since only Contains reads this list.
		this.m_eUsingState.Add(eUsingState);
	}

	public void RunFilter(ref List<int> kCardList)
	{
		Dictionary<int, ECardUsingState> cache = Singleton<SYSCardSystem>.Instance().GenerateCardUsingStateCache(this.m_bChangeRole);
		kCardList.RemoveAll((int guid) => {
			// A guid missing from the cache counts as CUS_Free.
			ECardUsingState eCardUsingState = (!cache.ContainsKey(guid)) ? ECardUsingState.CUS_Free : cache[guid];
			if (this.m_eFilterType == CardUsingFilter.USING_FILTER_TYPE.UFT_KEEP)
			{
				return !this.m_eUsingState.Contains(eCardUsingState);
			}
			// Any other mode value removes nothing.
			return this.m_eFilterType == CardUsingFilter.USING_FILTER_TYPE.UTF_REMOVE && this.m_eUsingState.Contains(eCardUsingState);
		});
	}
	private CardUsingFilter.USING_FILTER_TYPE m_eFilterType;
	private bool m_bChangeRole;
	private List<ECardUsingState> m_eUsingState = new List<ECardUsingState>();
	public enum USING_FILTER_TYPE
	{
		UFT_KEEP = 1,
		UTF_REMOVE
	}
}
