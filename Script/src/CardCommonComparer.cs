/// <summary>
/// Orders cards by their Common() value and treats NPC cards apart from the numeric order. In the
/// packed score, GetValue only separates NPC (0) from every other card (1), while Compare also
/// orders the non-NPC values among themselves.
/// </summary>
public class CardCommonComparer : ICardComparer
{
    public enum TYPE_SORT_TYPE
    {
        TST_BIG_IN_FRONT = 0,  //大值在前
        TST_SML_IN_FRONT = 1,  //小值在前
    };
    private TYPE_SORT_TYPE m_eTST;
    private SORT_ORDER_TYPE m_eOrder;
    private ESortType m_eSortType;

    public CardCommonComparer(TYPE_SORT_TYPE eTypeSortType)
    {
        m_eTST = eTypeSortType;
        if (m_eTST == TYPE_SORT_TYPE.TST_SML_IN_FRONT)
            SetType(ESortType.ST_Common, SORT_ORDER_TYPE.SML_IN_FRONT);
        else
            SetType(ESortType.ST_Common, SORT_ORDER_TYPE.BIG_IN_FRONT);
    }

    public long GetValue(int guid)
    {
        Card card = Singleton<SYSCardSystem>.Instance().FindOneCard(guid);
        if (card == null)
            return 0;

        // With TST_SML_IN_FRONT the sorter stores max minus value, so in the default 5-bit slot an
        // NPC scores 16 and any other card scores 15, which puts NPCs first.
        if (card.Common() == (int)card_common.card_common_npc)
            return 0;

        return 1;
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

    /// <summary>
    /// True when the front value counts as lower: an NPC front is lowest, an NPC back is never
    /// lower, and otherwise the smaller number is lower. Equal values give false.
    /// </summary>
    private bool Compare(int nFrontCommon, int nBackCommon)
    {
        if (nFrontCommon == nBackCommon)
            return false;

        if (nFrontCommon == (int) card_common.card_common_npc)
            return true;

        if (nBackCommon == (int) card_common.card_common_npc)
            return false;

        return nFrontCommon < nBackCommon;
    }

    public bool Compare(int nFrontGuid, int nBackGuid, ref bool bCanSwap)
    {
        Card frontCard = Singleton<SYSCardSystem>.Instance().FindOneCard(nFrontGuid);
        Card backCard = Singleton<SYSCardSystem>.Instance().FindOneCard(nBackGuid);

        if (frontCard == null || backCard == null)
            return false;

        int nFrontCommon = frontCard.Common();
        int nBackCommon = backCard.Common();
        if (nFrontCommon == nBackCommon)
            return false;

        // TST_BIG_IN_FRONT swaps when the front counts as lower, which moves NPCs back;
        // TST_SML_IN_FRONT swaps in every other unequal case, which moves NPCs to the front.
        if ((m_eTST == TYPE_SORT_TYPE.TST_BIG_IN_FRONT && Compare(nFrontCommon, nBackCommon)) ||
            (m_eTST == TYPE_SORT_TYPE.TST_SML_IN_FRONT && !Compare(nFrontCommon, nBackCommon)))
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
