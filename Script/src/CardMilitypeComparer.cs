/// <summary>
/// Orders cards by the numeric value of their Militype() enum. GetValue supplies it for
/// CardSorter's packed score, with 0 for a missing card, and Compare reports whether a front/back
/// pair is out of order.
/// </summary>
public class CardMilitypeComparer : ICardComparer
{
    public enum MILITYPE_SORT_TYPE
    {
        MST_BIG_IN_FRONT = 0,  //大值在前
        MST_SML_IN_FRONT = 1,  //小值在前
    }
    private MILITYPE_SORT_TYPE m_eMST;
    private ESortType m_eSortType;
    private SORT_ORDER_TYPE m_eOrder;

    public CardMilitypeComparer(MILITYPE_SORT_TYPE eMST)
    {
        m_eMST = eMST;
        if (m_eMST == MILITYPE_SORT_TYPE.MST_SML_IN_FRONT)
            SetType(ESortType.ST_Militype, SORT_ORDER_TYPE.SML_IN_FRONT);
        else
            SetType(ESortType.ST_Militype, SORT_ORDER_TYPE.BIG_IN_FRONT);
    }

    public long GetValue(int guid)
    {
        Card card = Singleton<SYSCardSystem>.Instance().FindOneCard(guid);
        if (card == null)
            return 0;

        // ST_Militype uses CardSorter's default 5-bit slot, so values above 15 are clamped to 15
        // in the score.
        return (int)(card.Militype());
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

        // A missing card or equal types return false so that a later comparer can decide.
        if (frontCard == null || backCard == null)
            return false;

        int nFrontMilitype = (int)frontCard.Militype();
        int nBackMilitype = (int)backCard.Militype();
        if (nFrontMilitype == nBackMilitype)
            return false;

        // With MST_BIG_IN_FRONT, front type 1 and back type 4 set bCanSwap to move the larger
        // value forward; MST_SML_IN_FRONT swaps the reverse case.
        if ((nFrontMilitype > nBackMilitype && m_eMST == MILITYPE_SORT_TYPE.MST_SML_IN_FRONT) ||
            (nFrontMilitype < nBackMilitype && m_eMST == MILITYPE_SORT_TYPE.MST_BIG_IN_FRONT))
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
