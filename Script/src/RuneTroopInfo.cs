/*
 * Turns a troop plan's list of rune guids into the runes it wears, keyed by slot, and derives its
 * set effects and summed attributes from them. GetSuits and GetSuitAttrs both start from
 * GetRuneInfoPosDic, so only runes the rune system still returns are counted, and only one rune
 * per slot.
 */
using System.Collections.Generic;

/// <summary>
/// The runes one troop plan wears. Two runes of a set give its two-piece effect and four give the
/// four-piece one; the suit attributes add up the main and second attributes of all of them.
/// </summary>
public class RuneTroopInfo
{
    public int TroopIndex;
    public List<int> RuneList = new List<int>();

    public RuneTroopInfo(int nTroopIndex, List<int> kRuneList)
    {
        TroopIndex = nTroopIndex;
        if (kRuneList != null)
            RuneList = new List<int>(kRuneList);
    }

    public Dictionary<int, RuneInfo> GetRuneInfoPosDic()
    {
        Dictionary<int, RuneInfo> kDic = new Dictionary<int, RuneInfo>();
        foreach (int nGuid in RuneList)
        {
            RuneInfo kRune = Singleton<SYSRuneSystem>.Instance().GetOneRune(nGuid);
            // Unknown guids are skipped, and a later rune with the same Pos replaces an earlier
            // one.
            if (kRune != null)
                kDic[kRune.Pos] = kRune;
        }
        return kDic;
    }

    public List<int> GetSuits()
    {
        Dictionary<int, int> kSetCount = new Dictionary<int, int>();
        foreach (RuneInfo kRune in GetRuneInfoPosDic().Values)
        {
            int nCount = 0;
            // On a set's first rune TryGetValue leaves nCount at 0, so the count becomes 1.
            kSetCount.TryGetValue(kRune.Set, out nCount);
            kSetCount[kRune.Set] = nCount + 1;
        }
        List<int> kSuits = new List<int>();
        foreach (KeyValuePair<int, int> kPair in kSetCount)
        {
            List<int> kEffects = Singleton<SYSRuneSystem>.Instance().GetRuneSetEffect(kPair.Key);
            // Sets with fewer than two effect entries give nothing.
            if (kEffects.Count < 2)
                continue;
            // One two-piece effect per full pair: five runes of a set run i = 2 and 4, adding
            // kEffects[0] twice, then kEffects[1] once because 5 >= 4.
            for (int i = 2; i <= kPair.Value; i += 2)
                kSuits.Add(kEffects[0]);
            if (kPair.Value >= 4)
                kSuits.Add(kEffects[1]);
        }
        return kSuits;
    }

    public stValueGroup GetSuitAttrs()
    {
        stValueGroup kAttrs = new stValueGroup();
        foreach (RuneInfo kRune in GetRuneInfoPosDic().Values)
        {
            foreach (stValueGroup kGroup in new stValueGroup[] { kRune.MainAttr, kRune.SecondAttr })
            {
                // A null group is skipped; each key and value of a non-null one goes to
                // add_value_ex.
                for (int i = 0; kGroup != null && i < kGroup.count(); ++i)
                    kAttrs.add_value_ex(kGroup.get_key_by_index(i), kGroup.get_value_by_index(i));
            }
        }
        return kAttrs;
    }
}
