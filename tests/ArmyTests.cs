/*
 * Checks how the army systems react to server messages by serializing protocol objects with the
 * program's serializer and handing the bytes to MessageDispatcher as if they had come from the
 * network, then reading the outcome back through each system's getters. All tests share the
 * program booted once for the Program collection, so its cards, troops and tables carry over from
 * test to test. Tests that lend table rows or replace the player's data undo that in a finally
 * block; otherwise later tests would see the lent rows or the replaced cards. CardEvent wraps
 * Receive for the GET_CARD game event, whose integer list starts with the card operation.
 */
using System.Collections.Generic;
using System.IO;
using sanguoprotocol;
using Xunit;

/// <summary>
/// The army's systems: cards, troops, runes, weapons, equipment, the bag and levels. Each reply goes
/// through MessageDispatcher to the handler its system (or PlayerData for it) registered.
/// </summary>
[Collection("Program")]
public class ArmyTests
{
    /// <summary>
    /// The bytes go through ProcessMsg under the given type number, the same entry point a network
    /// reply takes, so the handler registered for that number runs exactly as in play.
    /// </summary>
    static void Receive(int iMsgType, object kMsg)
    {
        MemoryStream kStream = new MemoryStream();
        NetReciever.m_kSerializer.Serialize(kStream, kMsg);
        MessageDispatcher.Instance().ProcessMsg(iMsgType, kStream.ToArray());
    }

    /// <summary>
    /// Per the assertions below, the values after the operation are the card guid, its table id,
    /// its level and its advanced level, padded with two zeros.
    /// </summary>
    static void CardEvent(params int[] arrParam)
    {
        Receive((int)SSMsgType.GameEvent, new GameEvent { eventtype = (int)GameEventType.GET_CARD, intparam = new List<int>(arrParam) });
    }

    [Fact]
    public void CardUpgradeEventChangesTheCard()
    {
        // The Card object is fetched before the event, so the asserts show that the upgrade
        // changes this same object in place rather than swapping in a new one.
        Card kCard = Singleton<SYSCardSystem>.Instance().FindOneCard(1);
        CardEvent((int)ECardOperation.CO_Upgrade, 1, 45, 20, 2, 0, 0);
        Assert.Equal(20, kCard.GetLevel());
        Assert.Equal(2, kCard.GetAdvancedLevel());

        // Level 20 drops to 10, so the upgrade sets the sent level rather than adding to it.
        CardEvent((int)ECardOperation.CO_Upgrade, 1, 45, 10, 1, 0, 0);
        Assert.Equal(10, kCard.GetLevel());
    }

    [Fact]
    public void CardAddKeepsTheCardAlreadyHeldAndDeleteRemovesIt()
    {
        SYSCardSystem kCards = Singleton<SYSCardSystem>.Instance();
        CardEvent((int)ECardOperation.CO_Add, 9, 101, 1, 0, 0, 0);
        // A second add for guid 9 with table id 445 is ignored: the assert still finds table id
        // 101, so an add never overwrites a card that is already held.
        CardEvent((int)ECardOperation.CO_Add, 9, 445, 5, 0, 0, 0);
        Assert.Equal(101, kCards.FindOneCard(9).GetCsvId());

        // After the delete, guid 9 is free again, which lets the test run twice in one session.
        CardEvent((int)ECardOperation.CO_Delete, 9, 101, 1, 0, 0, 0);
        Assert.Null(kCards.FindOneCard(9));
    }

    [Fact]
    public void CardDataWithATalentNotYetLearnedKeepsEveryCard()
    {
        SYSCardSystem kCards = Singleton<SYSCardSystem>.Instance();
        // The boot card data is kept so the finally block can send it back and restore the cards
        // that other tests expect.
        SCDataCards kOld = PlayerData.Instance().GetDataObject<SCDataCards>(DataTypeIndex.DTI_Card);
        // The shipped rebel-fate table has no rows: one is lent for the first card's talent 1.
        CSVRebelFate.Instance().m_kItems[9001] = new CSVRebelFate.Item { id = 9001, nCardID = 45, nTalentID = 1, nMaxSkillLv = 2, strSkill = "7|8", strPassiveSkill = "null" };
        // Talent 1 with value 0 is the not-yet-learned case the test is named for, while the lent
        // row gives card 45's talent 1 its skills.
        ValueGroup kTalent = new ValueGroup { values = new List<ValuePair> { new ValuePair { key = 1, value = 0 } } };
        List<int> kStones = new List<int> { 1, 1, 1, 1 }, kStars = new List<int> { 0, 0, 0, 0 };
        OneCard kFirst = new OneCard { guid = 1, cardID = 45, caredLevel = 10, arrStoneLevel = kStones, arrStoneStar = kStars, rebelFateTalent = kTalent };
        OneCard kSecond = new OneCard { guid = 2, cardID = 445, caredLevel = 5, arrStoneLevel = kStones, arrStoneStar = kStars };
        try
        {
            Receive((int)SSMsgType.SC_CardData, new SCDataCards { cards = new List<OneCard> { kFirst, kSecond } });
            // Update is called before the lookups; the asserts depend on the received list having
            // been applied by then.
            kCards.Update();
            // The unlearned talent gives no rebel fate skill, and the second card is still
            // present, so that talent does not stop the cards after it from being kept.
            Assert.Equal(0, kCards.FindOneCard(1).GetRebelFateSkill());
            Assert.NotNull(kCards.FindOneCard(2));
        }
        finally
        {
            CSVRebelFate.Instance().m_kItems.Remove(9001);
            // Sending the boot data and calling Update again puts the card system back as the
            // other tests found it.
            Receive((int)SSMsgType.SC_CardData, kOld);
            kCards.Update();
        }
    }

    [Fact]
    public void TrainingCardInfoShowsTheChosenTypesTechAtTheBooksLevel()
    {
        // The shipped training tables have no rows: a card's two tech types (11 and 12), a book
        // of level 2 and the techs of type 11 and of the card's own military type are lent.
        CardEvent((int)ECardOperation.CO_Add, 19, 101, 1, 0, 0, 0);
        // The card's military type is read after the card is added, because the lent techs 9211
        // and 9212 must carry that type for the fallback case.
        int nMili = (int)Singleton<SYSCardSystem>.Instance().FindOneCard(19).Militype();
        // Row 101 matches the table id of the card just added and gives it tech types 11 and 12.
        CSVTrainingWarriorInfo.Instance().m_kItems[101] = new CSVTrainingWarriorInfo.Item { id = 101, nTechType1 = 11, nTechType2 = 12 };
        CSVTrainingBookInfo.Instance().m_kItems[9401] = new CSVTrainingBookInfo.Item { id = 9401, nLevel = 2 };
        CSVSoldireTech.Instance().m_kItems[9201] = new CSVSoldireTech.Item { id = 9201, nType = 11, nLevel = 1, strLimit = "1|1|1|1|1" };
        CSVSoldireTech.Instance().m_kItems[9202] = new CSVSoldireTech.Item { id = 9202, nType = 11, nLevel = 2, strLimit = "2|2|2|2|2" };
        CSVSoldireTech.Instance().m_kItems[9211] = new CSVSoldireTech.Item { id = 9211, nType = nMili, nLevel = 1, strLimit = "1|1|1|1|1" };
        CSVSoldireTech.Instance().m_kItems[9212] = new CSVSoldireTech.Item { id = 9212, nType = nMili, nLevel = 2, strLimit = "2|2|2|2|2" };
        // iIndex 11 chooses tech type 11, and all five book slots hold book 9401 of level 2.
        TrainingCardData kData = new TrainingCardData { iGUID = 19, iIndex = 11, iBookID = new List<int> { 9401, 9401, 9401, 9401, 9401 } };
        try
        {
            Receive(666, new TrainingCardInfo { kTrainingCardData = new List<TrainingCardData> { kData } });
            // Type 11 belongs to the card, and the book's level 2 picks that type's level-2 row,
            // 9202 rather than 9201.
            Assert.Equal(9202, Singleton<SysTrainingWarrior>.Instance().GetCurTrainingAdvTechId(19));

            // A chosen type the card does not have falls back to its military type's level-1 tech.
            kData.iIndex = 5;
            Receive(666, new TrainingCardInfo { kTrainingCardData = new List<TrainingCardData> { kData } });
            Assert.Equal(9211, Singleton<SysTrainingWarrior>.Instance().GetCurTrainingAdvTechId(19));
        }
        finally
        {
            // The last training reply the system sees has no entry for guid 19 before the rows it
            // referred to are removed.
            Receive(666, new TrainingCardInfo());
            CSVTrainingWarriorInfo.Instance().m_kItems.Remove(101);
            CSVTrainingBookInfo.Instance().m_kItems.Remove(9401);
            foreach (int nId in new[] { 9201, 9202, 9211, 9212 })
                CSVSoldireTech.Instance().m_kItems.Remove(nId);
            // The card is deleted last, because every lookup above needed it.
            CardEvent((int)ECardOperation.CO_Delete, 19, 101, 1, 0, 0, 0);
        }
    }

    [Fact]
    public void BattleTroopLoadStoresTheTroopInClientPositions()
    {
        // The asserts expect both coordinates negated on load: 0.25 becomes -0.25 and -0.5 becomes
        // 0.5.
        sanguoprotocol.WarriorDesc kWarrior = new sanguoprotocol.WarriorDesc { fStartPosX = 0.25f, fStartPosY = -0.5f };
        TroopData kTroop = new TroopData { iTroopIndex = 1, battleTroop = new BattleTroop { zhanli = 900, warriors = new List<sanguoprotocol.WarriorDesc> { kWarrior } } };
        Receive((int)ProtocolType.SC_BATTLE_TROOPS_LOAD, new SCLoadBattleTroop { iBattleType = (int)EBattleType.EBT_TopTeam, troopData = new List<TroopData> { kTroop } });

        SYSBuduiSystem kBudui = Singleton<SYSBuduiSystem>.Instance();
        Assert.Equal(900, kBudui.GetTroopTotalZhanLi(EBattleType.EBT_TopTeam, 1));
        Assert.Equal(-0.25f, kBudui.GetTroopWarriorList(EBattleType.EBT_TopTeam, 1)[0].fStartPosX);
        Assert.Equal(0.5f, kBudui.GetTroopWarriorList(EBattleType.EBT_TopTeam, 1)[0].fStartPosY);

        // A load with no troop data leaves troop 1's combat power at 0, so a reload replaces the
        // stored troops instead of merging with them.
        Receive((int)ProtocolType.SC_BATTLE_TROOPS_LOAD, new SCLoadBattleTroop { iBattleType = (int)EBattleType.EBT_TopTeam });
        Assert.Equal(0, kBudui.GetTroopTotalZhanLi(EBattleType.EBT_TopTeam, 1));
    }

    [Fact]
    public void TroopPlanReplyKeepsOtherPlansAndThePlanInUseAnswersTheLiveTroops()
    {
        SYSBuduiSystem kBudui = Singleton<SYSBuduiSystem>.Instance();
        // The plan in use before the test is kept so that the second reply can hand it back.
        int nUsing = kBudui.GetUsingPlan();
        SCDataTroops kPlan = new SCDataTroops { planindex = 3, usingplan = 3, troops = new List<SCDataTroops.OneTroop> { new SCDataTroops.OneTroop { commandercardguid = 2 } } };
        Receive((int)SSMsgType.SC_BUDUI_CHUZHAN, kPlan);
        Assert.Equal(3, kBudui.GetUsingPlan());
        // Assert.Same requires the PlayerData troops object to be the very object stored for plan
        // 3 while plan 3 is in use.
        Assert.Same(PlayerData.Instance().GetDataObject<SCDataTroops>(DataTypeIndex.DTI_Troops), kBudui.GetTroopData(3));

        // This reply is for plan 4 and restores the earlier plan in use; plan 3's stored troops
        // must survive it.
        Receive((int)SSMsgType.SC_BUDUI_CHUZHAN, new SCDataTroops { planindex = 4, usingplan = nUsing });
        Assert.Equal(2, kBudui.GetTroopData(3).troops[0].commandercardguid);
        Assert.Equal(nUsing, kBudui.GetUsingPlan());
    }

    [Fact]
    public void RuneLevelInfoTellsWhetherASeasonRuns()
    {
        Receive((int)ProtocolType.SC_RUNE_INFO, new RuneLevelInfo { iCurLevel = 2, iSeasonEndTime = 100 });
        Assert.True(Singleton<SYSRuneLevel>.Instance().CheckRuneLevelSeason());

        // With no end time (0) no season runs, while an end time of 100 counted as a running
        // season.
        Receive((int)ProtocolType.SC_RUNE_INFO, new RuneLevelInfo { iCurLevel = 2 });
        Assert.False(Singleton<SYSRuneLevel>.Instance().CheckRuneLevelSeason());
    }

    [Fact]
    public void RuneBagSyncFillsTheRunesAndDecomposeTakesThemOut()
    {
        // The shipped rune table has no rows: one is lent for the test.
        CSVRune.Instance().m_kItems[9001] = new CSVRune.Item { id = 9001, nSet = 3, nPos = 2, nQuality = 4 };
        // Level 6 travels as an attribute in the item's base group, not as a field of the item.
        ValueGroup kLevel = new ValueGroup { values = new List<ValuePair> { new ValuePair { key = (int)ITEM_BASE_ATTR.EITEM_ATTR_LEVEL, value = 6 } } };
        Item kItem = new Item { iGuid = 31, iCsvId = 9001, kAttr = new List<ValueGroupInfo> { new ValueGroupInfo { groupID = (int)ITEM_ATTR_GROUP.EITEM_BASE_ATTR, valueGroup = kLevel } } };
        ItemBag kBag = new ItemBag { iBagType = (int)BagTypeDef.B_RUNE, kItems = new List<Item> { kItem } };
        try
        {
            Receive((int)ProtocolType.SC_BAG_SYNC, new SCItemAssets { kBags = new List<ItemBag> { kBag } });
            RuneInfo kRune = Singleton<SYSRuneSystem>.Instance().GetOneRune(31);
            // Set 3, position 2 and quality 4 come from lent row 9001, and level 6 comes from the
            // item's attribute.
            Assert.Equal(new[] { 3, 2, 4, 6 }, new[] { kRune.Set, kRune.Pos, kRune.Quality, kRune.GetRuneLevel() });

            // The decompose reply carries the same bag naming guid 31, and the rune is gone
            // afterwards.
            Receive((int)ProtocolType.SC_BAG_DECOMPOSE, new SCItemAssets { kBags = new List<ItemBag> { kBag } });
            Assert.Null(Singleton<SYSRuneSystem>.Instance().GetOneRune(31));
        }
        finally
        {
            CSVRune.Instance().m_kItems.Remove(9001);
        }
    }

    [Fact]
    public void WeaponAddPutsTheWeaponInTheListAndDecomposeTakesItOut()
    {
        OneMagicWeapon kWeapon = new OneMagicWeapon { guid = 7, csvID = 12, enhanceLev = 3, baseAttrs = new List<int> { 40, 50, 60 }, ultraAttrs = new List<int> { 1 }, ultraExps = new List<int> { 5 } };
        Receive((int)ProtocolType.SC_TROOPS_MWEAPON_ADD, new SCDataMagicWeapons { weapons = new List<OneMagicWeapon> { kWeapon } });

        MagicWeapon kGot = Singleton<SYSMagicWeapon>.Instance().GetMagicWeapon(7);
        Assert.Equal(12, kGot.CsvID);
        Assert.Equal(3, kGot.GetEnhanceLev());
        // GetBaseAttr(1) returns 50, the second entry of {40, 50, 60}, so the index counts from
        // zero.
        Assert.Equal(50, kGot.GetBaseAttr(1));

        // The weapon decompose reply is a GameEvent whose intparam holds the guid of the weapon to
        // remove.
        Receive((int)ProtocolType.SC_MWEAPON_DECOMPOSE, new GameEvent { intparam = new List<int> { 7 } });
        Assert.Null(Singleton<SYSMagicWeapon>.Instance().GetMagicWeapon(7));
    }

    [Fact]
    public void EquipmentActivityFinishKeepsTheRewardsForTheScreen()
    {
        SYSEquipmentSystem kEquip = Singleton<SYSEquipmentSystem>.Instance();
        // The version is read first because each finish event is expected to raise it by one.
        int nVersion = kEquip.m_iFinishDataVersionID;
        Receive((int)SSMsgType.GameEvent, new GameEvent { eventtype = (int)EGameEvent.GE_EQUIPMENT_ACTIVITY_RESULT, intparam = new List<int> { 1, 50, 2, 3 } });

        // The asserts map intparam in order to resource type, resource amount, ticket type and
        // ticket amount.
        Assert.Equal(new[] { 1, 50, 2, 3 }, new[] { kEquip.m_iRewardResType, kEquip.m_iRewardResNum, kEquip.m_iRewardTicketType, kEquip.m_iRewardTicketNum });
        Assert.Equal(nVersion + 1, kEquip.m_iFinishDataVersionID);
    }

    [Fact]
    public void EquipmentRepeatResultWhileTheResultWindowIsOpenKeepsTheRewards()
    {
        // The window is closed first so that the open window comes only from this test's
        // ShowRepeatResult.
        UIManager.Instance().CloseRepeatResult();
        UnityEngine.GameObject kOpen = UIManager.Instance().ShowRepeatResult();
        try
        {
            Receive((int)SSMsgType.GameEvent, new GameEvent { eventtype = (int)EGameEvent.GE_EQUIPMENT_ACTIVITY_REPEATRESULT, intparam = new List<int> { 1, 40, 2, 4 } });

            SYSEquipmentSystem kEquip = Singleton<SYSEquipmentSystem>.Instance();
            Assert.Equal(new[] { 1, 40, 2, 4 }, new[] { kEquip.m_iRewardResType, kEquip.m_iRewardResNum, kEquip.m_iRewardTicketType, kEquip.m_iRewardTicketNum });
        }
        finally
        {
            // Closing and destroying the window keeps later tests from finding it open.
            UIManager.Instance().CloseRepeatResult();
            UnityEngine.Object.Destroy(kOpen);
        }
    }

    [Fact]
    public void TuituRewardAssetTellsWhichRewardsAreTaken()
    {
        Receive((int)SSMsgType.SC_RewardsAsset, new SCTuituRewardAsset { status = new List<int> { 4 } });
        // Update runs before the check; status lists reward 4 as taken, and reward 5 is absent, so
        // it is not.
        Singleton<SYSLevelSystem>.Instance().Update();

        Assert.True(Singleton<SYSLevelSystem>.Instance().HasGetReward(4));
        Assert.False(Singleton<SYSLevelSystem>.Instance().HasGetReward(5));
    }
}
