/*
 * Builds the list of growth hints shown after a defeat and their texts from SYSInfoSystem's card
 * soul, tech power and fighting power level. GetTopItemType takes the list's head, and GetDesc
 * formats each hint; the open checks accept every value but none.
 */
using System.Collections.Generic;

/// <summary>
/// After a lost battle, the ways to grow stronger the defeat screen offers: card soul and tech
/// power while the player has some to spend, and the warrior and strategy hints always.
/// </summary>
public class SYSDefeatGuideSystem : Singleton<SYSDefeatGuideSystem>
{
    /// <summary>
    /// Starts at 1 and nothing here changes it.
    /// </summary>
    private int m_nShowDirtyflag = 1;

    public int GetShowDirtyflag()
    {
        return m_nShowDirtyflag;
    }

    public List<EBattleGuideType> GetDefeatGuideOpenList()
    {
        List<EBattleGuideType> kList = new List<EBattleGuideType>();
        if (SYSInfoSystem.Instance().GetCardSoul() > 0)
            kList.Add(EBattleGuideType.BGT_CardSoul);
        if (SYSInfoSystem.Instance().GetTechPower() > 0)
            kList.Add(EBattleGuideType.BGT_TechPower);
        // Warrior and strategy are always added, so the list is never empty and GetTopItemType's
        // index 0 exists; card soul comes first when there is any.
        kList.Add(EBattleGuideType.BGT_Warrior);
        kList.Add(EBattleGuideType.BGT_Strategy);
        return kList;
    }

    public EBattleGuideType GetTopItemType()
    {
        return GetDefeatGuideOpenList()[0];
    }

    public string GetDesc(EBattleGuideType eType)
    {
        switch (eType)
        {
            case EBattleGuideType.BGT_CardSoul:
                // The card soul text takes the card soul amount and the fighting power level.
                return UTF8String.BattleDefeatCardSoulDesc(SYSInfoSystem.Instance().GetCardSoul().ToString(), SYSInfoSystem.Instance().GetZhanliLevel().ToString());
            case EBattleGuideType.BGT_TechPower:
                return UTF8String.BattleDefeatTechPowerDesc(SYSInfoSystem.Instance().GetTechPower().ToString());
            case EBattleGuideType.BGT_Warrior:
                return UTF8String.BattleDefeatWarriorDesc();
            case EBattleGuideType.BGT_Strategy:
                return UTF8String.BattleDefeatStrategyDesc();
        }
        // Any other type gives an empty text.
        return string.Empty;
    }

    public bool IsPageOpen(EResPageType eType)
    {
        // Every page type except RPT_None counts as open.
        return eType != EResPageType.RPT_None;
    }

    public bool IsItemOpen(EResItemType eType)
    {
        return eType != EResItemType.RIT_None;
    }
}
