/*
 * Builds a cached formation of troops, picked cards and picked weapons, answers which cards and
 * weapons a given formation leaves unassigned, and sends an edited formation to the server.
 * GetBuduiInfo fills the cache from the kungfu system's troop plan, while GetLocalBuduiInfo fills
 * it with fixed sample values. The idle, sorted and lookup queries read m_kPickedCardList and
 * m_lWeapon, so one of those two builders must run first. The queries check cards against the
 * formation passed in by the caller rather than the cached one. RequestSaveBuduiInfo turns a
 * formation back into the protocol's troop records, reading follower slots by position.
 */
using ProtoBuf;
using sanguoprotocol;
using System;
using System.Collections.Generic;
using UnityEngine;

public class SYSYanwuBudui : Singleton<SYSYanwuBudui>
{
    /// <summary>
    /// Pairs a card id with the key it is ordered by, so the sorted query can sort once and then
    /// project the ids.
    /// </summary>
    private struct SortInfo
    {
        public int CsvId;
        public float CompareValue;
        public SortInfo(int id, float value)
        {
            CsvId = id;
            CompareValue = value;
        }
    }

    /// <summary>
    /// Starts as an empty static handler, so invoking it never needs a null check even before
    /// anyone assigns a handler.
    /// </summary>
    public System.Action<bool> OnReceiveSaveBuduiInfo = OnReceiveSaveBuduiInfoDefault;

    YanwuBuduiInfo m_kBuduiInfo;
    /// <summary>
    /// Rebuilt together with m_lWeapon by both builders; every idle and lookup query below
    /// dereferences it.
    /// </summary>
    YanwuPickedCardList m_kPickedCardList;
    List<int> m_lWeapon;
    KungfuTroopPlanData m_kPlanData;
    public int m_nEnterBuduiUIParam { get; set; }

    /// <summary>
    /// Rebuilds all three cached collections from the current troop plan and returns a clone of the
    /// troop list rather than the cached field itself.
    /// </summary>
    public YanwuBuduiInfo GetBuduiInfo()
    {
        m_kBuduiInfo = new YanwuBuduiInfo();

        KungfuTroopPlanData kPlanData = Singleton<SYSKungfuSystem>.Instance().GetTroopPlanData();

        // Passed by ref to every ability call for every card, so any values the card system stores
        // in it carry over from one card to the next.
        Dictionary<ECardBonusType, int> kBonusValueFromGlobalStrategy = new Dictionary<ECardBonusType, int>();

        for (int i = 0; i < kPlanData.kTroopPlan.Count; i++)
        {
            SimpleTroop stTroop = kPlanData.kTroopPlan[i];
            int nChief = stTroop.iChief;
            int nForward = stTroop.iForward;
            int nCounsellor = stTroop.iCounsellor;
            int nAssistant = stTroop.iAssistant;
            int nMaid = stTroop.iMaid;
            int nWeapon = stTroop.iWeapon;
            int nTrainingInfo = stTroop.iTrainingInfo;
            // Slot order is forward, counsellor, assistant, maid; RequestSaveBuduiInfo reads slots
            // 0 to 3 back in exactly this order.
            List<YanwuSuicongInfo> suicongList = new List<YanwuSuicongInfo>();
            suicongList.Add(new YanwuSuicongInfo(nForward, nChief, ETroopRoles.TR_Forward));
            suicongList.Add(new YanwuSuicongInfo(nCounsellor, nChief, ETroopRoles.TR_Counsellor));
            suicongList.Add(new YanwuSuicongInfo(nAssistant, nChief, ETroopRoles.TR_Assistant));
            suicongList.Add(new YanwuSuicongInfo(nMaid, nChief, ETroopRoles.TR_Maid));
            m_kBuduiInfo.Add(new YanwuTroopInfo(nChief, suicongList, nWeapon, nTrainingInfo));
        }

        m_kPickedCardList = new YanwuPickedCardList();

        // The loop counts from 1, so the plan index is i - 1; kPickedCards needs at least
        // GetMAXWarriorNum entries or the lookup throws.
        for (int i = 1; i <= Singleton<SYSKungfuSystem>.Instance().GetMAXWarriorNum(); i++)
        {
            int nCardGuid = kPlanData.kPickedCards[i - 1];
            Card kCard = Singleton<SYSCardSystem>.Instance().KungfuCard(nCardGuid);
            int nWuli;
            int nZhili;
            int nBingli;

            // Each ability is computed with INVALID_GUID as the first argument and the
            // ExceptTroopAbilityBonusType set, once each for Wuli, Zhili and Bingli.
            Singleton<SYSCardSystem>.Instance().GetCardAbility(SYSCardSystem.INVALID_GUID, kCard, ECardAbility.CA_Wuli, out nWuli,
                SYSCardSystem.ExceptTroopAbilityBonusType, ref kBonusValueFromGlobalStrategy, 0);
            Singleton<SYSCardSystem>.Instance().GetCardAbility(SYSCardSystem.INVALID_GUID, kCard, ECardAbility.CA_Zhili, out nZhili,
                SYSCardSystem.ExceptTroopAbilityBonusType, ref kBonusValueFromGlobalStrategy, 0);
            Singleton<SYSCardSystem>.Instance().GetCardAbility(SYSCardSystem.INVALID_GUID, kCard, ECardAbility.CA_Bingli, out nBingli,
                SYSCardSystem.ExceptTroopAbilityBonusType, ref kBonusValueFromGlobalStrategy, 0);

            YanwuCardInfo kCardInfo = new YanwuCardInfo(nCardGuid, nWuli, nZhili, nBingli, kCard.GetLevel(), (int)kCard.Militype());
            m_kPickedCardList.Add(kCardInfo);
        }

        m_lWeapon = new List<int>();
        // Copies the first GetMAXWeaponNum weapon ids in plan order; kPickedWeapons must be at
        // least that long.
        for (int i = 0; i < Singleton<SYSKungfuSystem>.Instance().GetMAXWeaponNum(); i++)
        {
            int nGUID = kPlanData.kPickedWeapons[i];

            m_lWeapon.Add(nGUID);
        }

        return m_kBuduiInfo.Clone();
    }

    /// <summary>
    /// Fills the cache with fixed values instead of plan data: five troops with chiefs 0, 2, 3, 4
    /// and 5, ten cards and three weapons.
    /// </summary>
    public YanwuBuduiInfo GetLocalBuduiInfo()
    {
        m_kBuduiInfo = new YanwuBuduiInfo();

        m_kBuduiInfo.Add(new YanwuTroopInfo(0, YanwuSuicongInfo.GenerateFourDefaultSuicong(), 0, 0));

        List<YanwuSuicongInfo> suicongList = YanwuSuicongInfo.GenerateFourDefaultSuicong();

        // Only the troop with chief 2 gets followers: 1 in slot 0 and 6 in slot 3, with weapon 1
        // and training value 1.
        suicongList[0] = new YanwuSuicongInfo(1, 2, ETroopRoles.TR_Forward);
        suicongList[3] = new YanwuSuicongInfo(6, 2, ETroopRoles.TR_Counsellor);

        m_kBuduiInfo.Add(new YanwuTroopInfo(2, suicongList, 1,1));
        m_kBuduiInfo.Add(new YanwuTroopInfo(3, YanwuSuicongInfo.GenerateFourDefaultSuicong(), 0, 0));
        m_kBuduiInfo.Add(new YanwuTroopInfo(4, YanwuSuicongInfo.GenerateFourDefaultSuicong(), 0, 0));
        m_kBuduiInfo.Add(new YanwuTroopInfo(5, YanwuSuicongInfo.GenerateFourDefaultSuicong(), 0, 0));

        m_kPickedCardList = new YanwuPickedCardList();
        // Card i gets abilities i*10, i*11 and i*22 and level i; card 3, for example, gets 30, 33,
        // 66 and level 3.
        for (int i = 1; i <= 10; i++)
        {
            YanwuCardInfo cardInfo = new YanwuCardInfo(i, i * 10, i * 11, i * 22, i, 1);
            m_kPickedCardList.Add(cardInfo);
        }

        m_lWeapon = new List<int>();
        m_lWeapon.Add(1);
        m_lWeapon.Add(11);
        m_lWeapon.Add(21);

        return m_kBuduiInfo.Clone();
    }


    public List<int> GetAllWujiangCsvIds()
    {
        List<int> allWujiangCsvIds = new List<int>();
        m_kPickedCardList.ForEach(delegate(YanwuCardInfo cardInfo) { allWujiangCsvIds.Add(cardInfo.CsvId); });
        return allWujiangCsvIds;
    }

    /// <summary>
    /// A card counts as idle when no troop in buduiInfo uses its id as chief or follower;
    /// onlyFemale further keeps only cards whose IsFemale is set.
    /// </summary>
    public List<int> GetAllIdleWujiangCsvIds(YanwuBuduiInfo buduiInfo, bool onlyFemale = false)
    {
        List<int> allWujiangCsvIds = new List<int>();
        m_kPickedCardList.ForEach(delegate(YanwuCardInfo cardInfo)
        {
            bool ok = true;
            int csvId = cardInfo.CsvId;
            for (int i = 0; i < buduiInfo.Count; i++)
            {
                YanwuTroopInfo troopInfo = buduiInfo[i];
                if (troopInfo.ZhuJiangCsvId == csvId ||
                    troopInfo.SuicongList.Exists(delegate(YanwuSuicongInfo suicong) { return suicong.CsvId == csvId; })
                )
                {
                    ok = false;
                    break;
                }
            }
            if (ok)
            {
                if (!onlyFemale || cardInfo.IsFemale)
                {
                    allWujiangCsvIds.Add(csvId);
                }
            }
        });
        return allWujiangCsvIds;
    }

    /// <summary>
    /// Filters like GetAllIdleWujiangCsvIds and additionally drops cards whose table nTroopID
    /// matches a placed general's, then returns ids ordered by RetrieveCompareValue.
    /// </summary>
    public List<int> GetAllIdleWujiangSortedCsvIds(YanwuBuduiInfo buduiInfo, ESortType sortType, bool bZhujiang, bool onlyFemale = false,  int nIndex = 0)
    {
        List<SortInfo> allSortInfos = new List<SortInfo>();
        m_kPickedCardList.ForEach(delegate(YanwuCardInfo cardInfo)
        {
            bool ok = true;
            int csvId = cardInfo.CsvId;
            for (int i = 0; i < buduiInfo.Count; i++)
            {
                YanwuTroopInfo troopInfo = buduiInfo[i];

                if (troopInfo.ZhuJiangCsvId == csvId ||
                    troopInfo.SuicongList.Exists(delegate(YanwuSuicongInfo suicong) { return suicong.CsvId == csvId; })
                )
                {
                    ok = false;
                    break;
                }

                // A card with no table row stops the troop scan early, so it keeps whatever result
                // the troops checked before it produced.
                CSVCard.Item cardTblInfo = CSVCard.Instance().GetItem(csvId);

                if (null == cardTblInfo)
                {
                    break;
                }

                CSVCard.Item tbWujiangLineup = CSVCard.Instance().GetItem(troopInfo.ZhuJiangCsvId);

                // When picking a chief, the card is dropped if its nTroopID equals the chief's
                // nTroopID in any troop.
                if (bZhujiang)
                {
                    if ((tbWujiangLineup != null) && (cardTblInfo.nTroopID == tbWujiangLineup.nTroopID))
                    {
                        ok = false;
                        break;
                    }
                }
                else
                {
                    // When picking a follower, only the troop at nIndex is checked against
                    // nTroopID, both its chief and its followers.
                    if (nIndex != i)
                    {
                        continue;
                    }

                    if ((tbWujiangLineup != null) && (cardTblInfo.nTroopID == tbWujiangLineup.nTroopID))
                    {
                        ok = false;
                        break;
                    }

                    // This break leaves only the follower loop, but ok is already false, so the
                    // card is still dropped after the outer loop finishes.
                    for (int j = 0; j < troopInfo.SuicongList.Count; j++)
                    {
                        CSVCard.Item tbWujiangTemp = CSVCard.Instance().GetItem(troopInfo.SuicongList[j].CsvId);
                        if ((tbWujiangTemp != null) && (cardTblInfo.nTroopID == tbWujiangTemp.nTroopID))
                        {
                            ok = false;
                            break;
                        }
                    }
                }
            }
            if (ok)
            {
                if (!onlyFemale || cardInfo.IsFemale)
                {
                    allSortInfos.Add(new SortInfo(csvId, RetrieveCompareValue(cardInfo, sortType)));
                }
            }
        });
        // Compares y against x, so the largest key comes first: keys 30, 50, 40 give the order 50,
        // 40, 30.
        allSortInfos.Sort(delegate(SortInfo x, SortInfo y) { return y.CompareValue.CompareTo(x.CompareValue); });
        List<int> allWujiangCsvIds = new List<int>();
        allSortInfos.ForEach(delegate(SortInfo sortInfo) { allWujiangCsvIds.Add(sortInfo.CsvId); });
        return allWujiangCsvIds;
    }

    /// <summary>
    /// Combat-power sorting reads the card's own ZhanliValue; the four ability sorts read
    /// BonusValue from UIYanwuBudui's follower info for that card, and any other type gives every
    /// card 0.
    /// </summary>
    private static float RetrieveCompareValue(YanwuCardInfo cardInfo, ESortType sortType)
    {
        YanwuSuicongInfo targetSuicong = null;
        if (sortType != ESortType.ST_AbiZhanli)
        {
            targetSuicong = UIYanwuBudui.Instance().GetSuicongInfoByCsvId(cardInfo.CsvId);
        }
        switch (sortType)
        {
            case ESortType.ST_AbiZhanli: return cardInfo.ZhanliValue;
            case ESortType.ST_AbiWuli:
            case ESortType.ST_AbiZhili:
            case ESortType.ST_AbiBingli:
            case ESortType.ST_AbiMorale: return targetSuicong.BonusValue;
            default: return 0;
        }
    }

    /// <summary>
    /// Keeps each cached weapon id that no troop in buduiInfo has as WeaponCsvId, in cached order.
    /// </summary>
    public List<int> GetAllIdleWeaponCsvIds(YanwuBuduiInfo buduiInfo)
    {
        List<int> weapons = new List<int>();
        m_lWeapon.ForEach(delegate(int weapon)
        {
            if (!buduiInfo.Exists(delegate(YanwuTroopInfo troop) { return troop.WeaponCsvId == weapon; }))
            {
                weapons.Add(weapon);
            }
        });
        return weapons;
    }

    public YanwuCardInfo FindCardInfoByGuid(int guid)
    {
        // Matches the argument against each entry's CsvId and returns the first hit, or the
        // default value when none matches.
        return m_kPickedCardList.Find(delegate(YanwuCardInfo cardInfo) { return cardInfo.CsvId == guid; });
    }

    public YanwuTroopInfo FindTroopInfoByCommanderCsvId(int commanderCsvId)
    {
        YanwuTroopInfo targetTroopInfo = null;
        // While the UI instance exists, its answer is returned even when that answer is null, and
        // the cached list is not consulted.
        if (null != UIYanwuBudui.Instance())
        {
            return UIYanwuBudui.Instance().GetYanwuTroopInfoByCommanderCsvId(commanderCsvId);
        }
        if (null != m_kBuduiInfo)
        {
            // ForEach keeps overwriting the result, so with duplicate chiefs the last matching
            // troop wins.
            m_kBuduiInfo.ForEach(delegate(YanwuTroopInfo troop)
            {
                if (troop.ZhuJiangCsvId == commanderCsvId)
                {
                    targetTroopInfo = troop;
                }
            });
        }
        return targetTroopInfo;
    }

    /// <summary>
    /// Finds the level-1 tech row whose nType equals the card's nMiliType, scanning the whole table
    /// so the last match wins; returns 0 when the card row or a match is missing.
    /// </summary>
    public int GetTrainingGeneralTechId(int csvId)
    {
        int techId = 0;
        int cardCsvId = csvId;
        CSVCard.Item tbCard = CSVCard.Instance().GetItem(cardCsvId);
        if (null != tbCard)
        {
            int soldierType = tbCard.nMiliType;
            foreach (var kvp in CSVSoldireTech.Instance().m_kItems)
            {
                CSVSoldireTech.Item techCsv = kvp.Value;
                if (techCsv.nType == soldierType && techCsv.nLevel == 1)
                {
                    techId = techCsv.id;
                }
            }
        }
        return techId;
    }

    /// <summary>
    /// Loads the formation from the plan on first use; returns the TrainingInfo of the last troop
    /// led by that chief, or 0 if none.
    /// </summary>
    public int GetCurTrainingAdvTechId(int zhujiang)
    {
        int advId = 0;
        if (m_kBuduiInfo == null)
        {
            GetBuduiInfo();
        }
        m_kBuduiInfo.ForEach(delegate(YanwuTroopInfo troop) 
        {
            if (troop.ZhuJiangCsvId == zhujiang)
            {
                advId = troop.TrainingInfo;
            }
        });

        return advId;
    }

    public void RequestSaveBuduiInfo(YanwuBuduiInfo buduiInfo)
    {
        CSSetSimpleTroop kCSSetSimpleTroop;
        kCSSetSimpleTroop = new CSSetSimpleTroop();
        kCSSetSimpleTroop.kSimpleTroops = new List<sanguoprotocol.SimpleTroop>();

        // Each troop must have at least four follower slots, because slots 0 to 3 are read without
        // a count check.
        foreach (YanwuTroopInfo troop in buduiInfo)
        {
            sanguoprotocol.SimpleTroop simpleTroop = new sanguoprotocol.SimpleTroop();
            simpleTroop.iChief = troop.ZhuJiangCsvId;
            simpleTroop.iForward = troop.SuicongList[0].CsvId;
            simpleTroop.iCounsellor = troop.SuicongList[1].CsvId;
            simpleTroop.iAssistant = troop.SuicongList[2].CsvId;
            simpleTroop.iMaid = troop.SuicongList[3].CsvId;
            simpleTroop.iWeapon = troop.WeaponCsvId;
            simpleTroop.iTrainingInfo = troop.TrainingInfo;

            kCSSetSimpleTroop.kSimpleTroops.Add(simpleTroop);
        }

        // Sends one CS_SIMPLE_TROOPS message holding every troop of the given formation in order.
        Game.Instance().GetNetMsgSender().Send(kCSSetSimpleTroop, ProtocolType.CS_SIMPLE_TROOPS);
    }

    public static void OnReceiveSaveBuduiInfoDefault(bool bReceived)
    {

    }
}
