/*
 * Mirrors the server's school state: a full school reply replaces the level info and rebuilds the
 * field map, while a single-field reply updates one field in place. Init hooks both replies and
 * must run first. Level, upgrade rows and costs are read from that state and the school tables,
 * and card checks scan the fields. Skill names, descriptions and qualities come from the school
 * skill table by skill index alone.
 */
using System.Collections.Generic;
using System.IO;
using sanguoprotocol;
using UnityEngine;

/// <summary>
/// The school where cards train for skills: its level and upgrade timer and each field's card and
/// train timer, as the server's school replies give them. Every operation is one CS_SCHOOL event
/// carrying the ESchoolOp and its parameters.
/// </summary>
public class SYSSchool : Singleton<SYSSchool>
{
    private SchoolInfo m_kSchoolInfo = null;
    private Dictionary<int, SchoolFieldInfo> m_kFields = new Dictionary<int, SchoolFieldInfo>();

    public void Init()
    {
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_SCHOOL_INFO, OnRecSchoolInfo);
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_CARD_SCHOOL_INFO, OnRecFieldInfo);
    }

    private void OnRecSchoolInfo(int iMsgType, MemoryStream kStream)
    {
        SchoolInfo kInfo = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(SchoolInfo)) as SchoolInfo;
        if (kInfo == null)
            return;
        m_kSchoolInfo = kInfo;
        // Cleared before refilling so a field the new reply leaves out does not linger; a reply
        // without a field list leaves the map empty.
        m_kFields.Clear();
        if (kInfo.kFields != null)
        {
            foreach (SchoolFieldInfo kField in kInfo.kFields)
                m_kFields[kField.iFieldId] = kField;
        }
    }

    private void OnRecFieldInfo(int iMsgType, MemoryStream kStream)
    {
        SchoolFieldInfo kField = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(SchoolFieldInfo)) as SchoolFieldInfo;
        // Only adds or replaces this one field; the school level and the other fields stay as they
        // are.
        if (kField != null)
            m_kFields[kField.iFieldId] = kField;
    }

    public void OnReqSchoolOp(ESchoolOp eOp, List<int> kParams = null)
    {
        GameEvent kEvent = new GameEvent();
        kEvent.intparam = new List<int>();
        // The operation code always comes first in intparam, followed by the caller's parameters
        // in order; null params send the code alone.
        kEvent.intparam.Add((int)eOp);
        if (kParams != null)
            kEvent.intparam.AddRange(kParams);
        Game.Instance().GetNetMsgSender().Send(kEvent, ProtocolType.CS_SCHOOL);
    }

    public SchoolInfo GetSchoolInfo()
    {
        return m_kSchoolInfo;
    }

    public Dictionary<int, SchoolFieldInfo> GetSchoolFiledDic()
    {
        return m_kFields;
    }

    public int GetSchoolLevel()
    {
        // Before any school reply the level reads 0, so GetSchoolUpgradeItem(false) then looks up
        // row 0.
        return m_kSchoolInfo == null ? 0 : (int)m_kSchoolInfo.iLevel;
    }

    public int GetMaxSchoolLevel()
    {
        int nMax = 0;
        // The highest level key of the upgrade table; an empty table gives 0.
        foreach (int nLevel in CSVSchoolUpgrade.Instance().m_kItems.Keys)
            nMax = Mathf.Max(nMax, nLevel);
        return nMax;
    }

    /// <summary>
    /// The row of the current level, or of the next one.
    /// </summary>
    public CSVSchoolUpgrade.Item GetSchoolUpgradeItem(bool bNext)
    {
        return CSVSchoolUpgrade.Instance().GetItem(GetSchoolLevel() + (bNext ? 1 : 0));
    }

    /// <summary>
    /// Finishing a timer at once costs one diamond a started minute left, as "type|param|count".
    /// </summary>
    public string GetFinishAtOnceCost(int nEndTime)
    {
        // Remaining seconds are floored at 0 and rounded up to minutes: 61 seconds left gives
        // (61+59)/60 = 2, 60 gives 1, and an ended timer gives 0.
        int nLeft = Mathf.Max(0, nEndTime - (int)Singleton<UT_TimeSystem>.Instance().GetServerTime());
        return (int)ERewardType.RT_Money + "|0|" + (nLeft + 59) / 60;
    }

    public bool IsCardInSchool(int nGuid)
    {
        foreach (SchoolFieldInfo kField in m_kFields.Values)
        {
            if (kField.iCardId == nGuid)
                return true;
        }
        return false;
    }

    /// <summary>
    /// The card's school skill row adds its force, intellect and troops bonuses.
    /// </summary>
    public bool GetCardSchoolBonus(int nGuid, Card kCard, ECardAbility eAbility, out int nBonus)
    {
        nBonus = 0;
        // The card object is optional; without it the card is looked up by guid, and a missing
        // card or skill row returns false with a bonus of 0.
        if (kCard == null)
            kCard = Singleton<SYSCardSystem>.Instance().FindOneCard(nGuid);
        CSVSchoolSkillItem.Item kItem = kCard == null ? null : CSVSchoolSkillItem.Instance().GetItem(kCard.GetSchoolSkill());
        if (kItem == null)
            return false;
        switch (eAbility)
        {
            case ECardAbility.CA_Wuli:
                nBonus = kItem.nWuliBonus;
                return true;
            case ECardAbility.CA_Zhili:
                nBonus = kItem.nZhiliBonus;
                return true;
            case ECardAbility.CA_Bingli:
                nBonus = kItem.nBingliBonus;
                return true;
        }
        // Any other ability has no school bonus and returns false with 0.
        return false;
    }

    public string GetSchoolSkillName(int nGuid, int nSkillIndex, ESchoolSkillType eType)
    {
        CSVSchoolSkillItem.Item kItem = CSVSchoolSkillItem.Instance().GetItem(nSkillIndex);
        if (kItem == null)
            return string.Empty;
        // The team type takes the row's team text; every other type takes the self text.
        return eType == ESchoolSkillType.ESST_Team ? kItem.strTeamName : kItem.strSelfName;
    }

    public string GetSchoolSkillDesc(int nGuid, int nSkillIndex, ESchoolSkillType eType)
    {
        CSVSchoolSkillItem.Item kItem = CSVSchoolSkillItem.Instance().GetItem(nSkillIndex);
        if (kItem == null)
            return string.Empty;
        return eType == ESchoolSkillType.ESST_Team ? kItem.strTeamDesc : kItem.strSelfDesc;
    }

    public int GetSchoolSkillQuailty(int nSkillIndex, ESchoolSkillType eType)
    {
        CSVSchoolSkillItem.Item kItem = CSVSchoolSkillItem.Instance().GetItem(nSkillIndex);
        if (kItem == null)
            return (int)ESchoolQuailty.ESQ_None;
        return eType == ESchoolSkillType.ESST_Team ? kItem.nTeamQuality : kItem.nSelfQuality;
    }

    public string GetSchoolRealTeamSkillId(int nGuid, CSVSchoolSkillItem.Item kItem, ESchoolSkillType eType)
    {
        // Returns the row id in parentheses, for example (12); the guid and type do not change the
        // result.
        return "(" + kItem.id + ")";
    }
}
