/*
 * Keeps the player's owned cards, resource-card counts, collection bits and stone stock in memory,
 * and answers card questions for the UI. Update compares PlayerData dirty flags with stored
 * copies: a changed card flag rebuilds the whole guid-to-card map through refreshData, and a
 * changed asset flag copies stone counts, while between rebuilds GET_CARD game events patch single
 * entries in OnRecieveCardEvent. Ability values come from GetCardAbility, which starts from a
 * card's base stat and stacks bonus sources in a fixed order; the retinue, coop, detail-row and
 * skill-description helpers all call into it. Init has to run first, because it fills the static
 * bonus-type lists and the CSV-derived lookup tables and registers the network and broadcast
 * handlers. Most server answers registered here only bump PlayerData dirty flags, the lock answer
 * updates the cached card directly, and m_nDirtySelf counts local changes for GetDirtyFlag
 * readers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Singleton that owns the card state; several methods reach other members through
/// Singleton&lt;SYSCardSystem&gt;.Instance() instead of this.
/// </summary>
public class SYSCardSystem : Singleton<SYSCardSystem>
{
    /// <summary>
    /// Stone stock per stone type, indexed by EStoneType. Update overwrites entries from the
    /// base-assets data; when the server list is shorter than EST_NUM the remaining entries keep
    /// their previous values, and before the first asset update all of them are zero.
    /// </summary>
    public int[] arrOriStoneCount = new int[(int)EStoneType.EST_NUM];
    /// <summary>
    /// CSV stone rows by [type, level]. STONE_LEVEL_LIMIT is a static readonly field, so it already
    /// holds 10 when this instance initializer runs. InitCSVMap fills only levels 1 to 9; column 0
    /// stays null, which matches GetStoneCSV rejecting level 0.
    /// </summary>
    private CSVStone.Item[,] m_pCSVStoneArray = new CSVStone.Item[(int)EStoneType.EST_NUM, STONE_LEVEL_LIMIT];

    /// <summary>
    /// Bonus-type filters handed to GetCardAbility; all four stay null until Init runs.
    /// GetCardAbility reads a null filter as "apply every bonus source", so a call made before Init
    /// quietly uses the full stack.
    /// </summary>
    public static List<ECardBonusType> FullAbilityBonusType;
    public static List<ECardBonusType> ExceptTroopAbilityBonusType;
    public static List<ECardBonusType> OnlyBaseDataAbilityBonusType;
    public static List<ECardBonusType> CardDetailAbilityBonusType;

    /// <summary>
    /// Owned cards by server guid. refreshData rebuilds it from scratch; OnRecieveCardEvent,
    /// OnRecUpdateOneCard and SetCardSchoolInfo patch single entries. FindOneCard hands out these
    /// instances directly, so changing a returned card changes the cache.
    /// </summary>
    private Dictionary<int, Card> m_kCardMap = new Dictionary<int, Card>();
    /// <summary>
    /// Counts of resource-type cards by CSV id. These cards have no guid and arrive in events with
    /// INVALID_GUID; a count rises by one per add event and falls by the event's value on delete,
    /// with no clamp at zero.
    /// </summary>
    private Dictionary<int, int> m_kResourceCard = new Dictionary<int, int>();
    /// <summary>
    /// Collection bits indexed by CSVCard.nIndex. The 100-byte start gives 800 bits until
    /// refreshData replaces it with the server's flag array, which may be null; Collected and
    /// CollectCount treat null as nothing collected.
    /// </summary>
    private byte[] m_kCollectArray = new byte[100];

    /// <summary>
    /// CSV ids of gold and diamond cards that have a parent card, left in descending order by their
    /// Init builders.
    /// </summary>
    private List<int> kListAdvStarGold= new List<int>();
    private List<int> kListAdvStarDiamond= new List<int>();
    /// <summary>
    /// Parent CSV ids of gold cards (kCanAdvStarSilver) and of diamond cards (kCanAdvStarGold), one
    /// entry per child row, filled by the Init builders without sorting or removing repeats.
    /// </summary>
    private List<int> kCanAdvStarSilver=new List<int>();
    private List<int> kCanAdvStarGold=new List<int>();

    /// <summary>
    /// Guid 0 marks "no card": empty troop slots hold it, resource-card events carry it, and
    /// callers pass it to GetCardAbility together with a temporary card instead of an owned one.
    /// </summary>
    public static readonly int INVALID_GUID = 0;

    /// <summary>
    /// Last seen values of the PlayerData card and base-asset dirty flags; Update reruns the
    /// matching refresh whenever PlayerData's value differs from the stored one.
    /// </summary>
    private int m_nCardDirtyflag = 0;
    private int m_nMyAssetDirtyflag = 0;
    /// <summary>
    /// Local change counter returned by GetDirtyFlag. It is bumped after a rebuild, an applied card
    /// event or a single-card update, so readers compare it with a copy they kept.
    /// </summary>
    private int m_nDirtySelf = 0;
    private int m_nExtraRewardAID = 0;
    /// <summary>
    /// Gold-or-better codex CSV ids that are not uncommon and not in the special-card table, built
    /// once by InitLoadingCardList.
    /// </summary>
    private List<int> kListLoadingCard = new List<int>();

    //最大卡牌等级
    private int m_nMaxCSVCardLevel = 0;

    //魂石名称
    private List<string> kStoneName = new List<string>();
    
    //钻石武将列表
    private List<int> kDiamondCard = new List<int>();
    /// <summary>
    /// Bumped by SetIsShowCard so views can notice a change of m_bIsShowCard or m_nShowType.
    /// </summary>
    public int m_nShowCardDirtyFlag = 0;

    //钻石武将的种类列表
    private List<int> kJueXingDiamondCard = new List<int>();
    /// <summary>
    /// Diamond cards with a parent, split by EDiamondSubQuality together with kJueXingDiamondCard
    /// and sorted descending by InitAdvStarDiamondCardList.
    /// </summary>
    private List<int> kDuoTianDiamondCard = new List<int>();
    private List<int> kDisanxiDiamondCard = new List<int>();

    // 展示是否开启
    public bool m_bIsShowCard = true;
    /// <summary>
    /// ECardHideType value stored alongside m_bIsShowCard by SetIsShowCard; starts as ECHT_ShowOut.
    /// </summary>
    public int m_nShowType = (int)ECardHideType.ECHT_ShowOut;

    // cd time
    private uint m_nCDTime = 0;

    //特殊卡牌索引列表
    private List<int> kSpecialCardIndexList = new List<int>();
    #region InitializeRegion
    public static readonly int MAX_CARD_COUNT = 500;
    /// <summary>
    /// Exclusive upper bound for stone levels: the CSV stone table and GetStoneCSV accept levels 1
    /// to 9 only.
    /// </summary>
    public static readonly int STONE_LEVEL_LIMIT = 10;
    public static readonly int CARD_ATTR_COUNT = 6;
    static int MAX_ATTR_TYPE_COUNT = 7;

    /// <summary>
    /// Placeholder tokens the GetCardSkillDesc variants replace in a skill's description text.
    /// Tokens without a suffix use sub-skill 0 and those ending in 1 use sub-skill 1. Each token
    /// ends with a bracket, so "[dmg_param]" never matches inside "[dmg_param1]" and replacing one
    /// leaves the other intact.
    /// </summary>
    public static string strDmgParam = "[dmg_param]";
    public static string strCureParam = "[cure_param]";
    public static string strDuration = "[duration]";
    public static string strDmgParam1 = "[dmg_param1]";
    public static string strCureParam1 = "[cure_param1]";
    public static string strDuration1 = "[duration1]";

    /// <summary>
    /// Maps a card's total stone light to a tier from 0 to 4 with thresholds 120, 300, 560 and 824;
    /// a light of 400 is at least 300 but below 560, giving tier 2. A null card has light 0 and
    /// lands in tier 0. CurrentLight is recomputed for each comparison.
    /// </summary>
    public static int LightLevel(Card kCard)
    {
        if (CurrentLight(kCard) >= 824)
        {
            return 4;
        }
        else if (CurrentLight(kCard) >= 560)
        {
            return 3;
        }
        else if (CurrentLight(kCard) >= 300)
        {
            return 2;
        }
        else if (CurrentLight(kCard) >= 120)
        {
            return 1;
        }
        else if (CurrentLight(kCard) >= 0)
        {
            return 0;
        }
        return 0;
    }

    /// <summary>
    /// Light total needed for the next tier, paired with LightLevel's thresholds: a light of 400
    /// gives 560, and 824 or more gives 0 because no higher tier exists. A null card also gives 0.
    /// </summary>
    public static int NextLightLimit(Card kCard)
    {
        if (null == kCard)
        {
            return 0;
        }
        if (CurrentLight(kCard) >= 824)
        {
            return 0;
        }
        else if (CurrentLight(kCard) >= 560)
        {
            return 824;
        }
        else if (CurrentLight(kCard) >= 300)
        {
            return 560;
        }
        else if (CurrentLight(kCard) >= 120)
        {
            return 300;
        }
        else if (CurrentLight(kCard) >= 0)
        {
            return 120;
        }
        return 0;
    }

    /// <summary>
    /// Sums, over every stone type, the stones spent to reach the card's current stone level and
    /// star through GetStoneCountByStoneLevel; a null card yields 0. LightLevel, NextLightLimit and
    /// the stone-return price in GetSmritiNeedDiamond all read this total.
    /// </summary>
    public static int CurrentLight(Card kCard)
    {
        int nCurrentLight = 0;
        if (null != kCard)
        {
            for (int i = 0; i < (int)EStoneType.EST_NUM; ++i)
            {
                int iLevel = kCard.GetStoneLevel(i);
                int iStar = kCard.GetStoneStar(i);
                int nCost = 0;
                GetStoneCountByStoneLevel(i, iLevel, iStar, out nCost);
                nCurrentLight += nCost;
            }
        }
        return nCurrentLight;
    }

    /// <summary>
    /// Builds a Card from one protocol card the same way refreshData and OnRecUpdateOneCard do:
    /// base fields and stone arrays through the constructor, then juexing, school and rebel-fate
    /// data. A new protocol field has to be copied in all three places to stay consistent.
    /// </summary>
    public static Card ParseOneCardFromProto(sanguoprotocol.OneCard kOneCard)
    {
        Card kCard = new Card(kOneCard.cardID, kOneCard.caredLevel, kOneCard.cardAdvLevel,
                                kOneCard.arrStoneLevel.ToArray(), kOneCard.arrStoneStar.ToArray(), kOneCard.locked);
        kCard.SetJuexingInfo(kOneCard.juexingActive, kOneCard.juexingExp, kOneCard.juexingTalent);
        kCard.SetSchoolInfo(kOneCard.schoolSkillId);
        kCard.SetRebelFateTalent(kOneCard.rebelFateTalent);
        return kCard;
    }
    #endregion



    #region broadcast
    /// <summary>
    /// Parse callback registered for the gold-card and card-advanced broadcasts. Gold card expects
    /// one string and one int, the CSV id; card advanced expects one string and two ints, the CSV
    /// id and the advance level. A wrong count logs an error and returns false, as does any other
    /// broadcast id, leaving strOutput empty.
    /// </summary>
    public static bool CardBroadcastParse(int nBroadcastID, List<string> strParam, List<int> intParam, out string strOutput)
    {
        strOutput = string.Empty;
        if(nBroadcastID == (int)EBroadcastType.EB_GetGoldCard)
        {
            if(strParam.Count != 1)
            {
                Debug.LogError("card broadcast param count error");
                return false;
            }
            if (intParam.Count != 1)
            {
                Debug.LogError("card broadcast param count error");
                return false;
            }
            int nCSVCardID = intParam[0];
            CSVCard.Item kCSV = CSVCard.Instance().GetItem(nCSVCardID);
            strOutput = UTF8String.GetGoldCardBroadcastString(strParam[0],kCSV.strName);
            // A special card (IsSpecialCard returns 1) replaces the normal text with
            // ConstString.SpecialBroadcastFormat, filled with the same string parameter and the
            // card name.
            if (Singleton<SYSCardSystem>.Instance().IsSpecialCard(nCSVCardID) == 1)
            {
                strOutput = string.Format(ConstString.SpecialBroadcastFormat, strParam[0], kCSV.strName);
            }
        }
        else if((int)EBroadcastType.EB_CardAdvanced == nBroadcastID)
        {
            if (strParam.Count != 1)
            {
                Debug.LogError("card broadcast param count error");
                return false;
            }
            if (intParam.Count != 2)
            {
                Debug.LogError("card broadcast param count error");
                return false;
            }
            int nCSVCardID = intParam[0];
            CSVCard.Item kCSV = CSVCard.Instance().GetItem(nCSVCardID);
            string strCardName = kCSV.strName;
            int currentQuality = kCSV.nQuality;
            // Quality and advance level are 1-based while the text tables start at 0: quality 4
            // reads entry 3 of ms_arrFilterQuality, and advance level 2 reads entry 1 of
            // ms_strAdvLevel.
            string strQuality = UTF8String.ms_arrFilterQuality[currentQuality - 1];
            string strAdvLevel = UTF8String.ms_strAdvLevel[intParam[1] - 1];
            strOutput = UTF8String.GetAdvanceCardBroadcastString(strParam[0],strQuality,strAdvLevel, strCardName);
        }
        else
        {
            return false;
        }
        return true;
    }
    #endregion

    #region csv
    /// <summary>
    /// Copies CSV stone rows into the [type, level] table, keeping only types 0 to EST_NUM-1 and
    /// levels 1 to 9. When two rows share a type and level, the one enumerated later wins.
    /// </summary>
    private void InitCSVMap()
    {
        foreach( var i in CSVStone.Instance().m_kItems )
        {
            CSVStone.Item kCSVItem = i.Value;
            int type = kCSVItem.nType;
            int level  = kCSVItem.nLevel;
            if ( type < (int)EStoneType.EST_NUM && type >= 0 && level < STONE_LEVEL_LIMIT && level > 0 )
            {
                m_pCSVStoneArray[type, level] = kCSVItem;
            }
        }
    }
#endregion

    /// <summary>
    /// Bounded read of the stone table: null for a type outside the enum range or a level outside 1
    /// to 9, and also null for an in-range slot that no CSV row filled.
    /// </summary>
    public CSVStone.Item GetStoneCSV(int iType,int iLevel)
    {
        if( iType < (int)EStoneType.EST_NUM && iType >= 0 && iLevel < STONE_LEVEL_LIMIT && iLevel > 0 )
        {
            return m_pCSVStoneArray[iType, iLevel];
        }
        return null;
    }

    /// <summary>
    /// One-time setup. It fills the static bonus-type lists, hooks the card game event and both
    /// card broadcasts, builds the CSV-derived lookup lists, and registers handlers for the answers
    /// to upgrade, advance, star advance, stone upgrade, smriti and lock requests. The CSV
    /// singletons must be loaded beforehand, since every builder reads them here.
    /// </summary>
    public void Init()
    {
        // Every ECardBonusType value below CBT_Num, in enum order.
        FullAbilityBonusType = new List<ECardBonusType>();
        for (int i = 0; i < (int)ECardBonusType.CBT_Num; ++i)
        {
            FullAbilityBonusType.Add((ECardBonusType)i);
        }

        // Bonus sources tied to the card itself; retinue, coop, rune and battle-array bonuses are
        // left out. GetRetinueBonusByGuid, GetRetinueBonusByCsvID and GetSingleCardAbility compute
        // with this list.
        ExceptTroopAbilityBonusType = new List<ECardBonusType>();
        ExceptTroopAbilityBonusType.Add( ECardBonusType.CBT_Level );
        ExceptTroopAbilityBonusType.Add( ECardBonusType.CBT_Advanced );
        ExceptTroopAbilityBonusType.Add( ECardBonusType.CBT_Stone );
        ExceptTroopAbilityBonusType.Add( ECardBonusType.CBT_Tech );
        ExceptTroopAbilityBonusType.Add(ECardBonusType.CBT_MagicWeapon);
        ExceptTroopAbilityBonusType.Add(ECardBonusType.CBT_Juexing);
        ExceptTroopAbilityBonusType.Add(ECardBonusType.CBT_School);
        ExceptTroopAbilityBonusType.Add(ECardBonusType.CBT_RebelFate);

        // Only the level and advance bonuses on top of the base stat; GetCardBase and
        // GetCSVCardMaxZhanli use it so stones, tech and similar upgrades are not counted.
        OnlyBaseDataAbilityBonusType = new List<ECardBonusType>();
        OnlyBaseDataAbilityBonusType.Add(ECardBonusType.CBT_Level);
        OnlyBaseDataAbilityBonusType.Add(ECardBonusType.CBT_Advanced);

        // Rows of the card detail view in display order. The two group entries are not bonus steps
        // of GetCardAbility: GetAttrDetail resolves CBT_Group_Base to base plus level plus
        // advance, and CBT_Group_Retinue to retinue plus coop. SetSingleCard writes one attribute
        // row per entry.
        CardDetailAbilityBonusType = new List<ECardBonusType>();
        CardDetailAbilityBonusType.Add(ECardBonusType.CBT_Group_Base);//先天基数攻防智
        CardDetailAbilityBonusType.Add(ECardBonusType.CBT_Tech);//科技
        CardDetailAbilityBonusType.Add(ECardBonusType.CBT_Group_Retinue);//副卡加成
        CardDetailAbilityBonusType.Add(ECardBonusType.CBT_Stone);//魂石加成
        CardDetailAbilityBonusType.Add(ECardBonusType.CBT_MagicWeapon);//神兵加成
        CardDetailAbilityBonusType.Add(ECardBonusType.CBT_Training);//训练加成
        CardDetailAbilityBonusType.Add(ECardBonusType.CBT_Juexing);//觉醒加成
        CardDetailAbilityBonusType.Add(ECardBonusType.CBT_Rune);//符石加成
        CardDetailAbilityBonusType.Add(ECardBonusType.CBT_BattleArray);//战法加成
        CardDetailAbilityBonusType.Add(ECardBonusType.CBT_School);//学院加成
        CardDetailAbilityBonusType.Add(ECardBonusType.CBT_RebelFate);//逆天加成

        // Handler hooks come first, then the CSV-derived tables; InitCSVMap fills the stone table
        // that GetStoneCSV, and with it the light and stone-cost helpers, depend on.
        AttachEvent();
        RegisterBroadcast();
        InitCSVMap();
        InitAdvStarGoldCardList();
        InitAdvStarDiamondCardList();
        InitCardAdvStarSilverCard();
        InitCardAdvStarSilverCard();
        InitCardAdvStarSilverCard();
        InitCardAdvStarGoldCard();
        InitStoneName();
        InitDiamondCard();

        InitCSVMaxCardLevel();
        InitLoadingCardList();

        // These answers only bump a PlayerData dirty flag; the payload stream is not read here.
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_CARD_ADVSTAR_ANSWER, this.OnAdvStarSuccess);
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_CARD_UPGRADE_ANSWER, this.OnUpgradeSuccess);
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_CARD_ADVANCED_ANSWER, this.OnAdvanceSuccess);
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_CARDSTONE_UPGRADE_ANSWER, this.OnStoneUpgrade);
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_CARD_SMRITI_ANSWER, OnRecSmritiCard);
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_CARD_LOCK_ANSWER, OnRecLockCard);
    }

    /// <summary>
    /// Each answer handler below maps one protocol answer to one DataTypeIndex flag, here
    /// SC_CARD_ADVSTAR_ANSWER to DTI_AdvStarSuccess.
    /// </summary>
    private void OnAdvStarSuccess(int iMsgType, System.IO.MemoryStream kStream)
    {
        PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_AdvStarSuccess);
    }

    private void OnUpgradeSuccess(int iMsgType, System.IO.MemoryStream kStream)
    {
        PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_UpgradeSuccess);
    }

    private void OnAdvanceSuccess(int iMsgType, System.IO.MemoryStream kStream)
    {
        PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_AdvanceSuccess);
    }

    private void OnStoneUpgrade(int iMsgType, System.IO.MemoryStream kStream)
    {
        PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_StoneUpgradeSuccess);
    }

    /// <summary>
    /// Polling step. A changed card flag rebuilds the card map and broadcasts MN_BaseAsset_Update;
    /// a changed asset flag copies stone counts and broadcasts the same message; then the tip
    /// cooldown is checked. Each stored flag is updated after its work, so a rebuild runs once per
    /// change.
    /// </summary>
    public void Update()
    {
        if (m_nCardDirtyflag != PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_Card))
        {
            refreshData();
            m_nCardDirtyflag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_Card);

            MessageHelper.Broadcast(MessageName.MN_BaseAsset_Update);
        }

        if( m_nMyAssetDirtyflag != PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_Base_Assets))
        {
            sanguoprotocol.SCDataMyAssets kAssetData = PlayerData.Instance().GetDataObject<sanguoprotocol.SCDataMyAssets>(DataTypeIndex.DTI_Base_Assets);
            // Missing asset data returns from Update before the flag is stored, so the copy is
            // retried on the next call, and the tip cooldown check below is skipped this time.
            if (kAssetData == null || kAssetData.nStone == null)
                return;
            
            for ( int nIndex= 0 ; nIndex < arrOriStoneCount.Length ; ++nIndex )
            {
                if(kAssetData.nStone.Count > nIndex)
                {
                    arrOriStoneCount[nIndex] = kAssetData.nStone[nIndex];
                }
            }

            m_nMyAssetDirtyflag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_Base_Assets);
            MessageHelper.Broadcast(MessageName.MN_BaseAsset_Update);
        }

        // ShowCardTip stores the server time when a tip opens; once GetServerTime has advanced by
        // 2 the stamp is cleared and tips open again. A stamp of 1000 clears at 1002. The
        // subtraction is done on unsigned values.
        if (0 != m_nCDTime)
        {
            uint nCurTime = (uint)Singleton<UT_TimeSystem>.Instance().GetServerTime();
            uint nTemp = nCurTime - m_nCDTime;
            if( nTemp >= 2 )
            {
                m_nCDTime = 0;
            }
        }
    }

    /// <summary>
    /// Rebuilds cards, resource counts and collection bits from the full card data object. Without
    /// data it logs and returns, leaving the maps and m_nDirtySelf untouched.
    /// </summary>
    private void refreshData()
    {
        sanguoprotocol.SCDataCards kCardData = PlayerData.Instance().GetDataObject<sanguoprotocol.SCDataCards>(DataTypeIndex.DTI_Card);
        if(kCardData == null)
        {
            Debug.Log("No card data");
            return;            
        }

        {
            // The server's collect array replaces the local one wholesale, so bits set by earlier
            // collect events stay only if the server data includes them.
            m_kCollectArray = kCardData.arrCollectFlag;
        }

        // The map is cleared and refilled with new Card objects, so any instance obtained earlier
        // is no longer the cached one. Dictionary.Add throws if the data lists the same guid
        // twice.
        m_kCardMap.Clear();
        foreach (var i in kCardData.cards)
        {
            Card kCard = new Card(i.cardID, i.caredLevel, i.cardAdvLevel, i.arrStoneLevel.ToArray(), i.arrStoneStar.ToArray(), i.locked);
            kCard.SetJuexingInfo(i.juexingActive, i.juexingExp, i.juexingTalent);
            kCard.SetSchoolInfo(i.schoolSkillId);
            kCard.SetRebelFateTalent(i.rebelFateTalent);
            m_kCardMap.Add(i.guid, kCard);
        }

        // A repeated key in res keeps the last value; a null res list leaves the resource map
        // empty.
        m_kResourceCard.Clear();
        if (kCardData.res!=null)
        foreach (var i in kCardData.res)
        {
            if (m_kResourceCard.ContainsKey(i.key))
            {
                m_kResourceCard[i.key] = i.value;
            }
            else
            {
                m_kResourceCard.Add(i.key, i.value);
            }
        }

        ++m_nDirtySelf;
    }

    // 用于卡牌图鉴介绍显示
    public string GetCardSkillDesc(int nCSVID, int nSkillId)
    {
        // Codex version for a CSV card the player may not own. A temporary card at the CSV maximum
        // level is scored with only the level bonus, and those intelligence, force and troop
        // values feed the placeholder replacements.
        string str = string.Empty;

        // GetNewSingleCard serves only to reject a CSV id that has no card row; its result is not
        // otherwise read.
        sanguoprotocol.SingleCard card = GetNewSingleCard(nCSVID, -1, -1);
        if ( null == card )
        {
            return str;
        }
        Card tmpCard = new Card();
        tmpCard.SetCsvId(nCSVID);
        tmpCard.SetLevel(GetCSVMaxCardLevel());

        // An unknown skill id gives an empty string.
        SYSBattleSystem.CSVSkillItem skillItem = Singleton<SYSBattleSystem>.Instance().GetCSVSkill(nSkillId);
        if (skillItem == null)
        {
            return str;
        }

        string strSkill = skillItem.strDesc;

        int nZhiLi = 0;
        int nWuLi = 0;
        int nBingLi = 0;
        List<ECardBonusType> kList = new List<ECardBonusType>();
        kList.Add(ECardBonusType.CBT_Level);
        Singleton<SYSCardSystem>.Instance().GetCardAbility(SYSCardSystem.INVALID_GUID, tmpCard, ECardAbility.CA_Zhili, out nZhiLi, kList);
        Singleton<SYSCardSystem>.Instance().GetCardAbility(SYSCardSystem.INVALID_GUID, tmpCard, ECardAbility.CA_Wuli, out nWuLi, kList);
        Singleton<SYSCardSystem>.Instance().GetCardAbility(SYSCardSystem.INVALID_GUID, tmpCard, ECardAbility.CA_Bingli, out nBingLi, kList);

        var fAngelValue1 = 0.0f;
        var fAngelValue2 = 0.0f;

        // Sub-skills 0 and 1 each choose the stat that scales their damage through nExType: 1 or
        // 11 take intelligence (Zhili), 2 or 12 force (Wuli), 3 or 13 troops (Bingli), anything
        // else 0. A missing sub-skill also leaves 0.
        var angelsItem = Singleton<SYSBattleSystem>.Instance().GetSkill(nSkillId, 0);
        if (angelsItem!= null)
        {
            switch (angelsItem.nExType)
            {
                case 1:
                case 11:
                    fAngelValue1 = nZhiLi;
                    break;
                case 2:
                case 12:
                    fAngelValue1 = nWuLi;
                    break;
                case 3:
                case 13:
                    fAngelValue1 = nBingLi;
                    break;
                default:
                    fAngelValue1 = 0.0f;
                    break;
            }
        }

        var angelsItem2 = Singleton<SYSBattleSystem>.Instance().GetSkill(nSkillId, 1);
        if (angelsItem2 != null)
        {
            switch (angelsItem2.nExType)
            {
                case 1:
                case 11:
                    fAngelValue2 = nZhiLi;
                    break;
                case 2:
                case 12:
                    fAngelValue2 = nWuLi;
                    break;
                case 3:
                case 13:
                    fAngelValue2 = nBingLi;
                    break;
                default:
                    fAngelValue2 = 0.0f;
                    break;
            }
        }

        // Durations always scale with intelligence. A nonzero bonus is printed after a plus sign,
        // so a base of 5 with a bonus of 2 prints "5+2"; with no bonus it prints just "5".
        if (strSkill.Contains(strDuration))
        {
            int nDuration = 0;
            int nBonusDuration = 0;
            LogicDllInterface.GetSkillTime(nSkillId, 0, nZhiLi, ref nDuration, ref nBonusDuration);
            if (nBonusDuration != 0)
            {
                strSkill = strSkill.Replace(strDuration, nDuration.ToString() + "+" + nBonusDuration.ToString());
            }
            else
            {
                strSkill = strSkill.Replace(strDuration, nDuration.ToString());
            }
        }

        // Damage uses the stat chosen by nExType and is truncated toward zero, so 123.9 prints
        // 123.
        if (strSkill.Contains(strDmgParam))
        {
            float fDmg = 0.0f;
            LogicDllInterface.GetSkillDamage(nSkillId, 0, fAngelValue1, ref fDmg);
            strSkill = strSkill.Replace(strDmgParam, ((int)fDmg).ToString());
        }

        // Healing always scales with intelligence, whatever nExType says, and is truncated the
        // same way.
        if (strSkill.Contains(strCureParam))
        {
            float fCure = 0.0f;
            LogicDllInterface.GetSkillCure(nSkillId, 0, nZhiLi, ref fCure);
            strSkill = strSkill.Replace(strCureParam, ((int)fCure).ToString());
        }

        // The suffixed tokens repeat the three replacements for sub-skill 1, with damage scaled by
        // the second chosen stat.
        if (strSkill.Contains(strDuration1))
        {
            int nDuration = 0;
            int nBonusDuration = 0;
            LogicDllInterface.GetSkillTime(nSkillId, 1, nZhiLi, ref nDuration, ref nBonusDuration);
            if (nBonusDuration != 0)
            {
                strSkill = strSkill.Replace(strDuration1, nDuration.ToString() + "+" + nBonusDuration.ToString());
            }
            else
            {
                strSkill = strSkill.Replace(strDuration1, nDuration.ToString());
            }
        }

        if (strSkill.Contains(strDmgParam1))
        {
            float fDmg = 0.0f;
            LogicDllInterface.GetSkillDamage(nSkillId, 1, fAngelValue2, ref fDmg);
            strSkill = strSkill.Replace(strDmgParam1, ((int)fDmg).ToString());
        }

        if (strSkill.Contains(strCureParam1))
        {
            float fCure = 0.0f;
            LogicDllInterface.GetSkillCure(nSkillId, 1, nZhiLi, ref fCure);
            strSkill = strSkill.Replace(strCureParam1, ((int)fCure).ToString());
        }

        str = strSkill;

        return str;
    }

    /// <summary>
    /// Owned-card version. A nonzero rebel-fate skill replaces the card's base skill, and the stats
    /// are computed for that guid with every bonus source (null filter), so troop, rune and school
    /// bonuses change the numbers shown. An unowned guid gives an empty string.
    /// </summary>
    public string GetCardSkillDesc(int nGuid)
    {
        string str = string.Empty;

        Card card = Singleton<SYSCardSystem>.Instance().FindOneCard(nGuid);

        if (card == null)
        {
            return str;
        }

        int nSkillId = card.SkillId();
        int nRebelSkillId = card.GetRebelFateSkill();
        if (nRebelSkillId != 0)
        {
            nSkillId = nRebelSkillId;
        }

        SYSBattleSystem.CSVSkillItem skillItem = Singleton<SYSBattleSystem>.Instance().GetCSVSkill(nSkillId);
        if (skillItem == null )
        {
            return str;
        }

        string strSkill = skillItem.strDesc;

        int nZhiLi = 0;
        int nWuLi = 0;
        int nBingLi = 0;
        Singleton<SYSCardSystem>.Instance().GetCardAbility(nGuid, null, ECardAbility.CA_Zhili, out nZhiLi, null);
        Singleton<SYSCardSystem>.Instance().GetCardAbility(nGuid, null, ECardAbility.CA_Wuli, out nWuLi, null);
        Singleton<SYSCardSystem>.Instance().GetCardAbility(nGuid, null, ECardAbility.CA_Bingli, out nBingLi, null);

        var fAngelValue1 = 0.0f;
        var fAngelValue2 = 0.0f;

        var angelsItem = Singleton<SYSBattleSystem>.Instance().GetSkill(nSkillId, 0);
        if (angelsItem != null)
        {
            switch (angelsItem.nExType)
            {
                case 1:
                case 11:
                    fAngelValue1 = nZhiLi;
                    break;
                case 2:
                case 12:
                    fAngelValue1 = nWuLi;
                    break;
                case 3:
                case 13:
                    fAngelValue1 = nBingLi;
                    break;
                default:
                    fAngelValue1 = 0.0f;
                    break;
            }
        }

        var angelsItem2 = Singleton<SYSBattleSystem>.Instance().GetSkill(nSkillId, 1);
        if (angelsItem2 != null)
        {
            switch (angelsItem2.nExType)
            {
                case 1:
                case 11:
                    fAngelValue2 = nZhiLi;
                    break;
                case 2:
                case 12:
                    fAngelValue2 = nWuLi;
                    break;
                case 3:
                case 13:
                    fAngelValue2 = nBingLi;
                    break;
                default:
                    fAngelValue2 = 0.0f;
                    break;
            }
        }

        if (strSkill.Contains(strDuration))
        {
            int nDuration = 0;
            int nBonusDuration = 0;
            LogicDllInterface.GetSkillTime(nSkillId, 0, nZhiLi, ref nDuration, ref nBonusDuration);
            if (nBonusDuration != 0)
            {
                strSkill = strSkill.Replace(strDuration, nDuration.ToString() + "+" + nBonusDuration.ToString());
            }
            else
            {
                strSkill = strSkill.Replace(strDuration, nDuration.ToString());
            }
        }

        if (strSkill.Contains(strDmgParam))
        {
            float fDmg = 0.0f;
            LogicDllInterface.GetSkillDamage(nSkillId, 0, fAngelValue1, ref fDmg);
            strSkill = strSkill.Replace(strDmgParam, ((int)fDmg).ToString());
        }

        if (strSkill.Contains(strCureParam))
        {
            float fCure = 0.0f;
            LogicDllInterface.GetSkillCure(nSkillId, 0, nZhiLi, ref fCure);
            strSkill = strSkill.Replace(strCureParam, ((int)fCure).ToString());
        }

        if (strSkill.Contains(strDuration1))
        {
            int nDuration = 0;
            int nBonusDuration = 0;
            LogicDllInterface.GetSkillTime(nSkillId, 1, nZhiLi, ref nDuration, ref nBonusDuration);
            if (nBonusDuration != 0)
            {
                strSkill = strSkill.Replace(strDuration1, nDuration.ToString() + "+" + nBonusDuration.ToString());
            }
            else
            {
                strSkill = strSkill.Replace(strDuration1, nDuration.ToString());
            }
        }

        if (strSkill.Contains(strDmgParam1))
        {
            float fDmg = 0.0f;
            LogicDllInterface.GetSkillDamage(nSkillId, 1, fAngelValue2, ref fDmg);
            strSkill = strSkill.Replace(strDmgParam1, ((int)fDmg).ToString());
        }

        if (strSkill.Contains(strCureParam1))
        {
            float fCure = 0.0f;
            LogicDllInterface.GetSkillCure(nSkillId, 1, nZhiLi, ref fCure);
            strSkill = strSkill.Replace(strCureParam1, ((int)fCure).ToString());
        }

        str = strSkill;

        return str;
    }

    /// <summary>
    /// Version for a given card object, such as a preview or clone. bBaseAttFlag limits the stats
    /// to base plus level bonus as in the codex version; otherwise every bonus source applies. The
    /// guid passed on is INVALID_GUID, so the rune and battle-array bonuses, which GetCardAbility
    /// applies only for a real guid, are never included.
    /// </summary>
    public string GetCardSkillDesc(Card kCard,bool bBaseAttFlag = false)
    {
        string str = string.Empty;
        if (kCard == null)
        {
            return str;
        }

        // A nonzero rebel-fate skill replaces the card's base skill for the description.
        int nSkillId = kCard.SkillId();
        int nRebelSkillId = kCard.GetRebelFateSkill();
        if (nRebelSkillId != 0)
        {
            nSkillId = nRebelSkillId;
        }

        SYSBattleSystem.CSVSkillItem skillItem = Singleton<SYSBattleSystem>.Instance().GetCSVSkill(nSkillId);
        if (skillItem == null)
        {
            return str;
        }

        string strSkill = skillItem.strDesc;

        int nZhiLi = 0;
        int nWuLi = 0;
        int nBingLi = 0;

        // The base-only branch mirrors the codex version; the other branch passes a null filter,
        // meaning all bonus sources.
        if (bBaseAttFlag)
        {
            List<ECardBonusType> kList = new List<ECardBonusType>();
            kList.Add(ECardBonusType.CBT_Level);
            Singleton<SYSCardSystem>.Instance().GetCardAbility(SYSCardSystem.INVALID_GUID, kCard, ECardAbility.CA_Zhili, out nZhiLi, kList);
            Singleton<SYSCardSystem>.Instance().GetCardAbility(SYSCardSystem.INVALID_GUID, kCard, ECardAbility.CA_Wuli, out nWuLi, kList);
            Singleton<SYSCardSystem>.Instance().GetCardAbility(SYSCardSystem.INVALID_GUID, kCard, ECardAbility.CA_Bingli, out nBingLi, kList);
        }
        else
        {
            Singleton<SYSCardSystem>.Instance().GetCardAbility(SYSCardSystem.INVALID_GUID, kCard, ECardAbility.CA_Zhili, out nZhiLi, null);
            Singleton<SYSCardSystem>.Instance().GetCardAbility(SYSCardSystem.INVALID_GUID, kCard, ECardAbility.CA_Wuli, out nWuLi, null);
            Singleton<SYSCardSystem>.Instance().GetCardAbility(SYSCardSystem.INVALID_GUID, kCard, ECardAbility.CA_Bingli, out nBingLi, null);
        }

        var fAngelValue1 = 0.0f;
        var fAngelValue2 = 0.0f;

        var angelsItem = Singleton<SYSBattleSystem>.Instance().GetSkill(nSkillId, 0);
        if (angelsItem != null)
        {
            switch (angelsItem.nExType)
            {
                case 1:
                case 11:
                    fAngelValue1 = nZhiLi;
                    break;
                case 2:
                case 12:
                    fAngelValue1 = nWuLi;
                    break;
                case 3:
                case 13:
                    fAngelValue1 = nBingLi;
                    break;
                default:
                    fAngelValue1 = 0.0f;
                    break;
            }
        }

        var angelsItem2 = Singleton<SYSBattleSystem>.Instance().GetSkill(nSkillId, 1);
        if (angelsItem2 != null)
        {
            switch (angelsItem2.nExType)
            {
                case 1:
                case 11:
                    fAngelValue2 = nZhiLi;
                    break;
                case 2:
                case 12:
                    fAngelValue2 = nWuLi;
                    break;
                case 3:
                case 13:
                    fAngelValue2 = nBingLi;
                    break;
                default:
                    fAngelValue2 = 0.0f;
                    break;
            }
        }

        if (strSkill.Contains(strDuration))
        {
            int nDuration = 0;
            int nBonusDuration = 0;
            LogicDllInterface.GetSkillTime(nSkillId, 0, nZhiLi, ref nDuration, ref nBonusDuration);
            if (nBonusDuration != 0)
            {
                strSkill = strSkill.Replace(strDuration, nDuration.ToString() + "+" + nBonusDuration.ToString());
            }
            else
            {
                strSkill = strSkill.Replace(strDuration, nDuration.ToString());
            }
        }

        if (strSkill.Contains(strDmgParam))
        {
            float fDmg = 0.0f;
            LogicDllInterface.GetSkillDamage(nSkillId, 0, fAngelValue1, ref fDmg);
            strSkill = strSkill.Replace(strDmgParam, ((int)fDmg).ToString());
        }

        if (strSkill.Contains(strCureParam))
        {
            float fCure = 0.0f;
            LogicDllInterface.GetSkillCure(nSkillId, 0, nZhiLi, ref fCure);
            strSkill = strSkill.Replace(strCureParam, ((int)fCure).ToString());
        }

        if (strSkill.Contains(strDuration1))
        {
            int nDuration = 0;
            int nBonusDuration = 0;
            LogicDllInterface.GetSkillTime(nSkillId, 1, nZhiLi, ref nDuration, ref nBonusDuration);
            if (nBonusDuration != 0)
            {
                strSkill = strSkill.Replace(strDuration1, nDuration.ToString() + "+" + nBonusDuration.ToString());
            }
            else
            {
                strSkill = strSkill.Replace(strDuration1, nDuration.ToString());
            }
        }

        if (strSkill.Contains(strDmgParam1))
        {
            float fDmg = 0.0f;
            LogicDllInterface.GetSkillDamage(nSkillId, 1, fAngelValue2, ref fDmg);
            strSkill = strSkill.Replace(strDmgParam1, ((int)fDmg).ToString());
        }

        if (strSkill.Contains(strCureParam1))
        {
            float fCure = 0.0f;
            LogicDllInterface.GetSkillCure(nSkillId, 1, nZhiLi, ref fCure);
            strSkill = strSkill.Replace(strCureParam1, ((int)fCure).ToString());
        }

        str = strSkill;

        return str;
    }

    /// <summary>
    /// Version for cards built by SetFakeCard: the stats are read straight from the values stored
    /// on the card instead of being recomputed, because such a card holds summed detail rows rather
    /// than the data the bonus helpers need. Replacement rules match the other versions.
    /// </summary>
    public string GetFakeCardSkillDesc(Card kCard)
    {
        string str = string.Empty;
        if (kCard == null)
        {
            return str;
        }

        int nSkillId = kCard.SkillId();
        int nRebelSkillId = kCard.GetRebelFateSkill();
        if (nRebelSkillId != 0)
        {
            nSkillId = nRebelSkillId;
        }

        SYSBattleSystem.CSVSkillItem skillItem = Singleton<SYSBattleSystem>.Instance().GetCSVSkill(nSkillId);
        if (skillItem == null)
        {
            return str;
        }

        string strSkill = skillItem.strDesc;

        // 直接取武力、智力、兵力
        int nZhiLi = kCard.GetZhili();
        int nWuLi = kCard.GetWuli();
        int nBingLi = kCard.GetBingli();

        var fAngelValue1 = 0.0f;
        var fAngelValue2 = 0.0f;

        var angelsItem = Singleton<SYSBattleSystem>.Instance().GetSkill(nSkillId, 0);
        if (angelsItem != null)
        {
            switch (angelsItem.nExType)
            {
                case 1:
                case 11:
                    fAngelValue1 = nZhiLi;
                    break;
                case 2:
                case 12:
                    fAngelValue1 = nWuLi;
                    break;
                case 3:
                case 13:
                    fAngelValue1 = nBingLi;
                    break;
                default:
                    fAngelValue1 = 0.0f;
                    break;
            }
        }

        var angelsItem2 = Singleton<SYSBattleSystem>.Instance().GetSkill(nSkillId, 1);
        if (angelsItem2 != null)
        {
            switch (angelsItem2.nExType)
            {
                case 1:
                case 11:
                    fAngelValue2 = nZhiLi;
                    break;
                case 2:
                case 12:
                    fAngelValue2 = nWuLi;
                    break;
                case 3:
                case 13:
                    fAngelValue2 = nBingLi;
                    break;
                default:
                    fAngelValue2 = 0.0f;
                    break;
            }
        }

        if (strSkill.Contains(strDuration))
        {
            int nDuration = 0;
            int nBonusDuration = 0;
            LogicDllInterface.GetSkillTime(nSkillId, 0, nZhiLi, ref nDuration, ref nBonusDuration);
            if (nBonusDuration != 0)
            {
                strSkill = strSkill.Replace(strDuration, nDuration.ToString() + "+" + nBonusDuration.ToString());
            }
            else
            {
                strSkill = strSkill.Replace(strDuration, nDuration.ToString());
            }
        }

        if (strSkill.Contains(strDmgParam))
        {
            float fDmg = 0.0f;
            LogicDllInterface.GetSkillDamage(nSkillId, 0, fAngelValue1, ref fDmg);
            strSkill = strSkill.Replace(strDmgParam, ((int)fDmg).ToString());
        }

        if (strSkill.Contains(strCureParam))
        {
            float fCure = 0.0f;
            LogicDllInterface.GetSkillCure(nSkillId, 0, nZhiLi, ref fCure);
            strSkill = strSkill.Replace(strCureParam, ((int)fCure).ToString());
        }

        if (strSkill.Contains(strDuration1))
        {
            int nDuration = 0;
            int nBonusDuration = 0;
            LogicDllInterface.GetSkillTime(nSkillId, 1, nZhiLi, ref nDuration, ref nBonusDuration);
            if (nBonusDuration != 0)
            {
                strSkill = strSkill.Replace(strDuration1, nDuration.ToString() + "+" + nBonusDuration.ToString());
            }
            else
            {
                strSkill = strSkill.Replace(strDuration1, nDuration.ToString());
            }
        }

        if (strSkill.Contains(strDmgParam1))
        {
            float fDmg = 0.0f;
            LogicDllInterface.GetSkillDamage(nSkillId, 1, fAngelValue2, ref fDmg);
            strSkill = strSkill.Replace(strDmgParam1, ((int)fDmg).ToString());
        }

        if (strSkill.Contains(strCureParam1))
        {
            float fCure = 0.0f;
            LogicDllInterface.GetSkillCure(nSkillId, 1, nZhiLi, ref fCure);
            strSkill = strSkill.Replace(strCureParam1, ((int)fCure).ToString());
        }

        str = strSkill;

        return str;
    }
    #region 消息事件相应区域
    /// <summary>
    /// Subscribes OnRecieveCardEvent to GET_CARD game events; the handler takes the event from
    /// PlayerData, not from a parameter.
    /// </summary>
    private void AttachEvent()
    {
        MessageDispatcher.Instance().RegeditEventFunc(sanguoprotocol.GameEventType.GET_CARD, this.OnRecieveCardEvent);
    }

    /// <summary>
    /// Both broadcast types go to the same parser, which tells them apart by id.
    /// </summary>
    private void RegisterBroadcast()
    {
        Singleton<SYSBroadcastSystem>.Instance().RegisterParseFunc((int)EBroadcastType.EB_GetGoldCard,CardBroadcastParse);
        Singleton<SYSBroadcastSystem>.Instance().RegisterParseFunc((int)EBroadcastType.EB_CardAdvanced, CardBroadcastParse);

    }

   void OnDeleteResCard(int iMsgType, System.IO.MemoryStream kStream)
    {
        sanguoprotocol.GameEvent Event = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(sanguoprotocol.GameEvent)) as sanguoprotocol.GameEvent;
    }
    /// <summary>
    /// Applies one incremental card change from a GET_CARD event. intparam[0] is the operation; for
    /// all but CO_Collect the next six entries are guid, CSV id, level, advance level, index and
    /// value. CO_Collect instead lists CSV ids from intparam[1] on. Early returns skip the
    /// m_nDirtySelf bump at the end.
    /// </summary>
    private void OnRecieveCardEvent()
    {
        sanguoprotocol.GameEvent Event = PlayerData.Instance().GetGameEvent();

        if (Event.eventtype != sanguoprotocol.GameEventType.GET_CARD)
        {
            return;
        }

        // SyncInfo stays at its defaults for CO_Collect, whose layout differs; every other
        // operation needs at least seven ints.
        SyncInfo stSyncInfo = new SyncInfo();
        if (Event.intparam[0] != (int)ECardOperation.CO_Collect)
        {
            stSyncInfo.eOperation = (ECardOperation)Event.intparam[0];
            stSyncInfo.nGuid = Event.intparam[1];
            stSyncInfo.nCsvId = Event.intparam[2];
            stSyncInfo.nLevel = Event.intparam[3];
            stSyncInfo.nAdvLevel = Event.intparam[4];
            stSyncInfo.nIndex = Event.intparam[5];
            stSyncInfo.nValue = Event.intparam[6];
        }

        if (ECardOperation.CO_Add == (ECardOperation)Event.intparam[0])
        {
            // INVALID_GUID means a resource card: its CSV count rises by one, from 3 to 4 for
            // example, or starts at 1.
            if (INVALID_GUID == stSyncInfo.nGuid)
            {
                if (m_kResourceCard.ContainsKey(stSyncInfo.nCsvId))
                {
                    m_kResourceCard[stSyncInfo.nCsvId] = m_kResourceCard[stSyncInfo.nCsvId] + 1;
                }
                else
                {
                    m_kResourceCard.Add(stSyncInfo.nCsvId, 1);
                }
                ++m_nDirtySelf;
                return;
            }

            // A guid already owned is not replaced; the event is logged and dropped.
            if (m_kCardMap.ContainsKey(stSyncInfo.nGuid))
            {
                Debug.LogWarning("card is in player's data, can not add, guid: " + Event.intparam[0]);
                return;
            }
            // A new card starts from CSV id, level and advance only; stones, juexing and the other
            // fields keep the Card defaults until a full refresh or single-card update.
            Card kCard = new Card(stSyncInfo.nCsvId, stSyncInfo.nLevel, stSyncInfo.nAdvLevel);
            m_kCardMap.Add(stSyncInfo.nGuid, kCard);
        }
        else if (ECardOperation.CO_AdvStar == (ECardOperation)Event.intparam[0])
        {
            // The star-advance success message goes out before the guid check, so listeners hear
            // it even when the card is not cached.
            MessageHelper.Broadcast(MessageName.MN_AdvanceStarSucess);
            if (!m_kCardMap.ContainsKey(stSyncInfo.nGuid))
            {
                Debug.LogWarning("card is not in player's data, can not advstar, guid: " + Event.intparam[0]);
                return;
            }
            // Star advance, upgrade and advance all overwrite CSV id, level and advance level
            // together.
            m_kCardMap[stSyncInfo.nGuid].SetCsvId(stSyncInfo.nCsvId);
            m_kCardMap[stSyncInfo.nGuid].SetLevel(stSyncInfo.nLevel);
            m_kCardMap[stSyncInfo.nGuid].SetAdvancedLevel(stSyncInfo.nAdvLevel);
        }
        else if( ECardOperation.CO_Compound == (ECardOperation)Event.intparam[0])
        {
            //膨胀完毕，可以跳转界面
            MessageHelper.Broadcast(MessageName.MN_CompoundSucess);
        }
        else if (ECardOperation.CO_Upgrade == (ECardOperation)Event.intparam[0]
            || ECardOperation.CO_Advanced == (ECardOperation)Event.intparam[0])
        {
            if (!m_kCardMap.ContainsKey(stSyncInfo.nGuid))
            {
                Debug.LogWarning("card is not in player's data, can not upgrade, guid: " + Event.intparam[0]);
                return;
            }
            m_kCardMap[stSyncInfo.nGuid].SetCsvId(stSyncInfo.nCsvId);
            m_kCardMap[stSyncInfo.nGuid].SetLevel(stSyncInfo.nLevel);
            m_kCardMap[stSyncInfo.nGuid].SetAdvancedLevel(stSyncInfo.nAdvLevel);
        }
        else if (ECardOperation.CO_Delete == (ECardOperation)Event.intparam[0])
        {
            // A resource deletion subtracts the event value, so 5 minus 2 leaves 3; an unknown CSV
            // id is ignored without bumping the counter. Both cases return early.
            if (INVALID_GUID == stSyncInfo.nGuid)
            {
                if (m_kResourceCard.ContainsKey(stSyncInfo.nCsvId))
                {
                    m_kResourceCard[stSyncInfo.nCsvId] = m_kResourceCard[stSyncInfo.nCsvId] - stSyncInfo.nValue;
                    ++m_nDirtySelf;
                }
                return;
            }

            if (!m_kCardMap.ContainsKey(stSyncInfo.nGuid))
            {
                Debug.LogWarning("card is not in player's data, can not delete, guid: " + Event.intparam[1]);
                return;
            }
            m_kCardMap.Remove(stSyncInfo.nGuid);
        }
        else if(ECardOperation.CO_Collect == (ECardOperation)Event.intparam[0])
        {
            // Sets the collection bit at each listed card's nIndex; ids with no CSV row, or a null
            // collect array, are skipped.
            for(int i = 1; i < Event.intparam.Count; ++i)
            {
                if (m_kCollectArray != null)
                {
                    CSVCard.Item kItem = CSVCard.Instance().GetItem(Event.intparam[i]);
                    if (kItem != null)
                    {
                        BitOperator.SetBitFlag(m_kCollectArray, kItem.nIndex, true);
                    }
                }
            }
        }
        else if(ECardOperation.CO_StoneLevel == (ECardOperation)Event.intparam[0])
        {
            if (!m_kCardMap.ContainsKey(stSyncInfo.nGuid))
            {
                Debug.LogWarning("card is not in player's data, can not upgrade, guid: " + Event.intparam[0]);
                return;
            }
            // For stone events the index is the stone type and the value is the new stone level or
            // star.
            m_kCardMap[stSyncInfo.nGuid].SetStoneLevel(stSyncInfo.nIndex, stSyncInfo.nValue);
        }
        else if( ECardOperation.CO_StoneStar == (ECardOperation)Event.intparam[0])
        {
            if (!m_kCardMap.ContainsKey(stSyncInfo.nGuid))
            {
                Debug.LogWarning("card is not in player's data, can not upgrade, guid: " + Event.intparam[0]);
                return;
            }
            m_kCardMap[stSyncInfo.nGuid].SetStoneStar(stSyncInfo.nIndex, stSyncInfo.nValue);
        }
        //检查神武升级
        if( ECardOperation.CO_Advanced == (ECardOperation)Event.intparam[0])
        {
            // By this point the advance branch above already wrote the new level into the cached
            // card. The code below reports advance levels of cards in the troops data to OSSLog,
            // grouped by the advanced card's role in the using plan.
            if (!m_kCardMap.ContainsKey(stSyncInfo.nGuid))
            {
                Debug.LogWarning("card is not in player's data, can not upgrade, guid: " + Event.intparam[0]);
                return;
            }

            sanguoprotocol.SCDataTroops troop = PlayerData.Instance().GetDataObject<sanguoprotocol.SCDataTroops>(DataTypeIndex.DTI_Troops);
            if (troop != null)
            {
                // 将领
                if (CardUsingState(stSyncInfo.nGuid) == ECardUsingState.CUS_Commander)
                {
                    // Commanders: one slot per troop in troop order, 0 where the commander guid is
                    // not an owned card.
                    int[] KungfuAdvances = new int[5];
                    for (int i = 0; i < troop.troops.Count; i++)
                    {
                        int commanderId = troop.troops[i].commandercardguid;
                        Card kCard = Singleton<SYSCardSystem>.Instance().FindOneCard(commanderId);
                        if (kCard != null)
                        {
                            KungfuAdvances[i] = kCard.GetAdvancedLevel();
                        }
                    }
                    OSSLog.Card.CardAdvancementInTroops(KungfuAdvances[0], KungfuAdvances[1], KungfuAdvances[2], KungfuAdvances[3], KungfuAdvances[4]);
                }
                else if //副将
                    (CardUsingState(stSyncInfo.nGuid) == ECardUsingState.CUS_Fujiang
                    || CardUsingState(stSyncInfo.nGuid) == ECardUsingState.CUS_Xianfeng
                    || CardUsingState(stSyncInfo.nGuid) == ECardUsingState.CUS_Junshi
                    || CardUsingState(stSyncInfo.nGuid) == ECardUsingState.CUS_Shinv
                    )
                {
                    // Retinues: four slots per troop in the order xianfeng, junshi, fujiang,
                    // shinv, so troop 2's fujiang lands in slot 2*4+2 = 10.
                    int[] KungfuAdvances = new int[20];
                    for (int i = 0; i < troop.troops.Count; i++)
                    {
                        Card kCard1 = Singleton<SYSCardSystem>.Instance().FindOneCard(troop.troops[i].xianfengcardguid);
                        if (kCard1 != null)
                        {
                            KungfuAdvances[i * 4] = kCard1.GetAdvancedLevel();
                        }

                        Card kCard2 = Singleton<SYSCardSystem>.Instance().FindOneCard(troop.troops[i].junshicardguid);
                        if (kCard2 != null)
                        {
                            KungfuAdvances[i * 4 + 1] = kCard2.GetAdvancedLevel();
                        }

                        Card kCard3 = Singleton<SYSCardSystem>.Instance().FindOneCard(troop.troops[i].fujiangcardguid);
                        if (kCard3 != null)
                        {
                            KungfuAdvances[i * 4 + 2] = kCard3.GetAdvancedLevel();
                        }

                        Card kCard4 = Singleton<SYSCardSystem>.Instance().FindOneCard(troop.troops[i].shinvcardguid);
                        if (kCard4 != null)
                        {
                            KungfuAdvances[i * 4 + 3] = kCard4.GetAdvancedLevel();
                        }
                    }
                    OSSLog.Card.CardAdvancementInFollowers(KungfuAdvances);
                }
            }
        }

        // Reached after every branch that did not return early, including compound and
        // unrecognised operations.
        ++m_nDirtySelf;
    } 
    #endregion

    /// <summary>
    /// Readers compare this value with a copy they kept to decide whether to redraw.
    /// </summary>
    public int GetDirtyFlag()
    {
        return m_nDirtySelf;
    }

    #region Card system
    /// <summary>
    /// Builds a synthetic card for a CSV id, using the first CSVKungfuWarriorStrength row
    /// enumerated whose quality matches the card's. Without a match it uses level 1, advance 0,
    /// stone level 0 and tech 0. Every stone gets that level at ECS_Red star. Each call also sets
    /// TechSystem's kungfu tech, a shared side effect that the retinue and coop helpers trigger as
    /// well.
    /// </summary>
    public Card KungfuCard(int nCsvId)
    {
        CSVCard.Item kItem = CSVCard.Instance().GetItem(nCsvId);
        if(null == kItem)
        {
            return null;
        }

        int nQuality = 1;
        int iLevel = 1;
        int iAdvLevel = 0;
        int iStone  = 0;
        int iTech = 0;

        nQuality = kItem.nQuality;
        foreach (var i in CSVKungfuWarriorStrength.Instance().m_kItems)
        {
            if (i.Value.iQuality == nQuality)
            {
                iLevel = i.Value.iLevel;
                iAdvLevel = i.Value.iAdvance;
                iStone = i.Value.iStone;
                iTech = i.Value.iTech;
                break;
            }
        }

        Card kKungfuCard = new Card(nCsvId, iLevel, iAdvLevel);
        for( int i = 0 ; i < Card.MAX_STONE; ++i )
        {
            kKungfuCard.SetStoneLevel(i, iStone);
            kKungfuCard.SetStoneStar(i, (int)EStoneColor.ECS_Red);
        }
        kKungfuCard.SetKungfu(true);
        TechSystem.SetKungfuTech(iTech);

        return kKungfuCard;
    }

    /// <summary>
    /// Returns the cached instance itself, or null for a guid the player does not own;
    /// GetCardAbility and the bonus helpers clone it before use.
    /// </summary>
    public Card FindOneCard(int nGuid)
    {
        Card kOneCard = null;
        if( !m_kCardMap.TryGetValue(nGuid,out kOneCard))
        {
            //it is not our card
        }
        return kOneCard;
    }

    /// <summary>
    /// Magic weapon of the troop that SYSBuduiSystem.GetOneTroop returns for the guid, or null when
    /// it returns none.
    /// </summary>
    public MagicWeapon FindOneWeapon(int nGuid)
    {
        MagicWeapon kWeapon = null;
        sanguoprotocol.SCDataTroops.OneTroop kOneTroop = SYSBuduiSystem.GetOneTroop(nGuid);
        if( kOneTroop != null )
        {
            kWeapon = Singleton<SYSMagicWeapon>.Instance().GetMagicWeapon(kOneTroop.magicweaponguid);
        }
        return kWeapon;
    }

    /// <summary>
    /// Resource cards answer from m_kResourceCard and ignore bFree. Other CSV ids count owned
    /// copies; with bFree only copies in state CUS_Free count, which calls CardUsingState and so
    /// walks the troop plans once per matching card.
    /// </summary>
    public int GetCardCountByCsvID(int csvId, bool bFree)
    {
        int count = 0;

        CSVCard.Item kItem = CSVCard.Instance().GetItem(csvId);
        if (null != kItem && (int)ECardType.CT_Res == kItem.nType)
        {
            // it is one resource card
            if (m_kResourceCard.ContainsKey(csvId))
            {
                return m_kResourceCard[csvId];
            }
            return 0;
        }
        //获取来获取卡牌群体
        {
            foreach (var i in m_kCardMap)
            {
                if (i.Value.GetCsvId() == csvId)
                {
                    if (bFree)
                    {
                        if (ECardUsingState.CUS_Free == CardUsingState(i.Key) )
                        {
                            ++count;
                        }
                    }
                    else
                    {
                        ++count;
                    }
                }
            }
        }

        return count;
    }

    /// <summary>
    /// Ability of a synthetic kungfu card. It starts from GetCardAbility with INVALID_GUID, then,
    /// when a yanwu troop has this card as commander, adds that troop's retinue, coop and weapon
    /// values and records them in kRealBonusInfo. Zhanli is rebuilt from the three kungfu stats.
    /// Without a troop the plain GetCardAbility result stands.
    /// </summary>
    public bool GetKungfuCardAbility(Card kKungfuCard, ECardAbility eCardAbility, out int nAbility, List<ECardBonusType> kBonusTypeList, ref Dictionary<ECardBonusType, int> kRealBonusInfo)
    {
        if (GetCardAbility(SYSCardSystem.INVALID_GUID, kKungfuCard, eCardAbility, out nAbility, kBonusTypeList, ref kRealBonusInfo))
        {
            #region 武将
            YanwuTroopInfo troop = Singleton<SYSYanwuBudui>.Instance().FindTroopInfoByCommanderCsvId(kKungfuCard.GetCsvId());

            #region 副将
            if (troop != null)
            {
                int retinueCsvID = 0;
                switch (eCardAbility)
                {
                    case ECardAbility.CA_Wuli:
                        // ForEach visits every retinue, so when two share a role the last one
                        // wins; the forward feeds force, the counsellor intelligence and the
                        // assistant troops.
                        troop.SuicongList.ForEach(suicong =>
                        {
                            if (suicong.Role == ETroopRoles.TR_Forward)
                            {
                                retinueCsvID = suicong.CsvId;
                            }
                        });
                        break;
                    case ECardAbility.CA_Zhili:
                        troop.SuicongList.ForEach(suicong =>
                        {
                            if (suicong.Role == ETroopRoles.TR_Counsellor)
                            {
                                retinueCsvID = suicong.CsvId;
                            }
                        });
                        break;
                    case ECardAbility.CA_Bingli:
                        troop.SuicongList.ForEach(suicong =>
                        {
                            if (suicong.Role == ETroopRoles.TR_Assistant)
                            {
                                retinueCsvID = suicong.CsvId;
                            }
                        });
                        break;
                    case ECardAbility.CA_Zhanli:
                    case ECardAbility.CA_Invalid:
                    default:
                        break;
                }

                #region 武器
                //神兵
                int weaponCsvID = troop.WeaponCsvId;
                // Zhanli recurses for force, intelligence and troops with a scratch bonus
                // dictionary, doubles their sum and adds the weapon's skill and smelt zhanli:
                // (300+200+250)*2 = 1500 before the weapon terms.
                if (eCardAbility == ECardAbility.CA_Zhanli) //战力
                {
                    int nWuli = 0;
                    int nZhili = 0;
                    int nBingli = 0;
                    Dictionary<ECardBonusType, int> kBonusInfo = new Dictionary<ECardBonusType,int>();
                    if (!GetKungfuCardAbility(kKungfuCard, ECardAbility.CA_Wuli, out nWuli, kBonusTypeList, ref kBonusInfo))
                    {
                        return false;
                    }
                    if (!GetKungfuCardAbility(kKungfuCard, ECardAbility.CA_Zhili, out nZhili, kBonusTypeList, ref kBonusInfo))
                    {
                        return false;
                    }
                    if (!GetKungfuCardAbility(kKungfuCard, ECardAbility.CA_Bingli, out nBingli, kBonusTypeList, ref kBonusInfo))
                    {
                        return false;
                    }
                    nAbility = (nWuli + nZhili + nBingli) * 2;

                    MagicWeapon kMagicWeapon = Singleton<SYSMagicWeapon>.Instance().KungfuMagicWeapon(weaponCsvID);

                    nAbility += Singleton<SYSMagicWeapon>.Instance().GetWeaponSkillZhanli(kMagicWeapon);
                    nAbility += Singleton<SYSMagicWeapon>.Instance().GetSmeltTexiaoZhanli(kMagicWeapon);
                    return true;
                }
                #endregion

                // Retinue, coop and weapon values are stored under their keys, replacing whatever
                // GetCardAbility recorded, and then added to the total.
                int fAddRetinue = 0;
                fAddRetinue += GetRetinueBonusByCsvID(retinueCsvID, eCardAbility);
                if (kRealBonusInfo.ContainsKey(ECardBonusType.CBT_Retinue))
                {
                    kRealBonusInfo[ECardBonusType.CBT_Retinue] = fAddRetinue;
                }
                else
                {
                    kRealBonusInfo.Add(ECardBonusType.CBT_Retinue, fAddRetinue);
                }

                int nCoopAbility = 0;
                nCoopAbility += GetCoopBonusByCsvID(kKungfuCard.GetCsvId(), retinueCsvID, eCardAbility);
                if (kRealBonusInfo.ContainsKey(ECardBonusType.CBT_Coop))
                {
                    kRealBonusInfo[ECardBonusType.CBT_Coop] = nCoopAbility;
                }
                else
                {
                    kRealBonusInfo.Add(ECardBonusType.CBT_Coop, nCoopAbility);
                }

                int fZhanli = 0;
                MagicWeapon kMagicWeapon1 = Singleton<SYSMagicWeapon>.Instance().KungfuMagicWeapon(weaponCsvID);
                if( null != kMagicWeapon1 )
                {
                    // The weapon attribute index is the ability's enum value minus one.
                    fZhanli = kMagicWeapon1.GetBaseAttr((int)eCardAbility-1);
                }
                if (kRealBonusInfo.ContainsKey(ECardBonusType.CBT_MagicWeapon))
                {
                    kRealBonusInfo[ECardBonusType.CBT_MagicWeapon] = fZhanli;
                }
                else
                {
                    kRealBonusInfo.Add(ECardBonusType.CBT_MagicWeapon, fZhanli);
                }
                #endregion
                nAbility += fAddRetinue + nCoopAbility + fZhanli;
            }
            #endregion
        }
        else
        {
            return false;
        }

        return true;
    }

    //不能用 GetCardAbility 获取预览的数据
    public bool GetCardAbility(int nGuid, Card kTempCard, ECardAbility eCardAbility, out int nAbility, List<ECardBonusType> kBonusTypeList = null, int nCommonderId = 0)
    {
        Dictionary<ECardBonusType, int> kRealBonusInfo = null;
        return GetCardAbility(nGuid, kTempCard, eCardAbility, out nAbility, kBonusTypeList, ref kRealBonusInfo, nCommonderId);
    }

    /// <summary>
    /// Core stat calculation. The card is kTempCard itself when given, otherwise a clone of the
    /// owned card, so nothing here writes to the cache. Zhanli is derived from the other three; any
    /// other ability starts from the card's base and adds bonus sources in a fixed order, each
    /// allowed by kBonusTypeList (null allows all) and recorded once in kRealBonusInfo when one is
    /// supplied. Returns false only when no card is found or a Zhanli sub-call fails.
    /// </summary>
    public bool GetCardAbility(int nGuid, Card kTempCard, ECardAbility eCardAbility, out int nAbility, List<ECardBonusType> kBonusTypeList, ref Dictionary<ECardBonusType,int> kRealBonusInfo,  int nCommonderId = 0)
    {
        nAbility = 0;

        Card kCard = null;
        if (kTempCard != null)
        {
            kCard = kTempCard;
        }
        else
        {
            Card kOneCard = FindOneCard(nGuid);
            if (kOneCard != null)
            {
                kCard = kOneCard.Clone();
            }
        }
        if (kCard == null)
        {
            return false;
        }

        if( eCardAbility == ECardAbility.CA_Zhanli )
        {
            int nWuli = 0;
            int nZhili = 0;
            int nBingli = 0;

            // The sub-calls pass the original card and filter but no dictionary or commander id,
            // so Zhanli is always the card's own stats: force 100, intelligence 80 and troops 120
            // give (100+80+120)*2 = 600, before rebel-fate passive zhanli and the weapon terms.
            if (!GetCardAbility(nGuid, kTempCard, ECardAbility.CA_Wuli, out nWuli, kBonusTypeList))
            {
                return false;
            }
            if (!GetCardAbility(nGuid, kTempCard, ECardAbility.CA_Zhili, out nZhili, kBonusTypeList))
            {
                return false;
            }
            if (!GetCardAbility(nGuid, kTempCard, ECardAbility.CA_Bingli, out nBingli, kBonusTypeList))
            {
                return false;
            }
            nAbility = (nWuli + nZhili + nBingli) * 2;

            // 逆天被动技能战力加成
            int nRebelFateZhanli = 0;
            // Passive skills of the rebel-fate talent, reduced by SYSInfoSystem to one per type,
            // each add their CSV zhanli.
            List<int> passiveSkills = SYSInfoSystem.Instance().FilterSameTypePassiveSkill(kCard.GetRebelFatePassiveSkill());
            passiveSkills.ForEach(pSkill =>
            {
                CSVPassiveSkill.Item kItem = CSVPassiveSkill.Instance().GetItem(pSkill);
                if (kItem != null)
                {
                    nRebelFateZhanli += kItem.nAddZhanli;
                }
            });
            nAbility += nRebelFateZhanli;


            // 神兵加成
            MagicWeapon kMagicWeapon = Singleton<SYSCardSystem>.Instance().FindOneWeapon(nGuid);
            // The weapon comes from the guid's troop, so a temporary card passed with INVALID_GUID
            // gets whatever FindOneWeapon returns for guid 0.
            nAbility += Singleton<SYSMagicWeapon>.Instance().GetWeaponSkillZhanli(kMagicWeapon);
            nAbility += Singleton<SYSMagicWeapon>.Instance().GetSmeltTexiaoZhanli(kMagicWeapon);
            return true;
        }

        // The running total starts at the card's base and each step adds to it. Order matters: the
        // advance bonus runs first and so is a percentage of the base alone; later helpers also
        // receive the running total, though the level and stone helpers here do not use it.
        int nAbilityBase = kCard.AbilityBase(eCardAbility);
        // Clearing empties the caller's dictionary, so each key is absent before its single Add
        // below.
        if (kRealBonusInfo != null)
        {
            kRealBonusInfo.Clear();
        }

        int fAdvanced = 0;
        // Every step follows one pattern: skipped when the filter leaves its type out, and added
        // and recorded only when its helper returns true.
        if (kBonusTypeList == null || kBonusTypeList.Contains(ECardBonusType.CBT_Advanced))
        {
            if (getCardAdvancedBonus(nGuid, kTempCard, eCardAbility, nAbilityBase, out fAdvanced))
            {
                nAbilityBase += fAdvanced;
                if (kRealBonusInfo != null)
                {
                    kRealBonusInfo.Add(ECardBonusType.CBT_Advanced, fAdvanced);
                }
            }
        }

        int fLevel = 0;
        if (kBonusTypeList == null || kBonusTypeList.Contains(ECardBonusType.CBT_Level))
        {
            if (getCardLevelBonus(nGuid, kTempCard, eCardAbility, nAbilityBase, out fLevel))
            {
                nAbilityBase += fLevel;
                if (kRealBonusInfo != null)
                {
                    kRealBonusInfo.Add(ECardBonusType.CBT_Level, fLevel);
                }
            }
        }

        int fTech = 0;
        if (kBonusTypeList == null || kBonusTypeList.Contains(ECardBonusType.CBT_Tech))
        {
            if (TechSystem.GetCardTechBonus(nGuid, kTempCard, eCardAbility, nAbilityBase, out fTech))
            {
                nAbilityBase += fTech;
                if (kRealBonusInfo != null)
                {
                    kRealBonusInfo.Add(ECardBonusType.CBT_Tech, fTech);
                }
            }
        }

        int fStone = 0;
        if (kBonusTypeList == null || kBonusTypeList.Contains(ECardBonusType.CBT_Stone))
        {
            if (getCardStoneBonus(nGuid, kTempCard, eCardAbility, nAbilityBase, out fStone))
            {
                nAbilityBase += fStone;
                if (kRealBonusInfo != null)
                {
                    kRealBonusInfo.Add(ECardBonusType.CBT_Stone, fStone);
                }
            }
        }

        // Retinue, coop and weapon bonuses come from SYSBuduiSystem and receive the total that
        // already includes tech and stones.
        int fAddRetinue = 0;
        if (kBonusTypeList == null || kBonusTypeList.Contains(ECardBonusType.CBT_Retinue))
        {
            if (SYSBuduiSystem.GetCardRetinueBonus(nGuid, kTempCard, eCardAbility, nAbilityBase, out fAddRetinue))
            {
                nAbilityBase += fAddRetinue;
                if (kRealBonusInfo != null)
                {
                    kRealBonusInfo.Add(ECardBonusType.CBT_Retinue, fAddRetinue);
                }
            }
        }

        int fAddCoop = 0;
        if (kBonusTypeList == null || kBonusTypeList.Contains(ECardBonusType.CBT_Coop))
        {
            if (SYSBuduiSystem.GetCardRetinueCoopBonus(nGuid, kTempCard, eCardAbility, nAbilityBase, out fAddCoop))
            {
                nAbilityBase += fAddCoop;
                if (kRealBonusInfo != null)
                {
                    kRealBonusInfo.Add(ECardBonusType.CBT_Coop, fAddCoop);
                }
            }
        }

        int fZhanli = 0;
        if (kBonusTypeList == null || kBonusTypeList.Contains(ECardBonusType.CBT_MagicWeapon))
        {
            if (SYSBuduiSystem.GetCardRetinueWeaponBonus(nGuid, kTempCard, eCardAbility, nAbilityBase, out fZhanli))
            {
                nAbilityBase += fZhanli;
                if (kRealBonusInfo != null)
                {
                    kRealBonusInfo.Add(ECardBonusType.CBT_MagicWeapon, fZhanli);
                }
            }
        }

        int fTrainingAdd = 0;
        // Training is not governed by kBonusTypeList: whenever SysTrainingWarrior has data for
        // nGuid, its force, intelligence or troops value is added, and 0 for other abilities. The
        // lookup uses nGuid even when a temporary card is passed.
        sanguoprotocol.TrainingCardData trainingCardData = Singleton<SysTrainingWarrior>.Instance().GetTrainingCardData(nGuid);
        if (trainingCardData != null)
        {
            sanguoprotocol.CardAttr cardTrainingAttr
                        = Singleton<SysTrainingWarrior>.Instance().GetTrainingAttr(nGuid);


            switch (eCardAbility)
            {
                case ECardAbility.CA_Wuli://! 武力
                    fTrainingAdd = cardTrainingAttr.iWuli;
                    break;
                case ECardAbility.CA_Zhili://! 智力
                    fTrainingAdd = cardTrainingAttr.iZhili;
                    break;
                case ECardAbility.CA_Bingli://! 兵力
                    fTrainingAdd = cardTrainingAttr.iBingli;
                    break;
            }
            nAbilityBase += fTrainingAdd;
            if (kRealBonusInfo != null)
            {
                kRealBonusInfo.Add(ECardBonusType.CBT_Training, fTrainingAdd);
            }
        }

        int fJuexing = 0;
        if (kBonusTypeList == null || kBonusTypeList.Contains(ECardBonusType.CBT_Juexing))
        {
            if (getCardJuexingChiefBonus(nGuid, kTempCard, eCardAbility, nAbilityBase, out fJuexing))
            {
                nAbilityBase += fJuexing;
                if (kRealBonusInfo != null)
                {
                    kRealBonusInfo.Add(ECardBonusType.CBT_Juexing, fJuexing);
                }
            }
        }

        // 符石加成
        sanguoprotocol.SCDataTroops.OneTroop troop = SYSBuduiSystem.GetOneTroop(nGuid);        
        // Rune and battle-array bonuses need a real guid that has a troop; temporary cards passed
        // with INVALID_GUID never get them.
        if (null != troop && nGuid != INVALID_GUID) 
        {
            //符石用
            int nAddRune = 0;
            if (kBonusTypeList == null || kBonusTypeList.Contains(ECardBonusType.CBT_Rune))
            {
                if (SYSRuneSystem.GetCardRuneBonus(nGuid, kTempCard, eCardAbility, out nAddRune))
                {
                    nAbilityBase += nAddRune;
                    if (kRealBonusInfo != null)
                    {
                        kRealBonusInfo.Add(ECardBonusType.CBT_Rune, nAddRune);
                    }
                }
            }

            //战法加成 
            int nAddBattleArray = 0;
            if (kBonusTypeList == null || kBonusTypeList.Contains(ECardBonusType.CBT_BattleArray))
            {
                if (GetCardBattleArrayBonus(nGuid, eCardAbility, out nAddBattleArray))
                {
                    nAbilityBase += nAddBattleArray;
                    if (kRealBonusInfo != null)
                    {
                        kRealBonusInfo.Add(ECardBonusType.CBT_BattleArray, nAddBattleArray);
                    }
                }
            }
        }

        //学院加成
        int fSchool = 0;
        // School and rebel-fate bonuses also apply to temporary cards and do not take the running
        // total.
        if (kBonusTypeList == null || kBonusTypeList.Contains(ECardBonusType.CBT_School))
        {
            if (SYSSchool.Instance().GetCardSchoolBonus(nGuid, kTempCard, eCardAbility, out fSchool))
            {
                nAbilityBase += fSchool;
                if (kRealBonusInfo != null)
                {
                    kRealBonusInfo.Add(ECardBonusType.CBT_School, fSchool);
                }
            }
        }

        // 逆天加成
        int fRebelFate = 0;
        if (kBonusTypeList == null || kBonusTypeList.Contains(ECardBonusType.CBT_RebelFate))
        {
            if (GetCardRebelFateBonus(nGuid, kTempCard, eCardAbility, out fRebelFate))
            {
                nAbilityBase += fRebelFate;
                if (kRealBonusInfo != null)
                {
                    kRealBonusInfo.Add(ECardBonusType.CBT_RebelFate, fRebelFate);
                }
            }
        }
        // With a commander id the result is not the stacked total but this card's value as that
        // commander's retinue, GetRetinueBonusByGuid plus GetCoopBonusByGuid. The stacking above
        // still runs and fills kRealBonusInfo.
        if (nCommonderId != 0)
        {
            nAbility = GetRetinueBonusByGuid(nGuid, eCardAbility) + GetCoopBonusByGuid(nCommonderId, nGuid, eCardAbility);
        }
        else
        {
            nAbility = nAbilityBase;
        }

        return true;
    }

    /// <summary>
    /// Picks entry 0, 1 or 2 of the card's rebel-fate force, intelligence and troops array.
    /// Abilities outside Wuli to Zhanli return false; Zhanli passes the check and returns true with
    /// 0.
    /// </summary>
    public bool GetCardRebelFateBonus(int nGuid, Card kTempCard, ECardAbility eCardAbility, out int nRealBonus)
    {
        nRealBonus = 0;
        if (eCardAbility < ECardAbility.CA_Wuli || eCardAbility > ECardAbility.CA_Zhanli)
        {
            return false;
        }

        Card kCard = null;
        if (kTempCard != null)
        {
            kCard = kTempCard;
        }
        else
        {
            Card kOneCard = Singleton<SYSCardSystem>.Instance().FindOneCard(nGuid);
            if (kOneCard != null)
            {
                kCard = kOneCard.Clone();
            }
        }
        if (kCard == null)
        {
            return false;
        }

        int[] rebelFateBonus = kCard.GetRebelFateWuZhiBing();
        switch (eCardAbility)
        {
            case ECardAbility.CA_Wuli:
                nRealBonus = rebelFateBonus[0];
                break;
            case ECardAbility.CA_Zhili:
                nRealBonus = rebelFateBonus[1];
                break;
            case ECardAbility.CA_Bingli:
                nRealBonus = rebelFateBonus[2];
                break;
            default:
                break;
        }
        return true;
    }

    /// <summary>
    /// The card's own ability without troop-based bonuses; the filled bonus dictionary is
    /// discarded.
    /// </summary>
    public int GetSingleCardAbility(int nGuid, ECardAbility eAbility)
    {
        int outAbility = 0;
        Dictionary<ECardBonusType, int> kRealBonusInfo = new Dictionary<ECardBonusType, int>();
        Singleton<SYSCardSystem>.Instance().GetCardAbility(nGuid, null, eAbility, out outAbility, ExceptTroopAbilityBonusType, ref kRealBonusInfo);
        return outAbility;
    }

    /// <summary>
    /// Linear level bonus from level 1: (level-1) times the style's per-level value, so level 30
    /// with nWuliBonus 5 gives 29*5 = 145. Other abilities give 0 but still return true; a missing
    /// style row returns false and adds nothing. nCurrentAbility is not used.
    /// </summary>
    private bool getCardLevelBonus(int nGuid, Card kTempCard, ECardAbility eCardAbility, int nCurrentAbility, out int nRealBonus)
    {
        nRealBonus = 0;

        Card kCard = null;
        if (kTempCard != null)
        {
            kCard = kTempCard;
        }
        else
        {
            Card kOneCard = FindOneCard(nGuid);
            if (kOneCard != null)
            {
                kCard = kOneCard.Clone();
            }
        }
        if (kCard == null)
        {
            return false;
        }

        int nStyle = kCard.Style();
        CSVCardStyleBonus.Item kStyle = CSVCardStyleBonus.Instance().GetItem(nStyle);
        if (null == kStyle)
        {
            return false;
        }

        int nLevel = kCard.GetLevel();
        int nBonusNum = nLevel - 1;

        if (eCardAbility == ECardAbility.CA_Wuli)
        {
            nRealBonus = nBonusNum * kStyle.nWuliBonus;
        }
        else if (eCardAbility == ECardAbility.CA_Zhili)
        {
            nRealBonus = nBonusNum * kStyle.nZhiliBonus;
        }
        else if (eCardAbility == ECardAbility.CA_Bingli)
        {
            nRealBonus = nBonusNum * kStyle.nBingliBonus;
        }
        return true;
    }

    /// <summary>
    /// Advance bonus as a fraction of the ability so far, which is the base given the call order,
    /// taken from the advance-level row's column for the card's quality and truncated: 1000 at 0.15
    /// gives 150. A missing row returns false.
    /// </summary>
    private bool getCardAdvancedBonus(int nGuid, Card kTempCard, ECardAbility eCardAbility, int nCurrentAbility, out int nRealBonus)
    {
        nRealBonus = 0;

        Card kCard = null;
        if (kTempCard != null)
        {
            kCard = kTempCard;
        }
        else
        {
            Card kOneCard = FindOneCard(nGuid);
            if (kOneCard != null)
            {
                kCard = kOneCard.Clone();
            }
        }
        if (kCard == null)
        {
            return false;
        }

        // 进阶对于各种属性的增加比值
        int nCSVIndex = kCard.GetAdvancedLevel();
        CSVCardAdvanced.Item kItem = CSVCardAdvanced.Instance().GetItem(nCSVIndex);
        if (kItem == null)
        {
            return false;
        }

        if (kCard.Quality() == (int)ECardQuality.CQ_White)
        {
            nRealBonus = (int)(nCurrentAbility * kItem.fGAbility);
        }
        else if (kCard.Quality() == (int)ECardQuality.CQ_Black)
        {
            nRealBonus = (int)(nCurrentAbility * kItem.fBAbility);
        }
        else if (kCard.Quality() == (int)ECardQuality.CQ_Silver)
        {
            nRealBonus = (int)(nCurrentAbility * kItem.fVAbility);
        }
        else if (kCard.Quality() == (int)ECardQuality.CQ_Gold)
        {
            nRealBonus = (int)(nCurrentAbility * kItem.fOAbility);
        }
        else if (kCard.Quality() == (int)ECardQuality.CQ_Diamond)
        {
            nRealBonus = nCurrentAbility * kItem.fDAbility;
        }

        return true;
    }

    /// <summary>
    /// Adds GetStoneAbility over every stone type; a stone at level 0 contributes 0.
    /// </summary>
    private bool getCardStoneBonus(int nGuid, Card kTempCard, ECardAbility eCardAbility, int nCurrentAbility, out int nRealBonus)
    {
        nRealBonus = 0;

        Card kCard = null;
        if (kTempCard != null)
        {
            kCard = kTempCard;
        }
        else
        {
            Card kOneCard = FindOneCard(nGuid);
            if (kOneCard != null)
            {
                kCard = kOneCard.Clone();
            }
        }
        if (kCard == null)
        {
            return false;
        }

        int nTotalRealBonus = 0;
        for (int i = 0; i < (int)EStoneType.EST_NUM; ++i)
        {
            int iLevel = kCard.GetStoneLevel(i);
            int iStar = kCard.GetStoneStar(i);
            nTotalRealBonus += GetStoneAbility(i, eCardAbility, iLevel, iStar);
        }

        nRealBonus = nTotalRealBonus;

        return true;
    }

    /// <summary>
    /// Awakening bonus from the talent row for the card's style and juexing level. Inactive
    /// awakening or a missing row returns true with 0. The owned card is read directly rather than
    /// cloned; nothing is written to it.
    /// </summary>
    private bool getCardJuexingChiefBonus(int nGuid, Card kTempCard, ECardAbility eCardAbility, int nCurrentAbility, out int nRealBonus)
    {
        nRealBonus = 0;
        Card kCard = null;
        if (kTempCard != null)
        {
            kCard = kTempCard;
        }
        else
        {
            kCard = FindOneCard(nGuid);
        }
        if (kCard == null)
        {
            return false;
        }

        if (!kCard.GetJueXingActive())
        {
            return true;
        }

        CSVCardJuexingTalent.Item kItem = Singleton<SYSJueXing>.Instance().GetCardJueXingTalentCSV(kCard.Style(), kCard.GetJueXingLevel());
        if (null == kItem)
        {
            return true;
        }

        if (eCardAbility == ECardAbility.CA_Wuli)
        {
            nRealBonus = kItem.addWu;
        }
        else if (eCardAbility == ECardAbility.CA_Zhili)
        {
            nRealBonus = kItem.addZhi;
        }
        else if (eCardAbility == ECardAbility.CA_Bingli)
        {
            nRealBonus = kItem.addBing;
        }

        return true;
    }

    /// <summary>
    /// Retinue-side awakening bonus: the same addRetinue value is returned for force, intelligence
    /// or troops, and 0 for Zhanli. GetRetinueBonusByGuid adds it.
    /// </summary>
    public bool getCardJuexingRetinueBonus(int nGuid, Card kTempCard, ECardAbility eCardAbility, int nCurrentAbility, out int nRealBonus)
    {
        nRealBonus = 0;
        Card kCard = null;
        if (kTempCard != null)
        {
            kCard = kTempCard;
        }
        else
        {
            kCard = FindOneCard(nGuid);
        }
        if (kCard == null)
        {
            return false;
        }

        if (!kCard.GetJueXingActive())
        {
            return true;
        }

        CSVCardJuexingTalent.Item kItem = Singleton<SYSJueXing>.Instance().GetCardJueXingTalentCSV(kCard.Style(), kCard.GetJueXingLevel());
        if (null == kItem)
        {
            return true;
        }

        if (eCardAbility == ECardAbility.CA_Wuli)
        {
            nRealBonus = kItem.addRetinue;
        }

        if (eCardAbility == ECardAbility.CA_Zhili)
        {
            nRealBonus = kItem.addRetinue;
        }

        if (eCardAbility == ECardAbility.CA_Bingli)
        {
            nRealBonus = kItem.addRetinue;
        }

        return true;
    }

    /// <summary>
    /// Role of a card. Unowned cards are free. The using plan's troops are searched first and give
    /// the exact role; then, unless changeRole, other plans give CUS_FujiangBudui1 plus the plan
    /// index, so plan 2 yields CUS_FujiangBudui1+2; then the show card and the school. The first
    /// match wins.
    /// </summary>
    public ECardUsingState CardUsingState(int nGuid,bool changeRole = false)
    {
        {
            Card kCard = null;
            if (!m_kCardMap.TryGetValue(nGuid, out kCard))
            {
                return ECardUsingState.CUS_Free;
            }
        }

        // 当前方案ID USING
        ECardUsingState eState = ECardUsingState.CUS_Free;
        int indexLimitValue = PlayerData.Instance().GetIndexLimitValue(0);
        sanguoprotocol.SCDataTroops tempTroopData
            = Singleton<SYSBuduiSystem>.Instance().GetTroopData(Singleton<SYSBuduiSystem>.Instance().GetUsingPlan());
        {
            if (tempTroopData != null)
            {
                // Only the first GetIndexLimitValue(0) troops of a plan are checked.
                for (int i = 0; i < indexLimitValue; ++i)
                {
                    sanguoprotocol.SCDataTroops.OneTroop pTroop = tempTroopData.troops[i];

                    if(pTroop == null)
                    {
                        continue;
                    }
                    
                    eState = GetState(pTroop, nGuid);

                    if (eState != ECardUsingState.CUS_Free)
                    {
                        return eState;
                    }
                }
            }
        }

        // changeRole skips the other plans, leaving only the using plan, the show card and the
        // school.
        if (!changeRole)
        {
            for (int nPlan = 0; nPlan < Singleton<SYSBuduiSystem>.Instance().GetAllTroopPlanMaxCount(); ++nPlan)
            {
                if (nPlan == Singleton<SYSBuduiSystem>.Instance().GetUsingPlan())
                {
                    continue;
                }

                sanguoprotocol.SCDataTroops tmpTroopData
                    = Singleton<SYSBuduiSystem>.Instance().GetTroopData(nPlan);
                if (tmpTroopData != null)
                {
                    for (int i = 0; i < indexLimitValue; ++i)
                    {
                        sanguoprotocol.SCDataTroops.OneTroop pTroop = tmpTroopData.troops[i];
                        if (pTroop != null)
                        {
                            eState = GetState(pTroop, nGuid);
                            if (eState != ECardUsingState.CUS_Free)
                            {
                                return (ECardUsingState)((int)ECardUsingState.CUS_FujiangBudui1 + nPlan);
                            }
                        }
                    }
                }
            }
        }

        // check if the card is the show card
        if (PlayerData.Instance().GetShowCardID() == nGuid) 
        {
            return ECardUsingState.CUS_ShowCard;
        }

        //check if the card is in the school
        if (Singleton<SYSSchool>.Instance().IsCardInSchool(nGuid))
        {
            return ECardUsingState.CUS_School;
        }

        return ECardUsingState.CUS_Free;
	}

    /// <summary>
    /// Slots are checked in a fixed order, and INVALID_GUID never matches, so empty slots cannot
    /// make guid 0 look assigned.
    /// </summary>
    private ECardUsingState GetState(sanguoprotocol.SCDataTroops.OneTroop troop, int nGuid)
    {
        if (null == troop)
        {
            return ECardUsingState.CUS_Free;
        }

        if (troop.commandercardguid != INVALID_GUID
            && troop.commandercardguid == nGuid)
        {
            return ECardUsingState.CUS_Commander;
        }
        if (troop.xianfengcardguid != INVALID_GUID
            && troop.xianfengcardguid == nGuid)
        {
            return ECardUsingState.CUS_Xianfeng;
        }
        if (troop.junshicardguid != INVALID_GUID
            && troop.junshicardguid == nGuid)
        {
            return ECardUsingState.CUS_Junshi;
        }
        if (troop.fujiangcardguid != INVALID_GUID
            && troop.fujiangcardguid == nGuid)
        {
            return ECardUsingState.CUS_Fujiang;
        }
        if (troop.shinvcardguid != INVALID_GUID
            && troop.shinvcardguid == nGuid)
        {
            return ECardUsingState.CUS_Shinv;
        }

        return ECardUsingState.CUS_Free;
    }

    /// <summary>
    /// Builds states for all cards in one pass. Later writes win: other plans overwrite the
    /// show-card entry and the using plan overwrites everything. School membership is not recorded
    /// here.
    /// </summary>
    public Dictionary<int, ECardUsingState> GenerateCardUsingStateCache(bool changeRole = false)
    {
        Dictionary<int, ECardUsingState> stateCache = new Dictionary<int,ECardUsingState>();
        stateCache[PlayerData.Instance().GetShowCardID()] = ECardUsingState.CUS_ShowCard;
        int indexLimitValue = PlayerData.Instance().GetIndexLimitValue(0);
        if (!changeRole)
        {
            for (int nPlan = 0; nPlan < Singleton<SYSBuduiSystem>.Instance().GetAllTroopPlanMaxCount(); ++nPlan)
            {
                if (nPlan == Singleton<SYSBuduiSystem>.Instance().GetUsingPlan())
                {
                    continue;
                }

                sanguoprotocol.SCDataTroops tmpTroopData
                    = Singleton<SYSBuduiSystem>.Instance().GetTroopData(nPlan);
                if (tmpTroopData != null)
                {
                    for (int i = 0; i < indexLimitValue; ++i)
                    {
                        sanguoprotocol.SCDataTroops.OneTroop pTroop = tmpTroopData.troops[i];
                        if (pTroop == null)
                        {
                            continue;
                        }
                        ECardUsingState planState = (ECardUsingState)((int)ECardUsingState.CUS_FujiangBudui1 + nPlan);
                        stateCache[pTroop.commandercardguid] = planState;
                        stateCache[pTroop.xianfengcardguid] = planState;
                        stateCache[pTroop.junshicardguid] = planState;
                        stateCache[pTroop.fujiangcardguid] = planState;
                        stateCache[pTroop.shinvcardguid] = planState;
                    }
                }
            }
        }

        sanguoprotocol.SCDataTroops tempTroopData = Singleton<SYSBuduiSystem>.Instance().GetTroopData(Singleton<SYSBuduiSystem>.Instance().GetUsingPlan());
        if (tempTroopData != null)
        {
            for (int i = 0; i < indexLimitValue; ++i)
            {
                sanguoprotocol.SCDataTroops.OneTroop pTroop = tempTroopData.troops[i];

                if (pTroop == null)
                {
                    continue;
                }

                stateCache[pTroop.commandercardguid] = ECardUsingState.CUS_Commander;
                stateCache[pTroop.xianfengcardguid] = ECardUsingState.CUS_Xianfeng;
                stateCache[pTroop.junshicardguid] = ECardUsingState.CUS_Junshi;
                stateCache[pTroop.fujiangcardguid] = ECardUsingState.CUS_Fujiang;
                stateCache[pTroop.shinvcardguid] = ECardUsingState.CUS_Shinv;
            }
        }

        // Empty slots wrote their states under guid 0, so that key is reset to free.
        stateCache[INVALID_GUID] = ECardUsingState.CUS_Free;

        return stateCache;
    }
    #endregion

    #region UpgradeCard
    /// <summary>
    /// Soul cost to rise nLevelNum levels, from the difference of cumulative totals: level 10 with
    /// total 500 to level 15 with total 800 costs 300. A missing row for either level, or an
    /// unowned card, returns 0.
    /// </summary>
    public int UpgradeNeedSoul(int nGuid,int nLevelNum)
    {
        int nSoul = 0;
        Card kCard = FindOneCard(nGuid);
        if (null == kCard)
        {
            return 0;
        }
        int nCurLevel = kCard.GetLevel();

        CSVCardLevel.Item kCSVItem = CSVCardLevel.Instance().GetItem(nCurLevel);
        if (null == kCSVItem)
        {
            return 0;
        }


        CSVCardLevel.Item kCSVItem2 = CSVCardLevel.Instance().GetItem(nCurLevel + nLevelNum);
        if (null != kCSVItem2)
        {
            nSoul = kCSVItem2.nTotalCardSoul - kCSVItem.nTotalCardSoul;
        }
        else
        {
            return 0;
        }
        return nSoul;
    }

     /// <summary>
     /// Same difference on the five-star nFS columns.
     /// </summary>
     public int FiveStarUpgradeNeedSoul(int nGuid,int nLevelNum)
    {
        int nSoul = 0;
        Card kCard = FindOneCard(nGuid);
        if (null == kCard)
        {
            return 0;
        }
        int nCurLevel = kCard.GetLevel();

        CSVCardLevel.Item kCSVItem = CSVCardLevel.Instance().GetItem(nCurLevel);
        if (null == kCSVItem)
        {
            return 0;
        }


        CSVCardLevel.Item kCSVItem2 = CSVCardLevel.Instance().GetItem(nCurLevel + nLevelNum);
        if (null != kCSVItem2)
        {
            nSoul = kCSVItem2.nFSTotalCardSoul - kCSVItem.nFSTotalCardSoul;
        }
        else
        {
            return 0;
        }
        return nSoul;
    }

     /// <summary>
     /// Blood jade cost from the same difference of cumulative totals.
     /// </summary>
     public int UpgradeNeedBlood(int nGuid, int nLevelNum)
     {
         int nBlood = 0;
         Card kCard = FindOneCard(nGuid);
         if (null == kCard)
         {
             return 0;
         }
         int nCurLevel = kCard.GetLevel();

         CSVCardLevel.Item kCSVItem = CSVCardLevel.Instance().GetItem(nCurLevel);
         if (null == kCSVItem)
         {
             return 0;
         }


         CSVCardLevel.Item kCSVItem2 = CSVCardLevel.Instance().GetItem(nCurLevel + nLevelNum);
         if (null != kCSVItem2)
         {
             nBlood = kCSVItem2.nTotalBloodJade - kCSVItem.nTotalBloodJade;
         }
         else
         {
             return 0;
         }
         return nBlood;
     }
    //升级消息
    public void UpgradeCard(int nGuid,int nlevelnum)
    {
        // Sends the upgrade request and registers the awaited answer id with SYSMsgWaitSystem; the
        // answer itself only bumps DTI_UpgradeSuccess.
        sanguoprotocol.CSCardUpgrade sm = new sanguoprotocol.CSCardUpgrade();
        sm.prototype = (int)ProtocolType.CS_CARD_UPGRADE;
        sm.cardguid     = nGuid;
        sm.levelnum = nlevelnum;

        Game.Instance().GetNetMsgSender().Send(sm, ProtocolType.CS_CARD_UPGRADE);
        Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)ProtocolType.SC_CARD_UPGRADE_ANSWER);
    }

    /// <summary>
    /// Checks guids per smriti type: normal and juexing change need both cards, stone return only
    /// the input card, other types are not checked. The request always carries CST_SUPER as its
    /// level, whatever nSmritiLevel was passed.
    /// </summary>
    public bool SmritiCard(int nInGuid, int nOutGuid, int nSmritiLevel, int nSmritiType = 1)
    {
        switch(nSmritiType)
        {
            case (int)ECardSmritiType.CST_NORMAL:
            case (int)ECardSmritiType.CST_JUEXING_CHANGE:
                if (INVALID_GUID == nOutGuid || INVALID_GUID == nInGuid)
                {
                    return false;
                }
                break;
            case (int)ECardSmritiType.CST_STONE_RETURN:
                if (INVALID_GUID == nInGuid)
                {
                    return false;
                }
                break;
            default:
                break;
        }

        nSmritiLevel = (int)ECardSmritiType.CST_SUPER;
        //消息
        sanguoprotocol.CSCardSmritiRequest sm = new sanguoprotocol.CSCardSmritiRequest();
        sm.nInCardGuid = nInGuid;
        sm.nOutCardGuid = nOutGuid;
        sm.nSmritiLevel = nSmritiLevel;
        sm.nSmritiType = nSmritiType;
        Game.Instance().GetNetMsgSender().Send(sm, ProtocolType.CS_CARD_SMRITI_REQUEST);
        Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)ProtocolType.SC_CARD_SMRITI_ANSWER);
        
        return true;
    }

    //进阶星级
    public bool AdvStar(int nParentCard,int nExtraCard,int nTargetCSVID)
    {
        // Star-advance request; no wait registration is made for it. Its answer bumps
        // DTI_AdvStarSuccess, and a CO_AdvStar card event updates the cached card.
        sanguoprotocol.CSCardAdvStarRequest sm = new sanguoprotocol.CSCardAdvStarRequest();

        sm.nparentCardGuid = nParentCard;
        sm.nextraCardGuid = nExtraCard;
        sm.targetCardCsvId = nTargetCSVID;

        Game.Instance().GetNetMsgSender().Send(sm, ProtocolType.CS_CARD_ADVSTAR_REQUEST);
       
        return true;
    }
    //膨胀
    public bool Compound(int nCardIndex)
    {
        // Compound goes out as a game event rather than a protocol message; a CO_Compound card
        // event only broadcasts MN_CompoundSucess.
        Singleton<SYSEventSystem>.Instance().SendGameEvent(sanguoprotocol.GameEventType.COMPOUND, nCardIndex);
        return true;
    }
    //进阶
    public int AdvancedNeedSoul(int nGuid)
    {
        // Soul for the next advance level, from the next advance row's column for the card's
        // quality. Diamond and other qualities, a missing next row or an unowned card give 0.
        int nSoul = 0;
        Card kCard = FindOneCard(nGuid);
        if (null == kCard)
        {
            return 0;
        }

        CSVCardAdvanced.Item kAdvvanced = CSVCardAdvanced.Instance().GetItem(kCard.GetAdvancedLevel() + 1);
        if (null == kAdvvanced)
        {
            return 0;
        }

        int nQuality = kCard.Quality();
        if (nQuality == (int)ECardQuality.CQ_White)
        {
            return kAdvvanced.nGCardUpgSoul;
        }
        else if (nQuality == (int)ECardQuality.CQ_Black)
        {
            return kAdvvanced.nBCardUpgSoul;
        }
        else if (nQuality == (int)ECardQuality.CQ_Silver)
        {
            return kAdvvanced.nVCardUpgSoul;
        }
        else if (nQuality == (int)ECardQuality.CQ_Gold)
        {
            return kAdvvanced.nOCardUpgSoul;
        }
        return nSoul;
    }

    /// <summary>
    /// Exactly three sacrifice guids are required; any other count logs and sends nothing.
    /// </summary>
    public void AdvancedCard(int nGuid,List<int> kSacrList)
    {
        if (kSacrList.Count != 3)
        {
            Debug.LogError("card decompose error");
            return;
        }

        sanguoprotocol.CSCardAdvanced sm = new sanguoprotocol.CSCardAdvanced();
        sm.prototype = (int)ProtocolType.CS_CARD_ADVANCED;
        sm.advcardguid = nGuid;
        sm.sacrificeCardList = kSacrList;

        Game.Instance().GetNetMsgSender().Send(sm, ProtocolType.CS_CARD_ADVANCED);
        Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)ProtocolType.SC_CARD_ADVANCED_ANSWER);

    }
    #endregion

    #region Decompose
    /// <summary>
    /// Soul from decomposing: the fixed amount for the card's decompose index, plus half the
    /// cumulative level soul and half the summed advance soul, each half rounded down. Base 100,
    /// level soul 301 and advance soul 51 give 100+150+25 = 275. Diamond cards use the five-star
    /// level column and no advance soul.
    /// </summary>
    public int DecomposeCardSoul(int nGuid)
    {
        Card kCard = FindOneCard(nGuid);
        if (null == kCard)
        {
            return 0;
        }

        CSVCard.Item kItem = CSVCard.Instance().GetItem(kCard.GetCsvId());
        if (null == kItem)
        {
            return 0;
        }

        int nBaseSoul = CSVFixedCardSoul.Instance().GetItem(kItem.nDecIndex).fixedCardSoul;
        int nLevelSoul = 0;
        int nAdvancedSoul = 0;

        if (kItem.nQuality == (int)ECardQuality.CQ_Diamond)
        {
            nLevelSoul = CSVCardLevel.Instance().GetItem(kCard.GetLevel()).nFSTotalCardSoul;
            nAdvancedSoul = 0;
        }
        else
        {
             nLevelSoul = CSVCardLevel.Instance().GetItem(kCard.GetLevel()).nTotalCardSoul;
            // Adds every advance step above CAL_Putong up to the current advance level, from the
            // card's quality column.
            for (int i = (int)ECardAdvanceLevel.CAL_Putong + 1; i <= kCard.GetAdvancedLevel(); ++i)
            {
                CSVCardAdvanced.Item kItem1 = CSVCardAdvanced.Instance().GetItem(i);
                if (kCard.Quality() == (int)ECardQuality.CQ_White)
                {
                    nAdvancedSoul += kItem1.nGCardUpgSoul;
                }
                else if (kCard.Quality() == (int)ECardQuality.CQ_Black)
                {
                    nAdvancedSoul += kItem1.nBCardUpgSoul;
                }
                else if (kCard.Quality() == (int)ECardQuality.CQ_Silver)
                {
                    nAdvancedSoul += kItem1.nVCardUpgSoul;
                }
                else if (kCard.Quality() == (int)ECardQuality.CQ_Gold)
                {
                    nAdvancedSoul += kItem1.nOCardUpgSoul;
                }
            }
        }

        int nSoul = nBaseSoul + nLevelSoul / 2 + nAdvancedSoul / 2;

        return nSoul;
    }

    /// <summary>
    /// Blood from decomposing: the fixed blood for the decompose index, plus the current advance
    /// row's nCardDecBlood for gold cards only.
    /// </summary>
    public int DecomposeBlood(int nGuid)
    {
        Card kCard = FindOneCard(nGuid);
        if (null == kCard)
        {
            return 0;
        }

        CSVCard.Item kItem = CSVCard.Instance().GetItem(kCard.GetCsvId());
        if (null == kItem)
        {
            return 0;
        }

        int nBaseBlood = CSVFixedCardSoul.Instance().GetItem(kItem.nDecIndex).nfixedBlood;

        int nAdvancedBlood = 0;
        if (kItem.nQuality == (int)ECardQuality.CQ_Gold)
        {
            CSVCardAdvanced.Item kAdv = CSVCardAdvanced.Instance().GetItem(kCard.GetAdvancedLevel());
            if (null == kAdv)
            {
                nAdvancedBlood = 0;
            }
            else
            {
                nAdvancedBlood = kAdv.nCardDecBlood;
            }
        }

        return nBaseBlood + nAdvancedBlood;
    }

    /// <summary>
    /// Sends the guids to decompose with no local check or wait registration.
    /// </summary>
    public void Decompose(List<int> kDecList)
    {
        sanguoprotocol.CSCardDecompose sm = new sanguoprotocol.CSCardDecompose();
        sm.prototype = (int)ProtocolType.CS_CARD_DECOMPOSE;
        sm.cardguid = kDecList;

        Game.Instance().GetNetMsgSender().Send(sm, ProtocolType.CS_CARD_DECOMPOSE);
    }
    #endregion

    #region Stone
    /// <summary>
    /// 0 for a type outside the array.
    /// </summary>
    public int GetStoneCount(int nType)
    {
        if (nType < 0 || nType > (arrOriStoneCount.Length - 1))
        {
            return 0;
        }
        return arrOriStoneCount[nType];
    }

    public int GetStoneLevel(int nGuid, int nType)
    {
        if (m_kCardMap.ContainsKey(nGuid))
        {
            return m_kCardMap[nGuid].GetStoneLevel(nType);
        }
        return 0;
    }

    public int GetStoneStar(int nGuid, int nType)
    {
        if (m_kCardMap.ContainsKey(nGuid))
        {
            return m_kCardMap[nGuid].GetStoneStar(nType);
        }
        return 0;
    }

    /// <summary>
    /// Stone stat contribution. Each fully passed level counts EStoneColor_Num times its per-level
    /// value and the current level counts star times: level 3 at star 2 gives N*v1 + N*v2 + 2*v3
    /// with N = EStoneColor_Num. Level 0 and Zhanli give 0.
    /// </summary>
    public int GetStoneAbility(int nStoneType, ECardAbility eAbility, int nStoneLevel, int nStoneStar)
    {
        if (eAbility == ECardAbility.CA_Zhanli)
        {
            return 0;
        }

        int nAbility = 0;
        for (int i = 1; i <= nStoneLevel; ++i)
        {
            int nOneAbility = GetStoneAbilityOneLevel(nStoneType, eAbility, i);
            if (i == nStoneLevel)
            {
                nAbility += nStoneStar * nOneAbility;
            }
            else
            {
                nAbility += (int)EStoneColor.EStoneColor_Num * nOneAbility;
            }
        }

        return nAbility;
    }

    /// <summary>
    /// Per-level stat from the stone table; a missing row or another ability gives 0.
    /// </summary>
    public int GetStoneAbilityOneLevel(int nStoneType, ECardAbility eAbility, int nStoneLevel)
    {
        CSVStone.Item kItem = GetStoneCSV(nStoneType, nStoneLevel);
        if (kItem == null)
        {
            return 0;
        }

        switch (eAbility)
        {
            case ECardAbility.CA_Bingli:
                return kItem.nBingli;
            case ECardAbility.CA_Wuli:
                return kItem.nWuli;
            case ECardAbility.CA_Zhili:
                return kItem.nZhili;
            default:
                return 0;
        }
    }
    #endregion

    #region broadcast

    /// <summary>
    /// First owned guid whose CSV id matches, found through the card filter and list generator;
    /// INVALID_GUID when none.
    /// </summary>
    public int GetCardByCSVID(int nCsvID)
    {
        CardFilterController kFilterController = new CardFilterController();
        CardIdFilter kIdFilter = new CardIdFilter(CardIdFilter.ID_FILTER_TYPE.FT_KEEP);
        kIdFilter.AddId(nCsvID);
        kFilterController.AddFilter(kIdFilter);

        CardListGenerator kGenerator = new CardListGenerator();
        kGenerator.SetFitlerController(kFilterController);
        List<int> kGuidList = new List<int>();
        kGenerator.Gen(ref kGuidList);
        if (kGuidList.Count != 0)
        {
            return kGuidList[0];
        }
        return INVALID_GUID;
    }

    /// <summary>
    /// Reads the collection bit at the card's nIndex; an unknown CSV id reads bit 0.
    /// </summary>
    public bool Collected(int nCsvId)
    {
        if (m_kCollectArray == null)
        {
            return false;
        }

        int nIndex = 0;
        CSVCard.Item kItem = CSVCard.Instance().GetItem(nCsvId);
        if (kItem != null)
        {
            nIndex = kItem.nIndex;
        }
        return BitOperator.GetBitFlag(m_kCollectArray, nIndex);
    }

    /// <summary>
    /// Share of all CSV card rows collected, so 150 of 600 gives 0.25.
    /// </summary>
    public float GetCardCollectPercent()
    {
        int nRadio = CollectCount();
        int nMaxRadio = CSVCard.Instance().m_kItems.Count;
        return nRadio / (float)nMaxRadio;
    }

    public string GetCardCollectCount()
    {
        int nRadio = CollectCount();
        int nMaxRadio = CSVCard.Instance().m_kItems.Count;
        return nRadio + "/" + nMaxRadio ;
    }


    /// <summary>
    /// Card type from the owned card's CSV row.
    /// </summary>
    public int GetCardTypeByGuid(int nCardGuid)
    {
        int CSVId = FindOneCard(nCardGuid).GetCsvId();
        CSVCard.Item Citem = CSVCard.Instance().GetItem(CSVId);
        int nType = Citem.nType;

        return nType;
    }

    // 根据武将图片索引圖集錄開啟情況取得對應收集數目
    public int CollectCount()
    {
        // Counts set bits over the whole array, 8 per byte and so 800 for 100 bytes, skipping
        // indexes in kSpecialCardIndexList. Only GetAllPhotoCSVCardList fills that list, so
        // special cards are left out of the count only after it has run.
        if (m_kCollectArray == null)
        {
            return 0;
        }
        int realCount = 0;
        int nMax = m_kCollectArray.Length * 8;
        if( nMax <= 0)
        {
            //collect is not inited
            return 0;
        }

        for (int i = 0; i < m_kCollectArray.Length * 8; i++)
        {
            if (BitOperator.GetBitFlag(m_kCollectArray, i) && !kSpecialCardIndexList.Contains(i))
            {
                realCount++;
            }
        }
        return realCount;
    }

    /// <summary>
    /// Snapshot of owned guids in map order.
    /// </summary>
    public List<int> GetAllCardGuid()
    {
        List<int> kVec = new List<int>();
        foreach( var i in m_kCardMap )
        {
            kVec.Add(i.Key);
        }
        return kVec;
    }

    //获取除阵图意外的所有卡列表，阵图的类型为SCDataCards.SingleCard.CT_MapCard
    public List<int> GetAllNormalCardGuid()
    {
        // Owned guids whose card reports Common() == 0.
        List<int> kVec = new List<int>();
        foreach (KeyValuePair<int, Card> card in m_kCardMap)
        {
            if (card.Value.Common() == 0)
            {
                kVec.Add(card.Key);
            }
        }
        return kVec;
    }

    // 副将加成
    public int GetRetinueBonusByGuid(int nRetinueGuid, ECardAbility eCardAbility)
    {
        // A retinue's contribution to its commander: its own ability without troop bonuses, scaled
        // by SYSBuduiSystem's advance multiplier and truncated, plus the retinue awakening bonus.
        // Base 400 at 0.3 gives 120. Zhanli is twice the sum of the three. Unowned guids give 0.
        if (eCardAbility == ECardAbility.CA_Zhanli)
        {
            int wuli = GetRetinueBonusByGuid(nRetinueGuid, ECardAbility.CA_Wuli);
            int zhili = GetRetinueBonusByGuid(nRetinueGuid, ECardAbility.CA_Zhili);
            int bingli = GetRetinueBonusByGuid(nRetinueGuid, ECardAbility.CA_Bingli);
            return (wuli + zhili + bingli) * 2;
        }

        
        int nBase = 0;
        Dictionary<ECardBonusType, int> kRealBonusInfo = null;
        if (!GetCardAbility(nRetinueGuid, null, eCardAbility, out nBase, ExceptTroopAbilityBonusType, ref kRealBonusInfo))
        {
            return 0;
        }

        Card kCard = FindOneCard(nRetinueGuid);
        if (null == kCard)
        {
            return 0;
        }
        float fAdv = SYSBuduiSystem.GetAdditionWithAdvLevel(kCard.Quality(), kCard.GetAdvancedLevel());
        int retiness = (int)(nBase * fAdv);

        // Add juexing retinue bonus
        int nJueXingBonus = 0;
        getCardJuexingRetinueBonus(nRetinueGuid, null, eCardAbility, 0, out nJueXingBonus);
        retiness += nJueXingBonus;

        return retiness;
    }

    // 组合加成
    public int GetCoopBonusByGuid(int nCommanderGuid, int nRetinueGuid, ECardAbility eCardAbility)
    {
        // Coop bonus is the retinue bonus times the pair's coop percentage, truncated: 120 at 0.2
        // gives 24.
        float nRetiness = GetRetinueBonusByGuid(nRetinueGuid, eCardAbility);
        return (int)(nRetiness * CoopBonusPercent(nCommanderGuid, nRetinueGuid));
    }
    // 组合奖励百分比
    public double CoopBonusPercent(int nCommanderGuid, int nRetinueGuid)
    {
        // Looks for the commander's coop entry whose nCoopID equals the retinue's TroopID; when
        // several match, the last one wins. 0 when either card is unowned or the commander has no
        // CSV row.
        double ret = 0.0;
        Card cardCommander = FindOneCard(nCommanderGuid);
        Card cardRetinue = FindOneCard(nRetinueGuid);
        if (cardCommander == null || cardRetinue == null)
        {
            return 0.0;
        }

        /*如果是Int，基础csv里的数值需要除以10。
Float则不需要*/

        List<CoopInfo> VecInfo = new List<CoopInfo>();
        {
            VecInfo = cardCommander.GetCoopInfo();
        }
        CSVCard.Item pCSV = CSVCard.Instance().GetItem(cardCommander.GetCsvId());
        if (null == pCSV)
        {
            return 0.0;
        }

        foreach (CoopInfo pInfo in VecInfo)
        {
            if (cardRetinue.TroopID() == pInfo.nCoopID)
            {
                ret = pInfo.fCoopBonus; // 组合加成百分比
            }
        }

        return ret;
    }
    // 组合名称
    public string CoopName(int nCommanderGuid, int nRetinueGuid)
    {
        // Coop name of the pair from the first matching entry; empty when none.
        Card cardCommander = FindOneCard(nCommanderGuid);
        Card cardRetinue = FindOneCard(nRetinueGuid);
        if (cardCommander == null || cardRetinue == null)
        {
            return string.Empty;
        }

        List<CoopInfo> VecInfo = new List<CoopInfo>();
        VecInfo = cardCommander.GetCoopInfo();

        CSVCard.Item pCSV = CSVCard.Instance().GetItem(cardCommander.GetCsvId());
        if (null == pCSV)
        {
            return string.Empty;
        }

        foreach (CoopInfo pInfo in VecInfo)
        {
            if (cardRetinue.TroopID() == pInfo.nCoopID)
            {
                return pInfo.strCoopName;
            }
        }

        return string.Empty;
    }

    /// <summary>
    /// Splits a smriti price into reels and diamonds after the activity discount, rounded up. Each
    /// reel covers 100. When the reels suffice, diamonds are 0 and reels are the price over 100
    /// rounded up, so 350 uses 4 reels; otherwise every reel is used and the rest is diamonds, so
    /// 350 with 2 reels gives 2 reels and 150 diamonds.
    /// </summary>
    public void GetSmritiReelDiamond(int nTotalDiamond, out int nSmriti, out int nDiamond)
    {
        float smiritiDiscount = Singleton<SYSActivitySystem>.Instance().GetSmiritiDiscount();
        nTotalDiamond = (int)Math.Ceiling(nTotalDiamond * smiritiDiscount);
        int nSmritiReel = SYSInfoSystem.Instance().GetSmritiReel();
        if (nTotalDiamond <= nSmritiReel * 100)
        {
            nDiamond = 0;

            int nNotEnoughReel = nTotalDiamond % 100;
            if (nNotEnoughReel > 0)
            {
                nSmriti = nTotalDiamond / 100 + 1;
            }
            else
            {
                nSmriti = nTotalDiamond / 100;
            }
        }
        else
        {
            nSmriti = nSmritiReel;
            nDiamond = nTotalDiamond - nSmriti * 100;
        }
    }

    /// <summary>
    /// CSV ids of every card row with the given troop id.
    /// </summary>
    public static List<int> GetCsvIDListByTroopID(int nTroopID)
    {
        List<int> kList = new List<int>();
        foreach (var i in CSVCard.Instance().m_kItems)
        {
            if (nTroopID == i.Value.nTroopID)
            {
                kList.Add(i.Value.id);
            }
        }
        return kList;
    }

    #region StoneUpgrade

    /// <summary>
    /// Stone upgrade goes out as a game event whose type is the protocol id, with the guid and
    /// stone type as its ints; the answer bumps DTI_StoneUpgradeSuccess.
    /// </summary>
    public void SendStoneUpgrade(int nGuid, int nType)
    {
        sanguoprotocol.GameEvent e = new sanguoprotocol.GameEvent();
        e.eventtype = (int)ProtocolType.CS_CARDSTONE_UPGRADE;
        e.intparam = new List<int>();
        //kholdid
        e.intparam.Add(nGuid);
        //Type
        e.intparam.Add(nType);

        Game.Instance().GetNetMsgSender().Send(e, ProtocolType.CS_CARDSTONE_UPGRADE);
    }

    /// <summary>
    /// Stones spent to reach a stone level and star: each passed level costs nUseStone times
    /// nUpgradeTimes and the current level nUseStone times the star, so level 3 star 2 is L1
    /// use*times + L2 use*times + L3 use*2. It always returns true.
    /// </summary>
    public static bool GetStoneCountByStoneLevel(int nStoneType, int nStoneLevel, int nStoneStar, out int rStoneCount)
    {
        rStoneCount = 0;
        for (int i = 1; i < nStoneLevel; ++i )
        {
            CSVStone.Item csv = Singleton<SYSCardSystem>.Instance().GetStoneCSV(nStoneType, i);
            rStoneCount+=csv.nUseStone * csv.nUpgradeTimes;
        }
        CSVStone.Item topcsv = Singleton<SYSCardSystem>.Instance().GetStoneCSV(nStoneType, nStoneLevel);
        rStoneCount += topcsv.nUseStone * nStoneStar;
        return true;
    }
    #endregion

    // 获得卡牌回忆需要的钻石
    public static bool GetSmritiNeedDiamond(Card kCard, int nSmritiLevel, out int nDiamond, ECardSmritiType eType = ECardSmritiType.CST_NORMAL)
    {
        nDiamond = 0;
        foreach (var i in CSVSmriti.Instance().m_kItems.Values)
        {
            if (i.nQuality == kCard.Quality() && i.nAdvLevel == kCard.GetAdvancedLevel())
            {
                switch (eType)
                {
                    case ECardSmritiType.CST_NORMAL:
                        if (nSmritiLevel == (int)ECardSmritiType.CST_NORMAL)
                        {
                            nDiamond = i.nNeedDiamond;
                            return true;
                        }
                        else if (nSmritiLevel == (int)ECardSmritiType.CST_SUPER)
                        {
                            nDiamond = i.nSuperNeedDiamond;
                            return true;
                        }
                        break;
                    case ECardSmritiType.CST_STONE_RETURN:
                        {
                            int iCurrentLight = CurrentLight(kCard);
                            nDiamond = GetStoneResetCost(iCurrentLight);
                        }
                        return true;
                    case ECardSmritiType.CST_JUEXING_CHANGE:
                        nDiamond = i.nJueXingNeedDiamond;
                        return true;
                }
            }
        }
        return false;
    }

    // 回忆回忆卡牌
    public static bool GetSmritiCard(int nInCardGuid, int nOutCardGuid, int nSmritiLevel, out Card kFinalCard)
    {
        kFinalCard = new Card();
        Card kInCard = Singleton<SYSCardSystem>.Instance().FindOneCard(nInCardGuid);
        Card kOutCard = Singleton<SYSCardSystem>.Instance().FindOneCard(nOutCardGuid);

        // 如果卡牌的品质不对就返回失败
        if (kInCard.Quality() != kOutCard.Quality())
        {
            return false;
        }
        kFinalCard = kInCard.Clone();

        int iInLevel = kInCard.GetLevel();
        int iOutLevel = kOutCard.GetLevel();
        kFinalCard.SetLevel((iInLevel > iOutLevel ? iInLevel : iOutLevel));

        int iInAdvLevel = kInCard.GetAdvancedLevel();
        int iOutAdvLevel = kOutCard.GetAdvancedLevel();
        kFinalCard.SetAdvancedLevel((iInAdvLevel > iOutAdvLevel ? iInAdvLevel : iOutAdvLevel));

        int[] iInStoneLevel = new int[(int)EStoneType.EST_NUM];
        int[] iInStoneStar = new int[(int)EStoneType.EST_NUM];
        int[] iOutStoneLevel = new int[(int)EStoneType.EST_NUM];
        int[] iOutStoneStar = new int[(int)EStoneType.EST_NUM];
        int[] iFinalStoneLevel = new int[(int)EStoneType.EST_NUM];
        int[] iFinalStoneStar = new int[(int)EStoneType.EST_NUM];

        for (int i = 0; i < (int)EStoneType.EST_NUM; ++i)
        {
            iInStoneLevel[i] = kInCard.GetStoneLevel(i);
            iInStoneStar[i] = kInCard.GetStoneStar(i);
            iOutStoneLevel[i] = kOutCard.GetStoneLevel(i);
            iOutStoneStar[i] = kOutCard.GetStoneStar(i);
        }

        for (int i = 0; i < (int)EStoneType.EST_NUM; ++i)
        {
            int iInCost = 0;
            int iOutCost = 0;
            if (!GetStoneCountByStoneLevel(i, iInStoneLevel[i], iInStoneStar[i], out iInCost))
            {
                continue;
            }
            if (!GetStoneCountByStoneLevel(i, iOutStoneLevel[i], iOutStoneStar[i], out iOutCost))
            {
                continue;
            }
            if (iInCost > iOutCost)
            {
                iFinalStoneLevel[i] = iInStoneLevel[i];
                iFinalStoneStar[i] = iInStoneStar[i];
            }
            else
            {
                iFinalStoneLevel[i] = iOutStoneLevel[i];
                iFinalStoneStar[i] = iOutStoneStar[i];
            }
        }

        for (int i = 0; i < (int)EStoneType.EST_NUM; ++i)
        {
            kFinalCard.SetStoneLevel(i, iFinalStoneLevel[i]);
            kFinalCard.SetStoneStar(i, iFinalStoneStar[i]);
        }
        return true;
    }

    // 解绑装备获得卡牌
    public static bool GetAssCard(int nInCardGuid, int nOutCardGuid, int nSmritiLevel, out Card kFinalCard)
    {
        kFinalCard = new Card();
        Card kInCard = Singleton<SYSCardSystem>.Instance().FindOneCard(nInCardGuid);
        Card kOutCard = Singleton<SYSCardSystem>.Instance().FindOneCard(nOutCardGuid);
        kFinalCard = kOutCard.Clone();

        int iInLevel = kInCard.GetLevel();
        int iOutLevel = kOutCard.GetLevel();
        kFinalCard.SetLevel((iInLevel <= iOutLevel ? iInLevel : iOutLevel));

        int iInAdvLevel = kInCard.GetAdvancedLevel();
        int iOutAdvLevel = kOutCard.GetAdvancedLevel();
        kFinalCard.SetAdvancedLevel((iInAdvLevel <= iOutAdvLevel ? iInAdvLevel : iOutAdvLevel));

        int[] iInStoneLevel = new int[(int)EStoneType.EST_NUM];
        int[] iInStoneStar = new int[(int)EStoneType.EST_NUM];
        int[] iOutStoneLevel = new int[(int)EStoneType.EST_NUM];
        int[] iOutStoneStar = new int[(int)EStoneType.EST_NUM];
        int[] iFinalStoneLevel = new int[(int)EStoneType.EST_NUM];
        int[] iFinalStoneStar = new int[(int)EStoneType.EST_NUM];

        for (int i = 0; i < (int)EStoneType.EST_NUM; ++i)
        {
            iInStoneLevel[i] = kInCard.GetStoneLevel(i);
            iInStoneStar[i] = kInCard.GetStoneStar(i);
            iOutStoneLevel[i] = kOutCard.GetStoneLevel(i);
            iOutStoneStar[i] = kOutCard.GetStoneStar(i);
        }

        for (int i = 0; i < (int)EStoneType.EST_NUM; ++i)
        {
            int iInCost = 0;
            int iOutCost = 0;
            if (!GetStoneCountByStoneLevel(i, iInStoneLevel[i], iInStoneStar[i], out iInCost))
            {
                continue;
            }
            if (!GetStoneCountByStoneLevel(i, iOutStoneLevel[i], iOutStoneStar[i], out iOutCost))
            {
                continue;
            }
            if (iInCost > iOutCost)
            {
                iFinalStoneLevel[i] = iOutStoneLevel[i];
                iFinalStoneStar[i] = iOutStoneStar[i];
            }
            else
            {
                iFinalStoneLevel[i] = iInStoneLevel[i];
                iFinalStoneStar[i] = iInStoneStar[i];
            }
        }

        for (int i = 0; i < (int)EStoneType.EST_NUM; ++i)
        {
            kFinalCard.SetStoneLevel(i, iFinalStoneLevel[i]);
            kFinalCard.SetStoneStar(i, iFinalStoneStar[i]);
        }
        return true;
    }

    /// <summary>
    /// Display name per quality; anything else gives empty.
    /// </summary>
    public string GetCardQualityName(int nQuality)
    {
        switch (nQuality)
        {
            case (int)ECardQuality.CQ_White:
                return ConstString.CardQualityWhite;
            case (int)ECardQuality.CQ_Black:
                return ConstString.CardQualityBlack;
            case (int)ECardQuality.CQ_Silver:
                return ConstString.CardQualitySilver;
            case (int)ECardQuality.CQ_Gold:
                return ConstString.CardQualityGold;
            case (int)ECardQuality.CQ_Diamond:
                return ConstString.CardQualityDiamond;
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// Gold cards with a parent, sorted and then reversed so the largest CSV id comes first.
    /// </summary>
    private void InitAdvStarGoldCardList()
    {
        foreach (var i in CSVCard.Instance().m_kItems)
        {
            CSVCard.Item kItem = i.Value;
            if (kItem.nQuality == (int)ECardQuality.CQ_Gold && kItem.nParentID != 0)
            {
                kListAdvStarGold.Add(kItem.id);
            }
        }

        this.kListAdvStarGold.Sort();
        this.kListAdvStarGold.Reverse();
    }

    /// <summary>
    /// Diamond cards with a parent, also split by sub-quality; every list ends in descending order.
    /// </summary>
    private void InitAdvStarDiamondCardList()
    {
        foreach (var i in CSVCard.Instance().m_kItems)
        {
            CSVCard.Item kItem = i.Value;
            if (kItem.nQuality == (int)ECardQuality.CQ_Diamond && kItem.nParentID != 0)
            {
                kListAdvStarDiamond.Add(kItem.id);
                switch (kItem.nSubQuality)
                {
                    case (int)EDiamondSubQuality.DSQ_JueXing:
                        this.kJueXingDiamondCard.Add(kItem.id);
                        break;
                    case (int)EDiamondSubQuality.DSQ_DuoTian:
                        this.kDuoTianDiamondCard.Add(kItem.id);
                        break;
                    case (int)EDiamondSubQuality.DSQ_Disanxi:
                        this.kDisanxiDiamondCard.Add(kItem.id);
                        break;
                }
            }
        }
        this.kListAdvStarDiamond.Sort();
        this.kListAdvStarDiamond.Reverse();

        this.kJueXingDiamondCard.Sort();
        this.kJueXingDiamondCard.Reverse();

        this.kDuoTianDiamondCard.Sort();
        this.kDuoTianDiamondCard.Reverse();

        this.kDisanxiDiamondCard.Sort();
        this.kDisanxiDiamondCard.Reverse();
    }

    /// <summary>
    /// Returns the cached list itself for gold or diamond, so edits by the caller change it; other
    /// qualities get a new empty list.
    /// </summary>
    public List<int> GetAdvStarCardListByQuality(ECardQuality eType)
    {
        List<int> kKList = new List<int>();
        switch (eType)
        {
            case ECardQuality.CQ_Gold:
                kKList  =kListAdvStarGold;
                break;
            case ECardQuality.CQ_Diamond:
                kKList = kListAdvStarDiamond;
                break;
        }
        return kKList;
    }

    /// <summary>
    /// Same sharing rule for the diamond sub-quality lists.
    /// </summary>
    public List<int> GetAdvStarDiamondCardListBySubType(EDiamondSubQuality eType)
    {
        List<int> kKList = new List<int>();
        switch (eType)
        {
            case EDiamondSubQuality.DSQ_JueXing:
                kKList = kJueXingDiamondCard;
                break;
            case EDiamondSubQuality.DSQ_DuoTian:
                kKList = kDuoTianDiamondCard;
                break;
            case EDiamondSubQuality.DSQ_Disanxi:
                kKList = kDisanxiDiamondCard;
                break;
        }
        return kKList;
    }

    /// <summary>
    /// Parents of gold cards that have a parent; GetCanAdvStarCardListByQuality returns this list
    /// for silver.
    /// </summary>
    private void InitCardAdvStarSilverCard()
    {
        foreach (var i in CSVCard.Instance().m_kItems)
        {
            CSVCard.Item kItem = i.Value;
            if (kItem.nQuality == (int)ECardQuality.CQ_Gold && kItem.nParentID != 0)
            {
                kCanAdvStarSilver.Add(kItem.nParentID);
            }
        }
    }

    /// <summary>
    /// Parents of diamond cards that have a parent; returned for gold.
    /// </summary>
    private void InitCardAdvStarGoldCard()
    {
        foreach (var i in CSVCard.Instance().m_kItems)
        {
            CSVCard.Item kItem = i.Value;
            if (kItem.nQuality == (int)ECardQuality.CQ_Diamond && kItem.nParentID != 0)
            {
                kCanAdvStarGold.Add(kItem.nParentID);
            }
        }
    }

    public List<int> GetCanAdvStarCardListByQuality(ECardQuality eType)
    {
        List<int> kKList = new List<int>();
        switch (eType)
        {
            case ECardQuality.CQ_Silver:
                kKList = kCanAdvStarSilver;
                break;
            case ECardQuality.CQ_Gold:
                kKList = kCanAdvStarGold;
                break;
        }
        return kKList;
    }

    /// <summary>
    /// Distinct stone names in CSV order.
    /// </summary>
    private void InitStoneName()
    {
        foreach (var i in CSVStone.Instance().m_kItems)
        {
            CSVStone.Item kItem = i.Value;
            if (!kStoneName.Contains(kItem.strName))
            {
                kStoneName.Add(kItem.strName);
            }
        }
    }

    /// <summary>
    /// Every diamond CSV id, parent or not, once each.
    /// </summary>
    private void InitDiamondCard()
    {
        foreach (var i in CSVCard.Instance().m_kItems)
        {
            CSVCard.Item kItem = i.Value;
            if (!kDiamondCard.Contains(kItem.id) &&
                kItem.nQuality == (int)ECardQuality.CQ_Diamond)
            {
                kDiamondCard.Add(kItem.id);
            }
        }
    }

    //获取钻石武将卡id列表
    public List<int> GetDiamondCard()
    {
        return this.kDiamondCard;
    }

    /// <summary>
    /// The ten listed passive types belong to the strategy group and all others to battle.
    /// </summary>
    public int GetPassiveSkillBigType(int nId)
    {
        int nBigType = (int)EMPSBigType.EMPSBT_Battle;
        switch (nId)
        {
            case (int)EMPSType.EMPST_Formation:
            case (int)EMPSType.EMPST_Bubbing:
            case (int)EMPSType.EMPST_Qiao:
            case (int)EMPSType.EMPST_Tuxi:
            case (int)EMPSType.EMPST_LueDuo:
            case (int)EMPSType.EMPST_YuLin:
            case (int)EMPSType.EMPST_ZhiSha:
            case (int)EMPSType.EMPST_HeMo:
            case (int)EMPSType.EMPST_BaiSu:
            case (int)EMPSType.EMPST_TanZai:
                nBigType = (int)EMPSBigType.EMPSBT_Strategy;
                break;
            default:
                break;
        }
        return nBigType;
    }

    //获取某个武将统帅图集
    public string GetMiliTypeIcon(int nGuid)
    {
        // Icon path from the military type: a card with training data uses the training system's
        // type, otherwise its CSV type. Type 2 gives "UI/BigCard/icon_miliType2_Tex". An unowned
        // card without training data gives empty.
        int nMiliType = (int)EMiliTechType.MTT_Normal;
        string str = "UI/BigCard/icon_miliType";
        //训练场具有更优先的级别
        sanguoprotocol.TrainingCardData trainingCardData = Singleton<SysTrainingWarrior>.Instance().GetTrainingCardData(nGuid);
        if (trainingCardData != null)
        {
            nMiliType = Singleton<SysTrainingWarrior>.Instance().GetCardTrainingAdvTechType(nGuid);
        }
        else
        {
            Card kCard = FindOneCard(nGuid);
            if (kCard == null)
            {
                return string.Empty;
            }
            CSVCard.Item kItem = CSVCard.Instance().GetItem(kCard.GetCsvId());
            if (kItem == null)
            {
                return string.Empty;
            }
            nMiliType = kItem.nMiliType;
        }

        str += nMiliType + "_Tex";
        return str;
    }

    /// <summary>
    /// Country icon path from the CSV country value; empty for unknown ids.
    /// </summary>
    public string GetCountryIcon(int nCSVId)
    {
        CSVCard.Item kItem = CSVCard.Instance().GetItem(nCSVId);
        if (null == kItem)
        {
            return string.Empty;
        }
        return "UI/BigCard/icon_countryIcon" + kItem.nCountry + "_Tex";
    }

    /// <summary>
    /// Appends positive passive skill ids to the caller's list without clearing it; false only for
    /// unknown CSV ids.
    /// </summary>
    public bool GetCardAttrs(int iCardID, List<int> arrPassiveSkills)
    {
        CSVCard.Item kItem = CSVCard.Instance().GetItem(iCardID);
        if (kItem == null)
        {
            return false;
        }
        if (kItem.nPassiveSkill1 > 0)
        {
            arrPassiveSkills.Add(kItem.nPassiveSkill1);
        }
        if (kItem.nPassiveSkill2 > 0)
        {
            arrPassiveSkills.Add(kItem.nPassiveSkill2);
        }
        if (kItem.nPassiveSkill3 > 0)
        {
            arrPassiveSkills.Add(kItem.nPassiveSkill3);
        }
        return true;
    }
    #endregion

    void OnRecSmritiCard(int iMsgType, System.IO.MemoryStream kStream)
    {
        PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_SmritiCard);
    }

    // 获得被动技能名称
    public string GetPassiveSkillName(int nSkillID)
    {
        // Empty when the skill is not in the CSV.
        string strName = string.Empty;
        CSVPassiveSkill.Item kItem = CSVPassiveSkill.Instance().GetItem(nSkillID);
        if (null == kItem)
        {
            return strName;
        }

        strName = kItem.strName;
        return strName;
    }


    /// <summary>
    /// Sibling cards: rows sharing nParentID, except nOwnID itself.
    /// </summary>
    public List<int> GetCardCSVIDByChild(int nParentID,int nOwnID)
    {
        List<int> kCSVIDList = new List<int>();
        foreach (var i in CSVCard.Instance().m_kItems)
        {
            CSVCard.Item kItem = i.Value;

            if (kItem.nParentID == nParentID && kItem.id != nOwnID)
            {
                kCSVIDList.Add(kItem.id);
            }
        }
        return kCSVIDList;
    }

    /// <summary>
    /// Every row whose parent is nParent.
    /// </summary>
    public List<int> GetAdvanceCardByParentId(int nParent)
    {
        List<int> kCSVIDList = new List<int>();
        foreach (var i in CSVCard.Instance().m_kItems)
        {
            CSVCard.Item kItem = i.Value;

            if (kItem.nParentID == nParent)
            {
                kCSVIDList.Add(kItem.id);
            }
        }
        return kCSVIDList;
    }
    //Get All Rich Card Guid For Kick but loading page
    public List<int> GetAllRichCardGuid()
    {
        // Owned guids of type CT_Auto whose CSV row exists.
        List<int> kAllRichGuid = new List<int>();
        List<int> kVec = Singleton<SYSCardSystem>.Instance().GetAllCardGuid();
        if (null == kVec || kVec.Count < 1)
            return kAllRichGuid;
        for (int i = 0; i < kVec.Count; ++i)
        {
            Card kCard = FindOneCard(kVec[i]);
            CSVCard.Item pCSVCard = CSVCard.Instance().GetItem(kCard.GetCsvId());
            if (null == pCSVCard)
                continue;
            if (kCard.GetCardType() == (int)ECardType.CT_Stage)
                continue;
            if (kCard.GetCardType() == (int)ECardType.CT_Auto)
            {
                kAllRichGuid.Add(kVec[i]);
            }
        }
        return kAllRichGuid;
    }
    //通过副将CSVID获取加成
    //副将加成
    public int GetRetinueBonusByCsvID(int nCsvID, ECardAbility eCardAbility)
    {
        // CSV-id version of the retinue bonus, built on a KungfuCard: its own ability without
        // troop bonuses times the advance multiplier, truncated. Unlike the guid version it adds
        // no awakening bonus, and each call sets the kungfu tech through KungfuCard.
        if (eCardAbility == ECardAbility.CA_Zhanli)
        {
            int wuli = GetRetinueBonusByCsvID(nCsvID, ECardAbility.CA_Wuli);
            int zhili = GetRetinueBonusByCsvID(nCsvID, ECardAbility.CA_Zhili);
            int bingli = GetRetinueBonusByCsvID(nCsvID, ECardAbility.CA_Bingli);
            return (wuli + zhili + bingli) * 2;
        }
        int nBase = 0;

        Card kCard = KungfuCard(nCsvID);
        if (kCard == null)
        {
            return 0;
        }

        Dictionary<ECardBonusType, int> kRealBonusInfo = new Dictionary<ECardBonusType, int>();
        switch(eCardAbility)
        {
            case ECardAbility.CA_Wuli:
                GetCardAbility(SYSCardSystem.INVALID_GUID, kCard, ECardAbility.CA_Wuli, out nBase, ExceptTroopAbilityBonusType, ref kRealBonusInfo);
                break;
            case ECardAbility.CA_Zhili:
                GetCardAbility(SYSCardSystem.INVALID_GUID, kCard, ECardAbility.CA_Zhili, out nBase, ExceptTroopAbilityBonusType, ref kRealBonusInfo);
                break;
            case ECardAbility.CA_Bingli:
                GetCardAbility(SYSCardSystem.INVALID_GUID, kCard, ECardAbility.CA_Bingli, out nBase, ExceptTroopAbilityBonusType, ref kRealBonusInfo);
                break;
        }
        
        float fAdv = SYSBuduiSystem.GetAdditionWithAdvLevel(kCard.Quality(), kCard.GetAdvancedLevel());
        int retiness = (int)(nBase * fAdv);

        return retiness;
    }

    /// <summary>
    /// Retinue bonus times coop percentage, truncated, for two CSV ids.
    /// </summary>
    public int GetCoopBonusByCsvID(int nCommanderCsvID, int nRetinueCsvID, ECardAbility eCardAbility)
    {
        float nRetiness = GetRetinueBonusByCsvID(nRetinueCsvID, eCardAbility);
        return (int)(nRetiness * CoopBonusPercentByCsvID(nCommanderCsvID, nRetinueCsvID));
    }

    /// <summary>
    /// Morale bonus of the retinue's kungfu card scaled by the pair's coop percentage; 0 when the
    /// retinue id has no card row.
    /// </summary>
    public double GetCoopBattleMoraleByCsvID(int nCommanderCsvID, int nRetinueCsvID)
    {
        double bonus = 0.0;
        Card kRetinueCard = KungfuCard(nRetinueCsvID);
        if (kRetinueCard != null)
        {
            double baseMorale = kRetinueCard.BattleMoraleBonus();
            double coopPercent = CoopBonusPercentByCsvID(nCommanderCsvID,nRetinueCsvID);
            bonus = baseMorale * coopPercent;
        }
        return bonus;
    }
    /// <summary>
    /// 组合奖励百分比
    /// </summary>
    /// <param name="nCommanderCsvID"></param>
    /// <param name="nRetinueCsvID"></param>
    /// <returns></returns>
    public double CoopBonusPercentByCsvID(int nCommanderCsvID, int nRetinueCsvID)
    {
        // Same matching as CoopBonusPercent but on KungfuCard instances; the last matching entry
        // wins.
        double ret = 0.0f;
        Card cardCommander = KungfuCard(nCommanderCsvID);
        Card cardRetinue = KungfuCard(nRetinueCsvID);
        if (cardCommander == null || cardRetinue == null)
        {
            return 0.0f;
        }

        /*如果是Int，基础csv里的数值需要除以10。
Float则不需要*/

        List<CoopInfo> VecInfo = new List<CoopInfo>();
        {
            VecInfo = cardCommander.GetCoopInfo();
        }
        CSVCard.Item pCSV = CSVCard.Instance().GetItem(nCommanderCsvID);
        if (null == pCSV)
        {
            return 0.0;
        }

        foreach (CoopInfo pInfo in VecInfo)
        {
            if (cardRetinue.TroopID() == pInfo.nCoopID)
            {
                ret = pInfo.fCoopBonus; // 组合加成百分比
            }
        }

        return ret;
    }
    //通过csvID计算加成
    public string CoopNameByCsvID(int nCommanderCsvID, int nRetinueCsvID)
    {
        // First matching coop name for two CSV ids; empty when none.
        Card cardCommander = KungfuCard(nCommanderCsvID);
        Card cardRetinue = KungfuCard(nRetinueCsvID);
        if (cardCommander == null || cardRetinue == null)
        {
            return string.Empty;
        }

        List<CoopInfo> VecInfo = new List<CoopInfo>();
        VecInfo = cardCommander.GetCoopInfo();

        CSVCard.Item pCSV = CSVCard.Instance().GetItem(cardCommander.GetCsvId());
        if (null == pCSV)
        {
            return string.Empty;
        }

        foreach (CoopInfo pInfo in VecInfo)
        {
            if (cardRetinue.TroopID() == pInfo.nCoopID)
            {
                return pInfo.strCoopName;
            }
        }

        return string.Empty;
    }

    /// <summary>
    /// Set the singlecard from protrol.
    /// </summary>
    /// <param name="nGuid"></param>
    /// <param name="sigCard"></param>
    public void SetSingleCard(int nGuid, out sanguoprotocol.SingleCard sigCard, int nKungFuCsvID = 0, List<ECardBonusType> kKungFuBonusTypeList = null)
    {
        // Fills a protocol card for display. With nKungFuCsvID it uses a KungfuCard and reads
        // details through GetKungfuCardAbility, otherwise the owned card. One attribute row is
        // written per CardDetailAbilityBonusType entry in that order, and each of its three values
        // runs a full ability calculation, so the eleven rows cost 33. An unowned guid or unknown
        // CSV id leaves the card empty.
        sigCard = new sanguoprotocol.SingleCard();

        Card kCard;
        if (nKungFuCsvID == INVALID_GUID)
        {
            kCard = FindOneCard(nGuid);
            if (kCard == null)
                return;
        }
        else
        {
            kCard = KungfuCard(nKungFuCsvID);
            if (kCard == null)
                return;
        }

        sigCard.cardID = kCard.GetCsvId();
        sigCard.caredLevel = kCard.GetLevel();
        sigCard.cardAdvLevel = kCard.GetAdvancedLevel();
        // Military type comes from the card for kungfu cards, otherwise from SysTrainingWarrior
        // for the guid.
        sigCard.cardMiliType = nKungFuCsvID != INVALID_GUID ?
                                (int)kCard.Militype() :
                                Singleton<SysTrainingWarrior>.Instance().GetCardTrainingAdvTechType(nGuid);
        sigCard.cardActive = kCard.GetJueXingActive();
        sigCard.cardJueXingExp = kCard.GetJueXingExp();

        sigCard.iBaseAtt = new List<sanguoprotocol.CardAttr>();

        List<ECardBonusType> kBonus = CardDetailAbilityBonusType;
        for(int i = 0; i<kBonus.Count;++i)
        {
            sanguoprotocol.CardAttr tempAttr = new sanguoprotocol.CardAttr();
            tempAttr.iWuli = GetAttrDetail(nGuid, kBonus[i], ECardAbility.CA_Wuli, kCard, kKungFuBonusTypeList);
            tempAttr.iZhili = GetAttrDetail(nGuid, kBonus[i], ECardAbility.CA_Zhili, kCard, kKungFuBonusTypeList);
            tempAttr.iBingli = GetAttrDetail(nGuid, kBonus[i], ECardAbility.CA_Bingli, kCard, kKungFuBonusTypeList);
            if (tempAttr.iWuli != -1 && tempAttr.iZhili != -1 && tempAttr.iBingli != -1)
            {
                sigCard.iBaseAtt.Add(tempAttr);
            }
        }

        // The weapon is taken from the troop of nGuid, also when a kungfu card is being filled.
        sanguoprotocol.SCDataTroops.OneTroop troop = SYSBuduiSystem.GetOneTroop(nGuid);
        if (troop != null)
        {//!存在某队伍下的神武
            MagicWeapon kWeapon = Singleton<SYSMagicWeapon>.Instance().GetMagicWeapon(troop.magicweaponguid);
            if (kWeapon != null)
            {
                sigCard.iWeapon = Singleton<SYSMagicWeapon>.Instance().FillWeaponProto(kWeapon);
            }
        }
        sigCard.schoolSkillId = kCard.GetSchoolSkill();
        sigCard.rebelFateTalent = kCard.GetRebelFateTalent();
    }

    /// <summary>
    /// Create the card from singlcard.用于临时数据替换
    /// </summary>
    /// <param name="kSingleCard"></param>
    /// <returns></returns>
    public Card SetFakeCard(sanguoprotocol.SingleCard kSingleCard)
    {
        // Builds a display card from a protocol card. Each stat is the sum of all attribute rows,
        // so a card filled by SetSingleCard gets its full total: force rows of 100, 20 and 5 give
        // 125. GetFakeCardSkillDesc reads these stored stats.
        Card kCard = new Card();
        kCard.SetCsvId(kSingleCard.cardID);
        kCard.SetAdvancedLevel(kSingleCard.cardAdvLevel);
        kCard.SetLevel(kSingleCard.caredLevel);
        int iWuli = 0;
        int iZhili = 0;
        int iBingli = 0;
        for (int i = 0; i < kSingleCard.iBaseAtt.Count; i++)
        {
            iWuli += kSingleCard.iBaseAtt[i].iWuli;
            iZhili += kSingleCard.iBaseAtt[i].iZhili;
            iBingli += kSingleCard.iBaseAtt[i].iBingli;
        }
        kCard.SetWuli(iWuli);
        kCard.SetZhili(iZhili);
        kCard.SetBingli(iBingli);
        kCard.SetMiliType(kSingleCard.cardMiliType);
        kCard.SetJueXingActive(kSingleCard.cardActive);
        kCard.SetJueXingExp(kSingleCard.cardJueXingExp);
        kCard.SetSchoolInfo(kSingleCard.schoolSkillId);
        kCard.SetRebelFateTalent( kSingleCard.rebelFateTalent );

        return kCard;
    }

    /// <summary>
    /// 计算被动技能的临时替换
    /// </summary>
    /// <param name="kCard"></param>
    /// <param name="kWeapon"></param>
    /// <returns></returns>
    public List<int> GetFakeCardPassiveSkill(Card kCard, MagicWeapon kWeapon)
    {
        // Passive skills for a preview with a weapon. It starts from the card's skills; with a
        // weapon it maps each skill type to the highest level among card skills and weapon ultra
        // attributes, adds the enhance-free formula level, then looks up the skill for each type
        // and replaces a same-type card skill or appends it. Without a weapon the card's list is
        // returned as is.
        List<int> kPassiveSkills = new List<int>();
        kCard.PassiveSkillIDS(kPassiveSkills);                                  //卡牌技能换掉

        Dictionary<int, int> kUltraTypeAttrMap = null;
        if (kWeapon != null)
        {
            kUltraTypeAttrMap = new Dictionary<int, int>();
            for (int i = 0; i < kPassiveSkills.Count; i++)
            {
                CSVPassiveSkill.Item kItem = CSVPassiveSkill.Instance().GetItem(kPassiveSkills[i]);
                if (kItem != null)
                {
                    kUltraTypeAttrMap[kItem.nType] = kItem.nLevel;
                }
            }
            int[] iWeaponAttrLevels;
            Singleton<SYSMagicWeapon>.Instance().CalcWeaponAttrLev(kWeapon, out iWeaponAttrLevels);
            for (int i = 0; i < MagicWeapon.MW_ATTR_MAX; i++)
            {
                if (kWeapon.GetUltraAttr(i) != MagicWeapon.MW_INVALID_ATTR_TYPE)
                {
                    if (kUltraTypeAttrMap.ContainsKey(kWeapon.GetUltraAttr(i)))
                    {
                        if (kUltraTypeAttrMap[kWeapon.GetUltraAttr(i)] < iWeaponAttrLevels[i])
                        {
                            kUltraTypeAttrMap[kWeapon.GetUltraAttr(i)] = iWeaponAttrLevels[i];
                        }
                    }
                    else
                    {
                        kUltraTypeAttrMap.Add(kWeapon.GetUltraAttr(i), iWeaponAttrLevels[i]);
                    }
                }
            }

            float fAlpha;
            int iAddAttr;
            int iAddLvl;

            //计算强化的增加属性
            if (Singleton<SYSMagicWeapon>.Instance().
                GetAddAttrsWithOutEnhance(kCard.GetCsvId(), kWeapon.FormulaID,
                                        out fAlpha, out iAddAttr, out iAddLvl))
            {
                // The extra levels apply only to a type already in the map; a negative type means
                // none.
                if (iAddAttr >= 0 && kUltraTypeAttrMap.ContainsKey(iAddAttr))
                {
                    kUltraTypeAttrMap[iAddAttr] += iAddLvl;
                }
            }


            foreach (int ultraType in kUltraTypeAttrMap.Keys)
            {
                CSVPassiveSkill.Item kSkill = Singleton<SYSMagicWeapon>.Instance().GetSkill(ultraType, kUltraTypeAttrMap[ultraType]);
                // Only passive skills count, and the treasure type is left out.
                if (kSkill != null && kSkill.nPassive == 1 && kSkill.nType != (int)EMPSType.EMPST_Treasure)
                {
                    bool isUltra = false;
                    for (int i = 0; i < kPassiveSkills.Count; i++)
                    {
                        CSVPassiveSkill.Item kOldSkill = CSVPassiveSkill.Instance().GetItem(kPassiveSkills[i]);
                        // The scan stops at the first skill id missing from the CSV, so same-type
                        // skills after it are not compared and the weapon skill may be appended.
                        if (kOldSkill == null)
                        {
                            break;
                        }
                        if (kOldSkill.nType == kSkill.nType)
                        {
                            isUltra = true;
                            if (kOldSkill.nLevel != kSkill.nLevel)
                            {
                                kPassiveSkills[i] = kSkill.id;
                            }
                        }
                    }
                    //如果未包含当前类型的神武属性则添加
                    if (!isUltra)
                    {
                        kPassiveSkills.Add(kSkill.id);
                    }
                }
            }
        }
        return kPassiveSkills;
    }

    /// <summary>
    /// 卡牌id
    /// </summary>
    public sanguoprotocol.SingleCard GetNewSingleCard(int nCardID, int nLevel = -1, int nAdvanceLevel = -1)
    {
        // Protocol card for a CSV id with defaults: a negative level means the CSV maximum, and a
        // negative advance means CAL_Qingtong3 below diamond and CAL_Putong for diamond. Only the
        // CBT_Group_Base row is written. Null for unknown ids.
        CSVCard.Item kCardItem = CSVCard.Instance().GetItem(nCardID);
        if (kCardItem == null)
        {
            return null;
        }
        if (nLevel < 0)
        {
            //! 最大卡牌
            nLevel = this.GetCSVMaxCardLevel();
        }
        if (nAdvanceLevel < 0)
        {
            //! 未进阶卡牌
            if (kCardItem.nQuality < (int)ECardQuality.CQ_Diamond)
            {
                nAdvanceLevel = (int)ECardAdvanceLevel.CAL_Qingtong3;
            }
            else
            {
                nAdvanceLevel = (int)ECardAdvanceLevel.CAL_Putong;
            }
        }
        sanguoprotocol.SingleCard kSingleCard = new sanguoprotocol.SingleCard();
        kSingleCard.cardID = nCardID;
        kSingleCard.cardAdvLevel = nAdvanceLevel;
        kSingleCard.caredLevel = nLevel;

        Card kCard = new Card();
        kCard.SetCsvId(nCardID);
        kCard.SetLevel(nLevel);
        kCard.SetAdvancedLevel(nAdvanceLevel);

        kSingleCard.iBaseAtt = new List<sanguoprotocol.CardAttr>();
        sanguoprotocol.CardAttr kCardAttr = new sanguoprotocol.CardAttr();
        kCardAttr.iWuli = GetAttrDetail(0, ECardBonusType.CBT_Group_Base, ECardAbility.CA_Wuli, kCard);
        kCardAttr.iZhili = GetAttrDetail(0, ECardBonusType.CBT_Group_Base, ECardAbility.CA_Zhili, kCard);
        kCardAttr.iBingli = GetAttrDetail(0, ECardBonusType.CBT_Group_Base, ECardAbility.CA_Bingli, kCard);
        kSingleCard.iBaseAtt.Add(kCardAttr);

        kSingleCard.cardMiliType = kCardItem.nMiliType;

        return kSingleCard;
    }

    /// <summary>
    /// Highest CardLevel row id, used as the maximum card level.
    /// </summary>
    private void InitCSVMaxCardLevel()
    {
        foreach (var i in CSVCardLevel.Instance().m_kItems)
        {
            CSVCardLevel.Item kItem = i.Value;
            if (kItem.id > m_nMaxCSVCardLevel)
            {
                m_nMaxCSVCardLevel = kItem.id;
            }
        }
    }
    /// <summary>
    /// //获取csv中最大等级的卡牌
    /// </summary>
    public int GetCSVMaxCardLevel()
    {
        return m_nMaxCSVCardLevel;
    }
    /// <summary>
    /// Base plus level and advance bonus for an owned card, computed on the cached instance passed
    /// as the temporary card; 0 when unowned.
    /// </summary>
    public int GetCardBase(int nGuid,ECardAbility eAbility)
    {
        int ret = 0;
        Dictionary<ECardBonusType, int> kRealBonusInfo = new Dictionary<ECardBonusType, int>();
        Card kCard = FindOneCard(nGuid);
        if (kCard == null)
        {
            return 0;
        }

        Singleton<SYSCardSystem>.Instance().GetCardAbility(SYSCardSystem.INVALID_GUID, kCard,
            eAbility, out ret, OnlyBaseDataAbilityBonusType, ref kRealBonusInfo);
        return ret;
    }

    //获取所有图片卡的列表集合
    public List<int> GetAllPhotoCSVCardList()
    {
        // Codex cards: CSV ids with nonzero nIndex whose nOnlyAvatar is ECA_All. Indexes of the
        // other cards go into kSpecialCardIndexList, which this method clears and rebuilds and
        // CollectCount reads.
        List<int> retData = new List<int>();
        kSpecialCardIndexList.Clear();
        foreach (var variable in CSVCard.Instance().m_kItems)
        {
            CSVCard.Item item = variable.Value;
            if (!retData.Contains(item.id) && item.nIndex != 0)
            {
                if (item.nOnlyAvatar == (int)ECardAvatar.ECA_All)
                {
                    retData.Add(item.id);
                }
                else if (!kSpecialCardIndexList.Contains(item.nIndex))
                {
                    kSpecialCardIndexList.Add(item.nIndex);
                }
            }
        }
        return retData;
    }

    //获取csv中所有的卡牌，除了nIndex为0的
    public List<int> GetAllAvatarCSVCardList()
    {
        // Every CSV id with nonzero nIndex.
        List<int> retData = new List<int>();
        foreach (var variable in CSVCard.Instance().m_kItems)
        {
            CSVCard.Item item = variable.Value;
            if (!retData.Contains(item.id) && item.nIndex != 0)
            {
                retData.Add(item.id);
            }
        }
        return retData;
    }

    //卡牌图片
    public List<int> GetCardPhotoList(List<int> kDiamondSubQualityFilter = null, List<int> kQualityFilter = null, List<int> kMilitypeFilter = null, List<int> kGenderFilter = null, List<int> kCountryFilter = null, List<int> kSpecialCardList = null)  
    {
        //! 获取所有的csv的卡牌列表
        List<int> retData = GetAllPhotoCSVCardList();
        // A given kSpecialCardList replaces the codex list, though GetAllPhotoCSVCardList has
        // still run and rebuilt the special index list. Each filter is applied in turn and a null
        // or empty one changes nothing; when every filter is skipped, the sort reorders the
        // caller's kSpecialCardList itself.
        if (null != kSpecialCardList)
        {
            retData = kSpecialCardList;
        }
        FilterList(ECardFilterType.ECFT_DiamondSubQuailty, kDiamondSubQualityFilter, ref retData);
        FilterList(ECardFilterType.ECFT_Quailty, kQualityFilter, ref retData);
        FilterList(ECardFilterType.ECFT_MiliType, kMilitypeFilter, ref retData);
        FilterList(ECardFilterType.ECFT_Gender, kGenderFilter, ref retData);
        FilterList(ECardFilterType.ECFT_Country, kCountryFilter, ref retData);
        SortListByQualityAndZhanli(retData);
        return retData;
    }


    /// <summary>
    /// 基于类型，过滤卡牌列表
    /// </summary>
    /// <param name="eType"></param>
    /// <param name="kFilterParams"></param>
    /// <param name="kList"></param>
    private void FilterList(ECardFilterType eType, List<int> kFilterParams, ref List<int> kList)
    {
        // Keeps ids whose attribute for eType is in the filter and not negative, in their original
        // order; filter [1, 3] on quality keeps qualities 1 and 3. The list is replaced only when
        // the filter has entries, so ids with no CSV row survive an inactive filter but drop out
        // of an active one.
        List<int> retData = new List<int>();
        for (int i = 0; i < kList.Count; i++)
        {
            CSVCard.Item item = CSVCard.Instance().GetItem(kList[i]);
            if (null == item)
            {
                continue;
            }
            int iCheckPara = -1;
            switch (eType)
            {
                case ECardFilterType.ECFT_DiamondSubQuailty:
                    iCheckPara = item.nSubQuality;
                    break;
                case ECardFilterType.ECFT_Quailty:
                    iCheckPara = item.nQuality;
                    break;
                case ECardFilterType.ECFT_MiliType:
                    iCheckPara = item.nMiliType;
                    break;
                case ECardFilterType.ECFT_Gender:
                    iCheckPara = item.nGender;
                    break;
                case ECardFilterType.ECFT_Country:
                    iCheckPara = item.nCountry;
                    break;
            }

            if (kFilterParams != null && kFilterParams.Contains(iCheckPara) && iCheckPara >= 0)
            {
                retData.Add(kList[i]);
            }
        }
        if (null != kFilterParams && kFilterParams.Count > 0)
        {
            kList = retData;
        }
    }

    /// <summary>
    /// Opens the card tip for a CSV id at its GetNewSingleCard defaults. While the cooldown cleared
    /// by Update is running the call does nothing; the cooldown starts before the prefab loads, so
    /// a failed load still blocks the next tip for that time.
    /// </summary>
    public void ShowCardTip(int nCSVID, bool bGet = false, bool bEditor = true, bool bNewUI1 = false)
    {
        sanguoprotocol.SingleCard card = GetNewSingleCard(nCSVID);
        if (card == null)
        {
            return;
        }

        if (0 != m_nCDTime)
        {
            return;
        }
        m_nCDTime = (uint)Singleton<UT_TimeSystem>.Instance().GetServerTime();

        GameObject pTipPrefab = ResourceMgr.LoadUIResources("UI/UI_Card_Tip_Prefab");
        if (pTipPrefab == null)
        {
            return;
        }
        UICardTip kCradTip = pTipPrefab.GetComponent<UICardTip>();
        if (kCradTip == null)
        {
            return;
        }
        pTipPrefab.transform.localPosition = new Vector3(0f, 0f, -5f);
        Card plyCard = new Card();
        plyCard.SetCsvId(nCSVID);
        plyCard.SetAdvancedLevel(card.cardAdvLevel);
        plyCard.SetLevel(card.caredLevel);
        kCradTip.SetData(card, plyCard, 0, bGet, bEditor);
        if (bNewUI1)
        {
            NGUITools.SetLayer(pTipPrefab, 17);
        }
    }
   
    //按品质和战力排序
    public void SortListByQualityAndZhanli(List<int> kList)
    {
        //先按品质排列，再按战力排列
        kList.Sort(CompareQualityAndZhanliFunc);
    }

    /// <summary>
    /// Sort order for CSV ids: higher quality first, then a higher sum of CSV force, intelligence
    /// and troops, so quality 4 beats 3 and within one quality 900 beats 850. Ids without a CSV row
    /// compare equal to anything.
    /// </summary>
    private int CompareQualityAndZhanliFunc(int m1, int m2)
    {

        CSVCard.Item kCardItem1 = CSVCard.Instance().GetItem(m1);
        if (null == kCardItem1)
        {
            return 0;
        }
        CSVCard.Item kCardItem2 = CSVCard.Instance().GetItem(m2);
        if (null == kCardItem2)
        {
            return 0;
        }
        if (kCardItem1.nQuality != kCardItem2.nQuality)
        {
            return kCardItem2.nQuality - kCardItem1.nQuality;
        }
        int nZhanli1 = kCardItem1.fForce + kCardItem1.fIntelligence + kCardItem1.fTroops;
        int nZhanli2 = kCardItem2.fForce + kCardItem2.fIntelligence + kCardItem2.fTroops;
        return nZhanli2 - nZhanli1;
    }

    /// <summary>
    /// //获取CSV总战力,使用武将满级战力计算
    /// </summary>
    /// <param name="nCsvId"></param>
    public int GetCSVCardMaxZhanli(int nCsvId)
    {
        // Zhanli of a fresh card at the maximum level, with CAL_Putong for diamond and
        // CAL_Qingtong3 otherwise, using only level and advance bonuses. The Zhanli path runs with
        // INVALID_GUID, so the rebel-fate passive and weapon terms for guid 0 are added as well.
        int nZhanli = 0;

        CSVCard.Item kItem = CSVCard.Instance().GetItem(nCsvId);
        if (null == kItem)
        {
            return nZhanli;
        }
        int nQuality =kItem.nQuality;
        int nMaxLevel = GetCSVMaxCardLevel();
        int nAdvanceLevel = 0;
        switch (nQuality)
        {
            case (int)ECardQuality.CQ_Diamond:
                nAdvanceLevel = (int)ECardAdvanceLevel.CAL_Putong;
                break;
            default:
                nAdvanceLevel = (int)ECardAdvanceLevel.CAL_Qingtong3;
                break;
        }
        Card kOneCard = new Card(nCsvId, nMaxLevel, nAdvanceLevel);
        Dictionary<ECardBonusType, int> kRealBonusInfo = new Dictionary<ECardBonusType, int>();
        GetCardAbility(SYSCardSystem.INVALID_GUID, kOneCard, ECardAbility.CA_Zhanli, 
            out nZhanli, OnlyBaseDataAbilityBonusType, ref kRealBonusInfo);
        return nZhanli;
    }
    #region water
    /// <summary>
    /// Returns "Error" for unknown ids.
    /// </summary>
    public string GetCardNameByCSVId(int nId)
    {
        string name = "Error";
        CSVCard.Item kCardItem1 = CSVCard.Instance().GetItem(nId);
        if (null != kCardItem1)
        {
            name = kCardItem1.strName;
        }
        return name;
    }
    #endregion

    // 深拷贝 一堆信息
    public sanguoprotocol.SingleCard CloneSingleCard(sanguoprotocol.SingleCard kCard)
    {
        // Copies id, levels, military type and the weapon field, and makes new attribute rows with
        // the same values, so editing the copy's rows leaves the source alone. Juexing, school and
        // rebel-fate fields are not copied.
        sanguoprotocol.SingleCard copyCard = new sanguoprotocol.SingleCard();
        copyCard.cardID = kCard.cardID;
        copyCard.cardAdvLevel = kCard.cardAdvLevel;
        copyCard.caredLevel = kCard.caredLevel;
        copyCard.cardMiliType = kCard.cardMiliType;
        copyCard.iWeapon = kCard.iWeapon;
        copyCard.iBaseAtt = new List<sanguoprotocol.CardAttr>();
        for (int i = 0; i < kCard.iBaseAtt.Count; i++)
        {
            sanguoprotocol.CardAttr attr = new sanguoprotocol.CardAttr();
            attr.iWuli = kCard.iBaseAtt[i].iWuli;
            attr.iZhili = kCard.iBaseAtt[i].iZhili;
            attr.iBingli = kCard.iBaseAtt[i].iBingli;
            copyCard.iBaseAtt.Add(attr);
        }
        return copyCard;
    }


    /// <summary>
    /// Lock request carrying the guid as its only int; OnRecLockCard applies the answer.
    /// </summary>
    public void OnReqLockCard(int nGuid)
    {
        sanguoprotocol.GameEvent ge = new sanguoprotocol.GameEvent();
        ge.intparam = new List<int>();
        ge.intparam.Add(nGuid);
        Game.Instance().GetNetMsgSender().Send(ge, ProtocolType.CS_CARD_LOCK);
        Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)(ProtocolType.SC_CARD_LOCK_ANSWER));
    }


    /// <summary>
    /// Show-card request carrying the guid; no local state changes here.
    /// </summary>
    public void OnReqSetShowCard(int nGuid)
    {
        sanguoprotocol.GameEvent ge = new sanguoprotocol.GameEvent();
        ge.intparam = new List<int>();
        ge.intparam.Add(nGuid);
        Game.Instance().GetNetMsgSender().Send(ge, ProtocolType.CS_PLAYER_SET_SHOW_CARD);
    }   

    /// <summary>
    /// The answer lists the guid and then the lock state, where 1 means locked and any other value
    /// unlocked. A short answer or unowned guid is ignored; otherwise the card is updated,
    /// MN_Refresh_Card is broadcast and a lock or unlock notice is shown.
    /// </summary>
    private void OnRecLockCard(int iMsgType, System.IO.MemoryStream kStream)
    {
        sanguoprotocol.GameEvent ge = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(sanguoprotocol.GameEvent)) as sanguoprotocol.GameEvent;

        if (ge.intparam == null || ge.intparam.Count < 2)
        {
            return;
        }
        int iGuid = ge.intparam[0];
        int iLock = ge.intparam[1];
        Card kCard = FindOneCard(iGuid);
        if (kCard != null)
        {
            bool bLocked = iLock == 1;
            kCard.SetLock(bLocked);
            MessageHelper.Broadcast<int, bool>(MessageName.MN_Refresh_Card, iGuid, bLocked);
            //检查提示
            if (bLocked)
            {
                SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_MagicWeapoon06);
            }
            else
            {
                SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_MagicWeapoon07);
            }
        }
    }

    /// <summary>
    /// Replaces one cached card with a new Card built from the protocol data, as refreshData does
    /// for all; callers still holding the old instance keep its old values.
    /// </summary>
    public void OnRecUpdateOneCard(sanguoprotocol.OneCard kOneCard)
    {

        if (m_kCardMap.ContainsKey(kOneCard.guid))
        {
            m_kCardMap.Remove(kOneCard.guid);
        }
        Card kCard = new Card(kOneCard.cardID, kOneCard.caredLevel, kOneCard.cardAdvLevel,
            kOneCard.arrStoneLevel.ToArray(), kOneCard.arrStoneStar.ToArray(), kOneCard.locked);
        kCard.SetJuexingInfo(kOneCard.juexingActive, kOneCard.juexingExp, kOneCard.juexingTalent);
        kCard.SetSchoolInfo(kOneCard.schoolSkillId);
        kCard.SetRebelFateTalent(kOneCard.rebelFateTalent);
        m_kCardMap.Add(kOneCard.guid, kCard);
        ++m_nDirtySelf;
    }


    /// <summary>
    /// Card soul spent on a card's stones, scanning the CSV stone rows directly instead of the
    /// [type, level] table: per type, a row below the current level costs nNeedCardSoul times
    /// nUpgradeTimes and a row at the current level nNeedCardSoul times the star. Level 2 star 3
    /// gives L1 soul*times + L2 soul*3.
    /// </summary>
    public int GetStoneCostCardSoul(int nGuid)
    {
        int nCost = 0;
        for (int i = 0; i < (int)EStoneType.EST_NUM; ++i )
        {
            int iLevel = Singleton<SYSCardSystem>.Instance().GetStoneLevel(nGuid, i);
            int iStar = Singleton<SYSCardSystem>.Instance().GetStoneStar(nGuid, i);

            List<CSVStone.Item> kCSVItemList = new List<CSVStone.Item>();
            foreach (var item in CSVStone.Instance().m_kItems)
            {
                CSVStone.Item kCSV = item.Value;
                if (kCSV.nType == i && kCSV.nLevel <= iLevel)
                {
                    kCSVItemList.Add(kCSV);
                }
            }

            for( int j = 0 ; j < kCSVItemList.Count; ++j )
            {
                if (kCSVItemList[j].nLevel < iLevel)//总魂石等级低于魂石等级，就是魂石等级X升级次数
                {
                    nCost += kCSVItemList[j].nNeedCardSoul * kCSVItemList[j].nUpgradeTimes;
                }
                else//总魂石等级高于魂石等级，就是魂石等级X当前星级
                {
                    nCost += kCSVItemList[j].nNeedCardSoul * iStar;
                }
            }
        }
        return nCost;
    }

    /// <summary>
    /// -1 for unknown ids.
    /// </summary>
    public int GetCardnIndexByCSVId(int nId)
    {
        int RetId = -1;
        CSVCard.Item kCardItem1 = CSVCard.Instance().GetItem(nId);
        if (null != kCardItem1)
        {
            RetId = kCardItem1.nIndex;
        }
        return RetId;
    }

    /// <summary>
    /// First row in enumeration order whose material id matches; INVALID_GUID when none.
    /// </summary>
    public int GetFinalCardByMaterial(int nId)
    {
        foreach (var item in CSVCard.Instance().m_kItems)
        {
            CSVCard.Item kCSV = item.Value;
            if (kCSV.nMaterialID == nId)
            {
                return kCSV.id;
            }
        }
        return INVALID_GUID;
    }



    /// <summary>
    /// 1 when the card has a special-card row whose id differs from its source card id, otherwise
    /// 0.
    /// </summary>
    public int IsSpecialCard(int nCSVId)
    {
        CSVCardSpecial.Item kItem = CSVCardSpecial.Instance().GetItem(nCSVId);
        if (null == kItem)
        {
            return 0;
        }

        if (kItem.id == kItem.nSrcCardID)
        {
            return 0;
        }
        return 1;
    }

    /// <summary>
    /// First passive skill row in enumeration order with the type; 0 when none.
    /// </summary>
    public int GetPassiveSkillIdByType(int nType)
    {
        foreach (var item in CSVPassiveSkill.Instance().m_kItems)
        {
            CSVPassiveSkill.Item kSkill = item.Value;

            if (kSkill.nType == nType)
            {
                return kSkill.id;
            }
        }

        return 0;
    }

    /// <summary>
    /// Type of a passive skill by linear scan; 0 when missing.
    /// </summary>
    public int GetPassiveSkillType(int nId)
    {
        foreach (var item in CSVPassiveSkill.Instance().m_kItems)
        {
            CSVPassiveSkill.Item kSkill = item.Value;
            if (kSkill.id == nId)
            {
                return kSkill.nType;
            }
        }
        return 0;
    }

    /// <summary>
    /// Diamond price for resetting stones: the first reset row enumerated whose nBlaze is at least
    /// the light, so rows need ascending nBlaze order to pick the nearest bracket. With rows 200,
    /// 500 and 1000, a light of 450 takes the 500 row; light above every row costs 0.
    /// </summary>
    public static int GetStoneResetCost(int nLight)
    {
        foreach (var item in CSVStoneReset.Instance().m_kItems)
        {
            CSVStoneReset.Item kSkill = item.Value;
            if (nLight <= kSkill.nBlaze)
            {
                return kSkill.nNeedDiamond;
            }
        }
        return 0;
    }

    /// <summary>
    /// Collects gold-or-better, non-uncommon codex cards, skipping every id found in the
    /// special-card table.
    /// </summary>
    private void InitLoadingCardList()
    {
        List<int> KLoadingCardList = new List<int>();

        foreach (var item in CSVCardSpecial.Instance().m_kItems)
        {
            CSVCardSpecial.Item SP = item.Value;
            KLoadingCardList.Add(SP.id);
        }

        foreach (var item in CSVCard.Instance().m_kItems)
        {
            CSVCard.Item kSkill = item.Value;
            if (kSkill.nQuality >= (int)ECardQuality.CQ_Gold && kSkill.nUncommon == 0 && kSkill.nIndex != 0)
            {
                if (!KLoadingCardList.Contains(kSkill.id))
                {
                    kListLoadingCard.Add(kSkill.id);
                }
            }
        }
    }

    /// <summary>
    /// 获取卡牌槽的图标
    /// </summary>
    /// <param name="eQuailty"></param>
    /// <returns></returns>
    public string GetCardQuailtyName(ECardQuality eQuailty)
    {
        // Browse-screen label per quality; others give empty.
        switch (eQuailty)
        {
            case ECardQuality.CQ_White:
                return ConstString.CardBrowse_QualityWhite;
            case ECardQuality.CQ_Black:
                return ConstString.CardBrowse_QualityBlack;
            case ECardQuality.CQ_Silver:
                return ConstString.CardBrowse_QualitySilver;
            case ECardQuality.CQ_Gold:
                return ConstString.CardBrowse_QualityGold;
            case ECardQuality.CQ_Diamond:
                return ConstString.CardBrowse_QualityDiamond;
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// 获取卡牌统军类型名称
    /// </summary>
    /// <param name="eType"></param>
    /// <returns></returns>
    public string GetCardMiliName(EMiliType eType)
    {
        switch (eType)
        {
            case EMiliType.MT_QiangBing:
                return ConstString.CardBrowse_Qiang;
            case EMiliType.MT_GongBing:
                return ConstString.CardBrowse_Gong;
            case EMiliType.MT_QiBing:
                return ConstString.CardBrowse_Qi;
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// CAL_Putong and levels 1 to 3 have names; other levels give empty.
    /// </summary>
    public string GetCardAdvLevelName(int nLevel)
    {
        switch (nLevel)
        {
            case (int)ECardAdvanceLevel.CAL_Putong:
                return ConstString.CardBrowse_Pu;
            case 1:
                return ConstString.CardBrowse_Zhen;
            case 2:
                return ConstString.CardBrowse_Gui;
            case 3:
                return ConstString.CardBrowse_Shen;
            default:
                return string.Empty;
        }
    }


    public string GetCardCountryName(ENation eType)
    {
        switch (eType)
        {
            case ENation.N_Wei:
                return ConstString.CardBrowse_Wei;
            case ENation.N_Shu:
                return ConstString.Shu;
            case ENation.N_Wu:
                return ConstString.CardBrowse_Wu;
            case ENation.N_Other:
                return ConstString.CardBrowse_Other;
            default:
                return string.Empty;
        }
    }

    public string GetCardUnCommonName(EUncommonType eType)
    {
        switch (eType)
        {
            case EUncommonType.EUT_Normal:
                return ConstString.UI_CardSheetShop_Tip10;
            case EUncommonType.EUT_JueXing:
                return ConstString.UI_CardSheetShop_Tip11;
            case EUncommonType.EUT_DuoTian:
                return ConstString.UI_CardSheetShop_Tip12;
            case EUncommonType.EUT_Fushang:
                return ConstString.UI_CardSheetShop_Tip13;
            case EUncommonType.EUT_Holiday:
                return ConstString.UI_CardSheetShop_Tip14;
            case EUncommonType.EUT_NoDecompose:
                return ConstString.UI_CardSheetShop_Tip15;
            default:
                return string.Empty;
        }
    }


    /// <summary>
    /// True when the card commands a troop in the using plan and its coop entry nIndex is met by
    /// one of that troop's four retinues. The retinue guids are read from the DTI_Troops data at
    /// the troop index found in the using plan's data. False for an unowned card, a non-commander
    /// or an index outside the coop list.
    /// </summary>
    public bool IsCoopFinish(int nGuid, int nIndex)
    {
        Card kCard = FindOneCard(nGuid);
        if (null == kCard)
        {
            return false;
        }
        sanguoprotocol.SCDataTroops troop = Singleton<SYSBuduiSystem>.Instance().GetTroopData(Singleton<SYSBuduiSystem>.Instance().GetUsingPlan());

        if (null == troop || null == troop.troops)
            return false;
        bool ret = false;
        int pindex = -1;
        for (int index = 0; index < troop.troops.Count; ++index)
        {
            if (troop.troops[index].commandercardguid == nGuid)
            {
                ret = true;
                pindex = index;
                break;
            }
        }
        if (!ret)
            return false;

        ret = false;
        List<CoopInfo> currentCoopInfo = kCard.GetCoopInfo();
        CSVCard.Item pItem = CSVCard.Instance().GetItem(kCard.GetCsvId());
        if (null == pItem)
        {
            return ret;
        }

        if ((nIndex >= currentCoopInfo.Count) || (nIndex < 0))
        {
            return ret;
        }

        int[] InstudtPosition = new int[4];
        InstudtPosition[0] = PlayerData.Instance().GetDataObject<sanguoprotocol.SCDataTroops>(DataTypeIndex.DTI_Troops).troops[pindex].xianfengcardguid;
        InstudtPosition[1] = PlayerData.Instance().GetDataObject<sanguoprotocol.SCDataTroops>(DataTypeIndex.DTI_Troops).troops[pindex].junshicardguid;
        InstudtPosition[2] = PlayerData.Instance().GetDataObject<sanguoprotocol.SCDataTroops>(DataTypeIndex.DTI_Troops).troops[pindex].fujiangcardguid;
        InstudtPosition[3] = PlayerData.Instance().GetDataObject<sanguoprotocol.SCDataTroops>(DataTypeIndex.DTI_Troops).troops[pindex].shinvcardguid;


        for (int i = 0; i < InstudtPosition.Length; i++)
        {
            if (InstudtPosition[i] == INVALID_GUID)
                continue;
            Card FarwordCard = FindOneCard(InstudtPosition[i]);
            if (null != FarwordCard)
            {
                if (currentCoopInfo[nIndex].nCoopID == FarwordCard.TroopID())
                {
                    ret = true;
                }
            }
        }  

        return ret;
    }

    /// <summary>
    /// Border path with the quality number inside, so 3 gives
    /// "Common/ResouceIcon/Border/icon_cardborder3_Tex".
    /// </summary>
    public string GetCardBodyBroderByQuality(int nQuailty)
    {
        string strResName = "Common/ResouceIcon/Border/icon_cardborder" + nQuailty + "_Tex";
        return strResName;
    }


    /// <summary>
    /// Always returns true, so GetCardAbility records the battle-array value even when it is 0.
    /// </summary>
    private bool GetCardBattleArrayBonus(int nGuid, ECardAbility eAbility, out int nRealBonus)
    {
        nRealBonus = 0;

        SYSBattleArraySystem.GetCardBattleArrayBonus(nGuid, eAbility, out nRealBonus);
        return true;
    }

    /// <summary>
    /// Value of one detail row. It runs a full ability calculation, with every bonus source or
    /// through the kungfu path, then reads the requested part: CBT_Group_Base is base + level +
    /// advance, CBT_Group_Retinue is retinue + coop, other types their own entry or 0. Base 200,
    /// level 145 and advance 30 give 375.
    /// </summary>
    public int GetAttrDetail(int nGuid, ECardBonusType eBigType,ECardAbility eAbType,Card kFixCard = null, List<ECardBonusType> kKungFuBonusTypeList = null)
    {
        Dictionary<ECardBonusType, int> _kRealBonusInfo = new Dictionary<ECardBonusType, int>();
        int _ret = 0;
        if (kKungFuBonusTypeList != null)
        {
            GetKungfuCardAbility(kFixCard, eAbType, out _ret, kKungFuBonusTypeList, ref _kRealBonusInfo);
        }
        else
        {
            GetCardAbility(nGuid, kFixCard, eAbType, out _ret, null, ref _kRealBonusInfo);
        }
        int fReturn = -1;
        switch (eBigType)
        {
            case ECardBonusType.CBT_Group_Base:
                int fAbilityBase = 0;
                if (kKungFuBonusTypeList != null && kFixCard != null)
                {
                    fAbilityBase = kFixCard.AbilityBase(eAbType);
                }
                else if (kFixCard != null)
                {
                    fAbilityBase = kFixCard.AbilityBase(eAbType);
                }
                else
                {
                    Card kCard = this.FindOneCard(nGuid);
                    if (kCard != null)
                    {
                        fAbilityBase = kCard.AbilityBase(eAbType);
                    }
                }
                int fLevel = !_kRealBonusInfo.ContainsKey(ECardBonusType.CBT_Level) ? 0 : _kRealBonusInfo[ECardBonusType.CBT_Level];
                int fAdvanced = !_kRealBonusInfo.ContainsKey(ECardBonusType.CBT_Advanced) ? 0 : _kRealBonusInfo[ECardBonusType.CBT_Advanced];
                fReturn = fAbilityBase + fLevel + fAdvanced;
                break;
            case ECardBonusType.CBT_Group_Retinue:
                int fAddRetinue = !_kRealBonusInfo.ContainsKey(ECardBonusType.CBT_Retinue) ? 0 : _kRealBonusInfo[ECardBonusType.CBT_Retinue];
                int fAddCoop = !_kRealBonusInfo.ContainsKey(ECardBonusType.CBT_Coop) ? 0 : _kRealBonusInfo[ECardBonusType.CBT_Coop];
                fReturn = fAddRetinue + fAddCoop;
                break;
            default:
                fReturn = !_kRealBonusInfo.ContainsKey(eBigType) ? 0 : _kRealBonusInfo[eBigType];
                break;
        }
        return fReturn;
    }

    /// <summary>
    /// Row titles for the detail view; unlisted types give empty.
    /// </summary>
    public string GetCardBonusTitleName(ECardBonusType eType)
    {
        string strName = string.Empty;
        switch (eType)
        {
            case ECardBonusType.CBT_Group_Base:
                strName = ConstString.UI_BuiDui_Title_BaseAtt;
                break;
            case ECardBonusType.CBT_Tech:
                strName = ConstString.Tech;
                break;
            case ECardBonusType.CBT_Group_Retinue:
                strName = ConstString.Retinue;
                break;
            case ECardBonusType.CBT_Stone:
                strName = ConstString.UI_CardOpreation_Title04;
                break;
            case ECardBonusType.CBT_MagicWeapon:
                strName = ConstString.RT_Weapon;
                break;
            case ECardBonusType.CBT_Training:
                strName = ConstString.UI_CardOpreation_Title05;
                break;
            case ECardBonusType.CBT_Juexing:
                strName = ConstString.UI_CardOpreation_Title07;
                break;
            case ECardBonusType.CBT_Rune:
                strName = ConstString.Rune_System;
                break;
            case ECardBonusType.CBT_BattleArray:
                strName = ConstString.UI_BattleArray_Text01;
                break;
            case ECardBonusType.CBT_School:
                strName = ConstString.UI_School_Notice17;
                break;
            case ECardBonusType.CBT_RebelFate:
                strName = ConstString.UI_Rebel_Fate_01;
                break;
        }
        return strName;
    }

    /// <summary>
    /// Serah map children is included.  
    /// </summary>
    /// <param name="nCsvID"></param>
    /// <returns></returns>
    public bool ValidCsvId(int nCsvID)
    {
        CSVCard.Item item = CSVCard.Instance().GetItem(nCsvID);
        return item != null;
    }
    /// <summary>
    /// For reset skillID
    /// </summary>
    /// <param name="nGuid"></param>
    /// <param name="nSkillId"></param>
    public void SetCardSchoolInfo(int nGuid, int nSkillId)
    {
        if (m_kCardMap.ContainsKey(nGuid))
        {
            m_kCardMap[nGuid].SetSchoolInfo(nSkillId);
        }
    }


    /// <summary>
    /// returns the list of cards in the system
    /// </summary>
    /// <returns></returns>
    public List<int> GetLockedCardsInSystem()
    {
        List<int> retList = new List<int>();
        Dictionary<int, sanguoprotocol.SchoolFieldInfo> fieldDic = SYSSchool.Instance().GetSchoolFiledDic();
        if (fieldDic != null)
        {
            foreach (var info in fieldDic)
            {
                if (info.Value.iCardId != INVALID_GUID && !retList.Contains(info.Value.iCardId))
                {
                    retList.Add(info.Value.iCardId);
                }
            }
        }
        return retList;
    }

    /// <summary>
    /// 是否开启展示牌展示
    /// </summary>
    /// <param name="flag"></param>
    /// <param name="nType"></param>
    public void SetIsShowCard(bool flag, int nType)
    {
        this.m_bIsShowCard = flag;
        this.m_nShowType = nType;
        ++this.m_nShowCardDirtyFlag;
    }

    /// <summary>
    /// True when a DSQ_Disanxi diamond card casts the last skill of its final rebel-fate talent and
    /// that skill differs from the card's base skill. The final talent is the row whose talent id
    /// equals the number of rows for the card, so ids are expected to run 1 to n. The skill string
    /// is a "|" list, and "101|102|105" gives 105.
    /// </summary>
    public bool IsFinishRebelFateDisanxi(int nCsvID, int nCastSkillID)
    {
        CSVCard.Item kItem = CSVCard.Instance().GetItem(nCsvID);
        if (kItem == null)
        {
            return false;
        }
        if (kItem.nQuality != (int)ECardQuality.CQ_Diamond)
        {
            return false;
        }
        
        if (kItem.nSubQuality != (int)EDiamondSubQuality.DSQ_Disanxi)
        {
            return false;
        }

        if (nCastSkillID == 0)
        {
            return false;
        }

        Dictionary<int, CSVRebelFate.Item> kCSVMap = new Dictionary<int, CSVRebelFate.Item>();
        foreach (var i in CSVRebelFate.Instance().m_kItems)
        {
            CSVRebelFate.Item kRebekFateItem = i.Value;
            if (kRebekFateItem.nCardID == nCsvID)
            {
                kCSVMap.Add(kRebekFateItem.nTalentID, kRebekFateItem);
            }
        }

        string strSkill = kCSVMap[kCSVMap.Count].strSkill;
        int nLastSkillID = 0;

        if (strSkill != string.Empty
            && strSkill != "null"
            && strSkill != "NULL"
            && strSkill != " ")
        {
            string[] strList = strSkill.Split('|');
            if (strList.Length > 0)
            {
                nLastSkillID = int.Parse(strList[strList.Length - 1]);
            }
        }

        if (kItem.nSkill != nCastSkillID && nCastSkillID == nLastSkillID)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Border texture by quality; diamond cards choose by sub-quality and unknown qualities get the
    /// empty border.
    /// </summary>
    public string GetCardIconOutline(int nQuality, int nSubQuality = 0)
    {
        string strPic = string.Empty;

        switch ((ECardQuality)nQuality)
        {
            case ECardQuality.CQ_White:
                strPic = "Common/ResouceIcon/Border/icon_cardborder1_Tex";
                break;
            case ECardQuality.CQ_Black:
                strPic = "Common/ResouceIcon/Border/icon_cardborder2_Tex";
                break;
            case ECardQuality.CQ_Silver:
                strPic = "Common/ResouceIcon/Border/icon_cardborder3_Tex";
                break;
            case ECardQuality.CQ_Gold:
                strPic = "Common/ResouceIcon/Border/icon_cardborder4_Tex";
                break;
            case ECardQuality.CQ_Diamond:
                strPic = GetDiamondCardIconOutline(nSubQuality);
                break;
            default:
                strPic = "Common/ResouceIcon/Border/icon_cardEmpty_Tex";
                break;
        }

        return strPic;
    }

    /// <summary>
    /// Only DSQ_Disanxi has its own border; every other sub-quality uses the standard diamond
    /// border.
    /// </summary>
    private string GetDiamondCardIconOutline(int nSubQuality)
    {
        string strPic = string.Empty;

        switch ((EDiamondSubQuality)nSubQuality)
        {
            case EDiamondSubQuality.DSQ_Disanxi:
                strPic = "Common/ResouceIcon/Border/icon_cardborder_niming_Tex";
                break;
            case EDiamondSubQuality.DSQ_JueXing:
            case EDiamondSubQuality.DSQ_DuoTian:
                strPic = "Common/ResouceIcon/Border/icon_cardborder5_Tex";
                break;
            default:
                strPic = "Common/ResouceIcon/Border/icon_cardborder5_Tex";
                break;
        }

        return strPic;
    }

    /// <summary>
    /// 从csv里获取技能id
    /// </summary>
    /// <param name="nCSVID"></param>
    public int GetCSVCardRebelFateSkillId(int nCSVID)
    {
        // Last id in the skill list of the card's rebel-fate rows; when several rows have a skill,
        // the last one enumerated wins. Empty, "null", "NULL" or a single space count as no skill.
        // 0 when none.
        int nRebelSkillId = 0;
        foreach (var i in CSVRebelFate.Instance().m_kItems)
        {
            CSVRebelFate.Item kRebekFateItem = i.Value;
            if (kRebekFateItem.nCardID == nCSVID
                && kRebekFateItem.strSkill != string.Empty
                && kRebekFateItem.strSkill != "null"
                && kRebekFateItem.strSkill != "NULL"
                && kRebekFateItem.strSkill != " ")
            {
                string[] strList = kRebekFateItem.strSkill.Split('|');
                if (strList.Length > 0)
                {
                    nRebelSkillId = int.Parse(strList[strList.Length - 1]);
                }
            }
        }
        return nRebelSkillId;
    }

    /// <summary>
    /// 武将card csv星数是否在CSVRebelFate中
    /// </summary>
    /// <param name="nCardCsvId"></param>
    /// <returns></returns>
    public bool IsInCSVRebelFate(int nCardCsvId)
    {
        // True when any rebel-fate row belongs to the card id.
        foreach (var i in CSVRebelFate.Instance().m_kItems)
        {
            CSVRebelFate.Item kRebekFateItem = i.Value;
            if (kRebekFateItem.nCardID == nCardCsvId)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// True for resource cards; unknown ids log an error and return false.
    /// </summary>
    public bool IsResCard(int ncsvid)
    {
        CSVCard.Item kItem = CSVCard.Instance().GetItem(ncsvid);
        if ( null == kItem)
        {
            Debug.LogError("csvcard is error, id = " + ncsvid);
            return false;
        }
        if ( kItem.nType == (int)ECardType.CT_Res )
        {
            return true;
        }
        return false;
    }
}
