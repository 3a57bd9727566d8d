using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Small lookups over the tables, and helpers shared by the SDK and web screens.
/// </summary>
public class CSVUtility
{
    public static bool IsKakao()
    {
        SdkSource eChannel = Singleton<SdkInterface>.Instance().Data.ChannelType;
        return eChannel >= SdkSource.SelteNor_Kakao_GooglePlay && eChannel < SdkSource.Android_SelteNor_Kakao_Max;
    }

    /// <summary>
    /// Seconds since 1970-01-01 UTC.
    /// </summary>
    public static int GetTimeStamp()
    {
        return (int)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
    }

    /// <summary>
    /// The query key of a web request parameter, e.g. EUPT_Battleid gives "battleid".
    /// </summary>
    public static string GetUrlParamName(EUrlParamType eType)
    {
        return eType.ToString().Substring("EUPT_".Length).ToLower();
    }

    public static string GetPhpMethodName(EUrlMethodType eType)
    {
        return eType.ToString().Substring("EUMT_".Length).ToLower();
    }

    /// <summary>
    /// Shows the text keyed by the prefix and the error code, e.g. "UI_LineError_3".
    /// </summary>
    public static void DealErrorMsg(int nCode, string strPrefix)
    {
        SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.Lan(strPrefix + nCode));
    }

    public static string TruncName(string strName, int nMaxLen)
    {
        if (string.IsNullOrEmpty(strName) || strName.Length <= nMaxLen)
            return strName;

        return strName.Substring(0, nMaxLen) + "...";
    }

    /// <summary>
    /// The base troop kind whose model a kind uses: the shield and attack variants look like the
    /// spear, bow or horse troop they come from.
    /// </summary>
    public static EMiliType GetModelType(EMiliType eType)
    {
        switch (eType)
        {
            case EMiliType.MT_FangQiang:
            case EMiliType.MT_GongQiang:
                return EMiliType.MT_QiangBing;
            case EMiliType.MT_FangGong:
            case EMiliType.MT_GongGong:
                return EMiliType.MT_GongBing;
            case EMiliType.MT_FangQi:
            case EMiliType.MT_GongQi:
                return EMiliType.MT_QiBing;
        }
        return eType;
    }

    /// <summary>
    /// True when one of the '|' separated passive skill ids is of the given kind.
    /// </summary>
    public static bool HasPassive(EPassiveSkill ePassive, string strPassives)
    {
        if (string.IsNullOrEmpty(strPassives))
            return false;

        foreach (string s in strPassives.Split('|'))
        {
            int nId;
            if (!int.TryParse(s, out nId))
                continue;

            CSVPassiveSkill.Item kItem = CSVPassiveSkill.Instance().GetItem(nId);
            if (kItem != null && kItem.nType == (int)ePassive)
                return true;
        }
        return false;
    }

    public static string GetWarriorName(int nCsvId)
    {
        CSVCard.Item kItem = CSVCard.Instance().GetItem(nCsvId);
        return kItem == null ? string.Empty : kItem.strName;
    }

    public static string GetGolemName(int nCsvId)
    {
        CSVEquipmentGolem.Item kItem = CSVEquipmentGolem.Instance().GetItem(nCsvId);
        return kItem == null ? string.Empty : kItem.strDesc;
    }

    public static string GetWarriorBitIcon(int nCsvId)
    {
        CSVCard.Item kItem = CSVCard.Instance().GetItem(nCsvId);
        return kItem == null ? string.Empty : kItem.strCard;
    }

    /// <summary>
    /// The card's head texture, or "none" for an unknown card.
    /// </summary>
    public static string GetWarriorBitIconPortrait(int nCsvId)
    {
        CSVCard.Item kItem = CSVCard.Instance().GetItem(nCsvId);
        return kItem == null ? "none" : "UITexture/card_list/" + kItem.strSprite;
    }

    public static int GetWarriorQuality(int nCsvId)
    {
        CSVCard.Item kItem = CSVCard.Instance().GetItem(nCsvId);
        return kItem == null ? 0 : kItem.nQuality;
    }

    public static string GetWarriorSkillCastVoice(int nCsvId)
    {
        CSVCard.Item kItem = CSVCard.Instance().GetItem(nCsvId);
        return kItem == null ? string.Empty : kItem.strSkillVoice;
    }

    public static string GetWarriorDeathVoice(int nCsvId)
    {
        CSVCard.Item kItem = CSVCard.Instance().GetItem(nCsvId);
        return kItem == null ? string.Empty : kItem.strDeathVoice;
    }

    /// <summary>
    /// Damage bands: physical 1..49 normal, 50..99 skill; magic 101..199; loss of HP; the rest.
    /// </summary>
    public static ESkillUIEffectType GetDamageNumShowType(EDamageType eType)
    {
        if (eType > EDamageType.DT_None && eType < EDamageType.DT_Physics_Skill_Start)
            return ESkillUIEffectType.SUI_NoramlAttack;
        if (eType >= EDamageType.DT_Physics_Skill_Start && eType < EDamageType.DT_Magic)
            return ESkillUIEffectType.SUI_SpecialAttack;
        if (eType >= EDamageType.DT_Magic && eType < EDamageType.DT_Other)
            return ESkillUIEffectType.SUI_Skill;
        if (eType == EDamageType.DT_LossOfHp)
            return ESkillUIEffectType.SUI_LossOfLife;
        return ESkillUIEffectType.SUI_Other;
    }

    /// <summary>
    /// Adds every descendant of kParent named strName to kResult.
    /// </summary>
    public static void FindInChild(Transform kParent, string strName, List<Transform> kResult)
    {
        for (int i = 0; i < kParent.childCount; i++)
        {
            Transform kChild = kParent.GetChild(i);
            if (kChild.name == strName)
                kResult.Add(kChild);
            FindInChild(kChild, strName, kResult);
        }
    }
}
