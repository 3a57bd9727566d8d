/*
 * Holds one owned card. Its identity and progression numbers are stored here, while names,
 * quality, skills and bonuses are looked up on demand from CSVCard and related tables keyed by the
 * stored CSV id. The levelled constructor derives Wuli, Zhili and Bingli from base table stats, an
 * advancement multiplier chosen by quality, and a per-level style bonus; the other constructors
 * leave the stats at zero. SetRebelFateTalent turns a server talent group into a derived active
 * skill, passive skills, a stat bonus array and a finished flag, which the matching getters
 * return. SetJuexingInfo and SetJueXingLevel store an awakening level taken from SYSJueXing,
 * separately from the table scan in GetJueXingLevel.
 */
using System.Collections.Generic;
using UnityEngine;

public class Card
{
    /// <summary>
    /// Key into CSVCard, the style table and the rebel fate table; every lookup method reads it.
    /// </summary>
    private int m_nCsvId = 0;
    private int m_nLevel = 1;
    private int m_nAdvancedLevel = 0;
    /// <summary>
    /// Four stone slots, matching MAX_STONE and the fixed count of 4 in Clone. Levels start at 1
    /// and stars at 0.
    /// </summary>
    private int[] m_arrStoneLevel = new int[] { 1, 1, 1, 1 };
    private int[] m_arrStoneStar = new int[] { 0, 0, 0, 0 };
    private int m_nWuli = 0;
    private int m_nZhili = 0;
    private int m_nBingli = 0;
    /// <summary>
    /// Stays -1 until SetMiliType is called. Militype() reads the table instead of this field.
    /// </summary>
    private int m_nMiliType = -1;
    private bool m_bLocked = false;
    private bool m_bKungfu = false;
    private bool m_bJuexingActive = false;
    private int m_nJuexingExp = 0;
    private int m_nJueXingLevel = 0;
    //觉醒新加技能面板
    private List<int> m_kListJuexingMask = new List<int>();
    private int m_nSkinId = 0;
    private int m_nSchoolSkillId = 0;
    /// <summary>
    /// Raw server talent group; SetRebelFateTalent derives the fields below from it.
    /// </summary>
    private sanguoprotocol.ValueGroup m_kRebelFateTalent = null;
    /// <summary>
    /// Changed only by SetRebelFateTalent and SetIsFinishRebelFate.
    /// </summary>
    private bool m_bIsFinishRebelFate = false;
    private int m_nRebelFateSkill = 0;
    private List<int> m_kListRebelFatePassiveSkill = new List<int>();
    /// <summary>
    /// Index 0 adds to Wuli, index 1 to Zhili and index 2 to Bingli, each summed over all matched
    /// talents.
    /// </summary>
    private int[] m_arrRebelFateWuZhiBing = new int[3];

    public static int MAX_STONE = 4;

    public Card()
    {

    }

    /// <summary>
    /// Builds each stat as base + base × advancement multiplier + (level − 1) × style bonus,
    /// truncating the product toward zero. Example: force 100, multiplier 0.2, level 5 and style
    /// Wuli bonus 3 give 100 + 20 + 12 = 132.
    /// </summary>
    public Card(int nCsvId, int nLevel, int nAdvancedLevel = 0)
    {
        m_nCsvId = nCsvId;
        m_nLevel = nLevel;
        m_nAdvancedLevel = nAdvancedLevel;

        Dictionary<ECardBonusType, int> kLevelBonus = new Dictionary<ECardBonusType, int>();
        CSVCard.Item cardData = CSVCard.Instance().GetItem(m_nCsvId);

        // With no card row, all three stats stay at 0.
        if (cardData == null)
        {
            return;
        }

        int nWuliBase = cardData.fForce;
        int nZhiliBase = cardData.fIntelligence;
        int nBingliBase = cardData.fTroops;
        double dAdvValue = 0f;
        CSVCardAdvanced.Item kItem = CSVCardAdvanced.Instance().GetItem(m_nAdvancedLevel);
        // The multiplier column is chosen by quality. A missing advancement row, or a quality
        // outside these five, keeps the multiplier at 0, so only the base counts.
        if (kItem != null)
        {
            if (cardData.nQuality == (int)EQuality.EQuality_Green)
            {
                dAdvValue = kItem.fGAbility;
            }
            else if (cardData.nQuality == (int)EQuality.EQuality_Blue)
            {
                dAdvValue = kItem.fBAbility;
            }
            else if (cardData.nQuality == (int)EQuality.EQuality_Purple)
            {
                dAdvValue = kItem.fVAbility;
            }
            else if (cardData.nQuality == (int)EQuality.EQuality_Orannge)
            {
                dAdvValue = kItem.fOAbility;
            }
            else if (cardData.nQuality == (int)EQuality.EQuality_Dorado)
            {
                dAdvValue = kItem.fDAbility;
            }
        }
        nWuliBase += (int)(cardData.fForce * dAdvValue);
        nZhiliBase += (int)(cardData.fIntelligence * dAdvValue);
        nBingliBase += (int)(cardData.fTroops * dAdvValue);

        int nStyle = cardData.nStyle;
        CSVCardStyleBonus.Item cardStyleBonusData = CSVCardStyleBonus.Instance().GetItem(nStyle);
        // A missing style row returns before anything is stored, so all three stats stay 0 even
        // though the base and advancement parts were already computed.
        if (cardStyleBonusData == null)
        {
            return;
        }

        // Level 1 gets no style bonus; a level of 0 or below would subtract it.
        int nBonus = m_nLevel - 1;
        nWuliBase += nBonus * cardStyleBonusData.nWuliBonus;
        nZhiliBase += nBonus * cardStyleBonusData.nZhiliBonus;
        nBingliBase += nBonus * cardStyleBonusData.nBingliBonus;

        m_nWuli = nWuliBase;
        m_nZhili = nZhiliBase;
        m_nBingli = nBingliBase;
    }

    /// <summary>
    /// Stores stones and the lock flag without any table lookup, so Wuli, Zhili and Bingli stay 0
    /// until their setters run. Both arrays must have at least four elements.
    /// </summary>
    public Card(int nCsvId, int nLevel, int nAdvancedLevel, int[] arrStoneLevel, int[] arrStoneStar, bool bLock)
    {
        m_nCsvId = nCsvId;
        m_nLevel = nLevel;
        m_nAdvancedLevel = nAdvancedLevel;
        m_bLocked = bLock;
        m_bKungfu = false;

        for (int i = 0; i < m_arrStoneLevel.Length; ++i)
        {
            m_arrStoneLevel[i] = arrStoneLevel[i];
            m_arrStoneStar[i] = arrStoneStar[i];
        }
    }

    /// <summary>
    /// Copies the id, level, advancement, four stone slots, awakening state, school skill and rebel
    /// fate talent onto a card built by the parameterless constructor. Every other field keeps that
    /// constructor's defaults.
    /// </summary>
    public Card Clone()
    {
        Card card = new Card();

        card.SetCsvId(GetCsvId());
        card.SetLevel(GetLevel());
        card.SetAdvancedLevel(GetAdvancedLevel());

        for (int i = 0; i < 4; i++)
        {
            card.SetStoneLevel(i, GetStoneLevel(i));
            card.SetStoneStar(i, GetStoneStar(i));
        }
        card.SetJueXingActive(GetJueXingActive());
        card.SetJueXingExp(GetJueXingExp());
        // SetJueXingLevel ignores its argument and recomputes the level from the stored exp, so
        // this call must come after SetJueXingExp.
        card.SetJueXingLevel(GetJueXingExp());
        card.SetSchoolInfo(m_nSchoolSkillId);
        // Passing the group re-derives the rebel fate skill, passives, stat bonus and finished
        // flag for the copy. The group object itself is shared between both cards.
        card.SetRebelFateTalent(GetRebelFateTalent());
        return card;
    }

    /// <summary>
    /// The level is derived from exp through SYSJueXing. The talent entries are copied, so later
    /// changes to talentList don't reach the card, and null leaves the mask empty.
    /// </summary>
    public void SetJuexingInfo(bool bActive, int nExp, List<int> talentList)
    {
        m_bJuexingActive = bActive;
        m_nJuexingExp = nExp;
        m_nJueXingLevel = Singleton<SYSJueXing>.Instance().GetJueXingLevelByExp(m_nJuexingExp);

        m_kListJuexingMask.Clear();
        if (talentList != null)
        {
            for (int i = 0; i < talentList.Count; i++)
            {
                m_kListJuexingMask.Add(talentList[i]);
            }
        }
    }

    public void SetSchoolInfo(int nSkillId)
    {
        m_nSchoolSkillId = nSkillId;
    }

    public int GetCsvId()
    {
        return m_nCsvId;
    }
    public void SetCsvId(int nCsvId)
    {
        m_nCsvId = nCsvId;
    }

    public int GetLevel()
    {
        return m_nLevel;
    }
    public void SetLevel(int nLevel)
    {
        m_nLevel = nLevel;
    }

    public int GetAdvancedLevel()
    {
        return m_nAdvancedLevel;
    }
    public void SetAdvancedLevel(int nAdvancedLevel)
    {
        m_nAdvancedLevel = nAdvancedLevel;
    }

    public int GetStoneLevel(int nType)
    {
        return m_arrStoneLevel[nType];
    }
    public void SetStoneLevel(int nType, int nStoneLevel)
    {
        m_arrStoneLevel[nType] = nStoneLevel;
    }

    public int GetStoneStar(int nType)
    {
        return m_arrStoneStar[nType];
    }
    public void SetStoneStar(int nType, int nStoneStar)
    {
        m_arrStoneStar[nType] = nStoneStar;
    }

    /// <summary>
    /// Reads the same nUncommon column as Common().
    /// </summary>
    public int GetCardType()
    {
        return CSVCard.Instance().GetItem(GetCsvId()).nUncommon;
    }

    public int GetWuli()
    {
        return m_nWuli;
    }
    public void SetWuli(int nWuli)
    {
        m_nWuli = nWuli;
    }
    public int GetZhili()
    {
        return m_nZhili;
    }
    public void SetZhili(int nZhili)
    {
        m_nZhili = nZhili;
    }
    public int GetBingli()
    {
        return m_nBingli;
    }
    public void SetBingli(int nBingli)
    {
        m_nBingli = nBingli;
    }

    public void SetMiliType(int nMiliType)
    {
        m_nMiliType = nMiliType;
    }
    public int GetMiliType()
    {
        return m_nMiliType;
    }

    public void SetLock(bool flag)
    {
        m_bLocked = flag;
    }
    public bool GetLock()
    {
        return m_bLocked;
    }
    public void SetKungfu(bool falg)
    {
        m_bKungfu = falg;
    }
    public bool GetKungfu()
    {
        return m_bKungfu;
    }
    public void SetJueXingActive(bool flag)
    {
        m_bJuexingActive = flag;
    }
    public bool GetJueXingActive()
    {
        return m_bJuexingActive;
    }
    public void SetJueXingExp(int nExp)
    {
        m_nJuexingExp = nExp;
    }
    public int GetJueXingExp()
    {
        return m_nJuexingExp;
    }

    public int GetSchoolSkill()
    {
        return m_nSchoolSkillId;
    }

    public int GetSkinId()
    {
        return m_nSkinId;
    }

    public sanguoprotocol.ValueGroup GetRebelFateTalent()
    {
        return m_kRebelFateTalent;
    }
    /// <summary>
    /// Rebuilds the rebel fate data. For each table row of this card whose talent ID matches a pair
    /// key, the pair value serves as a 1-based index into the row's '|'-separated skill lists and
    /// as a multiplier for the row's stat increases.
    /// </summary>
    public void SetRebelFateTalent(sanguoprotocol.ValueGroup kRebelFateTalent)
    {
        m_kRebelFateTalent = kRebelFateTalent;
        // A null group or a null value list only clears the finished flag before returning.
        if (m_kRebelFateTalent == null)
        {
            m_bIsFinishRebelFate = false;
            return;
        }
        List<sanguoprotocol.ValuePair> kValuePair = m_kRebelFateTalent.values;

        if (kValuePair == null)
        {
            m_bIsFinishRebelFate = false;
            return;
        }

        // The passive list is cleared in place, so references obtained from
        // GetRebelFatePassiveSkill see the new contents. The stat array is replaced instead, so an
        // array fetched earlier keeps its old values.
        m_kListRebelFatePassiveSkill.Clear();
        m_arrRebelFateWuZhiBing = new int[3];
        m_nRebelFateSkill = 0;

        Dictionary<int, CSVRebelFate.Item> kTalentDes = new Dictionary<int, CSVRebelFate.Item>();
        foreach (KeyValuePair<int, CSVRebelFate.Item> pair in CSVRebelFate.Instance().m_kItems)
        {
            CSVRebelFate.Item kCSVItem = pair.Value;
            if (kCSVItem.nCardID == GetCsvId())
            {
                // Dictionary.Add throws if the same talent ID appears twice for this card.
                kTalentDes.Add(kCSVItem.nTalentID, kCSVItem);
                foreach (sanguoprotocol.ValuePair kPair in kValuePair)
                {
                    if (kPair.key == kCSVItem.nTalentID)
                    {
                        //技能
                        if (kCSVItem.strSkill != string.Empty && kCSVItem.strSkill != "null" && kCSVItem.strSkill != "NULL" && kCSVItem.strSkill != " ")
                        {
                            string[] strSkill = kCSVItem.strSkill.Split('|');
                            // Example: a skill entry "501|502|503" with pair value 2 picks 502. A
                            // value of 0, or one above the entry count, picks nothing. A later
                            // matching talent that has a skill overwrites m_nRebelFateSkill.
                            if (kPair.value > 0 && kPair.value <= strSkill.Length)
                            {
                                m_nRebelFateSkill = int.Parse(strSkill[kPair.value - 1]);
                            }
                        }
                        //被动技能
                        if (kCSVItem.strPassiveSkill != string.Empty && kCSVItem.strPassiveSkill != "null" && kCSVItem.strPassiveSkill != "NULL" && kCSVItem.strPassiveSkill != " ")
                        {
                            string[] strSkill = kCSVItem.strPassiveSkill.Split('|');
                            if (kPair.value > 0 && kPair.value <= strSkill.Length)
                            {
                                m_kListRebelFatePassiveSkill.Add(int.Parse(strSkill[kPair.value - 1]));
                            }
                        }

                        if (kCSVItem.nIncreaseWu != 0)
                        {
                            // Example: nIncreaseWu 5 at talent level 3 adds 15 to index 0.
                            m_arrRebelFateWuZhiBing[0] += kCSVItem.nIncreaseWu * kPair.value;
                        }
                        if (kCSVItem.nIncreaseZhi != 0)
                        {
                            m_arrRebelFateWuZhiBing[1] += kCSVItem.nIncreaseZhi * kPair.value;
                        }
                        if (kCSVItem.nIncreaseBing != 0)
                        {
                            m_arrRebelFateWuZhiBing[2] += kCSVItem.nIncreaseBing * kPair.value;
                        }
                    }
                }
            }
        }

        foreach (sanguoprotocol.ValuePair kPair in kValuePair)
        {
            // The card counts as finished when the pair whose key equals the number of this card's
            // talents (key 3 when three rows match) has reached that talent's nMaxSkillLv. The
            // indexer requires that key to be one of the card's talent IDs.
            if (kPair.key == kTalentDes.Count && kPair.value == kTalentDes[kPair.key].nMaxSkillLv)
            {
                m_bIsFinishRebelFate = true;
            }
        }

    }

    public bool GetIsFinishRebelFate()
    {
        return m_bIsFinishRebelFate;
    }
    public void SetIsFinishRebelFate(bool bFlag)
    {
        m_bIsFinishRebelFate = bFlag;
    }

    public int GetRebelFateSkill()
    {
        return m_nRebelFateSkill;
    }
    public void SetRebelFateSkill(int nSkill)
    {
        m_nRebelFateSkill = nSkill;
    }

    /// <summary>
    /// Returns the live list. SetRebelFatePassiveSkill stores the caller's list by reference.
    /// </summary>
    public List<int> GetRebelFatePassiveSkill()
    {
        return m_kListRebelFatePassiveSkill;
    }
    public void SetRebelFatePassiveSkill(List<int> kListRebelFatePassiveSkill)
    {
        m_kListRebelFatePassiveSkill = kListRebelFatePassiveSkill;
    }

    public int[] GetRebelFateWuZhiBing()
    {
        return m_arrRebelFateWuZhiBing;
    }
    public void SetRebelFateWuZhiBing(int[] arrRebelFateWuZhiBing)
    {
        m_arrRebelFateWuZhiBing = arrRebelFateWuZhiBing;
    }

    /// <summary>
    /// The argument is unused; the level comes from m_nJuexingExp via SYSJueXing.
    /// </summary>
    public void SetJueXingLevel(int nExp)
    {
        m_nJueXingLevel = Singleton<SYSJueXing>.Instance().GetJueXingLevelByExp(m_nJuexingExp);
    }

    //觉醒标记
    public void SetJueXingMask(List<int> kMask)
    {
        // Stores the caller's list itself, unlike SetJuexingInfo, which copies the entries.
        m_kListJuexingMask = kMask;
    }
    public List<int> GetJueXingMask()
    {
        return m_kListJuexingMask;
    }

    /// <summary>
    /// Returns the advancement row's prefix plus ConstString.CardNameDot, or an empty string when
    /// no row exists for the advanced level.
    /// </summary>
    public string PrefixName()
    {
        string strPrefix = string.Empty;
        CSVCardAdvanced.Item advData = CSVCardAdvanced.Instance().GetItem(GetAdvancedLevel());
        if (advData != null)
        {
            strPrefix = advData.strPrefix + ConstString.CardNameDot;
        }
        return strPrefix;
    }

    public string CsvName()
    {
        CSVCard.Item cardData = CSVCard.Instance().GetItem(GetCsvId());
        return cardData.strName;
    }

    /// <summary>
    /// Full display name: the possibly empty prefix followed by the table name.
    /// </summary>
    public string Name()
    {
        return PrefixName() + CsvName();
    }

    /// <summary>
    /// Falls back to MT_GongBing when the card row is missing. Country, Rare, Quality, SubQuality,
    /// Style, Gender, TroopID and Desc below follow the same pattern, each with its own default.
    /// </summary>
    public EMiliType Militype()
    {
        EMiliType nMiliType = EMiliType.MT_GongBing;
        CSVCard.Item cardData = CSVCard.Instance().GetItem(GetCsvId());
        if (cardData != null)
        {
            nMiliType = (EMiliType)cardData.nMiliType;
        }
        return nMiliType;
    }

    public int Country()
    {
        int nCountry = 1;
        CSVCard.Item cardData = CSVCard.Instance().GetItem(GetCsvId());
        if (cardData != null)
        {
            nCountry = cardData.nCountry;
        }
        return nCountry;
    }

    public int Rare()
    {
        int nRare = 0;
        CSVCard.Item cardData = CSVCard.Instance().GetItem(GetCsvId());
        if (cardData != null)
        {
            nRare = cardData.nRare;
        }
        return nRare;
    }

    public int Quality()
    {
        int nQuality = 1;
        CSVCard.Item cardData = CSVCard.Instance().GetItem(GetCsvId());
        if (cardData != null)
        {
            nQuality = cardData.nQuality;
        }
        return nQuality;
    }

    public int SubQuality()
    {
        int nSubQuality = 1;
        CSVCard.Item cardData = CSVCard.Instance().GetItem(GetCsvId());
        if (cardData != null)
        {
            nSubQuality = cardData.nSubQuality;
        }
        return nSubQuality;
    }

    public int Style()
    {
        int nStyle = 1;
        CSVCard.Item cardData = CSVCard.Instance().GetItem(GetCsvId());
        if (cardData != null)
        {
            nStyle = cardData.nStyle;
        }
        return nStyle;
    }

    public int Gender()
    {
        int nGender = (int)ECardType.ECardType_Male;
        CSVCard.Item cardData = CSVCard.Instance().GetItem(GetCsvId());
        if (cardData != null)
        {
            nGender = cardData.nGender;
        }
        return nGender;
    }

    public int TroopID()
    {
        int nTroopID = 0;
        CSVCard.Item cardData = CSVCard.Instance().GetItem(GetCsvId());
        if (cardData != null)
        {
            nTroopID = cardData.nTroopID;
        }
        return nTroopID;
    }

    public string Desc()
    {
        string strDesc = string.Empty;
        CSVCard.Item cardData = CSVCard.Instance().GetItem(GetCsvId());
        if (cardData != null)
        {
            strDesc = cardData.strDesc;
        }
        return strDesc;
    }

    /// <summary>
    /// Advanced levels 0 to 3 pick the Normal, Real, Ghost and God skill columns; any other level
    /// falls back to the normal skill.
    /// </summary>
    public int SkillId()
    {
        int nAdvancedLevel = GetAdvancedLevel();
        CSVCard.Item cardData = CSVCard.Instance().GetItem(GetCsvId());
        if (nAdvancedLevel == 0)
        {
            return cardData.nNormalSkill;
        }
        else if (nAdvancedLevel == 1)
        {
            return cardData.nRealSkill;
        }
        else if (nAdvancedLevel == 2)
        {
            return cardData.nGhostSkill;
        }
        else if (nAdvancedLevel == 3)
        {
            return cardData.nGodSkill;
        }
        return cardData.nNormalSkill;
    }

    /// <summary>
    /// Uses the same level-to-column mapping as SkillId, over the friend skill columns.
    /// </summary>
    public int FriendSkillId()
    {
        int nAdvancedLevel = GetAdvancedLevel();
        CSVCard.Item cardData = CSVCard.Instance().GetItem(GetCsvId());
        if (nAdvancedLevel == 0)
        {
            return cardData.nFriendNormalSkill;
        }
        else if (nAdvancedLevel == 1)
        {
            return cardData.nFriendRealSkill;
        }
        else if (nAdvancedLevel == 2)
        {
            return cardData.nFriendGhostSkill;
        }
        else if (nAdvancedLevel == 3)
        {
            return cardData.nFriendGodSkill;
        }
        return cardData.nFriendNormalSkill;
    }

    /// <summary>
    /// Returns the morale cost of whichever skill SkillId() selects, so the cost changes with
    /// advanced level. Returns 0 when the battle system has no such skill.
    /// </summary>
    public float SkillMorale()
    {
        SYSBattleSystem.CSVSkillItem skillData = Singleton<SYSBattleSystem>.Instance().GetCSVSkill(SkillId());
        if (skillData != null)
        {
            return skillData.fNeedMorale;
        }
        return 0.0f;
    }

    /// <summary>
    /// Female cards get 0. Purple gives 0.1 × (level + 1) and orange 0.2 × (level + 1) for advanced
    /// levels 0–3; for example, orange at level 2 gives 0.6. Dorado is a flat 0.8. Other qualities,
    /// or purple and orange outside levels 0–3, give 0.
    /// </summary>
    public double BattleMoraleBonus()
    {
        int nQuality = Quality();
        int nAdvLevel = GetAdvancedLevel();
        if (Gender() == (int)ECardType.ECardType_Female)
        {
            return 0;
        }
        if (nQuality == (int)EQuality.EQuality_Purple)
        {
            if (nAdvLevel == 0) { return 0.1; }
            if (nAdvLevel == 1) { return 0.2; }
            if (nAdvLevel == 2) { return 0.3; }
            if (nAdvLevel == 3) { return 0.4; }
        }
        else if (nQuality == (int)EQuality.EQuality_Orannge)
        {
            if (nAdvLevel == 0) { return 0.2; }
            if (nAdvLevel == 1) { return 0.4; }
            if (nAdvLevel == 2) { return 0.6; }
            if (nAdvLevel == 3) { return 0.8; }
        }
        else if (nQuality == (int)EQuality.EQuality_Dorado)
        {
            return 0.8;
        }
        return 0;
    }

    /// <summary>
    /// Indexes 0–2 map to the three passive skill columns; any other index returns -1 without
    /// reading the row's fields.
    /// </summary>
    public int PassiveSkillId(int nIndex)
    {
        CSVCard.Item cardData = CSVCard.Instance().GetItem(GetCsvId());
        if (nIndex == 0)
        {
            return cardData.nPassiveSkill1;
        }
        else if (nIndex == 1)
        {
            return cardData.nPassiveSkill2;
        }
        else if (nIndex == 2)
        {
            return cardData.nPassiveSkill3;
        }
        return -1;
    }

    /// <summary>
    /// Appends only positive IDs, in slot order, to the caller's list without clearing it. Does
    /// nothing when the card row is missing.
    /// </summary>
    public void PassiveSkillIDS(List<int> passives)
    {
        CSVCard.Item cardData = CSVCard.Instance().GetItem(GetCsvId());

        if (cardData == null)
        {
            return;
        }

        if (cardData.nPassiveSkill1 > 0)
        {
            passives.Add(cardData.nPassiveSkill1);
        }

        if (cardData.nPassiveSkill2 > 0)
        {
            passives.Add(cardData.nPassiveSkill2);
        }

        if (cardData.nPassiveSkill3 > 0)
        {
            passives.Add(cardData.nPassiveSkill3);
        }
    }

    /// <summary>
    /// An out-of-range index looks up ID -1 in CSVPassiveSkill.
    /// </summary>
    public string PassiveSkillDesc(int nIndex)
    {
        int nSkillId = PassiveSkillId(nIndex);
        CSVPassiveSkill.Item passSkillData = CSVPassiveSkill.Instance().GetItem(nSkillId);

        return passSkillData.strDesc;
    }

    /// <summary>
    /// Returns null, with an error log, when the card row is missing. Otherwise returns one entry
    /// for each coop slot 1–6 whose ID isn't -1, in slot order; the list may be empty.
    /// </summary>
    public List<CoopInfo> GetCoopInfo()
    {
        List<CoopInfo> coopInfos = new List<CoopInfo>();
        CSVCard.Item cardData = CSVCard.Instance().GetItem(GetCsvId());
        if (cardData == null)
        {
            Debug.LogError("Can not find card csv id: " + GetCsvId());
            return null;
        }

        if (cardData.nCoopID1 != -1)
        {
            CoopInfo info = new CoopInfo();
            info.nCoopID = cardData.nCoopID1;
            info.strCoopName = cardData.strCoopName1;
            info.fCoopBonus = cardData.fCoopBonus1;
            coopInfos.Add(info);
        }

        if (cardData.nCoopID2 != -1)
        {
            CoopInfo info = new CoopInfo();
            info.nCoopID = cardData.nCoopID2;
            info.strCoopName = cardData.strCoopName2;
            info.fCoopBonus = cardData.fCoopBonus2;
            coopInfos.Add(info);
        }

        if (cardData.nCoopID3 != -1)
        {
            CoopInfo info = new CoopInfo();
            info.nCoopID = cardData.nCoopID3;
            info.strCoopName = cardData.strCoopName3;
            info.fCoopBonus = cardData.fCoopBonus3;
            coopInfos.Add(info);
        }

        if (cardData.nCoopID4 != -1)
        {
            CoopInfo info = new CoopInfo();
            info.nCoopID = cardData.nCoopID4;
            info.strCoopName = cardData.strCoopName4;
            info.fCoopBonus = cardData.fCoopBonus4;
            coopInfos.Add(info);
        }

        if (cardData.nCoopID5 != -1)
        {
            CoopInfo info = new CoopInfo();
            info.nCoopID = cardData.nCoopID5;
            info.strCoopName = cardData.strCoopName5;
            info.fCoopBonus = cardData.fCoopBonus5;
            coopInfos.Add(info);
        }

        if (cardData.nCoopID6 != -1)
        {
            CoopInfo info = new CoopInfo();
            info.nCoopID = cardData.nCoopID6;
            info.strCoopName = cardData.strCoopName6;
            info.fCoopBonus = cardData.fCoopBonus6;
            coopInfos.Add(info);
        }

        return coopInfos;
    }

    /// <summary>
    /// Returns the raw table stat with no level or advancement bonus. Any other ability type,
    /// including Zhanli, gives 0.
    /// </summary>
    public int AbilityBase(ECardAbility eCardAbilityType)
    {
        CSVCard.Item cardData = CSVCard.Instance().GetItem(GetCsvId());

        int nBase = 0;
        if (eCardAbilityType == ECardAbility.CA_Wuli)
        {
            nBase = cardData.fForce;
        }
        else if (eCardAbilityType == ECardAbility.CA_Zhili)
        {
            nBase = cardData.fIntelligence;
        }
        else if (eCardAbilityType == ECardAbility.CA_Bingli)
        {
            nBase = cardData.fTroops;
        }
        return nBase;
    }

    /// <summary>
    /// Computes the level part of a stat as style bonus × (level − 1); for example, bonus 3 at
    /// level 10 adds 27. This matches the level term of the levelled constructor.
    /// </summary>
    private int AbilityLevel(ECardAbility eCardAbilityType)
    {
        int nLevel = 0;
        int nBonus = GetLevel() - 1;

        int nUpgradeBonus = UpgradeBonus(eCardAbilityType);
        nLevel = nUpgradeBonus * nBonus;
        return nLevel;
    }

    // Common()'s values: a regular card is the table's uncommon kind 0
    public static class CommonType
    {
        public const int RegularCard = (int)EUncommonType.EUT_Normal;
    }

    public int Common()
    {
        CSVCard.Item cardData = CSVCard.Instance().GetItem(GetCsvId());
        return cardData.nUncommon;
    }

    /// <summary>
    /// Returns the per-level increment from the style row. Zhanli is (Wuli + Zhili + Bingli
    /// bonuses) × 2, so bonuses of 3, 2 and 1 give 12; each part does its own style lookup.
    /// </summary>
    private int UpgradeBonus(ECardAbility eCardAbilityType)
    {
        if (eCardAbilityType == ECardAbility.CA_Zhanli)
        {
            int nWuLiUpgrade = UpgradeBonus(ECardAbility.CA_Wuli);
            int nZhiLiUpgrade = UpgradeBonus(ECardAbility.CA_Zhili);
            int nBingLiUpgrade = UpgradeBonus(ECardAbility.CA_Bingli);

            int nZhanliUpgrade = (nWuLiUpgrade + nZhiLiUpgrade + nBingLiUpgrade) * 2;       //目前武力智力兵力加成是1：1：1
            return nZhanliUpgrade;
        }

        CSVCardStyleBonus.Item cardStyleBonusData = CSVCardStyleBonus.Instance().GetItem(Style());
        // Without a style row, the Zhanli case logs three errors and returns 0.
        if (cardStyleBonusData == null)
        {
            Debug.LogError("Can not find card style: " + Style());
            return 0;
        }

        if (eCardAbilityType == ECardAbility.CA_Wuli)
        {
            return cardStyleBonusData.nWuliBonus;
        }
        else if (eCardAbilityType == ECardAbility.CA_Zhili)
        {
            return cardStyleBonusData.nZhiliBonus;
        }
        else if (eCardAbilityType == ECardAbility.CA_Bingli)
        {
            return cardStyleBonusData.nBingliBonus;
        }
        return 0;
    }

    /// <summary>
    /// Picks the multiplier column by quality, as the levelled constructor does, but via Quality(),
    /// which defaults to 1 for an unknown card. Returns 0 when no column applies.
    /// </summary>
    private double AdvBonus()
    {
        double dAdvValue = 0;
        CSVCardAdvanced.Item kItem = CSVCardAdvanced.Instance().GetItem(m_nAdvancedLevel);
        if (kItem != null)
        {
            if (Quality() == (int)EQuality.EQuality_Green)
            {
                dAdvValue = kItem.fGAbility;
            }
            else if (Quality() == (int)EQuality.EQuality_Blue)
            {
                dAdvValue = kItem.fBAbility;
            }
            else if (Quality() == (int)EQuality.EQuality_Purple)
            {
                dAdvValue = kItem.fVAbility;
            }
            else if (Quality() == (int)EQuality.EQuality_Orannge)
            {
                dAdvValue = kItem.fOAbility;
            }
            else if (Quality() == (int)EQuality.EQuality_Dorado)
            {
                dAdvValue = kItem.fDAbility;
            }
        }

        return dAdvValue;
    }

    /// <summary>
    /// Scans the level table in enumeration order, taking the id of each row whose nNeedExp the
    /// stored exp reaches and stopping at the first row it doesn't reach, so rows must be in
    /// ascending need order. Example: needs of 0, 100 and 300 for ids 1, 2 and 3 with exp 150 give
    /// 2. Starts at 1 and never reads m_nJueXingLevel.
    /// </summary>
    public int GetJueXingLevel()
    {
        int nLevel = 1;
        foreach (KeyValuePair<int, CSVCardJuexingLevel.Item> pair in CSVCardJuexingLevel.Instance().m_kItems)
        {
            CSVCardJuexingLevel.Item kItem = pair.Value;
            if (m_nJuexingExp >= kItem.nNeedExp)
            {
                nLevel = kItem.id;
            }
            else
            {
                break;
            }
        }
        return nLevel;
    }
}
