/// <summary>
/// Orders cards by the numeric Country() value. GetValue feeds CardSorter's packed score, with 0
/// for a missing card, and Compare gives the pairwise verdict for the chosen direction.
/// </summary>
public class CardCountryComparer : ICardComparer
{
    public enum COUNTRY_SORT_TYPE
    {
        CST_BIG_IN_FRONT = 0,  //大值在前
        CST_SML_IN_FRONT = 1,  //小值在前
    }
    private COUNTRY_SORT_TYPE m_eCST;
    private ESortType m_eSortType;
    private SORT_ORDER_TYPE m_eOrder;

    public CardCountryComparer(COUNTRY_SORT_TYPE eCST)
    {
        m_eCST = eCST;
        if (m_eCST == COUNTRY_SORT_TYPE.CST_SML_IN_FRONT)
            SetType(ESortType.ST_Nation, SORT_ORDER_TYPE.SML_IN_FRONT);
        else
            SetType(ESortType.ST_Nation, SORT_ORDER_TYPE.BIG_IN_FRONT);
    }

    public long GetValue(int guid)
    {
        Card card = Singleton<SYSCardSystem>.Instance().FindOneCard(guid);
        if (card == null)
            return 0;

        // ST_Nation gets CardSorter's default 5-bit slot, so in the score, country values of 16 or
        // more become 15.
        return (card.Country());
    }

    public ESortType GetSortType()
    {
        return m_eSortType;
    }

    public SORT_ORDER_TYPE GetOrderType()
    {
        return m_eOrder;
    }

    public void SetType(ESortType sortType, SORT_ORDER_TYPE orderType)
    {
        this.m_eSortType = sortType;
        this.m_eOrder = orderType;
    }

    public bool Compare(int nFrontGuid, int nBackGuid, ref bool bCanSwap)
    {
        Card frontCard = Singleton<SYSCardSystem>.Instance().FindOneCard(nFrontGuid);
        Card backCard = Singleton<SYSCardSystem>.Instance().FindOneCard(nBackGuid);

        // A missing card or a shared country returns false, which leaves the decision to the next
        // comparer.
        if (frontCard == null || backCard == null)
            return false;

        int nFrontCountry = frontCard.Country();
        int nBackCountry = backCard.Country();
        if (nFrontCountry == nBackCountry)
            return false;

        // With CST_SML_IN_FRONT, front country 3 and back country 1 set bCanSwap so the smaller
        // value comes first; any other unequal pair reports no swap.
        if ((nFrontCountry > nBackCountry && m_eCST == COUNTRY_SORT_TYPE.CST_SML_IN_FRONT) ||
            (nFrontCountry < nBackCountry && m_eCST == COUNTRY_SORT_TYPE.CST_BIG_IN_FRONT))
        {
            bCanSwap = true;
        }
        else
        {
            bCanSwap = false;
        }

        return true;
    }
}
