/// <summary>
/// Orders card guids by quality for a sorter. GetValue gives quality as the key, and Compare tells
/// the caller whether the front and back cards should be swapped under the big-first or small-first
/// mode picked at construction.
/// </summary>
public class CardQualityComparer : ICardComparer
{
	public CardQualityComparer(CardQualityComparer.QUALITY_SORT_TYPE eQST)
	{
		this.m_eQST = eQST;
		if (this.m_eQST == CardQualityComparer.QUALITY_SORT_TYPE.QST_SML_IN_FRONT)
		{
			this.SetType(ESortType.ST_Quality, SORT_ORDER_TYPE.SML_IN_FRONT);
		}
		else
		{
			this.SetType(ESortType.ST_Quality, SORT_ORDER_TYPE.BIG_IN_FRONT);
		}
	}

	public long GetValue(int guid)
	{
		Card card = Singleton<SYSCardSystem>.Instance().FindOneCard(guid);
		if (card == null)
		{
			// A guid without a card yields 0.
			return 0L;
		}
		return card.Quality();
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
	/// Returns false when the two qualities are equal, leaving the order undecided. Otherwise it
	/// returns true and sets bCanSwap. Example in big-first mode: front quality 2, back quality 4
	/// gives 4 &gt; 2, so bCanSwap is true.
	/// </summary>
	public bool Compare(int nFrontGuid, int nBackGuid, ref bool bCanSwap)
	{
		Card card = Singleton<SYSCardSystem>.Instance().FindOneCard(nFrontGuid);
		Card card2 = Singleton<SYSCardSystem>.Instance().FindOneCard(nBackGuid);
		int num = card.Quality();
		int num2 = card2.Quality();
		if (num == num2)
		{
			return false;
		}
		if ((this.m_eQST == CardQualityComparer.QUALITY_SORT_TYPE.QST_BIG_IN_FRONT && num2 > num) || (this.m_eQST == CardQualityComparer.QUALITY_SORT_TYPE.QST_SML_IN_FRONT && num2 < num))
		{
			bCanSwap = true;
		}
		else
		{
			bCanSwap = false;
		}
		return true;
	}
	private CardQualityComparer.QUALITY_SORT_TYPE m_eQST;
	private SORT_ORDER_TYPE m_eOrder;
	private ESortType m_eSortType;

	public enum QUALITY_SORT_TYPE
	{
		QST_BIG_IN_FRONT,
		QST_SML_IN_FRONT
	}
}
