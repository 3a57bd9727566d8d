/// <summary>
/// Orders card guids by card level for a sorter. GetValue supplies the level as a key, and Compare
/// reports whether the front and back cards should trade places under the big-first or small-first
/// mode chosen at construction.
/// </summary>
public class CardLevelComparer : ICardComparer
{
	public CardLevelComparer(CardLevelComparer.LEVEL_SORT_TYPE eLST)
	{
		this.m_eLST = eLST;
		if (this.m_eLST == CardLevelComparer.LEVEL_SORT_TYPE.LST_SML_IN_FRONT)
		{
			this.SetType(ESortType.ST_Level, SORT_ORDER_TYPE.SML_IN_FRONT);
		}
		else
		{
			this.SetType(ESortType.ST_Level, SORT_ORDER_TYPE.BIG_IN_FRONT);
		}
	}

	/// <summary>
	/// Missing cards give 0, so they sort as the lowest level.
	/// </summary>
	public long GetValue(int guid)
	{
		Card card = Singleton<SYSCardSystem>.Instance().FindOneCard(guid);
		if (card == null)
		{
			return 0L;
		}
		return card.GetLevel();
	}

	public ESortType GetSortType()
	{
		return this.m_eSortType;
	}

	public SORT_ORDER_TYPE GetOrderType()
	{
		return this.m_eOrder;
	}

	public void SetType(ESortType sortType, SORT_ORDER_TYPE orderType)
	{
		this.m_eSortType = sortType;
		this.m_eOrder = orderType;
	}

	/// <summary>
	/// The result is false when either card is missing or the levels tie, meaning this comparer
	/// does not decide the order. Otherwise it is true, with bCanSwap set. Example in small-first
	/// mode: front level 10, back level 7 gives 7 &lt; 10, so a swap is requested.
	/// </summary>
	public bool Compare(int nFrontGuid, int nBackGuid, ref bool bCanSwap)
	{
		Card card = Singleton<SYSCardSystem>.Instance().FindOneCard(nFrontGuid);
		Card card2 = Singleton<SYSCardSystem>.Instance().FindOneCard(nBackGuid);
		if (card == null || card2 == null)
		{
			return false;
		}
		int level = card.GetLevel();
		int level2 = card2.GetLevel();
		if (level == level2)
		{
			return false;
		}
		if ((this.m_eLST == CardLevelComparer.LEVEL_SORT_TYPE.LST_BIG_IN_FRONT && level2 > level) || (this.m_eLST == CardLevelComparer.LEVEL_SORT_TYPE.LST_SML_IN_FRONT && level2 < level))
		{
			bCanSwap = true;
		}
		else
		{
			bCanSwap = false;
		}
		return true;
	}
	private CardLevelComparer.LEVEL_SORT_TYPE m_eLST;
	private SORT_ORDER_TYPE m_eOrder;
	private ESortType m_eSortType;

	public enum LEVEL_SORT_TYPE
	{
		LST_BIG_IN_FRONT,
		LST_SML_IN_FRONT
	}
}
