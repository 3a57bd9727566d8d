/*
 * Sorts card GUIDs by an ordered list of ICardComparer objects. Sort packs every comparer's value
 * into one 64-bit score in which each sort type owns a bit slot. The first comparer in the list
 * takes the highest bits, so earlier comparers outrank later ones and later ones only break ties.
 * Cards are then grouped by score and emitted from the highest score down, and AddDecomposeSorter
 * preloads common, quality and CA_Zhanli ability comparers in that priority.
 */
using System;
using System.Collections.Generic;

public class CardSorter
{
    public static int m_SortTimes;      //记录发生比较时排序的次数
    List<ICardComparer> m_kCardCompareList = new List<ICardComparer>();
    /// <summary>
    /// Bit range [first, second] reserved for each sort type; rebuilt on every Sort call.
    /// </summary>
    Dictionary<ESortType, KeyValuePair<int, int>> mSortValue = new Dictionary<ESortType, KeyValuePair<int, int>>();
    /// <summary>
    /// Next free bit; each claimed range moves it to one past the range's top bit.
    /// </summary>
    int mBaseFirst = 0;

    public CardSorter()
    {
    }

    public void AddSortValue(ESortType type)
    {
        int first, second;
        GetRange(type, out first, out second);
        if (!mSortValue.ContainsKey(type))
        {
            mSortValue.Add(type, new KeyValuePair<int, int>(first, second));
        }
    }

    /// <summary>
    /// Ranges sit back to back from mBaseFirst: a first ability type claims bits 0–20 (21 bits) and
    /// the next range starts at bit 21. Level gets 9 bits, using state 7 bits and every other type
    /// 5 bits.
    /// </summary>
    private void GetRange(ESortType type, out int first, out int second)
    {
        first = mBaseFirst;
        switch (type)
        {
            case ESortType.ST_AbiWuli:
            case ESortType.ST_AbiZhili:
            case ESortType.ST_AbiBingli:
            case ESortType.ST_AbiZhanli:
            case ESortType.ST_AbiMorale:
            case ESortType.ST_ID:
                second = first + 20;
                break;
            case ESortType.ST_Level:
                second = first + 8;
                break;
            case ESortType.ST_UsingState:
                second = first + 6;
                break;
            default:
                second = first + 4;
                break;
        }
        mBaseFirst = second + 1;
    }

    public void ClearSortValue()
    {
        mSortValue.Clear();
        mBaseFirst = 0;
    }

    public void AddComparer(ICardComparer kComparer)
    {
        m_kCardCompareList.Add(kComparer);
    }

    public void AddComparerFront(ICardComparer kComparer)
    {
        m_kCardCompareList.Insert(0,kComparer);
    }

    public void RemoveFrontComparer()
    {
        m_kCardCompareList.RemoveAt(0);
    }

    public void AddDecomposeSorter()
    {
        //先npc后非npc
        CardCommonComparer kCommonComparer = new CardCommonComparer(CardCommonComparer.TYPE_SORT_TYPE.TST_SML_IN_FRONT);
        //高品质在前
        CardQualityComparer kQualityComparer = new CardQualityComparer(CardQualityComparer.QUALITY_SORT_TYPE.QST_SML_IN_FRONT);
        //战力高在前
        CardAbilityComparer kZhanliComparer = new CardAbilityComparer(ECardAbility.CA_Zhanli, CardAbilityComparer.ABILITY_SORT_TYPE.ZST_SML_IN_FRONT);

        AddComparer(kCommonComparer);
        AddComparer(kQualityComparer);
        AddComparer(kZhanliComparer);
    }

    public void Sort(ref List<int> kGuidList)
    {
        Dictionary<long, List<int>> score2CardGuidMap = new Dictionary<long, List<int>>();
        List<long> scoreList = new List<long>();

        long score = 0;
        long value = 0;

        //每次赋值前清一下，防止添加一个新的排序比较器后，没变现有比较器优先级
        mSortValue.Clear();
        mBaseFirst = 0;
        // Walking the list backwards gives the last comparer the lowest bits, so list order
        // becomes priority order.
        for (int i = m_kCardCompareList.Count - 1; i >= 0; --i)
        {
            AddSortValue(m_kCardCompareList[i].GetSortType());
        }
        for (int n = 0; n < kGuidList.Count; ++n)
        {
            score = 0;
            foreach (ICardComparer comparer in m_kCardCompareList)
            {
                value = comparer.GetValue(kGuidList[n]);
                KeyValuePair<int, int> range;
                if(mSortValue.TryGetValue(comparer.GetSortType(), out range))
                {
                    int first = range.Key;
                    int second = range.Value;
                    // max is 2^(second-first), one bit short of the slot width, so a clamped value
                    // (at most max-1) and its mirror max-value (1 to max) always fit. For
                    // ST_Level, max is 256: a value of 300 becomes 255, and with SML_IN_FRONT a
                    // value of 10 becomes 246.
                    long max = (long)1<<(second - first);
                    if(value >= max)
                    {
                        value = max - 1;
                    }
                    if (comparer.GetOrderType() == SORT_ORDER_TYPE.SML_IN_FRONT)
                    {
                        value = max - value;
                    }
                    score += value << (first & 0x3f);
                }
            }
            // Cards with the same score share one list in input order, so ties keep their original
            // order and each score appears only once in scoreList.
            if (score2CardGuidMap.ContainsKey(score))
            {
                score2CardGuidMap[score].Add(kGuidList[n]);
                continue;
            }
            List<int> guidList = new List<int>();
            guidList.Add(kGuidList[n]);
            score2CardGuidMap.Add(score, guidList);
            scoreList.Add(score);
        }
        kGuidList.Clear();
        Utility.QuickSort(scoreList, 0, scoreList.Count - 1);
        // Reversing the sorted scores puts the highest score first, which matches the
        // BIG_IN_FRONT/SML_IN_FRONT mapping above.
        scoreList.Reverse();
        foreach (long scoreValue in scoreList)
        {
            kGuidList.AddRange(score2CardGuidMap[scoreValue]);
        }
    }

    bool CompareCard(int nFrontGuid, int nBackGuid)
    {
        bool bCanSwap = false;

        foreach (ICardComparer comp in m_kCardCompareList)
        {
            if (comp.Compare(nFrontGuid, nBackGuid, ref bCanSwap))
                break;

            continue;
        }

        return bCanSwap;
    }
}
