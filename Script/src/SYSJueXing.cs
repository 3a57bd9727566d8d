using System.Collections.Generic;
using System.IO;
using sanguoprotocol;

/// <summary>
/// Card awakening: levels from awakening experience, the talent tiers of a card style (two skill
/// choices each) and the choices a card made, from the awakening tables. Requests and their
/// results go as game events; a result tells the awakening screens to redraw.
/// </summary>
public class SYSJueXing : Singleton<SYSJueXing>
{
    public void Init()
    {
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_CARD_JUEXING_ACTIVE, OnRecResult);
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_CARD_JUEXING_EATE_CARD, OnRecEatCard);
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_CARD_JUEXING_CHOICE_TALENT, OnRecResult);
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_CARD_JUEXING_CLEAR_TALENT, OnRecResult);
    }

    private void OnRecResult(int iMsgType, MemoryStream kStream)
    {
        MessageHelper.Broadcast(MessageName.MN_JueXing_Upgrade);
    }

    /// <summary>
    /// The result lists the guids of the cards eaten.
    /// </summary>
    private void OnRecEatCard(int iMsgType, MemoryStream kStream)
    {
        GameEvent kEvent = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(GameEvent)) as GameEvent;
        MessageHelper.Broadcast<List<int>>(MessageName.MN_JueXing_EatCard, (kEvent != null && kEvent.intparam != null) ? kEvent.intparam : new List<int>());
        MessageHelper.Broadcast(MessageName.MN_JueXing_Upgrade);
    }

    private void Send(ProtocolType eType, params int[] arrParam)
    {
        GameEvent kEvent = new GameEvent();
        kEvent.intparam = new List<int>(arrParam);
        Game.Instance().GetNetMsgSender().Send(kEvent, eType);
    }

    public void OnReqJueXingActive(int nGuid) { Send(ProtocolType.CS_CARD_JUEXING_ACTIVE, nGuid); }
    public void OnReqJueXingTalent(int nGuid, int nLevel, int nType) { Send(ProtocolType.CS_CARD_JUEXING_CHOICE_TALENT, nGuid, nLevel, nType); }
    public void OnReqClearTalent(int nGuid) { Send(ProtocolType.CS_CARD_JUEXING_CLEAR_TALENT, nGuid); }

    public void OnReqUpgradeCard(int nGuid, List<int> kCardList)
    {
        List<int> kParam = new List<int>();
        kParam.Add(nGuid);
        kParam.AddRange(kCardList);
        Send(ProtocolType.CS_CARD_JUEXING_EATE_CARD, kParam.ToArray());
    }

    /// <summary>
    /// The highest level whose experience the card has reached, 1 below the first row; level rows
    /// give the experience needed in total.
    /// </summary>
    public int GetJueXingLevelByExp(int nExp)
    {
        int nLevel = 1;
        foreach (CSVCardJuexingLevel.Item kItem in CSVCardJuexingLevel.Instance().m_kItems.Values)
        {
            if (kItem.nNeedExp <= nExp && kItem.id > nLevel)
                nLevel = kItem.id;
        }
        return nLevel;
    }

    public int GetMaxJueXingLimit()
    {
        int nMax = 0;
        foreach (int nLevel in CSVCardJuexingLevel.Instance().m_kItems.Keys)
            nMax = System.Math.Max(nMax, nLevel);
        return nMax;
    }

    public int GetJueXingMaxLv(Card kCard)
    {
        return GetMaxJueXingLimit();
    }

    public CSVCardJuexingTalent.Item GetCardJueXingTalentCSV(int nStyle, int nLevel)
    {
        foreach (CSVCardJuexingTalent.Item kItem in CSVCardJuexingTalent.Instance().m_kItems.Values)
        {
            if (kItem.nStyle == nStyle && kItem.nJuexingLevel == nLevel)
                return kItem;
        }
        return null;
    }

    /// <summary>
    /// Level 0 stands for the card's own level.
    /// </summary>
    public CSVCardJuexingTalent.Item GetCardTalentItem(Card kCard, int nLevel)
    {
        return GetCardJueXingTalentCSV(kCard.Style(), nLevel > 0 ? nLevel : kCard.GetJueXingLevel());
    }

    private List<CSVCardJuexingTalent.Item> GetTalentTiers(int nStyle)
    {
        List<CSVCardJuexingTalent.Item> kList = new List<CSVCardJuexingTalent.Item>();
        foreach (CSVCardJuexingTalent.Item kItem in CSVCardJuexingTalent.Instance().m_kItems.Values)
        {
            if (kItem.nStyle == nStyle && !string.IsNullOrEmpty(kItem.nTalentChoice1) && kItem.nTalentChoice1 != "0")
                kList.Add(kItem);
        }
        kList.Sort((a, b) => a.nJuexingLevel.CompareTo(b.nJuexingLevel));
        return kList;
    }

    /// <summary>
    /// The awakening level each talent tier opens at.
    /// </summary>
    public List<int> GetCardTalentLevelList(Card kCard)
    {
        return GetTalentTiers(kCard.Style()).ConvertAll(k => k.nJuexingLevel);
    }

    /// <summary>
    /// Two skill ids a tier: its first and second choice.
    /// </summary>
    public List<int> GetCardTalentIDList(int nStyle)
    {
        List<int> kList = new List<int>();
        foreach (CSVCardJuexingTalent.Item kItem in GetTalentTiers(nStyle))
        {
            int nSkill;
            kList.Add(int.TryParse(kItem.nTalentChoice1, out nSkill) ? nSkill : 0);
            kList.Add(int.TryParse(kItem.nTalentChoice2, out nSkill) ? nSkill : 0);
        }
        return kList;
    }

    /// <summary>
    /// 0 when the tier has no choice yet, else 1 or 2.
    /// </summary>
    public int GetCardTalentChoose(Card kCard, int nIndex)
    {
        List<int> kMask = kCard.GetJueXingMask();
        return (kMask != null && nIndex < kMask.Count) ? kMask[nIndex] : 0;
    }

    /// <summary>
    /// Talent points left: tiers the card's level has opened less the tiers already chosen.
    /// </summary>
    public int GetJueXingPoint(Card kCard)
    {
        List<int> kLevels = GetCardTalentLevelList(kCard);
        int nPoint = 0;
        for (int i = 0; i < kLevels.Count; ++i)
        {
            if (kLevels[i] <= kCard.GetJueXingLevel() && GetCardTalentChoose(kCard, i) == 0)
                ++nPoint;
        }
        return nPoint;
    }

    /// <summary>
    /// The awakening skill of the card's level for its military type.
    /// </summary>
    public int OnGetJueXingSkillId(Card kCard)
    {
        CSVCardJuexingTalent.Item kItem = GetCardTalentItem(kCard, 0);
        if (kItem == null)
            return 0;
        string strSkill = kItem.nQiangSkillID;
        if (kCard.Militype() == EMiliType.MT_GongBing)
            strSkill = kItem.nGongSkillID;
        else if (kCard.Militype() == EMiliType.MT_QiBing)
            strSkill = kItem.nQiSkillID;
        int nSkill;
        return int.TryParse(strSkill, out nSkill) ? nSkill : 0;
    }

    public int GetExpOfCard(List<int> kCardList)
    {
        int nExp = 0;
        foreach (int nGuid in kCardList)
        {
            Card kCard = Singleton<SYSCardSystem>.Instance().FindOneCard(nGuid);
            CSVCardJuexingQuality.Item kItem = kCard == null ? null : CSVCardJuexingQuality.Instance().GetItem(kCard.Quality());
            if (kItem != null)
                nExp += kItem.nAddExp;
        }
        return nExp;
    }

    /// <summary>
    /// Up to five ordinary cards of the lowest quality, none working elsewhere.
    /// </summary>
    public List<int> GetAutoSelectCard(int nGuid)
    {
        List<int> kLocked = Singleton<SYSCardSystem>.Instance().GetLockedCardsInSystem();
        List<int> kGuids = Singleton<SYSCardSystem>.Instance().GetAllNormalCardGuid();
        kGuids.RemoveAll(n => n == nGuid || kLocked.Contains(n) || Singleton<SYSCardSystem>.Instance().FindOneCard(n) == null);
        kGuids.Sort((a, b) => Singleton<SYSCardSystem>.Instance().FindOneCard(a).Quality().CompareTo(Singleton<SYSCardSystem>.Instance().FindOneCard(b).Quality()));
        return kGuids.GetRange(0, System.Math.Min(5, kGuids.Count));
    }
}
