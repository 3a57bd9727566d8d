/*
 * Orders cards by their using state, read from a GUID-to-state map that SYSCardSystem builds once
 * when the comparer is constructed. Later state changes are therefore not seen until a new
 * comparer is made, and GUIDs absent from the map count as CUS_Free.
 */
using System.Collections.Generic;


public class CardUsingStateComparer : ICardComparer
{
    public enum USING_SORT_TYPE
    {
        UST_BIG_IN_FRONT = 0,  //大值在前
        UST_SML_IN_FRONT = 1,  //小值在前
    }
    private USING_SORT_TYPE m_eUST;
    private ESortType m_eSortType;
    private SORT_ORDER_TYPE m_eOrder;

    private Dictionary<int, ECardUsingState> m_kUsingState;

    public CardUsingStateComparer(USING_SORT_TYPE eUST)
    {
        m_eOrder = SORT_ORDER_TYPE.SML_IN_FRONT;
        m_kUsingState = new Dictionary<int, ECardUsingState>();

        m_eUST = eUST;
        if (m_eUST == USING_SORT_TYPE.UST_SML_IN_FRONT)
            SetType(ESortType.ST_UsingState, SORT_ORDER_TYPE.SML_IN_FRONT);
        else
            SetType(ESortType.ST_UsingState, SORT_ORDER_TYPE.BIG_IN_FRONT);

        // This cache replaces the empty dictionary created above and serves every GetValue and
        // Compare call.
        m_kUsingState = Singleton<SYSCardSystem>.Instance().GenerateCardUsingStateCache(false);
    }

    public long GetValue(int guid)
    {
        // The enum's numeric value becomes the score; ST_UsingState gets a 7-bit slot in
        // CardSorter, so values above 63 are clamped to 63.
        return (int)GetUsingState(guid);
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

    private ECardUsingState GetUsingState(int nGuid)
    {
        if (m_kUsingState.ContainsKey(nGuid))
            return m_kUsingState[nGuid];

        return ECardUsingState.CUS_Free;
    }

    public bool Compare(int nFrontGuid, int nBackGuid, ref bool bCanSwap)
    {
        ECardUsingState eFrontState = GetUsingState(nFrontGuid);
        ECardUsingState eBackState = GetUsingState(nBackGuid);

        if (eFrontState == eBackState)
            return false;

        // States compare by their enum values: with UST_SML_IN_FRONT, a front state above the back
        // state sets bCanSwap.
        if ((eFrontState > eBackState && m_eUST == USING_SORT_TYPE.UST_SML_IN_FRONT) ||
            (eFrontState < eBackState && m_eUST == USING_SORT_TYPE.UST_BIG_IN_FRONT))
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
