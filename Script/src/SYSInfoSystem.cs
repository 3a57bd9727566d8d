/*
 * Plain data classes for rewards, notices, tips and reward panels, plus SYSInfoSystem, a singleton
 * that answers questions about the player from data other systems store. Asset counts are read on
 * every call from the SCDataMyAssets object PlayerData keeps, and read as 0 when it is absent.
 * Reward strings of the form type|params|count are parsed into ResData, and names, descriptions
 * and icon paths are built as text keys from the ERewardType name. It also checks whether systems
 * are open, tracks the highest battle power seen and maps it to CSVZhanliLevel levels. Adviser
 * notices are queued so they show one at a time, and UI is sized for screens wider than the 960 by
 * 640 layout.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One entry of the battle-result notice list, as filled by AddNotice.
/// </summary>
public class NoticeInfo
{
    public int m_iRewardType;
    public int m_iRewardValue;
    public int m_iRewardValue2;

    public int m_iRewardSourceType;

    public string m_strContent;
}

public class GuideNotice
{
    public string m_strTexName;
    public string m_strTitleName;
    public string m_strContent;
    public string m_strVoice;
}

/// <summary>
/// What a confirm box needs: its text, two ints, and the confirm and refuse callbacks.
/// </summary>
public class ConfirmAskInfo
{
    public string m_strNotice;
    public int m_nParam1;
    public int m_nParam2;
    public UIMessageBoxConfirm.OnConfirm m_fConfirm;
    public UIMessageBoxConfirm.OnCancel m_fRefuse;
}

/// <summary>
/// A reward or a cost. kParam holds the numbers found between the kind and the count in the source
/// string, so its length varies by kind; resIconData is set only when icon texts are given
/// directly.
/// </summary>
public class ResData
{
    public ERewardType eType;
    public int nCount;
    public List<int> kParam = new List<int>();
    public ResIconData resIconData;
    public bool m_bDecompose = false;
}
public class ResIconData
{
    public string strBorder = string.Empty;
    public string strIcon = string.Empty;
    public string strName = string.Empty;
    public string strDesc = string.Empty;
    public string strIconEx = string.Empty;
}
public class ActivityData
{
    public EActivityType eActivityType;
    public string strDesc;
    public List<ResData> kListData;
    public int nMaxChooseCount;
    public EActivityrRewardState eState;
}
/// <summary>
/// One reward row or button set of a panel. The OnReward signature takes two ints and a list,
/// matching handlers such as ShowHolidayUI and the holiday claim requests.
/// </summary>
public class ComRewardData
{
    public delegate void OnReward(int nParam1, int nParam2, List<int> nParam3);
    public List<int> kListIntParams = new List<int>();
    public List<string> kListstrParams = new List<string>();
    public List<Vector3> kListBtnPos = new List<Vector3>();
    public List<ResData> kListData = new List<ResData>();

    public string strTitle;
    public EActivityrRewardState eState;
    public ERewardType ePriceType;
    public int nPriceNum;
    public OnReward m_kEventClickButton;


    //任务奖励用
    public EGetRewardType eCanChoose;
    public int nMaxChooseCount;
    public int nNeedValue;
    public int nMyValue;
}
/// <summary>
/// A whole panel; kListReward starts as an empty list so callers can add rows to it or replace it.
/// </summary>
public class ComRewardPanelData
{
    public string strBannerName;
    public string strTitle;
    public string strBannerContent;
    public string strTexBanner = string.Empty;
    public string strTexItemBg = string.Empty;
    public List<ComRewardData> kListReward = new List<ComRewardData>();
    public ComRewardPanelType ePanelType;
    public List<string> kListStringParams = new List<string>();
    public List<int> kListIntParams = new List<int>();
    public bool bShowPormpt;
    public int nConditionParam;
}
public class ArenaSeasonRewardData
{
    public int nId;
    public int nType;
    public string strTitle;
    public List<ResData> kListData;
}
public class TopArenaSeasonRewardData
{
    public int nId;
    public int nType;
    public int nLevel;
    public int nCond;
    public string strTitle;
    public List<ResData> kListData;
}

/// <summary>
/// A place where a resource can be got, built by GetResSourceList; nParam1 and nParam2 stay -1
/// unless a source row sets them.
/// </summary>
public class TipData
{
    public int nSourceId;
    public bool bLimitSysOpened;
    public int nLimitSys;
    public FULLSCREENUI uiType;
    public int nParam1 = -1;
    public int nParam2 = -1;
    public string strIcon;
    public string strName;
    public string strDesc;
}

public class DPIData
{
    public float width;
    public float height;
    public float offset;
}

/// <summary>
/// All four strings start empty and nUIType starts at -1, so an untouched object is recognisable.
/// </summary>
public class CommonReminderData
{
    public int nUIType = -1;
    public string strParam1 = string.Empty;
    public string strParam2 = string.Empty;
    public string strParam3 = string.Empty;
    public string strParam4 = string.Empty;
}

/// <summary>
/// The player's own info and counters: the assets the server sends (SC_MyAssets, kept by
/// PlayerData), which systems are open, power levels, resource names and icons, and the notices
/// shown to the player.
/// </summary>
public class SYSInfoSystem : Singleton<SYSInfoSystem>
{
    public const int InfoSystemRune = 30;

    // The store-review flag the player last set, sent back to the server as event 470.
    public static int ms_iEvaluate = 0;

    public bool m_bShowSpecialUI = false;
    public bool bFirstLogin = true;
    public bool bFistTimeGetCharInfo = false;
    public bool bBuyWithoutCheckOfClient = false;
    public bool m_bHasExtraInherit = false;
    /// <summary>
    /// 0 means CheckResourceSpace puts no cap on military orders.
    /// </summary>
    public int m_iMaxJunLinLimit = 0;

    /// <summary>
    /// Incremented on every assets update and never reset, so a caller that keeps the last value
    /// can tell whether the assets changed since.
    /// </summary>
    private int m_nAssetDirty = 0;
    private int m_nEquipmentAssetFlag = 0;
    /// <summary>
    /// Only ever raised, by GetMaxZhanli, so it holds the highest power seen since the singleton
    /// was made.
    /// </summary>
    private int m_nMaxZhanli = 0;
    private ELevel m_eLastScene = ELevel.LVL_Town;
    private bool m_bShowGuideNotice = false;
    private bool m_bShowUIManage = true;
    private int m_nShareHideType = 0;
    private int m_nShareType = 0;
    private bool m_bShared = false;
    private int m_nShareIndex = 0;
    private bool m_bInvited = false;
    private int m_nInviteIndex = 0;
    private int m_nInherit = 0;
    /// <summary>
    /// Set from the first 64-bit value of the military order time event.
    /// </summary>
    private ulong m_uOrderTime = 0;
    /// <summary>
    /// One counter per EBtnClickCount value; they are joined with commas for the click-count log.
    /// </summary>
    private int[] m_arrBtnCount = new int[(int)EBtnClickCount.EBCC_Count];
    /// <summary>
    /// The last line logged for each EClientLogType, null until one is logged.
    /// </summary>
    private string[] m_arrClientLog = new string[(int)EClientLogType.ECLT_Count];
    private List<NoticeInfo> m_kListBattleResultNotice = new List<NoticeInfo>();
    /// <summary>
    /// Adviser notices waiting to be shown, oldest first.
    /// </summary>
    private List<GuideNotice> m_kListGuideNotice = new List<GuideNotice>();
    /// <summary>
    /// Built once and shared; it matches any whitespace, either quote, either slash, angle
    /// brackets, ampersand, percent, semicolon, pipe or a square bracket.
    /// </summary>
    private static readonly System.Text.RegularExpressions.Regex ms_kNameRegex = new System.Text.RegularExpressions.Regex(@"[\s'""\\/<>&%;|\[\]]");

    /// <summary>
    /// Null until PlayerData holds an assets object.
    /// </summary>
    private static sanguoprotocol.SCDataMyAssets GetAssets()
    {
        return PlayerData.Instance().GetDataObject<sanguoprotocol.SCDataMyAssets>(DataTypeIndex.DTI_Base_Assets);
    }

    /// <summary>
    /// Reads one field of the stored assets, or 0 when none are stored, so every getter below gives
    /// 0 before the first SC_MyAssets.
    /// </summary>
    private static int AssetValue(System.Func<sanguoprotocol.SCDataMyAssets, int> kField)
    {
        sanguoprotocol.SCDataMyAssets kAssets = GetAssets();
        return kAssets == null ? 0 : kField(kAssets);
    }

    public void Init()
    {
        // Only the military order time is event driven here; everything else is read on demand.
        MessageDispatcher.Instance().RegeditEventFunc((int)EGameEvent.GE_JUNLING_LAST_REWARD_TIME, OnJunlingLastRewardTime);
    }

    /// <summary>
    /// The server sends the military order time in the event's first 64-bit value.
    /// </summary>
    void OnJunlingLastRewardTime()
    {
        // An event without a 64-bit value leaves the last time in place; the signed value is cast
        // to ulong as it is.
        sanguoprotocol.GameEvent kEvent = PlayerData.Instance().GetGameEvent();
        if (kEvent.int64param != null && kEvent.int64param.Count > 0)
            m_uOrderTime = (ulong)kEvent.int64param[0];
    }

    /// <summary>
    /// Called by PlayerData after each SC_MyAssets reply has replaced the stored assets.
    /// </summary>
    public void OnMyAssetDataUpdate()
    {
        // The max power is refreshed as well, so it follows each assets update.
        m_nAssetDirty++;
        GetMaxZhanli();
    }

    public int GetAssetDirty() { return m_nAssetDirty; }
    public int GetEquipmentAssetFlag() { return m_nEquipmentAssetFlag; }

    public int GetMoney() { return AssetValue(a => a.money); }
    public int GetCardSoul() { return AssetValue(a => a.cardsoul); }
    public int GetGodLotteryValue() { return AssetValue(a => a.godvalue); }
    public int GetFreeLotteryCount() { return AssetValue(a => a.lotcardcount); }
    public int GetMilitaryOrder() { return AssetValue(a => a.nMilitaryOrder); }
    public int GetTechPower() { return AssetValue(a => a.nTechPower); }
    public int GetSmritiReel() { return AssetValue(a => a.nSmritiReel); }
    public int GetLotLuckPoint() { return AssetValue(a => a.nLotLuckPoint); }
    public int GetGoldCoin() { return AssetValue(a => a.nGoldCoin); }
    public int GetSilverCoin() { return AssetValue(a => a.nSilverCoin); }
    public int GetJade() { return AssetValue(a => a.nJade); }
    public int GetBlood() { return AssetValue(a => a.nBlood); }
    public int GetGodTicketValue() { return AssetValue(a => a.nGodTicket); }
    /// <summary>
    /// True once nRMBmoney is above 0.
    /// </summary>
    public bool GetFirstRecharge() { return AssetValue(a => a.nRMBmoney) > 0; }

    public int GetInherit() { return m_nInherit; }

    /// <summary>
    /// The value group the server keeps under nGroupId in the assets; empty when there is none.
    /// </summary>
    public static stValueGroup GetRewResourceGroup(int nGroupId)
    {
        // The first group with the id is parsed anew on each call. An empty group is returned when
        // none matches or no assets are stored, so lookups in it give that group's default.
        sanguoprotocol.SCDataMyAssets kAssets = GetAssets();
        if (kAssets != null && kAssets.resources != null)
        {
            foreach (sanguoprotocol.ValueGroupInfo kInfo in kAssets.resources)
            {
                if (kInfo.groupID == nGroupId)
                    return stValueGroup.parse_vg_from_msg(kInfo.valueGroup);
            }
        }
        return new stValueGroup();
    }

    public static int GetNewResources(int nGroupId, int nKey)
    {
        // The value of nKey inside group nGroupId, read through the group parsed above.
        return GetRewResourceGroup(nGroupId).get_value(nKey);
    }

    /// <summary>
    /// How much of a resource the player holds; nParam picks the item of a grouped kind.
    /// </summary>
    public int GetResourceNum(ERewardType eType, int nParam = 0)
    {
        // Without stored assets every kind reads 0.
        sanguoprotocol.SCDataMyAssets a = GetAssets();
        if (a == null)
            return 0;

        switch (eType)
        {
            case ERewardType.RT_CardSoul: return a.cardsoul;
            case ERewardType.RT_Junling: return a.nMilitaryOrder;
            case ERewardType.RT_Stars: return a.stars;
            case ERewardType.RT_Money: return a.money;
            case ERewardType.RT_LotCardCount: return a.lotcardcount;
            case ERewardType.RT_GodValue: return a.godvalue;
            case ERewardType.RT_TechPower: return a.nTechPower;
            case ERewardType.RT_DragonStone:
            case ERewardType.RT_TigerStone:
            case ERewardType.RT_Rosefinch:
            case ERewardType.RT_Redtortoise:
                // The four stone kinds index nStone by their distance from RT_DragonStone, so
                // RT_DragonStone reads index 0; a missing or short list gives 0.
                int nStone = eType - ERewardType.RT_DragonStone;
                return (a.nStone != null && nStone < a.nStone.Count) ? a.nStone[nStone] : 0;
            case ERewardType.RT_SmritiReel: return a.nSmritiReel;
            case ERewardType.RT_LotTicket: return a.nLotStoneTicket;
            case ERewardType.RT_LuckPoint: return a.nLotLuckPoint;
            case ERewardType.RT_GoldCoin: return a.nGoldCoin;
            case ERewardType.RT_SilverCoin: return a.nSilverCoin;
            case ERewardType.RT_Jade: return a.nJade;
            case ERewardType.RT_Blood: return a.nBlood;
            case ERewardType.RT_SilverKey: return a.nSilverKey;
            case ERewardType.RT_GoldKey: return a.nGoldKey;
            case ERewardType.RT_Hammer: return a.nHammer;
            case ERewardType.RT_Gear: return a.nGear;
            case ERewardType.RT_CardTransferdBlood: return a.nCardTotalTransferdBlood;
            case ERewardType.RT_TodayHammerBeatCount: return a.nTodayHammerBeatCount;
            case ERewardType.RT_Zhangong: return a.nZhangong;
            case ERewardType.RT_Yupai: return a.nYupai;
            case ERewardType.RT_BaodiQuan: return a.nBaodiquan;
            case ERewardType.RT_GodTicket: return a.nGodTicket;
        }
        // Kinds from RG_NORMAL up that are not listed above are grouped: the kind's number is the
        // group id and nParam is the key. Anything else reads 0.
        if (eType >= ERewardType.RG_NORMAL)
            return GetNewResources((int)eType, nParam);

        return 0;
    }

    public bool IsEnoughResourceCount(int nCount, ERewardType eType, int nParam = 0)
    {
        return GetResourceNum(eType, nParam) >= nCount;
    }

    /// <summary>
    /// Empty when the player has nCount of the resource, else the text telling what is short.
    /// </summary>
    public string CheckResource(int nCount, ERewardType eType, int nParam = 0)
    {
        if (IsEnoughResourceCount(nCount, eType, nParam))
            return string.Empty;

        // Money has its own message; every other kind puts its name into the generic text.
        if (eType == ERewardType.RT_Money)
            return ConstString.MoneyNotEnough;

        return string.Format(ConstString.UI_ResourceNotEnough, GetResourceName(eType, nParam));
    }

    /// <summary>
    /// The same check for a "type|param|count" cost.
    /// </summary>
    public string CheckResource(string strCost)
    {
        // Only the first parameter is used, so "5|1001|3" checks for 3 of kind 5 with parameter
        // 1001.
        ResData kCost = FillResData(strCost);
        return CheckResource(kCost.nCount, kCost.eType, kCost.kParam.Count > 0 ? kCost.kParam[0] : 0);
    }

    public bool IsResourceEnough(string strCost)
    {
        return string.IsNullOrEmpty(CheckResource(strCost));
    }

    public string GetNeedResourceNumStringFromat(int nNeed, ERewardType eType, int nParam = 0)
    {
        string strNeed = nNeed.ToString();
        // The needed number is turned red when the player holds less than it.
        return IsEnoughResourceCount(nNeed, eType, nParam) ? strNeed : SetColor(strNeed, ETextColor.ETC_Red);
    }

    public bool CheckResourceSpace(ERewardType eType, int nTimes)
    {
        // Only military orders are capped, and only when a cap above 0 is set. Holding 90 with a
        // cap of 100, gaining 10 fits and gaining 11 does not.
        if (eType == ERewardType.RT_Junling && m_iMaxJunLinLimit > 0)
            return GetResourceNum(eType) + nTimes <= m_iMaxJunLinLimit;

        return true;
    }

    public bool IsSpecialResource(ERewardType eType)
    {
        return eType >= ERewardType.RG_NORMAL;
    }

    public bool IsResCanBuyInShop(ERewardType eType, int nParam)
    {
        // Only money and military orders count as buyable; nParam does not change the answer.
        return eType == ERewardType.RT_Money || eType == ERewardType.RT_Junling;
    }

    /// <summary>
    /// Reads "type|param|...|count": the first number is the kind, the last the count, and those
    /// between are the parameters. Anything else gives an empty reward.
    /// </summary>
    public ResData FillResData(string strParam)
    {
        ResData kData = new ResData();
        kData.eType = ERewardType.RT_None;
        if (string.IsNullOrEmpty(strParam))
            return kData;

        // Traced: "3|1001|2|5" gives kind 3, parameters 1001 and 2, count 5, and "7|4" gives kind
        // 7, no parameters, count 4. A part that is not a number, as in "5||3", or a single part
        // alone returns RT_None with count 0.
        string[] arrParts = strParam.Split('|');
        int[] arrValues = new int[arrParts.Length];
        for (int i = 0; i < arrParts.Length; i++)
        {
            if (!int.TryParse(arrParts[i].Trim(), out arrValues[i]))
                return kData;
        }
        if (arrValues.Length < 2)
            return kData;

        kData.eType = (ERewardType)arrValues[0];
        for (int i = 1; i < arrValues.Length - 1; i++)
        {
            kData.kParam.Add(arrValues[i]);
        }
        kData.nCount = arrValues[arrValues.Length - 1];
        return kData;
    }

    /// <summary>
    /// A card or a weapon given as a reward counts one and carries its table id.
    /// </summary>
    public ResData FillResData(Card kCard)
    {
        return FillResData((int)ERewardType.RT_Card + "|" + kCard.GetCsvId() + "|1");
    }

    public ResData FillResData(MagicWeapon kWeapon)
    {
        return FillResData((int)ERewardType.RT_Weapon + "|" + kWeapon.CsvID + "|1");
    }

    public ResData FillResData(RepeatResultResource kRes)
    {
        // The three sub-types become three parameters, so such a ResData always has three entries
        // in kParam.
        return FillResData(kRes.m_nResourceType + "|" + kRes.m_nResourceSubType1 + "|" + kRes.m_nResourceSubType2 + "|" + kRes.m_nResourceSubType3 + "|" + kRes.m_nResourceNum);
    }

    /// <summary>
    /// A reward from its class, its '|' separated item ids and its count.
    /// </summary>
    public ResData FormatReward(int nItemClass, string strItemType, int nItemCount)
    {
        // Item ids joined by '|' become several parameters, so class 4, ids "10|20" and count 3
        // give "4|10|20|3". An empty id string becomes a single parameter 0.
        return FillResData(nItemClass + "|" + (string.IsNullOrEmpty(strItemType) ? "0" : strItemType) + "|" + nItemCount);
    }

    /// <summary>
    /// Builds the ResData directly, always with three parameters: the two given, then a trailing 0.
    /// </summary>
    public ResData SetNewResData(ERewardType eType, int nParam1, int nParam2, int nCount = 0)
    {
        ResData kData = new ResData();
        kData.eType = eType;
        kData.kParam.Add(nParam1);
        kData.kParam.Add(nParam2);
        kData.kParam.Add(0);
        kData.nCount = nCount;
        return kData;
    }

    /// <summary>
    /// Carries icon texts instead of parameters; nCount stays 0.
    /// </summary>
    public ResData SetNewResIconData(string strBorder, string strIcon, string strName, string strDesc, ERewardType eType)
    {
        ResData kData = new ResData();
        kData.eType = eType;
        kData.resIconData = new ResIconData();
        kData.resIconData.strBorder = strBorder;
        kData.resIconData.strIcon = strIcon;
        kData.resIconData.strName = strName;
        kData.resIconData.strDesc = strDesc;
        return kData;
    }

    /// <summary>
    /// Null when the row is missing; the row's single item type becomes the one parameter.
    /// </summary>
    public ResData GetResDataByCSVResourceItem(int nCsvId)
    {
        CSVResourceItem.Item kItem = CSVResourceItem.Instance().GetItem(nCsvId);
        if (kItem == null)
            return null;

        return FormatReward(kItem.nItemClass, kItem.nItemType.ToString(), kItem.nItemCount);
    }

    /// <summary>
    /// The rewards of a quest row, each a "type|param|count"; empty ones are left out.
    /// </summary>
    public List<ResData> GetComRewardResData(string strReward1, string strReward2, string strReward3)
    {
        List<ResData> kList = new List<ResData>();
        // Each column is parsed with FillResData. Empty or unparsable columns give RT_None and are
        // dropped, so the list holds 0 to 3 entries in column order.
        foreach (string strReward in new string[] { strReward1, strReward2, strReward3 })
        {
            ResData kData = FillResData(strReward);
            if (kData.eType != ERewardType.RT_None)
                kList.Add(kData);
        }
        return kList;
    }

    /// <summary>
    /// The goods of a mail attachment row; each row holds one "type|param|count" in sParam.
    /// </summary>
    public List<ResData> FillMailAttachment(int nAttachmentId)
    {
        List<ResData> kList = new List<ResData>();
        CSVMailAttachment.Item kItem = CSVMailAttachment.Instance().GetItem(nAttachmentId);
        if (kItem != null)
        {
            // When sParam does not parse, the row's goods type, item type and count columns are
            // used instead. A present row therefore always yields exactly one entry, and a missing
            // row yields an empty list.
            ResData kData = FillResData(kItem.sParam);
            if (kData.eType == ERewardType.RT_None)
                kData = SetNewResData((ERewardType)kItem.nGoodsType, kItem.nType, 0, kItem.nGoodsCount);
            kList.Add(kData);
        }
        return kList;
    }

    public List<ResData> GetDropBagReward(int nDropBagId)
    {
        // Drop bags are read from the mail attachment table under the same id.
        return FillMailAttachment(nDropBagId);
    }

    /// <summary>
    /// The ids of every phase reward row with the given box type and index, in the table's
    /// enumeration order.
    /// </summary>
    public List<int> GetPhaseRewardCsvItem(ERewardBoxType eType, int nIndex)
    {
        List<int> kList = new List<int>();
        foreach (CSVPhaseReward.Item kItem in CSVPhaseReward.Instance().m_kItems.Values)
        {
            if (kItem.nType == (int)eType && kItem.nIndex == nIndex)
                kList.Add(kItem.id);
        }
        return kList;
    }

    public CSVRewardSourceType.Item GetSourceTypeItem(int nIndex)
    {
        return CSVRewardSourceType.Instance().GetItem(nIndex);
    }

    /// <summary>
    /// Every CSVCommonResSource row for the kind, in enumeration order.
    /// </summary>
    private List<CSVCommonResSource.Item> GetResSourceItems(ERewardType eType)
    {
        List<CSVCommonResSource.Item> kList = new List<CSVCommonResSource.Item>();
        foreach (CSVCommonResSource.Item kItem in CSVCommonResSource.Instance().m_kItems.Values)
        {
            if (kItem.nResType == (int)eType)
                kList.Add(kItem);
        }
        return kList;
    }

    /// <summary>
    /// Where a resource can be got, from CSVCommonResSource: each row names the screen to open
    /// (nGainUI: screen, two parameters) and the system that must be open for it.
    /// </summary>
    public List<TipData> GetResSourceList(ERewardType eType, int nItemCsvId)
    {
        List<TipData> kList = new List<TipData>();
        foreach (CSVCommonResSource.Item kItem in GetResSourceItems(eType))
        {
            TipData kData = new TipData();
            kData.nSourceId = kItem.id;
            kData.nLimitSys = kItem.nGainSys;
            // Rows with nGainSys of 0 or below need no system; the others are checked without
            // showing a notice. nGainUI must hold at least three numbers: the screen, then the two
            // parameters.
            kData.bLimitSysOpened = kItem.nGainSys <= 0 || IsOpened(kItem.nGainSys, false);
            kData.uiType = (FULLSCREENUI)kItem.nGainUI[0];
            kData.nParam1 = kItem.nGainUI[1];
            kData.nParam2 = kItem.nGainUI[2];
            kData.strIcon = kItem.strGainUIIcon;
            kData.strName = kItem.strGainUITitle;
            kData.strDesc = kItem.strGainUIDesc;
            kList.Add(kData);
        }
        return kList;
    }

    public List<KeyValuePair<int, int>> GetDisanxiPieceData()
    {
        // One key and value pair per entry of the fate piece group, in the group's index order;
        // empty when the group is absent.
        List<KeyValuePair<int, int>> kList = new List<KeyValuePair<int, int>>();
        stValueGroup kGroup = GetRewResourceGroup((int)ERewardType.RG_REBEL_FATE_PIECE);
        for (int i = 0; i < kGroup.count(); i++)
        {
            kList.Add(new KeyValuePair<int, int>(kGroup.get_key_by_index(i), kGroup.get_value_by_index(i)));
        }
        return kList;
    }

    public EActivityrRewardState GetComRewardState(int nMyValue, int nNeedValue, bool bGot, int nType)
    {
        // Already got wins; otherwise reaching the need enables the row, so 30 of 50 is Disable
        // and 50 of 50 is Enable.
        if (bGot)
            return EActivityrRewardState.EABT_Finish;

        return nMyValue >= nNeedValue ? EActivityrRewardState.EABT_Enable : EActivityrRewardState.EABT_Disable;
    }

    /// <summary>
    /// The title of a reward row: the text of its kind (UI_ComReward_Title01 on) filled with the
    /// needed value, the player's value and the row number.
    /// </summary>
    public string GetComRewardTitle(EComSystemType eSystem, int nActionType, int nMyValue, int nNeedValue, int nIndex, int nRewardType)
    {
        // The action type is padded to two digits, so 3 reads UI_ComReward_Title03. The format
        // gets the need, the player's value and the index as {0}, {1} and {2}.
        return string.Format(ConstString.Lan("UI_ComReward_Title" + nActionType.ToString("D2")), nNeedValue, nMyValue, nIndex);
    }

    /// <summary>
    /// Cards by their table name; other kinds by the text keyed by their ERewardType name (items of
    /// a group by the group name and the item id).
    /// </summary>
    public string GetResourceName(ERewardType eType, int nParam1 = 0, int nParam2 = 0, int nParam3 = 0)
    {
        switch (eType)
        {
            case ERewardType.RT_Card:
            case ERewardType.RG_CARD_PIECE:
            case ERewardType.RG_REBEL_FATE_PIECE:
                // Cards and both piece kinds use the name of the warrior nParam1 refers to.
                return CSVUtility.GetWarriorName(nParam1);
        }
        // Grouped kinds read the key name_nParam1, the others the plain enum name.
        return ConstString.Lan(eType >= ERewardType.RG_NORMAL ? eType + "_" + nParam1 : eType.ToString());
    }

    public string GetResourceDesc(int nType, int nParam)
    {
        // For grouped kinds the key gains _nParam, e.g. name_Desc_7 for nParam 7; a number that is
        // not an enum member prints as the number itself.
        return ConstString.Lan((ERewardType)nType + "_Desc" + (nType >= (int)ERewardType.RG_NORMAL ? "_" + nParam : string.Empty));
    }

    public string GetResourceNumDesc(string strRes)
    {
        ResData kData = FillResData(strRes);
        // Only the first parameter names the resource; the count comes from the string's last
        // number.
        return string.Format(ConstString.ResourceNumDesc, GetResourceName(kData.eType, kData.kParam.Count > 0 ? kData.kParam[0] : 0), kData.nCount);
    }

    /// <summary>
    /// The resource's use as CSVCommonResSource describes it, else its description.
    /// </summary>
    public string GetCommonResConsumeDesc(int nResClass, int nResType)
    {
        List<CSVCommonResSource.Item> kItems = GetResSourceItems((ERewardType)nResClass);
        // The first source row's text wins whenever the kind has any rows.
        return kItems.Count > 0 ? kItems[0].strResDesc : GetResourceDesc(nResClass, nResType);
    }

    /// <summary>
    /// nTexType 10 gives the border (by card quality for cards), anything else the icon.
    /// </summary>
    public string GetResourceTextureName(ERewardType eType, int nTexType = 0, int nParam1 = 0, int nParam2 = 0)
    {
        if (nTexType == 10)
            return GetResourceTextureBorder(eType, nParam1);

        // Cards and card pieces use the warrior portrait. Other icons follow
        // Common/ResouceIcon/Small/icon_ plus the same key as GetResourceName, then _Tex.
        if (eType == ERewardType.RT_Card || eType == ERewardType.RG_CARD_PIECE)
            return CSVUtility.GetWarriorBitIconPortrait(nParam1);

        return "Common/ResouceIcon/Small/icon_" + (eType >= ERewardType.RG_NORMAL ? eType + "_" + nParam1 : eType.ToString()) + "_Tex";
    }

    public string GetResourceTextureBorder(ERewardType eType, int nParam)
    {
        // The quality is clamped to 1..5, so quality 7 uses border5 and quality 0 uses border1;
        // other kinds always use border1.
        if (eType == ERewardType.RT_Card || eType == ERewardType.RG_CARD_PIECE)
            return "Common/ResouceIcon/Border/icon_cardborder" + Mathf.Clamp(CSVUtility.GetWarriorQuality(nParam), 1, 5) + "_Tex";

        return "Common/ResouceIcon/Border/icon_cardborder1_Tex";
    }

    public int GetResRareFx(int nClass, int nSub)
    {
        // 1 only for a card whose quality is at least CQ_Gold, else 0. GetResRareFxObj turns 1
        // into Effect/UI/ResRareFx1 and 0 into null.
        return (ERewardType)nClass == ERewardType.RT_Card && CSVUtility.GetWarriorQuality(nSub) >= (int)ECardQuality.CQ_Gold ? 1 : 0;
    }

    public GameObject GetResRareFxObj(int nFxId)
    {
        return nFxId <= 0 ? null : ResourceMgr.LoadResources("Effect/UI/ResRareFx" + nFxId);
    }

    public UIResIcon GetResIcon()
    {
        // Null when the prefab does not load or lacks the component; the three getters below
        // follow the same rule.
        GameObject kGo = ResourceMgr.LoadResources("UI/UIResIcon_Prefab");
        return kGo == null ? null : kGo.GetComponent<UIResIcon>();
    }

    public UIResItem GetResItem()
    {
        GameObject kGo = ResourceMgr.LoadResources("UI/UIResItem_Prefab");
        return kGo == null ? null : kGo.GetComponent<UIResItem>();
    }

    public UISmallMessage GetSmallMsg()
    {
        GameObject kGo = ResourceMgr.LoadResources("UI/UISmallMessage_Prefab");
        return kGo == null ? null : kGo.GetComponent<UISmallMessage>();
    }

    public UIZhanliTitle GetZhanliItem()
    {
        GameObject kGo = ResourceMgr.LoadResources("UI/UIZhanliTitle_Prefab");
        return kGo == null ? null : kGo.GetComponent<UIZhanliTitle>();
    }

    public TipTextData GetNormalTextData(string strTitle, string strContent)
    {
        TipTextData kData = new TipTextData();
        kData.eType = ETipType.ETT_Text;
        kData.strTitle = strTitle;
        kData.strContent = strContent;
        return kData;
    }

    public TipRewardsData GetNormalRewardsData(string strTitle, string strContent, List<ResData> kListData)
    {
        TipRewardsData kData = new TipRewardsData();
        kData.strTitle = strTitle;
        kData.strContent = strContent;
        kData.kListData = kListData;
        return kData;
    }

    public TipTextData GetEquipmentTextData()
    {
        return GetNormalTextData(ConstString.Lan("UI_Equipment_Title"), ConstString.Lan("UI_Equipment_Desc"));
    }

    public TipTextData GetCardSkillDesc(Card kCard)
    {
        CSVSkill.Item kSkill = kCard == null ? null : CSVSkill.Instance().GetItem(kCard.SkillId());
        // With no card or no skill row, both texts are empty.
        return GetNormalTextData(kSkill == null ? string.Empty : kSkill.strName, kSkill == null ? string.Empty : ConstString.Lan("SkillDesc_" + kSkill.id));
    }

    public TipTextData GetPassiveSkillDesc(int nPassiveSkillId, Card kCard = null)
    {
        // Only the id picks the texts; the card does not change them.
        return GetNormalTextData(ConstString.Lan("PassiveSkillName_" + nPassiveSkillId), ConstString.Lan("PassiveSkillDesc_" + nPassiveSkillId));
    }

    public TipTextData GetEvclusiveDesc(CSVMagicWeaponFormula.Item kFormula)
    {
        return GetNormalTextData(kFormula == null ? string.Empty : kFormula.strName, ConstString.UI_Weapon_NoExclusive);
    }

    /// <summary>
    /// Keeps one passive skill of each kind, the first met.
    /// </summary>
    public List<int> FilterSameTypePassiveSkill(List<int> kListSkill)
    {
        List<int> kResult = new List<int>();
        HashSet<int> kTypes = new HashSet<int>();
        if (kListSkill == null)
            return kResult;

        foreach (int nId in kListSkill)
        {
            CSVPassiveSkill.Item kItem = CSVPassiveSkill.Instance().GetItem(nId);
            // Ids with no table row are always kept, and HashSet.Add returns false for a type
            // already seen. Ids 11, 12, 13, where 11 and 13 share a type, give 11 and 12.
            if (kItem == null || kTypes.Add(kItem.nType))
                kResult.Add(nId);
        }
        return kResult;
    }

    /// <summary>
    /// A system is open when the server has set its bit in the limit flags; the ids from 1000 up
    /// are switches of the system limit table. A closed system shows its opening condition unless
    /// bShowNotice is false.
    /// </summary>
    public bool IsOpened(int nSystemId, bool bShowNotice = true)
    {
        bool bOpen;
        if (nSystemId >= 1000)
        {
            int nOpen;
            // The limit table answers for these ids; a failed lookup or an open value of 0 means
            // closed.
            bOpen = CSVSystemLimit.Instance().GetOpen(nSystemId, out nOpen) && nOpen != 0;
        }
        else
        {
            sanguoprotocol.LimitAsset kLimit = PlayerData.Instance().GetDataObject<sanguoprotocol.LimitAsset>(DataTypeIndex.DTI_Limit);
            // With no limit data stored, every system reads closed.
            bOpen = kLimit != null && BitOperator.GetBitFlag(kLimit.bitFlag, nSystemId);
        }

        if (!bOpen && bShowNotice)
        {
            // An empty opening text shows nothing, since AddUIMessageNotice ignores it.
            AddUIMessageNotice(GetSystemOpenDesc(nSystemId));
        }
        return bOpen;
    }

    public string GetSystemOpenDesc(int nSystemId)
    {
        string strDesc;
        // Whatever the table writes to the out value is returned, null included.
        CSVSystemLimit.Instance().GetOpenDesc(nSystemId, out strDesc);
        return strDesc;
    }

    public string GetSystemOpenDesc(ESystemId eSystemId)
    {
        return GetSystemOpenDesc((int)eSystemId);
    }

    /// <summary>
    /// The highest power the player's battle troop has reached in this session.
    /// </summary>
    public int GetMaxZhanli()
    {
        // Only recomputes when troop data is stored, and the value never drops even if the troop's
        // power does.
        if (PlayerData.Instance().GetDataObject<sanguoprotocol.SCDataTroops>(DataTypeIndex.DTI_Troops) != null)
        {
            m_nMaxZhanli = System.Math.Max(m_nMaxZhanli, SYSBuduiSystem.GetTotalBattleWarriorZhanli());
        }
        return m_nMaxZhanli;
    }

    /// <summary>
    /// The power level: the id of the highest CSVZhanliLevel row whose limit nZhanli reaches,
    /// 0 below the first.
    /// </summary>
    public int GetZhanliLevel(int nZhanli)
    {
        int nLevel = 0;
        // Scans all rows rather than relying on their order. With limits 1:0, 2:1000 and 3:5000, a
        // power of 3200 gives level 2.
        foreach (CSVZhanliLevel.Item kItem in CSVZhanliLevel.Instance().m_kItems.Values)
        {
            if (nZhanli >= kItem.nZhanliLimit && kItem.id > nLevel)
                nLevel = kItem.id;
        }
        return nLevel;
    }

    public int GetZhanliLevel()
    {
        return GetZhanliLevel(GetMaxZhanli());
    }

    public int GetZhanliByLevel(int nLevel)
    {
        CSVZhanliLevel.Item kItem = CSVZhanliLevel.Instance().GetItem(nLevel);
        return kItem == null ? 0 : kItem.nZhanliLimit;
    }

    public void GetNextLevelZhanli(int nZhanli, ref int nLow, ref int nHigh)
    {
        // Takes the next level's id to be level + 1. For 3200 with the table above, nLow is 1000
        // and nHigh 5000; at the top level nHigh equals nLow.
        int nLevel = GetZhanliLevel(nZhanli);
        nLow = GetZhanliByLevel(nLevel);
        CSVZhanliLevel.Item kNext = CSVZhanliLevel.Instance().GetItem(nLevel + 1);
        nHigh = kNext == null ? nLow : kNext.nZhanliLimit;
    }

    public string GetZhanliLevelTitle(int nLevel)
    {
        CSVZhanliLevel.Item kItem = CSVZhanliLevel.Instance().GetItem(nLevel);
        return kItem == null ? string.Empty : kItem.strTitle;
    }

    public string GetZhanliTitle(int nZhanli)
    {
        return GetZhanliLevelTitle(GetZhanliLevel(nZhanli));
    }

    public string GetMyZhanliLevelTitle()
    {
        return GetZhanliLevelTitle(GetZhanliLevel());
    }

    public string GetZhanliUITextName(int nLevel)
    {
        CSVZhanliLevel.Item kItem = CSVZhanliLevel.Instance().GetItem(nLevel);
        return kItem == null ? string.Empty : kItem.strCityText;
    }

    public string GetTileSprText(int nLevel) { return "title_" + nLevel; }
    public string GetTileLevelSprText(int nLevel) { return "title_level_" + nLevel; }
    public string GetZhanliSpriteNum(int nLevel) { return "zhanli_num_" + nLevel; }
    public string GetNumSet03Atlas(int nNum) { return "numset03_" + nNum; }

    public string GetCharBigTexName(int nAvatarId)
    {
        CSVCharList.Item kItem = CSVCharList.Instance().GetItem(nAvatarId);
        return kItem == null ? string.Empty : kItem.strIconCharCreate;
    }

    public string GetCharBigHeadTexName(int nAvatarId)
    {
        CSVCharList.Item kItem = CSVCharList.Instance().GetItem(nAvatarId);
        return kItem == null ? string.Empty : kItem.strIconDialog;
    }

    public string GetHeadSprite(int nAvatarId)
    {
        return GetCharBigHeadTexName(nAvatarId);
    }

    /// <summary>
    /// Shows strInfo at the top of the screen.
    /// </summary>
    public void AddUIMessageNotice(string strInfo, bool bImportant = false)
    {
        // Empty text is ignored; bImportant is passed on as 1, otherwise 0.
        if (string.IsNullOrEmpty(strInfo))
            return;

        Singleton<UIManager>.Instance().ShowNoticeUI(strInfo, bImportant ? 1 : 0);
    }

    public void AddNotice(int nRewardType, int nRewardValue, int nSourceType, int nValue2)
    {
        NoticeInfo kInfo = new NoticeInfo();
        kInfo.m_iRewardType = nRewardType;
        kInfo.m_iRewardValue = nRewardValue;
        kInfo.m_iRewardSourceType = nSourceType;
        kInfo.m_iRewardValue2 = nValue2;
        AddNoticeObj(kInfo);
    }

    public void AddNoticeObj(NoticeInfo kInfo)
    {
        // The list grows until ClearBattleResultNoticeList empties it.
        m_kListBattleResultNotice.Add(kInfo);
    }

    public List<NoticeInfo> GetBattleResultNoticeList() { return m_kListBattleResultNotice; }
    public void ClearBattleResultNoticeList() { m_kListBattleResultNotice.Clear(); }

    /// <summary>
    /// Shows an adviser notice (head texture, title, text); while one is showing, the next waits
    /// until that one closes.
    /// </summary>
    public void AddGuideNotice(string strTexName, string strTitleName, string strContent)
    {
        GuideNotice kNotice = new GuideNotice();
        kNotice.m_strTexName = strTexName;
        kNotice.m_strTitleName = strTitleName;
        kNotice.m_strContent = strContent;
        m_kListGuideNotice.Add(kNotice);
        if (!m_bShowGuideNotice)
            ShowNextGuideNotice();
    }

    private void ShowNextGuideNotice()
    {
        if (m_kListGuideNotice.Count == 0)
            return;

        // If the prefab fails to load, the notice stays queued and the flag stays false, so the
        // next AddGuideNotice or SetGuideNoticeFlag(false) tries again.
        GameObject kGo = ResourceMgr.LoadUIResources("UI/UIGuideNotice_Prefab");
        if (kGo == null)
            return;

        GuideNotice kNotice = m_kListGuideNotice[0];
        // The notice leaves the queue and the flag is set before SetData, so a notice added during
        // display only queues.
        m_kListGuideNotice.RemoveAt(0);
        m_bShowGuideNotice = true;
        kGo.GetComponent<UIGuideNotice>().SetData(kNotice);
    }

    /// <summary>
    /// Set false by the notice screen when it closes, which brings up the next waiting notice.
    /// </summary>
    public void SetGuideNoticeFlag(bool bShow)
    {
        m_bShowGuideNotice = bShow;
        if (!bShow)
            ShowNextGuideNotice();
    }

    public void SetShowUIManage(bool bShow) { m_bShowUIManage = bShow; }
    public void SetFirstLogin(bool bFirst) { bFirstLogin = bFirst; }
    public void ChangeBuyWithoutCheckOfClientState() { bBuyWithoutCheckOfClient = !bBuyWithoutCheckOfClient; }

    public void ShowDebugInfo(string strInfo)
    {
        Debug.LogError(strInfo);
    }

    public void AddBtnCount(EBtnClickCount eType)
    {
        // Values outside the array are ignored.
        if (eType >= 0 && eType < EBtnClickCount.EBCC_Count)
            m_arrBtnCount[(int)eType]++;
    }

    /// <summary>
    /// Keeps the line for its kind and reports it to the client log address.
    /// </summary>
    public void AddClientLog(EClientLogType eType, string strInfo)
    {
        // Overwrites the previous line of the same kind.
        m_arrClientLog[(int)eType] = strInfo;
        Game.Instance().ReportLog(eType);
    }

    /// <summary>
    /// The report address of the kind's last line (the button counts for ECLT_ClickBtnCount);
    /// empty when the channel has no client log address.
    /// </summary>
    public string GetClientLogURL(EClientLogType eType)
    {
        string strUrl = Singleton<SdkInterface>.Instance().Data.ClientLogUrl;
        if (string.IsNullOrEmpty(strUrl))
            return string.Empty;

        // With type 2 and player id 10086 the result is base?type=2&pid=10086&info=..., with the
        // info appended as it is.
        string strInfo = eType == EClientLogType.ECLT_ClickBtnCount ? string.Join(",", m_arrBtnCount) : m_arrClientLog[(int)eType];
        return string.Format("{0}?type={1}&pid={2}&info={3}", strUrl, (int)eType, PlayerData.Instance().GetPlayerID(), strInfo);
    }

    public void SetLastScene(ELevel eLevel) { m_eLastScene = eLevel; }
    public ELevel GetLastScene() { return m_eLastScene; }

    public void SetSocialShareType(int nHideType, int nShareType)
    {
        m_nShareHideType = nHideType;
        m_nShareType = nShareType;
    }

    /// <summary>
    /// Sharing goes out through the channel account, so it needs one signed in.
    /// </summary>
    public bool CanSocialShare()
    {
        return Singleton<SdkInterface>.Instance().IsLogined();
    }

    public bool GetShared() { return m_bShared; }
    public int GetShareIndex() { return m_nShareIndex; }
    public bool GetInvited() { return m_bInvited; }
    public int GetInviteIndex() { return m_nInviteIndex; }

    public bool IsCAHsdktype()
    {
        SdkSource eChannel = Singleton<SdkInterface>.Instance().Data.ChannelType;
        // The range is half-open: CAH_America_AppStore is included and CAH_America_Max is not.
        return eChannel >= SdkSource.CAH_America_AppStore && eChannel < SdkSource.CAH_America_Max;
    }

    /// <summary>
    /// Sends the inherit code the player typed.
    /// </summary>
    public void OnReqInherit(string strCode)
    {
        // An empty code sends nothing.
        if (string.IsNullOrEmpty(strCode))
            return;

        sanguoprotocol.GameEvent kEvent = new sanguoprotocol.GameEvent();
        kEvent.strparam = new List<string>();
        kEvent.strparam.Add(strCode);
        Game.Instance().GetNetMsgSender().Send(kEvent, ProtocolType.INHERIT);
    }

    /// <summary>
    /// Seconds to add to a server time so that, turned into this device's local time, it reads
    /// as the server's local clock: the server's zone minus the device's. The server's zone is
    /// not sent, so it is taken to be the device's and the offset is 0.
    /// </summary>
    public int GetTimeSpanOffset()
    {
        return 0;
    }

    public ulong GetOrderTime()
    {
        // 0 until the first military order time event arrives.
        return m_uOrderTime;
    }

    public string FormatFullTime(int nHour, int nMinute, int nSecond)
    {
        return string.Format("{0:D2}:{1:D2}:{2:D2}", nHour, nMinute, nSecond);
    }

    public string SetColor(string strText, ETextColor eColor)
    {
        string strColor;
        switch (eColor)
        {
            case ETextColor.ETC_Yellow: strColor = "ffd700"; break;
            case ETextColor.ETC_Gray: strColor = "9c9c9c"; break;
            case ETextColor.ETC_Red: strColor = "ff0000"; break;
            case ETextColor.ETC_Green: strColor = "00ff00"; break;
            case ETextColor.ETC_ButtonGreen: strColor = "73ff72"; break;
            case ETextColor.ETC_ButtonYellow: strColor = "fedc6f"; break;
            default: strColor = "ffffff"; break;
        }
        // Wraps the text in [rrggbb]...[-] markup, so red 5 becomes [ff0000]5[-]; unknown colours
        // use white.
        return "[" + strColor + "]" + strText + "[-]";
    }

    public string GetChineseNum(int nNum)
    {
        return ConstString.Lan("ChineseNum" + nNum);
    }

    public string GetCommonChapterAndLevelName(int nLevelId, bool bShort)
    {
        // Integer division splits the level id: 1203 reads the key Chapter12 and, unless bShort,
        // appends a space and 3.
        return ConstString.Lan("Chapter" + nLevelId / 100) + (bShort ? string.Empty : " " + nLevelId % 100);
    }

    public string GetEquipmentNameByType(int nType)
    {
        return ConstString.Lan("EquipmentType_" + nType);
    }

    public string GetLoadingDesc()
    {
        // Random.Range with ints excludes the upper bound, so the key runs from
        // UI_FunnyLoading_Text01 to UI_FunnyLoading_Text15; GetLoadingIndex below gives 1 to 5.
        return ConstString.Lan("UI_FunnyLoading_Text" + UnityEngine.Random.Range(1, 16).ToString("D2"));
    }

    public int GetLoadingIndex()
    {
        return UnityEngine.Random.Range(1, 6);
    }

    /// <summary>
    /// 0 gives the shortest and 1 the longest name a player may take.
    /// </summary>
    public int GetNameLimit(int nIndex)
    {
        // Any index other than 0 gives the maximum of 12.
        return nIndex == 0 ? 2 : 12;
    }

    /// <summary>
    /// Matches a character a name may not hold: blanks, quotes, slashes and markup characters.
    /// </summary>
    public System.Text.RegularExpressions.Regex GetRegex()
    {
        return ms_kNameRegex;
    }

    /// <summary>
    /// True when the text may be sent: not blank, and the sender's level reaches the chat limit.
    /// </summary>
    public bool CheckContent(string strContent, int nPlayerLevel, int nVipLevel)
    {
        // Whitespace-only text fails, and so does a sender whose levels are both 0.
        return !string.IsNullOrEmpty(strContent) && strContent.Trim().Length > 0 && (nPlayerLevel > 0 || nVipLevel > 0);
    }

    public string GetAllRegionServerName(int nServerId)
    {
        // Both region lookups go to the same server name lookup.
        return SYSServerSystem.Instance().GetServerNameByID(nServerId);
    }

    public string GetLocalRegionServerName(int nServerId)
    {
        return SYSServerSystem.Instance().GetServerNameByID(nServerId);
    }

    public string GetCommonSpriteBgName(ECommonSpriteBgType eType, bool bSelect)
    {
        // A selected horizontal banner gives bg_banner_h_select; every other type uses the
        // vertical name.
        return (eType == ECommonSpriteBgType.ECSBT_HorizontalBanner ? "bg_banner_h" : "bg_banner_v") + (bSelect ? "_select" : string.Empty);
    }

    /// <summary>
    /// The x of the screen's left (or right) edge in UI units, the layout being 960x640; with
    /// bLimit the width counts at most 1136.
    /// </summary>
    public float GetCommOffset(bool comLeft, bool bLimit = false)
    {
        // The width the screen shows at a height of 640, never below 960. A 1920x1080 screen gives
        // about 1137.8, so the right edge is about 568.9, or 568 with bLimit; a 4:3 screen gives
        // 960 and an edge of 480.
        float fWidth = Mathf.Max(960f, Screen.width * 640f / Screen.height);
        if (bLimit)
            fWidth = Mathf.Min(fWidth, 1136f);
        return comLeft ? -fWidth / 2 : fWidth / 2;
    }

    public float GetSpecialDPIOffset()
    {
        return 0f;
    }

    /// <summary>
    /// Moves go by the width the screen has beyond the 960 layout: half of it right or left.
    /// </summary>
    public void SetAnchorAlign(GameObject go, int nAlign, bool bResident)
    {
        // Only Align_Right moves the object, by how far the right edge lies beyond 480: about 88.9
        // on a 1920x1080 screen. Other values leave it in place.
        float fExtra = GetCommOffset(false) - 480f;
        Vector3 kPos = go.transform.localPosition;
        if (nAlign == (int)AnchorAlign.Align_Right)
            kPos.x += fExtra;
        go.transform.localPosition = kPos;
    }

    /// <summary>
    /// Widens a 960-wide background to cover a wider screen.
    /// </summary>
    public void AdjustBackgroundImage(GameObject go)
    {
        if (go == null)
            return;

        // Never shrinks: on 1920x1080 the factor is about 1.185, applied to x and y while z is
        // kept.
        float fScale = Mathf.Max(1f, Screen.width * 640f / Screen.height / 960f);
        Vector3 kScale = go.transform.localScale;
        go.transform.localScale = new Vector3(kScale.x * fScale, kScale.y * fScale, kScale.z);
    }

    /// <summary>
    /// Turns the object off and on so its widgets are drawn again.
    /// </summary>
    public void RefreshObj(GameObject go)
    {
        if (go == null)
            return;

        // Deactivating and reactivating runs the object's disable and enable callbacks.
        go.SetActive(false);
        go.SetActive(true);
    }
}
