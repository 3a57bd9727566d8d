/*
 * Keeps the client's copy of the player's runes and derives from it, and from the CSV tables, the
 * names, costs, attribute strings and troop bonuses shown in the rune screens. Server replies
 * reach the three handlers registered in Init (full sync, add, decompose). These rebuild or patch
 * the guid-keyed rune map through ParseRune and then raise per-category dirty counters, which only
 * ever grow. Requests are GameEvent objects from generateEvent, sent on the rune operation
 * protocol. Each request except the smriti one also tells the wait system which reply protocol to
 * expect. Troop queries wrap each plan's rune guid list from SYSBuduiSystem in a RuneTroopInfo.
 * GetSuitAttrs then folds the suit attributes into a two-row table: flat values in one row,
 * ten-thousandth ratios in the other.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using sanguoprotocol;

/// <summary>
/// Shared through Singleton&lt;SYSRuneSystem&gt;.Instance(); the static helpers below also reach
/// state through that instance rather than through this.
/// </summary>
public class SYSRuneSystem : Singleton<SYSRuneSystem>
{
    #region Const
    /// <summary>
    /// Guid given to template runes built from a table row alone, as in GetRuneInfoByCsvID.
    /// </summary>
    public static readonly int INVALID_GUID = 0;
    /// <summary>
    /// Suit entries equal to this value are skipped when set effects are added up in
    /// GetCardRuneBonus.
    /// </summary>
    public static readonly int INVALID_SETID = 0;
    /// <summary>
    /// FillRuneProto writes exactly this many attribute groups. GetRuneSecondAttrsMaxNum returns it
    /// for every quality.
    /// </summary>
    public const int MAX_ATTR_COUNT = 4;
    public const int MAX_RUNE_COUNT = 200;
    /// <summary>
    /// Six rotations about the Z axis, in degrees.
    /// </summary>
    public static readonly Vector3[] PosRotation = {
            new Vector3(0,0,0),
            new Vector3(0,0,45),
            new Vector3(0,0,90),
            new Vector3(0,0,180),
            new Vector3(0,0,225),
            new Vector3(0,0,270),
        };
    #endregion

    #region Member
    /// <summary>
    /// Holds the special-effect flag from the latest refine reply. Every later SetRuneRefineData
    /// call passes it on, whichever rune is being recorded.
    /// </summary>
    private bool m_bRefineSpecialEffect = false; //是否精练特效判定
    /// <summary>
    /// Rune guid to parsed rune. Cleared and refilled on sync, overwritten per guid on add, and
    /// entries removed on decompose. GetRuneList hands out this same dictionary.
    /// </summary>
    private Dictionary<int, RuneInfo> m_kRuneMap = new Dictionary<int, RuneInfo>();
    /// <summary>
    /// Change counter per data category. A category that was never raised reads as 0.
    /// </summary>
    private Dictionary<ItemDataTypeIndex, int> m_kDirtyInfo = new Dictionary<ItemDataTypeIndex, int>();
    /// <summary>
    /// Upgrade level to table row. It is filled lazily on the first GetUpgradeCsvItemByLevel call
    /// and never rebuilt while it holds entries.
    /// </summary>
    private Dictionary<int, CSVRuneUpgrade.Item> m_kUpgradeCSVMap = new Dictionary<int, CSVRuneUpgrade.Item>();
    /// <summary>
    /// Refine records keyed by rune guid, created on the first value stored for a guid.
    /// </summary>
    private Dictionary<int, RuneRefineInfo> m_kRuneRefineMap = new Dictionary<int, RuneRefineInfo>();     //精练
    /// <summary>
    /// -1 means no filter has been chosen. These two fields are public as well as exposed through
    /// the accessors below.
    /// </summary>
    public int m_nFilterType = -1;
    public int m_nFilterSelectIndex = -1;
    /// <summary>
    /// -1 marks the value as not yet computed; GetRuneUpgradeMaxLevel fills it.
    /// </summary>
    private int m_nUpgradeMaxLevel = -1;
    #endregion

    #region Interface
    /// <summary>
    /// Must run before rune replies arrive, otherwise sync, add and decompose messages do not reach
    /// the map. It also hooks RuneBroadcastParse into the broadcast system for rune upgrade
    /// notices.
    /// </summary>
    public void Init()
    {
        MessageHelper.AddListener<ItemBag>(MessageName.MN_RuneBag_Sync, OnSyncRune);
        MessageHelper.AddListener<ItemBag, int, bool>(MessageName.MN_RuneBag_Add, OnAddRune);
        MessageHelper.AddListener<ItemBag, int>(MessageName.MN_RuneBag_Decompose, OnDecompose);
        Singleton<SYSBroadcastSystem>.Instance().RegisterParseFunc((int)EBroadcastType.EB_RUNE_UPGRADE, RuneBroadcastParse);
    }

    /// <summary>
    /// Removes the three message listeners added in Init, using the same generic signatures so they
    /// match.
    /// </summary>
    public void Exit()
    {
        MessageHelper.RemoveListener<ItemBag>(MessageName.MN_RuneBag_Sync, OnSyncRune);
        MessageHelper.RemoveListener<ItemBag, int, bool>(MessageName.MN_RuneBag_Add, OnAddRune);
        MessageHelper.RemoveListener<ItemBag, int>(MessageName.MN_RuneBag_Decompose, OnDecompose);
    }

    /// <summary>
    /// Fills a rune upgrade notice. It needs exactly two ints (rune csv id, then quality) and one
    /// string (card name). Otherwise it returns false with an empty output. The notice template for
    /// the broadcast id gets {0}=card name, {1}=rune name, {2}=quality as text; with ints [id, 3]
    /// the third slot reads "3". An unknown csv id gives an empty rune name instead of failing.
    /// </summary>
    private static bool RuneBroadcastParse(int nBroadcastID, List<string> strParam, List<int> intParam, out string strOutput)
    {
        strOutput = string.Empty;
        if (intParam.Count != 2)
        {
            return false;
        }
        if (strParam.Count != 1)
        {
            return false;
        }

        string strCardName = strParam[0];
        string strRuneName = Singleton<SYSRuneSystem>.Instance().GetRuneNameByCsvID(intParam[0]);
        string strQuality = intParam[1].ToString();
        strOutput = string.Format(CSVNotice.Instance().GetItem(nBroadcastID).strNotice, strCardName, strRuneName, strQuality);
        return true;
    }
    #endregion

    #region RuneMap

    /// <summary>
    /// Returns the live map, so changes a caller makes to it change this system's state.
    /// </summary>
    public Dictionary<int, RuneInfo> GetRuneList()
    {
        return m_kRuneMap;
    }

    /// <summary>
    /// Always reports false, so no caller is ever told the bag is full.
    /// </summary>
    public bool IsCountOverRange()
    {
        return false;
    }

    /// <summary>
    /// Returns null for a guid that is not in the bag.
    /// </summary>
    public RuneInfo GetOneRune(int nGuid)
    {
        RuneInfo kRuneInfo;
        return m_kRuneMap.TryGetValue(nGuid, out kRuneInfo) ? kRuneInfo : null;
    }

    /// <summary>
    /// Returns the rune's own Pos if its guid appears in a troop's rune list, else -1; an unknown
    /// guid also gives -1. With bUsingPlan only the active plan's troop is searched; otherwise
    /// every plan is searched and plans with no rune list are skipped. The result never depends on
    /// which troop matched, only on whether one did.
    /// </summary>
    public int GetRuneTroopPos(int nGuid, bool bUsingPlan = false)
    {
        RuneInfo rune = GetOneRune(nGuid);
        if (rune == null)
        {
            return -1;
        }

        int pos = -1;
        if (bUsingPlan)
        {
            SCDataTroops tempTroops = Singleton<SYSBuduiSystem>.Instance().GetTroopData(Singleton<SYSBuduiSystem>.Instance().GetUsingPlan());
            tempTroops.rune.ForEach((int guid) => {
                if (guid == nGuid)
                {
                    pos = rune.Pos;
                }
            });
        }
        else
        {
            // Keeps scanning after a match; later matches only write the same Pos again.
            foreach(SCDataTroops troops in Singleton<SYSBuduiSystem>.Instance().GetPlanTroops().Values)
            {
                if(troops.rune == null)
                    continue;
                troops.rune.ForEach((int guid) => {
                    if (guid == nGuid)
                    {
                        pos = rune.Pos;
                    }
                });
            }
        }

        return pos;
    }
    #endregion

    #region GetInfo
    /// <summary>
    /// Reverse of the table lookup in ParseRune: a linear scan for the first row matching set,
    /// position and quality. If no row matches it logs and returns 0. FillRuneProto relies on this
    /// to rebuild a csv id from a RuneInfo.
    /// </summary>
    public int GetRuneCsvID(int nSet, int nPos, int nQuality)
    {
        int nCsvID = 0;
        foreach(KeyValuePair<int, CSVRune.Item> pair in CSVRune.Instance().m_kItems)
        {
            if (pair.Value.nSet == nSet && pair.Value.nPos == nPos && pair.Value.nQuality == nQuality)
            {
                nCsvID = pair.Value.id;
                break;
            }
        }

        if (nCsvID == 0)
        {
            // The logged fields are ordered position, set, quality, not the parameter order.
            Debug.LogError(string.Format("Rune csvid doesn't exist. {0}|{1}|{2}", nPos, nSet, nQuality));
        }
        return nCsvID;
    }
    #endregion

    #region Filter
    /// <summary>
    /// The filter fields are only stored and returned here; nothing in this class reads them.
    /// </summary>
    public void SetFilterType(int type)
    {
        m_nFilterType = type;
    }

    public int GetFilterType()
    {
        return m_nFilterType;
    }

    public void SetFilterSelectIndex(int index)
    {
        m_nFilterSelectIndex = index;
    }

    public int GetFilterSelectIndex()
    {
        return m_nFilterSelectIndex;
    }
    #endregion

    #region UI
    /// <summary>
    /// Takes the UIRuneIcon component from the prefab loaded by ResourceMgr.
    /// </summary>
    public static UIRuneIcon GetUIRuneIcon()
    {
        UIRuneIcon pe = ResourceMgr.LoadResources("UI/UI_Rune_Icon_Prefab").GetComponent<UIRuneIcon>();
        return pe;
    }

    /// <summary>
    /// With bRoot the tip gets its own UIRoot component, added to the object returned by the
    /// loader.
    /// </summary>
    public static UIRuneTip GetUIRuneTip(bool bRoot = false)
    {
        UIRuneTip pe = ResourceMgr.LoadUIResources("UI/UI_Rune_Tip_Prefab").GetComponent<UIRuneTip>();
        if (bRoot)
        {
            pe.gameObject.AddComponent<UIRoot>();
        }
        return pe;
    }
    /// <summary>
    /// strMax holds one '|'-separated value per quality, picked at quality-1. With "10|20|30" and
    /// quality 2 the result is 20. A missing row or a quality past the end of the list gives 0.
    /// </summary>
    public int GetRuneSecondAttrMaxValue(int csvID, int quality)
    {
        int value = 0;
        CSVRuneAttr.Item runeAttrItem = CSVRuneAttr.Instance().GetItem(csvID);
        if (runeAttrItem != null)
        {
            string[] values = runeAttrItem.strMax.Split('|');
            if (quality - 1 < values.Length)
            {
                value = int.Parse(values[quality - 1]);
            }
        }
        return value;
    }

    /// <summary>
    /// The quality argument is ignored; every quality gets MAX_ATTR_COUNT.
    /// </summary>
    public int GetRuneSecondAttrsMaxNum(int quality)
    {
        return MAX_ATTR_COUNT; //目前为品质4即最大属性数为4
    }

    /// <summary>
    /// Returns {card soul cost, stone cost} for upgrading from the given level. Both columns must
    /// split into exactly five entries, indexed by quality-1: stones "1|2|3|4|5" at quality 3 cost
    /// 3. An unknown level or other column lengths leave {0, 0}.
    /// </summary>
    public int[] GetRuneUpgradeCost(int level, int quality)
    {
        int[] value = { 0, 0};
        CSVRuneUpgrade.Item runeUpgradeItem = GetUpgradeCsvItemByLevel(level);
        if (runeUpgradeItem != null)
        {
            string[] cardSoulValues = runeUpgradeItem.strCardSoul.Split('|');
            string[] stoneValues = runeUpgradeItem.strStone.Split('|');
            if (cardSoulValues.Length== 5 && stoneValues.Length== 5)
            {
                value[0] = int.Parse(cardSoulValues[quality -1]);
                value[1] = int.Parse(stoneValues[quality - 1]);
            }            
        }
        return value;
    }

    /// <summary>
    /// On first use builds the cache by looking, for each level from 0 to row count minus 1, for
    /// the first row with that nLevel. Levels are therefore expected to run from 0 without gaps;
    /// rows whose nLevel is at or above the row count are never cached. A level not in the cache
    /// returns null.
    /// </summary>
    private CSVRuneUpgrade.Item GetUpgradeCsvItemByLevel(int level)
    {
        // An empty table leaves the cache empty, so the build loop is tried again on every call.
        if (m_kUpgradeCSVMap.Count == 0)
        {
            for (int i = 0; i < CSVRuneUpgrade.Instance().m_kItems.Count; ++i)
            {
                foreach (CSVRuneUpgrade.Item item in CSVRuneUpgrade.Instance().m_kItems.Values)
                {
                    if (item.nLevel == i)
                    {
                        m_kUpgradeCSVMap.Add(i, item);
                        break;
                    }
                }
            }
        }

        if (m_kUpgradeCSVMap.ContainsKey(level))
        {
            return m_kUpgradeCSVMap[level];
        }
        return null;
    }

    /// <summary>
    /// Uses row count minus one as the top level, matching the 0-based levels cached above. An
    /// empty table yields -1, which also makes the next call recompute it.
    /// </summary>
    public int GetRuneUpgradeMaxLevel()
    {
        if (m_nUpgradeMaxLevel == -1)
        {
            m_nUpgradeMaxLevel = CSVRuneUpgrade.Instance().m_kItems.Count -1;
        }
        return m_nUpgradeMaxLevel;
    }

    /// <summary>
    /// Goes from the rune attribute row to its passive skill and uses the skill's description. When
    /// nValue is not -1, two spaces and the formatted magnitude are appended. Passing -1 asks for
    /// the text alone. A missing row at either step gives an empty string.
    /// </summary>
    public string GetRuneAttrDesc(int csvID, int nValue = -1)
    {
        string desc = string.Empty;
        CSVRuneAttr.Item runeAttrItem = CSVRuneAttr.Instance().GetItem(csvID);
        if (runeAttrItem != null)
        {
            CSVPassiveSkill.Item passiveSkillItem = CSVPassiveSkill.Instance().GetItem(runeAttrItem.nPassive);
            if (passiveSkillItem != null)
            {
                desc = passiveSkillItem.strDesc;
                if (nValue != -1)
                {
                    // The sign is dropped before formatting, so -250 and 250 display alike.
                    desc += ("  " + FormatAttrValue(passiveSkillItem.nType, Math.Abs(nValue)));
                }
            }
        }
        return desc;
    }
    
    /// <summary>
    /// Same lookup chain as GetRuneAttrDesc but returns only the formatted magnitude.
    /// </summary>
    public string GetRuneAttrValue(int csvID, int nValue)
    {
        string value = string.Empty;
        CSVRuneAttr.Item runeAttrItem = CSVRuneAttr.Instance().GetItem(csvID);
        if (runeAttrItem != null)
        {
            CSVPassiveSkill.Item passiveSkillItem = CSVPassiveSkill.Instance().GetItem(runeAttrItem.nPassive);
            if (passiveSkillItem != null)
            {
                value = FormatAttrValue(passiveSkillItem.nType, Math.Abs(nValue));
            }
        }
        return value;
    }

    /// <summary>
    /// Skill types above 10000 hold ratios in ten-thousandths and are shown as a percentage cut,
    /// not rounded, to one decimal. For 1234: 12.34, times 10 gives 123.4, floor 123, times 0.1
    /// gives "12.3%". Other types print the raw integer.
    /// </summary>
    private string FormatAttrValue(int nType, int nValue)
    {
        string value = string.Empty;
        if (nType > 10000)
        {
            float anNumberTemp = (nValue * 100f) / 10000f;
            value = (Mathf.Floor(anNumberTemp * 10) * 0.1f).ToString("#0.0") + "%";
        }
        else
        {
            value = nValue.ToString();
        }

        return value;
    }

    /// <summary>
    /// Builds twelve display lines from columns 0 to 11 of GetSuitAttrs; columns 12 to 15 are not
    /// shown here. Each label comes from the '|'-separated UI string. A positive ratio prints as a
    /// percentage, with "+flat" appended when the flat value is positive. Flat alone prints as a
    /// number. A column with neither gets "0" and a different colour tag. Example: flat 30, ratio
    /// 500 gives "5.0%+30".
    /// </summary>
    public string[] FormatSuitAttrsDes(stValueGroup attrs)
    {
        string[] values = new string[12];
        string[] sourceNames = ConstString.UI_Rune_Troop_Attrs.Split('|');
        int[,] svrValues = GetSuitAttrs(attrs);
        for(int i=0; i<values.Length; ++i)
        {  
            // If the label list is shorter than twelve, the missing labels fall back to the key
            // name itself.
            values[i] = (i >= sourceNames.Length) ? "UI_Rune_Troop_Attrs" : sourceNames[i];
            string svr = "0";
            if (svrValues[1, i] > 0) //万分比
            {
                float anNumberTemp =(svrValues[1, i]*100f)/10000f;
                svr = (Mathf.Floor(anNumberTemp * 10) * 0.1f).ToString("#0.0") + "%";
                if(svrValues[0, i]>0) //绝对值 + 万分比
                {
                    svr =  svr + "+"+svrValues[0, i].ToString();
                }         
            }
            else if(svrValues[0, i] > 0) //绝对值
            {
                svr = svrValues[0, i].ToString();
            }
            else //无加成隐藏
            {
                // Values of zero or below count as no bonus and take this colour; the line skips
                // the common suffix below.
                values[i] = "[999999]" + values[i] + "  " + svr + "[-]";
                continue;
            }
            values[i] += "  [73ff72]" +svr + "[-]";
        }

        return values;
    }

    /// <summary>
    /// Computes one card's whole-number ability bonus from the runes of the active plan. It returns
    /// false for abilities outside CA_Wuli to CA_QiZhi, for a card that cannot be found, or when
    /// the plan has no rune troop. Each contribution is flat plus ratio*base/10000. With base 100,
    /// flat 5 and ratio 1500 that is 5 + 15 = 20.
    /// </summary>
    public static bool GetCardRuneBonus(int nGuid, Card kTempCard, ECardAbility eCardAbility, out int nRealBonus)
    {
        nRealBonus = 0;
        double nAniBonus = 0;
        // Relies on the ability enum keeping the accepted abilities between these two members.
        if ((int)eCardAbility < (int)ECardAbility.CA_Wuli || (int)eCardAbility > (int)ECardAbility.CA_QiZhi)
        {
            return false;
        }

        Card kTheCard = null;
        if (kTempCard != null)
        {
            kTheCard = kTempCard;
        }
        else
        {
            Card kCard = Singleton<SYSCardSystem>.Instance().FindOneCard(nGuid);
            if (kCard != null)
            {
                kTheCard = kCard.Clone();
            }
        }
        if (kTheCard == null)
        {
            return false;
        }

        // The base ability is always looked up by nGuid, even when kTempCard is passed in.
        int nBaseAbility = Singleton<SYSCardSystem>.Instance().GetCardBase(nGuid, eCardAbility);
        RuneTroopInfo kRuneTroopInfo = Singleton<SYSRuneSystem>.Instance().GetRuneTroopInfo(Singleton<SYSBuduiSystem>.Instance().GetUsingPlan());
        if (kRuneTroopInfo == null)
        {
            return false;
        }

        stValueGroup allAttrs = new stValueGroup();
        // Suit attributes are keyed by rune attribute id. They are re-keyed to their passive skill
        // id because GetSuitAttrs classifies entries by passive skill type.
        stValueGroup curAttrs = kRuneTroopInfo.GetSuitAttrs();
        for (int i = 0; i < curAttrs.count(); ++i)
        {
            stValuePair pair = curAttrs.find_pair_by_index(i);
            CSVRuneAttr.Item item = CSVRuneAttr.Instance().GetItem(pair.m_key);
            if (pair != null && item != null)
            {
                allAttrs.add_value_ex(item.nPassive, pair.m_value);
            }
        }

        // Each suit entry is a passive skill id; its first '|' parameter is added as the value
        // under that same id.
        List<int> suits = kRuneTroopInfo.GetSuits();
        for (int i = 0; i < suits.Count; ++i)
        {
            if (suits[i] == INVALID_SETID)
            {
                continue;
            }
            CSVPassiveSkill.Item passiveSkillItem = CSVPassiveSkill.Instance().GetItem(suits[i]);
            string[] strValues = passiveSkillItem.strParams.Split('|');
            int nValue;
            if (passiveSkillItem != null && int.TryParse(strValues[0], out nValue))
            {
                allAttrs.add_value_ex(passiveSkillItem.id, nValue);
            }
        }
        int[,] svrValues = Singleton<SYSRuneSystem>.Instance().GetSuitAttrs(allAttrs);
        // Only these three abilities have their own column; the other accepted abilities receive
        // only the general contributions below.
        switch (eCardAbility)
        {
            case ECardAbility.CA_Wuli:
                nAniBonus += (svrValues[0, 0] + ((double)svrValues[1, 0] * nBaseAbility / 10000));
                break;
            case ECardAbility.CA_Zhili:
                nAniBonus += (svrValues[0, 1] + ((double)svrValues[1, 1] * nBaseAbility / 10000));
                break;
            case ECardAbility.CA_Bingli:
                nAniBonus += (svrValues[0, 2] + ((double)svrValues[1, 2] * nBaseAbility / 10000));
                break;
            default:
                break;
        }

        double nAllShuXing = 0;
        double nWeiZi = 0;
        double nShuZi = 0;
        double nWuZi = 0;
        double nQiTa = 0;
        int nCountry = kTheCard.Country();
        // Column 3 applies whatever the card's country is.
        nAllShuXing = (svrValues[0, 3] + ((double)svrValues[1, 3] * nBaseAbility / 10000));
        // Maps country 1 to SR_NationWei. Higher countries map to the next members in turn,
        // provided the four nation members are consecutive. Each card therefore gets exactly one
        // of columns 4 to 7 at most.
        switch ((ESkillRange)(nCountry + (int)ESkillRange.SR_NationWei - 1)) //魏蜀吴群
        {
            case ESkillRange.SR_NationWei:
                nWeiZi += (svrValues[0, 4] + ((double)svrValues[1, 4] * nBaseAbility / 10000));
                break;
            case ESkillRange.SR_NationShu:
                nShuZi += (svrValues[0, 5] + ((double)svrValues[1, 5] * nBaseAbility / 10000));
                break;
            case ESkillRange.SR_NationWu:
                nWuZi += (svrValues[0, 6] + ((double)svrValues[1, 6] * nBaseAbility / 10000));
                break;
            case ESkillRange.SR_NationOther:
                nQiTa += (svrValues[0, 7] + ((double)svrValues[1, 7] * nBaseAbility / 10000));
                break;
            default:
                break;
        }

        double nBuId = 0;
        double nQiZhi = 0;
        double nZhiShu = 0;
        double nShuShuang = 0;
        // Militype 0 becomes RT_INFANTRY, and the same column layout (12, 13, 14) as GetSuitAttrs
        // is used. Other militypes add nothing.
        switch ((int)kTheCard.Militype() + (int)ERType.RT_INFANTRY)//步骑弩盾，
        {
            case (int)ERType.RT_INFANTRY:
                nBuId += (svrValues[0, 12] + ((double)svrValues[1, 12] * nBaseAbility / 10000));
                break;
            case (int)ERType.RT_ARCHER:
                nQiZhi += (svrValues[0, 13] + ((double)svrValues[1, 13] * nBaseAbility / 10000));
                break;
            case (int)ERType.RT_CAVALRY:
                nZhiShu += (svrValues[0, 14] + ((double)svrValues[1, 14] * nBaseAbility / 10000));
                break;
            default:
                break;
        }
        // Column 15 is added only when Gender() returns 2.
        if (kTheCard.Gender() == 2)
        {
            nShuShuang = (svrValues[0, 15] + ((double)svrValues[1, 15] * nBaseAbility / 10000));
        }
        nAniBonus = nAniBonus + nAllShuXing + nWeiZi + nShuZi + nWuZi + nQiTa + nBuId + nQiZhi + nZhiShu + nShuShuang;

        // The cast drops the fraction toward zero, so 19.9 becomes 19.
        nRealBonus = (int)nAniBonus;
        return true;
    }

    /// <summary>
    /// Folds a group of passive-skill-id/value pairs into a [2,16] table: row 0 flat values, row 1
    /// ten-thousandth ratios. Columns: 0-2 the three abilities, 3 all nations, 4-7 the four
    /// nations, 8 normal damage, 9 strategy damage, 10 drain, 11 reflect, 12-14 the three troop
    /// types, 15 range 21. Ratio variants are the base type plus EFORMERBASE.PERCENTAGEBASE. Ids
    /// with no passive skill row, or of other types, are ignored.
    /// </summary>
    public int[,] GetSuitAttrs(stValueGroup attrs)
    {
        int[,] values = new int[2, 16];
        for (int i = 0; i < attrs.count(); ++i)
        {
            stValuePair pair = attrs.find_pair_by_index(i);
            CSVPassiveSkill.Item passiveSkillItem = CSVPassiveSkill.Instance().GetItem(pair.m_key);
            if (passiveSkillItem != null)
            {
                int nType = passiveSkillItem.nType;

                switch (nType)
                {
                    case (int)ESLBattleBuffAniAdd.BBAA_TargetMaxAttack://普通伤害
                        values[0, 8] += pair.m_value;
                        break;
                    case (int)ESLBattleBuffAniAdd.BBAA_TargetMaxAttack + (int)EFORMERBASE.PERCENTAGEBASE://普通伤害成长
                        values[1, 8] += pair.m_value;
                        break;
                    case (int)ESLBattleBuffAniAdd.BBAA_TargetMaxMagic://谋略伤害
                        values[0, 9] += pair.m_value;
                        break;
                    case (int)ESLBattleBuffAniAdd.BBAA_TargetMaxMagic + (int)EFORMERBASE.PERCENTAGEBASE://谋略伤害成长
                        values[1, 9] += pair.m_value;
                        break;
                    // Splits by sign: a positive value goes to column 10 as is, a value of zero or
                    // below goes to column 11 as its magnitude, so -200 adds 200 there.
                    case (int)ESLBattleBuffAniAdd.BBAA_HpDrainRate://吸血 正：吸血 负：反伤 绝对值
                        values[0, 10] += pair.m_value <= 0 ? 0 : Math.Abs(pair.m_value);
                        values[0, 11] += pair.m_value <= 0 ? Math.Abs(pair.m_value) : 0;
                        break;
                    case (int)ESLBattleBuffAniAdd.BBAA_HpDrainRate + (int)EFORMERBASE.PERCENTAGEBASE://吸血 正：吸血 负：反伤 成长
                        values[1, 10] += pair.m_value <= 0 ? 0 : Math.Abs(pair.m_value);
                        values[1, 11] += pair.m_value <= 0 ? Math.Abs(pair.m_value) : 0;
                        break;
                    case (int)ESLBattleBuffAniAdd.BBAA_WuLiAbility:
                        values[0, 0] += pair.m_value;
                        break;
                    case (int)ESLBattleBuffAniAdd.BBAA_ZhiLiAbility:
                        values[0, 1] += pair.m_value;
                        break;
                    case (int)ESLBattleBuffAniAdd.BBAA_NongLiAbility:
                        values[0, 2] += pair.m_value;
                        break;
                    case (int)ESLBattleBuffAniAdd.BBAA_WuLiAbility + (int)EFORMERBASE.PERCENTAGEBASE:
                        values[1, 0] += pair.m_value;
                        break;
                    case (int)ESLBattleBuffAniAdd.BBAA_ZhiLiAbility + (int)EFORMERBASE.PERCENTAGEBASE:
                        values[1, 1] += pair.m_value;
                        break;
                    case (int)ESLBattleBuffAniAdd.BBAA_NongLiAbility + (int)EFORMERBASE.PERCENTAGEBASE:
                        values[1, 2] += pair.m_value;
                        break;
                    // Routed by the skill's nRange, tested against both nation and troop-type
                    // members; the first match wins and an nRange matching none is dropped.
                    case (int)ESLBattleBuffAniAdd.BBAA_AttackBuffEffect://寻览速/乱斗速
                        if (passiveSkillItem.nRange == (int)ESkillRange.SR_AllNation)
                        {
                            values[0, 3] += pair.m_value;
                        }
                        else if (passiveSkillItem.nRange == (int)ESkillRange.SR_NationWei)
                        {
                            values[0, 4] += pair.m_value;
                        }
                        else if (passiveSkillItem.nRange == (int)ESkillRange.SR_NationShu)
                        {
                            values[0, 5] += pair.m_value;
                        }
                        else if (passiveSkillItem.nRange == (int)ESkillRange.SR_NationWu)
                        {
                            values[0, 6] += pair.m_value;
                        }
                        else if (passiveSkillItem.nRange == (int)ESkillRange.SR_NationOther)
                        {
                            values[0, 7] += pair.m_value;
                        }
                        else if (passiveSkillItem.nRange == (int)ERType.RT_INFANTRY)
                        {
                            values[0, 12] += pair.m_value;
                        }
                        else if (passiveSkillItem.nRange == (int)ERType.RT_ARCHER)
                        {
                            values[0, 13] += pair.m_value;
                        }
                        else if (passiveSkillItem.nRange == (int)ERType.RT_CAVALRY)
                        {
                            values[0, 14] += pair.m_value;
                        }
                        else if (passiveSkillItem.nRange == 21) //枭雄（特殊）
                        {
                            values[0, 15] += pair.m_value;
                        }
                        break;
                    case (int)ESLBattleBuffAniAdd.BBAA_AttackBuffEffect + (int)EFORMERBASE.PERCENTAGEBASE:
                        if (passiveSkillItem.nRange == (int)ESkillRange.SR_AllNation)
                        {
                            values[1, 3] += pair.m_value;
                        }
                        else if (passiveSkillItem.nRange == (int)ESkillRange.SR_NationWei)
                        {
                            values[1, 4] += pair.m_value;
                        }
                        else if (passiveSkillItem.nRange == (int)ESkillRange.SR_NationShu)
                        {
                            values[1, 5] += pair.m_value;
                        }
                        else if (passiveSkillItem.nRange == (int)ESkillRange.SR_NationWu)
                        {
                            values[1, 6] += pair.m_value;
                        }
                        else if (passiveSkillItem.nRange == (int)ESkillRange.SR_NationOther)
                        {
                            values[1, 7] += pair.m_value;
                        }
                        else if (passiveSkillItem.nRange == (int)ERType.RT_INFANTRY)
                        {
                            values[1, 12] += pair.m_value;
                        }
                        else if (passiveSkillItem.nRange == (int)ERType.RT_ARCHER)
                        {
                            values[1, 13] += pair.m_value;
                        }
                        else if (passiveSkillItem.nRange == (int)ERType.RT_CAVALRY)
                        {
                            values[1, 14] += pair.m_value;
                        }
                        else if (passiveSkillItem.nRange == 21) //枭雄（特殊）
                        {
                            values[1, 15] += pair.m_value;
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        // Damage columns are summed first and then made positive, so -100 and -50 end as 150.
        values[0, 8] = Math.Abs(values[0, 8]);//神兵（兵刃）都为负 目前没有正的可能条件
        values[1, 8] = Math.Abs(values[1, 8]);//神兵（策略）都为负 目前没有正的可能条件
        values[0, 9] = Math.Abs(values[0, 9]);
        values[1, 9] = Math.Abs(values[1, 9]);

        return values;
    }
    #endregion

    #region SuitInfo
    /// <summary>
    /// Empty string when the set has no row.
    /// </summary>
    public string GetRuneSetIconTex(int nSetID)
    {
        string pngName = string.Empty;
        CSVRuneSet.Item csvItem = CSVRuneSet.Instance().GetItem(nSetID);
        if (csvItem != null)
        {
            pngName = csvItem.strIcon;
        }
        return pngName;
    }

    /// <summary>
    /// Returns the set's nTwoEffect then nFourEffect passive skill ids, or an empty list for an
    /// unknown set. GetRuneSetDescForTip depends on this order.
    /// </summary>
    public List<int> GetRuneSetEffect(int nSetID)
    {
        List<int> effects = new List<int>();
        CSVRuneSet.Item csvItem = CSVRuneSet.Instance().GetItem(nSetID);
        if (csvItem != null)
        {
            effects.Add(csvItem.nTwoEffect);
            effects.Add(csvItem.nFourEffect);
        }
        return effects;
    }

    /// <summary>
    /// Effects whose passive skill has no description are left out. If the first has none, the
    /// second moves to index 0 of the result.
    /// </summary>
    public List<string> GetRuneSetEffectDesc(int nSetID)
    {
        List<string> descs = new List<string>();
        List<int> effects = GetRuneSetEffect(nSetID);
        for(int i=0; i<effects.Count; ++i)
        {
            if (GetRuneSetEffectDescByPSkill(effects[i]) != string.Empty)
            {
                descs.Add(GetRuneSetEffectDescByPSkill(effects[i]));
            }
        }
        return descs;
    }
    public string GetRuneSetEffectDescByPSkill(int nPSkillID)
    {
        string desc = string.Empty;
        CSVPassiveSkill.Item passiveSkillItem =  CSVPassiveSkill.Instance().GetItem(nPSkillID);
        if(passiveSkillItem !=null)
        {
            desc = passiveSkillItem.strDesc;
        }
        return desc;
    }

    /// <summary>
    /// Index 0 gets the SetTip03 prefix and index 1 the SetTip04 prefix; the two are joined by a
    /// blank line. An unknown set still returns the two line breaks.
    /// </summary>
    public string GetRuneSetDescForTip(int nSetID)
    {
        string descTwo = string.Empty;
        string descFour = string.Empty;
        List<string> descs = GetRuneSetEffectDesc(nSetID);
        for (int i = 0; i < descs.Count; ++i) 
        {
            switch (i)
            {
                case 0:
                    descTwo = ConstString.UI_Rune_SetTip03 + descs[i];
                    break;
                case 1:
                    descFour = ConstString.UI_Rune_SetTip04 + descs[i];
                    break;
                default:
                    break;
            }
        }
        return descTwo +"\n\n" + descFour;
    }
    #endregion

    #region RefineInfo
    /// <summary>
    /// The first value for a guid also creates its record, with that key passed to the constructor.
    /// Each call passes on the stored special-effect flag.
    /// </summary>
    public void SetRuneRefineMap(int guid, int key, int value)
    {
        RuneRefineInfo info;
        if(m_kRuneRefineMap.TryGetValue(guid, out info))
        {
            info.SetRuneRefineData(key, value, m_bRefineSpecialEffect);
        }
        else
        {
            info = new RuneRefineInfo(guid, key);
            info.SetRuneRefineData(key, value, m_bRefineSpecialEffect);
            m_kRuneRefineMap.Add(guid, info);
        }
    }
    
    /// <summary>
    /// Null when no refine value has been stored for the guid.
    /// </summary>
    public RuneRefineInfo GetRefineInfo(int guid)
    {
        RuneRefineInfo value;
        m_kRuneRefineMap.TryGetValue(guid, out value);
        return value;
    }

    #endregion

    #region TroopInfo
    /// <summary>
    /// Builds a new RuneTroopInfo per plan on every call, keyed by plan index; nothing is cached,
    /// so callers see the current troop data.
    /// </summary>
    public List<RuneTroopInfo> GetAllRuneTroopInfo()
    {
        List<RuneTroopInfo> allRuneTroop = new List<RuneTroopInfo>();
        foreach(KeyValuePair<int, SCDataTroops> pair in Singleton<SYSBuduiSystem>.Instance().GetPlanTroops())
        {
            RuneTroopInfo data = new RuneTroopInfo(pair.Key, pair.Value.rune);
            allRuneTroop.Add(data);
        }
       return allRuneTroop;
    }

    /// <summary>
    /// Scans every plan; if two share the index the last one wins. Returns null when no plan
    /// matches or none exist.
    /// </summary>
    public RuneTroopInfo GetRuneTroopInfo(int plan)
    {
        RuneTroopInfo troopInfo = null;
        List<RuneTroopInfo> datas = GetAllRuneTroopInfo();
        if (datas == null || datas.Count == 0)
        {
            return troopInfo;
        }
        datas.ForEach((RuneTroopInfo data) =>
        {
            if (plan == data.TroopIndex)
            {
                troopInfo =  data;
            }
        });
        return troopInfo;
    }
    #endregion

    #region CS
    /// <summary>
    /// A category never raised reads 0.
    /// </summary>
    public int GetDataDirtyFlag(ItemDataTypeIndex eType)
    {
        int nFlag = 0;
        m_kDirtyInfo.TryGetValue(eType, out nFlag);
        return nFlag;
    }

    /// <summary>
    /// Adds 1 to the counter, starting at 1 the first time; counters are never reset here.
    /// </summary>
    public void IncreaseDirtyFlag(ItemDataTypeIndex eType)
    {
        if (m_kDirtyInfo.ContainsKey(eType))
        {
            m_kDirtyInfo[eType]++;
        }
        else
        {
            m_kDirtyInfo.Add(eType, 1);
        }
    }

    #endregion

    #region Notice

    /// <summary>
    /// True when any of positions 1 to 6 in the active troop is empty and some rune for that
    /// position is not deployed. IsShowAddTip is called once per empty slot, and each call rebuilds
    /// and filters the whole rune list.
    /// </summary>
    public bool HasNotice()
    {
        RuneTroopInfo troop = GetRuneTroopInfo(Singleton<SYSBuduiSystem>.Instance().GetUsingPlan());
        if (troop == null)
        {
            return false;
        }
        bool isShow = false;
        Dictionary<int, RuneInfo> troopRunes = troop.GetRuneInfoPosDic();
        for (int i = 0; i < 6; ++i)
        {
            RuneInfo rune;
            troopRunes.TryGetValue(i + 1, out rune);
            if (rune == null && IsShowAddTip(i+1))
            {
                isShow = true;
            }
        }

        return isShow;
    }

    //表被排序的时候不要调用此接口
    public bool IsShowAddTip(int nPos)
    {
        // Filters a copy of the bag's runes with RuneTroopFilter, then reads the same list back.
        // It is true as soon as one remaining rune has Pos equal to nPos.
        bool show = false;
        List<RuneInfo> runes = new List<RuneInfo>();
        runes.AddRange(GetRuneList().Values);
        RuneFilterControler controler = new RuneFilterControler();
        controler.AddFilter(new RuneTroopFilter(), false); //过滤出未上阵战法
        controler.Run(runes);

        for (int i = 0; i < runes.Count; ++i)
        {
            if (runes[i].Pos == nPos)
            {
                show = true;
                break;
            }
        }
        return show;
    }
    #endregion

    #region ExBuZhenArea
    /// <summary>
    /// Returns the extra formation area granted by the troop's suits, using the active plan when no
    /// troop is given. Every suit is checked and the last non-zero area wins. With no troop, or no
    /// suit granting one, the result is 0.
    /// </summary>
    public int GetExBuZhenAreaID(RuneTroopInfo kTroop = null)
    {
        int extraArea = 0;
        RuneTroopInfo troop;
        if (kTroop == null)
        {
            troop = GetRuneTroopInfo(Singleton<SYSBuduiSystem>.Instance().GetUsingPlan());
        }
        else
        {
            troop = kTroop;
        }

        if(troop == null)
        {
            return extraArea;
        }

        List<int> suits = troop.GetSuits();
        for (int i = 0; i < suits.Count; ++i)
        {
            if (GetExBuZhenAreaIDByPSkill(suits[i]) != 0)
            {
                extraArea  = GetExBuZhenAreaIDByPSkill(suits[i]);
            }
        }
        return extraArea;

    }
    /// <summary>
    /// Only passive skills of the two area types count; their first '|' parameter is the area id.
    /// Other types, unparsable parameters and unknown ids give 0.
    /// </summary>
    public int GetExBuZhenAreaIDByPSkill(int nPSkill)
    {
        int area = 0;
        CSVPassiveSkill.Item passiveSkillItem = CSVPassiveSkill.Instance().GetItem(nPSkill);
        if (passiveSkillItem == null)
        {
            return area;
        }
        if(passiveSkillItem.nType == (int)ESLRuneBuffEffect.RBT_BuzhenAddArea
            || passiveSkillItem.nType == (int)ESLRuneBuffEffect.RBT_ForwardAddLimit)//扩大布阵区域、前进范围增加
        {
            string[] strParams = passiveSkillItem.strParams.Split('|');
            int param;
            if (passiveSkillItem != null && int.TryParse(strParams[0], out param))
            {
                area = param;
            }
        }
        return area;
    }

    /// <summary>
    /// Checks what removing rune nGuid would do to the formation area. It compares the current area
    /// row with the row computed without that rune, direction by direction: left, right, forward,
    /// back. For each direction that shrinks, it counts troops whose position lies outside 0 to 1
    /// on that axis. Each such direction adds one line to strError, and true means a warning
    /// exists.
    /// </summary>
    public bool GetErrorBuZhenAreaTip(int nGuid, out string strError)
    {
        strError = string.Empty;
        int baseArea = GetExBuZhenAreaID(null);
        if (baseArea == -1)
        {
            return false; //未上阵不作处理
        }
        // The troop list and rune list come from PlayerData's troop object, not from the plan map
        // used elsewhere.
        SCDataTroops tempTroops = PlayerData.Instance().GetDataObject<SCDataTroops>(DataTypeIndex.DTI_Troops);
        RuneTroopInfo tempTroopInfo = new RuneTroopInfo(Singleton<SYSBuduiSystem>.Instance().GetUsingPlan(), tempTroops.rune);
        List<int> newRunes = new List<int>();
        tempTroops.rune.ForEach((int guid)=> {
            if (guid != nGuid)
            {
                newRunes.Add(guid);
            }
        });
        RuneTroopInfo newRuneTroopInfo = new RuneTroopInfo(Singleton<SYSBuduiSystem>.Instance().GetUsingPlan(), newRunes);
        int newRuneArea = Singleton<SYSRuneSystem>.Instance().GetExBuZhenAreaID(newRuneTroopInfo);

        int[] power = new int[] { 0, 0, 0, 0 };
        int[] newRunePower = new int[] { 0, 0, 0, 0 };
        int[] err = new int[4];
        // A missing area row leaves all four extents at 0.
        CSVExBuzhenPos.Item item = CSVExBuzhenPos.Instance().GetItem(baseArea);
        CSVExBuzhenPos.Item newItem = CSVExBuzhenPos.Instance().GetItem(newRuneArea);
        if (item != null)
        {
            power[0] = item.nGridLeft;
            power[1] = item.nGridRight;
            power[2] = item.nGridForward;
            power[3] = item.nGridBack;
        }
        if (newItem != null)
        {
            newRunePower[0] = newItem.nGridLeft;
            newRunePower[1] = newItem.nGridRight;
            newRunePower[2] = newItem.nGridForward;
            newRunePower[3] = newItem.nGridBack;
        }

        for (int i =0; i< power.Length; ++i)
        {
            // A negative difference means this direction shrinks. Old left 2 and new left 0 give
            // -2, so troops on that side are checked.
            newRunePower[i] = newRunePower[i] - power[i];
            if (newRunePower[i] < 0) //减小对已有布阵区域造成影响
            {
                for ( int j =0; j < tempTroops.troops.Count; ++j)
                {
                    Vector2 vec = new Vector2(0f, 0f);
                    SCDataTroops.OneTroop oneTroop = tempTroops.troops[j];
                    // With the formation screen open, positions come from that screen's red-side
                    // warriors matched by card csv id and converted to relative coordinates.
                    // Otherwise the troop's stored fx and fy are used. If no warrior matches, vec
                    // stays (0,0), which lies inside every bound.
                    if (Singleton<UIManager>.Instance().IsUIOpened(FULLSCREENUI.UI_Buzhen_New))
                    {
                        Card card = Singleton<SYSCardSystem>.Instance().FindOneCard(oneTroop.commandercardguid);
                        if (card == null)
                        {
                            continue;
                        }    
                        List<sanguoprotocol.WarriorDesc> warriors = Singleton<SYSBuzhen>.Instance().GetBuzhenWarriors(ESide.SIDE_Red);//演武中为羁绊节点
                        warriors.ForEach((sanguoprotocol.WarriorDesc w) => {
                            if (w.csvid == card.GetCsvId())
                            {
                                vec = SYSBuduiSystem.BattlePos2RelativePos(new Vector2(w.fStartPosX, w.fStartPosY));
                            }
                        });
                    }
                    else
                    {
                        vec = new Vector2(oneTroop.fx, oneTroop.fy);
                    }
                    // Left flags x<0, right x>1, forward y<0, back y>1. Each troop outside
                    // subtracts 1, so any negative count marks that direction.
                    switch (i)
                    {
                        case 0:
                            err[i] = err[i] + (vec.x < 0 ? -1 : 0);
                            break;
                        case 1:
                            err[i] = err[i] + (vec.x > 1 ? -1 : 0);
                            break;
                        case 2:
                            err[i] = err[i] + (vec.y < 0 ? -1 : 0);
                            break;
                        case 3:
                            err[i] = err[i] + (vec.y > 1? -1 : 0);
                            break;
                        default:
                            break;
                    }
                }     
            }
        }
        string[] name = ConstString.UI_Rune_BuzhenArea_Error_Tip01.Split('|');
        for ( int i =0; i < err.Length; ++i)
        {
            // Falls back to the key name when the label list has fewer than four entries.
            string desName = i >= name.Length ? "UI_Rune_BuzhenArea_Error_Tip01" : name[i];
            if (err[i] < 0)
            {
                switch (i)
                {
                    case 0:
                        strError = strError + string.Format(ConstString.UI_Rune_BuzhenArea_Error_Tip02, desName) + "\n"; 
                        break;
                    case 1:
                        strError = strError + string.Format(ConstString.UI_Rune_BuzhenArea_Error_Tip02, desName) + "\n";
                        break;
                    case 2:
                        strError = strError + string.Format(ConstString.UI_Rune_BuzhenArea_Error_Tip02, desName) + "\n";
                        break;
                    case 3:
                        strError = strError + string.Format(ConstString.UI_Rune_BuzhenArea_Error_Tip02, desName) + "\n";
                        break;
                    default:
                        break;
                }
            }
        }
        return strError != string.Empty;
    }

    #endregion

    #region CSVRuneCost
    /// <summary>
    /// Reads config row 1; the '|' list is indexed by quality-1. A quality past the end of the list
    /// gives -1.
    /// </summary>
    public int GetRefineCost(int nQuality)
    {
        int nAniCost = -1;
        CSVRuneConf.Item csvRuneCostItem = CSVRuneConf.Instance().GetItem(1);
        string[] strCost = csvRuneCostItem.strRefineCost.Split('|');
        if (nQuality - 1 < strCost.Length)
        {
            nAniCost = int.Parse(strCost[nQuality - 1]);
        }
        return nAniCost;
    }

    /// <summary>
    /// Same indexing and -1 fallback as GetRefineCost, but reads the enchant column.
    /// </summary>
    public int GetEnchantCost(int nQuality)
    {
        int nAniCost = -1;
        CSVRuneConf.Item csvRuneCostItem = CSVRuneConf.Instance().GetItem(1);
        string[] strCost = csvRuneCostItem.strEnchantCost.Split('|');
        if (nQuality - 1 < strCost.Length)
        {
            nAniCost = int.Parse(strCost[nQuality - 1]);
        }
        return nAniCost;
    }
    #endregion

    #region Protocol
    /// <summary>
    /// Deserializes a stream with the shared receiver serializer. The as-cast yields null if the
    /// result is not an SCItemAssets.
    /// </summary>
    private SCItemAssets parseResp(System.IO.MemoryStream kStream)
    {
        SCItemAssets tempRet = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(SCItemAssets)) as SCItemAssets;

        return tempRet;
    }

    /// <summary>
    /// -1 leaves eventtype at its default. intparam always starts as a new list so callers can Add
    /// to it directly.
    /// </summary>
    private GameEvent generateEvent(int eType = -1)
    {
        GameEvent gameEvent = new GameEvent();
        if (eType != -1)
        {
            gameEvent.eventtype = eType;
        }
        gameEvent.intparam = new List<int>();

        return gameEvent;
    }

    /// <summary>
    /// Sends the upgrade op with one guid, then tells the wait system to expect SC_ITEM_ADD, whose
    /// rune result arrives through OnAddRune.
    /// </summary>
    public void OnReqUpgrade(int nGuid)
    {
        GameEvent gameEvent = generateEvent((int)ERuneOp.ERUNEOP_UPGRADE);
        gameEvent.intparam.Add(nGuid);

        Game.Instance().GetNetMsgSender().Send(gameEvent, ProtocolType.CS_RUNE_OP_REQ);
        Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)ProtocolType.SC_ITEM_ADD, 0.1f, 5f);
    }

    /// <summary>
    /// Refine follows the upgrade pattern and waits for the same SC_ITEM_ADD reply.
    /// </summary>
    public void OnReqRefine(int nGuid)
    {
        GameEvent gameEvent = generateEvent((int)ERuneOp.ERUNEOP_REFINE);
        gameEvent.intparam.Add(nGuid);

        Game.Instance().GetNetMsgSender().Send(gameEvent, ProtocolType.CS_RUNE_OP_REQ);
        Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)ProtocolType.SC_ITEM_ADD, 0.1f, 5f);
    }

    /// <summary>
    /// Enchant follows the same pattern and reply.
    /// </summary>
    public void OnReqEnchant(int nGuid)
    {
        GameEvent gameEvent = generateEvent((int)ERuneOp.ERUNEOP_ENCHANT);
        gameEvent.intparam.Add(nGuid);

        Game.Instance().GetNetMsgSender().Send(gameEvent, ProtocolType.CS_RUNE_OP_REQ);
        Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)ProtocolType.SC_ITEM_ADD, 0.1f, 5f);
    }

    /// <summary>
    /// Lock also waits on SC_ITEM_ADD. OnAddRune sends this automatically for upgraded runes that
    /// are unlocked.
    /// </summary>
    public void OnReqLock(int nGuid)
    {
        GameEvent gameEvent = generateEvent((int)ERuneOp.ERUNEOP_LOCK);
        gameEvent.intparam.Add(nGuid);

        Game.Instance().GetNetMsgSender().Send(gameEvent, ProtocolType.CS_RUNE_OP_REQ);
        Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)ProtocolType.SC_ITEM_ADD, 0.1f, 5f);
    }

    /// <summary>
    /// All guids go in one event. The wait system expects SC_ITEM_DELETE, and removal happens in
    /// OnDecompose.
    /// </summary>
    public void OnReqDecompose(List<int> kRuneList)
    {
        GameEvent gameEvent = generateEvent((int)ERuneOp.ERUNEOP_DECOMPOSE);
        gameEvent.intparam.AddRange(kRuneList);

        Game.Instance().GetNetMsgSender().Send(gameEvent, ProtocolType.CS_RUNE_OP_REQ);
        Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)ProtocolType.SC_ITEM_DELETE, 0.1f, 5f);
    }

    /// <summary>
    /// Sent with no event type on its own protocol; the wait system expects SC_TROOPS, not an item
    /// reply.
    /// </summary>
    public void OnReqPlanRuneConfig(int nGuid)
    {
        GameEvent gameEvent = generateEvent();
        gameEvent.intparam.Add(nGuid);

        Game.Instance().GetNetMsgSender().Send(gameEvent, ProtocolType.CS_PLAN_RUNE_CONFIG);
        Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)ProtocolType.SC_TROOPS, 0.1f, 5f);
    }

    /// <summary>
    /// Clearing first drops runes missing from the sync before the new ones are merged in.
    /// </summary>
    private void OnSyncRune(ItemBag itemBag)
    {
        m_kRuneMap.Clear();
        AddRune(itemBag);
        IncreaseDirtyFlag(ItemDataTypeIndex.IDTI_RuneAsset);
    }

    //抽符 强化
    private void OnAddRune(ItemBag itemBag, int nOpType, bool bSpecialEffect)
    {
        // A null bag or item list is logged and ignored, with no dirty counter raised. Otherwise
        // runes are merged, and the op type picks which counter rises. Upgrade also locks the
        // first returned rune if unlocked, and refine records the special-effect flag. Smriti
        // raises the asset counter as well as its own. Any op not listed raises only the asset
        // counter.
        if(itemBag == null || itemBag.kItems == null)
        {
            Debug.LogError("BAG_RUNE_Add items is null");
            return;
        }

        AddRune(itemBag);
        const ItemDataTypeIndex defaultValue = ItemDataTypeIndex.IDTI_RuneAsset;
        ItemDataTypeIndex eDataType = defaultValue;
        switch ((ITEM_OP_TTYPE)nOpType)
        {
            case ITEM_OP_TTYPE.EITEM_UPGRADE:
                eDataType =  ItemDataTypeIndex.IDTI_RuneUpgrade;
                // Parsed again from the raw item only to read its guid and lock state; the map
                // already holds this rune.
                RuneInfo newRune = ParseRune(itemBag.kItems[0]);
                if (newRune != null && !newRune.GetLockState())
                {
                    OnReqLock(newRune.Guid); //锁定强化符石
                }
                break;
            case ITEM_OP_TTYPE.EITEM_REFINE:
                eDataType = ItemDataTypeIndex.IDTI_RuneRefine;
                m_bRefineSpecialEffect = bSpecialEffect;
                break;
            case ITEM_OP_TTYPE.EITEM_ENCHANT:
                eDataType =  ItemDataTypeIndex.IDTI_RuneEnchant;
                break;
            case ITEM_OP_TTYPE.EITEM_SMRITI:
                IncreaseDirtyFlag(ItemDataTypeIndex.IDTI_RuneAsset);
                eDataType = ItemDataTypeIndex.IDTI_RuneSmritiSuccess;
                break;
        }

        IncreaseDirtyFlag(eDataType);
    }

    /// <summary>
    /// Items whose csv id has no table row are skipped, so the map only holds runes that parse. A
    /// guid already present is replaced, not duplicated.
    /// </summary>
    private void AddRune(ItemBag itemBag)
    {
        if (itemBag == null || itemBag.kItems == null)
        {
            return;
        }
        List<Item> kAddItems = new List<Item>();
        kAddItems = itemBag.kItems;
        for (int i = 0; i < kAddItems.Count; ++i)
        {
            RuneInfo rune = ParseRune(kAddItems[i]);
            if (rune == null)
            {
                continue;
            }

            if (m_kRuneMap.ContainsKey(rune.Guid))
            {
                m_kRuneMap.Remove(rune.Guid);
            }
            m_kRuneMap.Add(rune.Guid, rune);
        }
    }
    /// <summary>
    /// Set, position and quality come from the rune table row; guid and lock state come from the
    /// message. Attribute groups are assigned by group id. A repeated group id overwrites the
    /// earlier one, and unknown groups are ignored. Returns null for a null item or an unknown csv
    /// id, after logging the latter.
    /// </summary>
    public RuneInfo ParseRune(Item protocol)
    {
        if (protocol == null)
        {
            return null;
        }
        CSVRune.Item csvRune = CSVRune.Instance().GetItem(protocol.iCsvId);
        if (csvRune == null)
        {
            Debug.LogError("CSVRune does not exist|ID: " + protocol.iCsvId);
            return null;
        }
        RuneInfo rune = new RuneInfo(protocol.iGuid, csvRune.nSet, csvRune.nPos, csvRune.nQuality, protocol.bLocked);
        protocol.kAttr.ForEach((ValueGroupInfo attr) =>
        {
            switch ((ITEM_ATTR_GROUP)attr.groupID)
            {
                case ITEM_ATTR_GROUP.EITEM_BASE_ATTR: //基础属性
                    rune.BaseParam = stValueGroup.parse_vg_from_msg(attr.valueGroup);
                    break;
                case ITEM_ATTR_GROUP.EITEM_MAIN_ATTR: //核心属性
                    rune.MainAttr = stValueGroup.parse_vg_from_msg(attr.valueGroup);
                    break;
                case ITEM_ATTR_GROUP.EITEM_SECOND_ATTR: //玄属性
                    rune.SecondAttr = stValueGroup.parse_vg_from_msg(attr.valueGroup);
                    break;
                default:
                    break;
            }
        });
        return rune;
    }
    /// <summary>
    /// Builds a template rune from a table row alone, with INVALID_GUID, unlocked and with no
    /// attributes. It serves name and description lookups, and is null for an unknown id.
    /// </summary>
    public RuneInfo GetRuneInfoByCsvID(int csvID)
    {
        CSVRune.Item csvRune = CSVRune.Instance().GetItem(csvID);
        if (csvRune != null)
        {
            RuneInfo rune = new RuneInfo(INVALID_GUID, csvRune.nSet, csvRune.nPos, csvRune.nQuality, false);
            return rune;
        }
        return null;
    }

    /// <summary>
    /// Empty string when the csv id has no row.
    /// </summary>
    public string GetRuneNameByCsvID(int csvID)
    {
        string runeName = string.Empty;
        RuneInfo info = GetRuneInfoByCsvID(csvID);
        if (info != null)
        {
            runeName = info.GetRuneName();
        }
        return runeName;
    }

    /// <summary>
    /// Uses the set tip text of the rune's set; empty when the csv id has no row.
    /// </summary>
    public string GetRuneDescByCsvID(int csvID)
    {
        string runeDesc = string.Empty;
        RuneInfo info = GetRuneInfoByCsvID(csvID);
        if (info != null)
        {
            runeDesc = GetRuneSetDescForTip(info.Set);
        }
        return runeDesc;
    }

    /// <summary>
    /// Reverse of ParseRune: the csv id is rebuilt by GetRuneCsvID, which gives 0 and logs if no
    /// row matches. It always adds MAX_ATTR_COUNT groups. Index 3 has no case, so the last group is
    /// added with default fields.
    /// </summary>
    public Item FillRuneProto(RuneInfo rune)
    {
        if (rune == null)
        {
            return null;
        }
        Item protocol = new Item();
        protocol.iGuid = rune.Guid;
        protocol.iCsvId = GetRuneCsvID(rune.Set, rune.Pos, rune.Quality);
        protocol.bLocked = rune.Locked;
        protocol.kAttr = new List<ValueGroupInfo>();
        for(int i=0; i<MAX_ATTR_COUNT; ++i)
        {
            ValueGroupInfo info = new ValueGroupInfo();
            switch(i)
            {
                case 0:
                    info.groupID = (int)ITEM_ATTR_GROUP.EITEM_BASE_ATTR;
                    info.valueGroup = stValueGroup.fill_msg_from_vg(rune.BaseParam);
                    break;
                case 1:
                    info.groupID = (int)ITEM_ATTR_GROUP.EITEM_MAIN_ATTR;
                    info.valueGroup = stValueGroup.fill_msg_from_vg(rune.MainAttr);
                    break;
                case 2:
                    info.groupID = (int)ITEM_ATTR_GROUP.EITEM_SECOND_ATTR;
                    info.valueGroup = stValueGroup.fill_msg_from_vg(rune.SecondAttr);
                    break;
            }
            protocol.kAttr.Add(info);
        }
        return protocol;
    }

    /// <summary>
    /// Removes each listed guid; an unknown guid is logged and the rest are still removed. Smriti
    /// raises both the asset counter and the failure counter; delete and any other op raise only
    /// the asset counter.
    /// </summary>
    private void OnDecompose(ItemBag itemBag, int nOpType)
    {
        if (itemBag.kItems == null)
        {
            Debug.LogError("BAG_RUNE items is null");
            return;
        }
        List<Item> kRemoveList = new List<Item>();
        kRemoveList = itemBag.kItems;
        for (int i = 0; i < kRemoveList.Count; ++i)
        {
            int nGuid = kRemoveList[i].iGuid;
            if (m_kRuneMap.ContainsKey(nGuid))
            {
                m_kRuneMap.Remove(nGuid);
            }
            else
            {
                Debug.LogError("item does not exist|Guid: " + nGuid);
            }
        }

        const ItemDataTypeIndex defaultValue = ItemDataTypeIndex.IDTI_RuneAsset;
        ItemDataTypeIndex eDataType = defaultValue;
        switch ((ITEM_OP_TTYPE)nOpType)
        {
            case ITEM_OP_TTYPE.EITEM_DELETE:
                eDataType = ItemDataTypeIndex.IDTI_RuneAsset;
                break;
            case ITEM_OP_TTYPE.EITEM_SMRITI:
                IncreaseDirtyFlag(ItemDataTypeIndex.IDTI_RuneAsset);
                eDataType = ItemDataTypeIndex.IDTI_RuneSmritiFail;
                break;
        }
        IncreaseDirtyFlag(eDataType);
    }
    #endregion

    #region Smriti

    /// <summary>
    /// generateEvent sets the upgrade op, but the next line replaces it, so the event goes out with
    /// the smriti type. Parameters are ordered consumed guid, consumed key, target guid, target
    /// key. Unlike the other requests, no wait-system call follows. The smriti reply counts as
    /// success in OnAddRune and as failure in OnDecompose.
    /// </summary>
    public void OnReqSmriti(int nConsumeGuid, int nConsumeKey, int nTargetGuid, int nTargetKey)
    {
        GameEvent gameEvent = generateEvent((int)ERuneOp.ERUNEOP_UPGRADE);
        gameEvent.eventtype = (int)ITEM_OP_TTYPE.EITEM_SMRITI;
        gameEvent.intparam.Add(nConsumeGuid);
        gameEvent.intparam.Add(nConsumeKey);
        gameEvent.intparam.Add(nTargetGuid);
        gameEvent.intparam.Add(nTargetKey);

        Game.Instance().GetNetMsgSender().Send(gameEvent, ProtocolType.CS_RUNE_OP_REQ);
    }
    /// <summary>
    /// True only when both attribute rows exist and share the same passive skill.
    /// </summary>
    public bool IsSameTypeAttr(int nTargetKey, int nConsumeKey)
    {
        bool isSameType = false;
        CSVRuneAttr.Item targetItem = CSVRuneAttr.Instance().GetItem(nTargetKey);
        CSVRuneAttr.Item consumeItem = CSVRuneAttr.Instance().GetItem(nConsumeKey);
        if(targetItem == null || consumeItem == null)
        {
            return isSameType;
        }

        if(targetItem.nPassive == consumeItem.nPassive)
        {
            isSameType = true;
        }
        else
        {
            return isSameType;
        }
        return isSameType;
    }
    
    /// <summary>
    /// Reel rewards read the quan cost column and every other type reads the stone column; both are
    /// indexed by quality-1. A quality outside 1 to list length gives 0, whereas refine and enchant
    /// costs fall back to -1.
    /// </summary>
    public int GetSmritiCost(ERewardType eType, int nQuality)
    {
        int nAniCost = 0;
        CSVRuneConf.Item csvRuneCostItem = CSVRuneConf.Instance().GetItem(1);
        string[] strCost;
        if (eType == ERewardType.RT_SmritiReel)
        {
            strCost = csvRuneCostItem.strSmritiQuanCost.Split('|');
        }
        else
        {
            strCost = csvRuneCostItem.strSmritiStoneCost.Split('|');
        }
        if (nQuality - 1 < strCost.Length && nQuality - 1 >= 0)
        {
            nAniCost = int.Parse(strCost[nQuality - 1]);
        }
        return nAniCost;
    }
    #endregion
}
