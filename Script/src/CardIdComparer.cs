/// <summary>
/// Orders card guids by CSV id for a sorter. GetValue gives the id as a sort key, and Compare
/// decides whether a front and back card should swap according to the big-first or small-first mode
/// set at construction.
/// </summary>
public class CardIdComparer : ICardComparer
{
	public CardIdComparer(CardIdComparer.ID_SORT_TYPE eIST)
	{
		this.m_eIST = eIST;
		if (this.m_eIST == CardIdComparer.ID_SORT_TYPE.IST_SML_IN_FRONT)
		{
			this.SetType(ESortType.ST_ID, SORT_ORDER_TYPE.SML_IN_FRONT);
		}
		else
		{
			this.SetType(ESortType.ST_ID, SORT_ORDER_TYPE.BIG_IN_FRONT);
		}
	}

	/// <summary>
	/// A guid with no card yields 0, so missing cards share the lowest key.
	/// </summary>
	public long GetValue(int guid)
	{
		Card card = Singleton<SYSCardSystem>.Instance().FindOneCard(guid);
		if (card == null)
		{
			return 0L;
		}
		return card.GetCsvId();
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
	/// Returns false when the order cannot be decided, because a card is missing or the ids are
	/// equal. Otherwise it returns true and sets bCanSwap. Example in big-first mode: front id 3,
	/// back id 5 gives 5 &gt; 3, so bCanSwap is true.
	/// </summary>
	public bool Compare(int nFrontGuid, int nBackGuid, ref bool bCanSwap)
	{
		Card card = Singleton<SYSCardSystem>.Instance().FindOneCard(nFrontGuid);
		Card card2 = Singleton<SYSCardSystem>.Instance().FindOneCard(nBackGuid);
		if (card == null || card2 == null)
		{
			return false;
		}
		int csvId = card.GetCsvId();
		int csvId2 = card2.GetCsvId();
		if (csvId == csvId2)
		{
			return false;
		}
		if ((this.m_eIST == CardIdComparer.ID_SORT_TYPE.IST_BIG_IN_FRONT && csvId2 > csvId) || (this.m_eIST == CardIdComparer.ID_SORT_TYPE.IST_SML_IN_FRONT && csvId2 < csvId))
		{
			bCanSwap = true;
		}
		else
		{
			bCanSwap = false;
		}
		return true;
	}
	private CardIdComparer.ID_SORT_TYPE m_eIST;
	private SORT_ORDER_TYPE m_eOrder;
	private ESortType m_eSortType;

	public enum ID_SORT_TYPE
	{
		IST_BIG_IN_FRONT,
		IST_SML_IN_FRONT
	}
}
