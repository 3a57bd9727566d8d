/// <summary>
/// Orders cards by advanced level. GetValue gives the level for CardSorter's packed score, or 0 for
/// a missing card, and Compare reports whether a front/back pair is out of order for the chosen
/// direction.
/// </summary>
public class CardAdvLevelComparer : ICardComparer
{
    public enum LEVEL_SORT_TYPE
    {
        LST_BIG_IN_FRONT = 0,  //大值在前
        LST_SML_IN_FRONT = 1,  //小值在前
    }
    private LEVEL_SORT_TYPE m_eLST;
    private ESortType m_eSortType;
    private SORT_ORDER_TYPE m_eOrder;

    public CardAdvLevelComparer(LEVEL_SORT_TYPE eLST)
    {
        m_eLST = eLST;
        if (eLST == LEVEL_SORT_TYPE.LST_SML_IN_FRONT)
            SetType(ESortType.ST_AdvLevel, SORT_ORDER_TYPE.SML_IN_FRONT);
        else
            SetType(ESortType.ST_AdvLevel, SORT_ORDER_TYPE.BIG_IN_FRONT);
    }

    public long GetValue(int guid)
    {
        Card card = Singleton<SYSCardSystem>.Instance().FindOneCard(guid);
        if (card == null)
            return 0;

        return card.GetAdvancedLevel();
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

        // Returning false when a card is missing or the levels tie lets the next comparer in the
        // chain decide.
        if (frontCard == null || backCard == null)
            return false;

        int nFrontLevel = frontCard.GetAdvancedLevel();
        int nBackLevel = backCard.GetAdvancedLevel();
        if (nFrontLevel == nBackLevel)
            return false;

        // With LST_BIG_IN_FRONT, front level 2 and back level 5 set bCanSwap so the higher level
        // moves forward; LST_SML_IN_FRONT swaps in the opposite case.
        if ((m_eLST == LEVEL_SORT_TYPE.LST_BIG_IN_FRONT && nBackLevel > nFrontLevel) ||
            (m_eLST == LEVEL_SORT_TYPE.LST_SML_IN_FRONT && nBackLevel < nFrontLevel)
            )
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
