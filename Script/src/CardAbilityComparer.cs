/// <summary>
/// Orders cards by their final ability value with bonuses included, not by the raw attribute stored
/// on the card. GetValue feeds the packed score in CardSorter.Sort. Compare answers whether a
/// front/back pair should swap, and it reads and fills the shared CardListGenerator ability cache
/// so that a card compared again skips the lookup. Morale is the special case in both methods:
/// instead of a GetCardAbility result, it is the card's battle morale bonus scaled by the
/// commander's coop bonus percent.
/// </summary>
public class CardAbilityComparer : ICardComparer
{
    public enum ABILITY_SORT_TYPE
    {
        ZST_BIG_IN_FRONT = 0,   //大值在前
        ZST_SML_IN_FRONT = 1,   //小值在前
    };

    private ECardAbility m_eAbility;
    private ABILITY_SORT_TYPE m_eAST;
    /// <summary>
    /// Commander passed to CoopBonusPercent and GetCardAbility; stays 0 when the constructor is
    /// given 0.
    /// </summary>
    private int m_nCommonderId;
    private SORT_ORDER_TYPE m_eOrder;
    private ESortType m_eSortType;

    public CardAbilityComparer(ECardAbility eAbility, ABILITY_SORT_TYPE eAST, int nId = 0)
    {
        m_eAbility = eAbility;
        m_eAST = eAST;
        if (nId != 0)
            m_nCommonderId = nId;

        // The sort type comes from the ability's enum value: ability 1 maps to sort type 4 and
        // ability 2 to sort type 5, so ability sort types must keep the same order as the
        // abilities.
        if (m_eAST == ABILITY_SORT_TYPE.ZST_SML_IN_FRONT)
            SetType((ESortType)(4 + (int)eAbility - 1), SORT_ORDER_TYPE.SML_IN_FRONT);
        else
            SetType((ESortType)(4 + (int)eAbility - 1), SORT_ORDER_TYPE.BIG_IN_FRONT);
    }

    public long GetValue(int guid)
    {
        if (m_eSortType == ESortType.ST_AbiMorale)
        {
            //士气加成取的是外部加成
            Card card = Singleton<SYSCardSystem>.Instance().FindOneCard(guid);
            if (card == null)
                return 0;

            // Morale is multiplied by 100 and returned as a long so that fractional bonuses
            // survive; a bonus of 0.5 with a coop percent of 0.5 gives 0.5 × 1.5 × 100 = 75. A
            // missing card scores 0.
            return (long)(card.BattleMoraleBonus() * (1 + Singleton<SYSCardSystem>.Instance().CoopBonusPercent(m_nCommonderId, guid)) * 100);
        }
        else
        {
            int nAbilityValue = 0;
            Singleton<SYSCardSystem>.Instance().GetCardAbility(guid, null, m_eAbility, out nAbilityValue, null, m_nCommonderId);

            return nAbilityValue;
        }
    }
    /// <summary>
    /// 获取这个数据的比较方式
    /// </summary>
    /// <returns></returns>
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
        double nFrontAbilityValue = 0;
        double nBackAbilityValue = 0;

        //这里取的不是卡牌身上的属性值，而是最终的能力值（带加成）
        if (!CardListGenerator.GetAbilityCache(nFrontGuid, ref nFrontAbilityValue))
        {
            if (m_eAbility == ECardAbility.CA_Morale)
            {
                Card card = Singleton<SYSCardSystem>.Instance().FindOneCard(nFrontGuid);
                if (card != null)
                {
                    // The bonus is scaled by the coop percent, as in GetValue.
                    nFrontAbilityValue = card.BattleMoraleBonus() * (1 + Singleton<SYSCardSystem>.Instance().CoopBonusPercent(m_nCommonderId, nFrontGuid));
                    // The cache holds morale without the ×100 used in GetValue; both sides come
                    // from the same formula, so the comparison is unaffected.
                    CardListGenerator.AddAbilityCache(nFrontGuid, nFrontAbilityValue);
                }
            }
            else
            {
                int value = 0;
                Singleton<SYSCardSystem>.Instance().GetCardAbility(nFrontGuid, null, m_eAbility, out value, null, m_nCommonderId);
                nFrontAbilityValue = value;
            }
        }

        if (!CardListGenerator.GetAbilityCache(nBackGuid, ref nBackAbilityValue))
        {
            if (m_eAbility == ECardAbility.CA_Morale)
            {
                Card card = Singleton<SYSCardSystem>.Instance().FindOneCard(nBackGuid);
                if (card != null)
                {
                    nBackAbilityValue = card.BattleMoraleBonus() * (1 + Singleton<SYSCardSystem>.Instance().CoopBonusPercent(m_nCommonderId, nBackGuid));
                    CardListGenerator.AddAbilityCache(nBackGuid, nBackAbilityValue);
                }
            }
            else
            {
                int value = 0;
                Singleton<SYSCardSystem>.Instance().GetCardAbility(nBackGuid, null, m_eAbility, out value, null, m_nCommonderId);
                nBackAbilityValue = value;

                CardListGenerator.AddAbilityCache(nBackGuid, nBackAbilityValue);
            }
        }

        // This returns true even on a tie, so it always ends the comparer chain, and a tie simply
        // reports no swap. With ZST_BIG_IN_FRONT, a front value of 30 and a back value of 50 sets
        // bCanSwap to true.
        if ((nFrontAbilityValue > nBackAbilityValue && m_eAST == ABILITY_SORT_TYPE.ZST_SML_IN_FRONT) ||
            (nFrontAbilityValue < nBackAbilityValue && m_eAST == ABILITY_SORT_TYPE.ZST_BIG_IN_FRONT))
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
