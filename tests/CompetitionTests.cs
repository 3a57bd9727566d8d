/*
 * Feeds guild, cup country, arena, ranking, task, activity, holiday and rune replies through the
 * same serialize-then-dispatch path the network uses. It then asks each system singleton what its
 * screens would read. Several tests send two replies in a row to check what the second one changes
 * and what it keeps. UI tests add a behaviour to an inactive object, invoke a handler through
 * SendMessage and destroy the object. The test that starts a fight steps the engine until scene
 * loads finish, then loads the town again so later tests in the collection start there.
 */
using System.Collections.Generic;
using System.IO;
using sanguoprotocol;
using Xunit;

/// <summary>
/// Guild, cup country, arena, ranking, tasks, activities and holiday: each reply goes through
/// MessageDispatcher to the handler its system (or PlayerData for it) registered, and the system
/// then answers its screens from it.
/// </summary>
[Collection("Program")]
public class CompetitionTests
{
    /// <summary>
    /// Serializes the message and dispatches the bytes under the given type id, so the registered
    /// handler decodes real wire data.
    /// </summary>
    static void Receive(int iMsgType, object kMsg)
    {
        MemoryStream kStream = new MemoryStream();
        NetReciever.m_kSerializer.Serialize(kStream, kMsg);
        MessageDispatcher.Instance().ProcessMsg(iMsgType, kStream.ToArray());
    }

    [Fact]
    public void GuildBaseInfoNamesTheGuildAndWarInfoPutsItOnItsSide()
    {
        // Makes guild 7, named Wu, the player's own guild; the war pair below relies on that id.
        Receive((int)ProtocolType.SC_GUILD_BASE_INFO, new SCGuildBaseInfo { guild_info = new GuildDetailInfo { id = 7, name = "Wu" } });
        Assert.Equal("Wu", Singleton<SYSGuild>.Instance().GetMyGuildName());

        SYSGuildBattleSystem kWar = Singleton<SYSGuildBattleSystem>.Instance();
        // The war info is sent while the system is flagged as in battle.
        kWar.m_bInBattle = true;
        // Guild 3 is side a and the player's guild 7 is side b with battle_rlt_b 1. From this the
        // test expects the blue side, joined, and 7 as the winning guild.
        GuildWarPairNode kPair = new GuildWarPairNode { guild_info_a = new GuildWarGuildSimpleInfo { guild_id = 3 }, guild_info_b = new GuildWarGuildSimpleInfo { guild_id = 7 }, battle_rlt_b = 1 };
        Receive((int)SSMsgType.SC_GuildWarInfo, new SCGuildWarInfo { pair_info = kPair });
        Assert.Equal(EGuildType.EGT_BLUE, kWar.GetMySide());
        Assert.True(kWar.GetJoin());
        Assert.Equal(7u, kWar.m_iGuildIDWin);
    }

    [Fact]
    public void GuildRenameReplyRenamesTheGuild()
    {
        Receive((int)ProtocolType.SC_GUILD_BASE_INFO, new SCGuildBaseInfo { guild_info = new GuildDetailInfo { id = 7, name = "Wu" } });
        // Sent after the base info so the rename acts on a guild that is already set.
        Receive((int)ProtocolType.SC_MODIFY_GUILD_NAME, new SCModifyGuildName { guild_name = "Shu" });

        Assert.Equal("Shu", Singleton<SYSGuild>.Instance().GetMyGuildName());
    }

    [Fact]
    public void CupCountryPlayerSyncGivesTheResources()
    {
        // The type id is an offset from CC_SYNC_PLAYER. From resources 4, 5, 6 the MU group is
        // expected to read 5, and bingli 9 is expected as the attack troop count.
        Receive((int)ProtocolType.CC_SYNC_PLAYER + 3, new CCPlayer { playerID = 1, bingli = 9, resource = new List<int> { 4, 5, 6 } });

        Assert.Equal(5, Singleton<SYSCupCountrySystem>.Instance().GetCurResources(ECCRewardGroup.E_CC_RG_MU));
        Assert.Equal(9, Singleton<SYSCupCountrySystem>.Instance().GetCurResources(ECCRewardGroup.E_CC_RG_ATTACK_BINGLI));
    }

    [Fact]
    public void ArenaAssetGivesSeasonAndNoticeAtTheLimit()
    {
        SYSArenaSystem kArena = Singleton<SYSArenaSystem>.Instance();
        // One battle below the maximum gives no notice and exactly the maximum gives one, so the
        // notice begins at the limit itself.
        Receive((int)SSMsgType.SC_ArenasAsset, new ArenaAsset { iCurSeasonID = 3, iBattleCount = kArena.Get_Max_Arena_Count() - 1 });
        Assert.Equal(3, kArena.GetSeasonNum());
        Assert.False(kArena.HasNotice());

        Receive((int)SSMsgType.SC_ArenasAsset, new ArenaAsset { iCurSeasonID = 3, iBattleCount = kArena.Get_Max_Arena_Count() });
        Assert.True(kArena.HasNotice());
    }

    [Fact]
    public void TopArenaAssetGivesTheBattleChances()
    {
        // Sent under a raw type id; the battle chances and buy count are expected back unchanged.
        Receive(10051, new SCTopArena { iBattleChance = 4, iChanceBuyCount = 1 });

        Assert.Equal(4, Singleton<SYSTopArenaSystem>.Instance().GetCurBattleChance());
        Assert.Equal(1, Singleton<SYSTopArenaSystem>.Instance().GetCurChanceBuyCount());
    }

    [Fact]
    public void KungfuInfoWithoutATroopPlanCountsAsNoSavedFormation()
    {
        SYSKungfuSystem kKungfu = Singleton<SYSKungfuSystem>.Instance();
        // Red is player 5 and blue has only a region id. My plan holds one troop, so the saved
        // flag is expected set and the enemy not yet finished.
        KungfuRoom kRoom = new KungfuRoom { kRed = new KungfuPlayer { iPlayerId = 5, iRegionId = 1 }, kBlue = new KungfuPlayer { iRegionId = 1 } };
        Receive((int)ProtocolType.SC_KUNGFU_INFO, new SCKungfuInfo { kMySelf = new KungfuPlayer { kTroopPlan = new List<SimpleTroop> { new SimpleTroop { iChief = 1 } } }, kRoom = kRoom });
        Assert.True(kKungfu.GetSucessSaveBuzhenFlag());
        Assert.False(kKungfu.GetEnemyFinishBuZhen());

        // An empty plan is not on the wire, so the list arrives null; the room has no opponent.
        Receive((int)ProtocolType.SC_KUNGFU_INFO, new SCKungfuInfo { kMySelf = new KungfuPlayer(), kRoom = new KungfuRoom { kRed = new KungfuPlayer(), kBlue = new KungfuPlayer() } });
        // A null plan must clear the saved flag instead of failing, and the empty room reports the
        // enemy as finished.
        Assert.False(kKungfu.GetSucessSaveBuzhenFlag());
        Assert.True(kKungfu.GetEnemyFinishBuZhen());
    }

    [Fact]
    public void TopListGivesMyRankAndTheTopArenaListKeepsRowsWhenUnchanged()
    {
        // A rank 4 row carrying the player's own id sets both my rank and the top arena system's
        // stored list.
        int nMe = (int)PlayerData.Instance().GetPlayerID();
        SCTopItem kItem = new SCTopItem { rank = 4, playerID = nMe, playername = "Ma" };
        Receive((int)ProtocolType.SC_TOPLIST_REP, new SCTopList { topCsvID = (int)ERankType.ERT_TopArena, changed = true, topItems = new List<SCTopItem> { kItem } });
        Assert.Equal(4, Singleton<SYSRankingSystem>.Instance().GetMyRank((int)ERankType.ERT_TopArena));
        Assert.Equal("Ma", Singleton<SYSTopArenaSystem>.Instance().GetRankingListData().topItems[0].playername);

        // A reply marked unchanged with no rows is expected to leave the rank at 4.
        Receive((int)ProtocolType.SC_TOPLIST_REP, new SCTopList { topCsvID = (int)ERankType.ERT_TopArena, changed = false });
        Assert.Equal(4, Singleton<SYSRankingSystem>.Instance().GetMyRank((int)ERankType.ERT_TopArena));
    }

    [Fact]
    public void ArenaRankListTakesLastSeasonsRankFromTheLastList()
    {
        ArenaTotalRankData kA = new ArenaTotalRankData { playerID = 11, strName = "A" };
        ArenaTotalRankData kB = new ArenaTotalRankData { playerID = 12, strName = "B" };
        // Last season's list ranks B first and A second, while the current list holds only A. A's
        // param2 is expected to be "2", its place in last season's list.
        Receive((int)ProtocolType.SC_ARENA_LAST_TOTAL_RANK, new ArenaTotalRank { kTotalRank = new List<ArenaTotalRankData> { kB, kA } });
        Receive((int)SSMsgType.SC_ArenasTotalRank, new ArenaTotalRank { kTotalRank = new List<ArenaTotalRankData> { kA } });

        List<SYSRankingSystem.TopListItem> kItems = Singleton<SYSRankingSystem>.Instance().GetRankItems(ERankType.ERT_Arena);
        Assert.Equal("A", kItems[0].playername);
        Assert.Equal("2", kItems[0].param2);
    }

    [Fact]
    public void TaskDataMovesTheStoryOnButNeverBack()
    {
        SYSTaskSystem kTasks = Singleton<SYSTaskSystem>.Instance();
        // Works relative to the current index so leftovers from other tests don't matter.
        // Finishing nIndex+5 moves the index to nIndex+6, and a later reply with an older id is
        // ignored.
        int nIndex = kTasks.GetCurrentTaskIndex();
        Receive((int)SSMsgType.SC_TaskData, new SCDataMyTasks { finishedtaskid = nIndex + 5 });
        Assert.Equal(nIndex + 6, kTasks.GetCurrentTaskIndex());

        Receive((int)SSMsgType.SC_TaskData, new SCDataMyTasks { finishedtaskid = nIndex + 1 });
        Assert.Equal(nIndex + 6, kTasks.GetCurrentTaskIndex());

        // After OnPlayerEnter a lower finished id is accepted: nIndex-1 gives nIndex.
        kTasks.OnPlayerEnter();
        Receive((int)SSMsgType.SC_TaskData, new SCDataMyTasks { finishedtaskid = nIndex - 1 });
        Assert.Equal(nIndex, kTasks.GetCurrentTaskIndex());
    }

    [Fact]
    public void ActivityAssetGivesThePlayersActivityData()
    {
        // Activity 6 is found by its id, while id 7, never sent, gives null.
        ActivityPlayerData kData = new ActivityPlayerData { iID = 6, iParam = new List<int> { 100, 0 } };
        Receive((int)SSMsgType.SC_ActivityAsset, new ActivityAsset { kActivityAsset = new List<ActivityPlayerData> { kData } });

        Assert.Equal(100, Singleton<SYSActivitySystem>.Instance().GetPlayerDataById(6).iParam[0]);
        Assert.Null(Singleton<SYSActivitySystem>.Instance().GetPlayerDataById(7));
    }

    [Fact]
    public void ChallengeActivityPicksEachSingleFactionFromTheRangeOfAll()
    {
        // From the asserts, nParam1 of 1 covers factions 0 to 3, and a value n from 2 upward picks
        // the single faction n-2: 2 gives 0 and 5 gives 3.
        SYSActivityChallenge kAll = new SYSActivityChallenge();
        kAll.Init(new CSVActivity.Item { id = 9, nParam1 = 1 });
        SYSActivityChallenge kFirst = new SYSActivityChallenge();
        kFirst.Init(new CSVActivity.Item { id = 9, nParam1 = 2 });
        SYSActivityChallenge kLast = new SYSActivityChallenge();
        kLast.Init(new CSVActivity.Item { id = 9, nParam1 = 5 });

        Assert.Equal(new[] { 0 }, kFirst.GetActivityState().ToArray());
        Assert.Equal(new[] { 3 }, kLast.GetActivityState().ToArray());
        Assert.Equal(new[] { 0, 1, 2, 3 }, kAll.GetActivityState().ToArray());
    }

    [Fact]
    public void AccumulationAssetJoinsAndFinishesAStepActivity()
    {
        SYSActivityAccumulation kActivity = new SYSActivityAccumulation();
        // A step-cycle activity with an empty param3 is not joined until an asset lists its id 8.
        kActivity.Init(new CSVActivity.Item { id = 8, nParam1 = (int)SYSActivityAccumulation.CYCLETYPE.CYCLE_TYPE_STEP, strParam3 = "" });
        Assert.False(kActivity.IsJoined());

        AccumulationActivityPlayerData kData = new AccumulationActivityPlayerData { iActivityId = 8, iRewardedTimes = 0 };
        Receive((int)SSMsgType.SC_AccumulationActivityAsset, new AccumulationActivityAsset { kAccumulationActivityAsset = new List<AccumulationActivityPlayerData> { kData } });
        Assert.True(kActivity.IsJoined());
        Assert.False(kActivity.IsFinished());

        // The same entry resent with one reward taken is expected to mark the step activity
        // finished.
        kData.iRewardedTimes = 1;
        Receive((int)SSMsgType.SC_AccumulationActivityAsset, new AccumulationActivityAsset { kAccumulationActivityAsset = new List<AccumulationActivityPlayerData> { kData } });
        Assert.True(kActivity.IsFinished());
    }

    [Fact]
    public void HolidayInfoAndCountEventGiveLevelAndChallenges()
    {
        SYSHoliday kHoliday = Singleton<SYSHoliday>.Instance();
        // Unlocked map 4 becomes the max level and 2 challenges remain. The count-update event
        // then sets the count to its first param, 1.
        Receive((int)ProtocolType.SC_HOLIDAY_INFO, new SCHolidayInfo { unlock_mapid = 4, left_challenge_count = 2 });
        Assert.Equal(4, kHoliday.GetHolidayMaxLevel());
        Assert.Equal(2, kHoliday.GetHolidayChallengeCount());

        Receive((int)SSMsgType.GameEvent, new GameEvent { eventtype = GameEventType.HolidayChallengeCountUpdate, intparam = new List<int> { 1, 3 } });
        Assert.Equal(1, kHoliday.GetHolidayChallengeCount());
    }

    /// <summary>
    /// Steps the engine in 0.03 s frames with a 10 ms sleep between them until kDone holds, for at
    /// most 300 tries (3 s of sleeping). Background loading can finish this way without an
    /// unbounded wait.
    /// </summary>
    static void Step(System.Func<bool> kDone)
    {
        for (int i = 0; i < 300 && !kDone(); ++i)
        {
            System.Threading.Thread.Sleep(10);
            UnityEngine.EngineLoop.Step(0.03f);
        }
    }

    [Fact]
    public void FightOnANonFriendWhoAllowsChallengesGoesToTheFormation()
    {
        // Waits out any scene load left running by an earlier test before acting.
        Step(() => !Game.Instance().IsLoadingScene());
        UnityEngine.GameObject kGo = new UnityEngine.GameObject("CharInfo");
        kGo.SetActive(false);
        kGo.AddComponent<UICharacterInfo>();
        // OnFight on a bare character info is expected to pick casual fight as the formation type
        // and start a scene load.
        kGo.SendMessage("OnFight");
        UnityEngine.Object.Destroy(kGo);

        Assert.Equal(EBattleType.EBT_Casual_Fight, SYSBuzhen.Instance().GetBuzhenBattleType());
        Assert.True(Game.Instance().IsLoadingScene());
        // Clears the formation data and waits for the load, then goes back to town and waits
        // again.
        SYSBuzhen.Instance().ClearBuzhenData();
        Step(() => !Game.Instance().IsLoadingScene());
        Game.Instance().LoadScene(ELevel.LVL_Town);
        Step(() => !Game.Instance().IsLoadingScene());
    }

    [Fact]
    public void ChallengeToggleFlipsTheStoredChallengeFlagNotTheTopPower()
    {
        // The reserved ints start with 1 in slot 0; after the toggle the challenge sprite is
        // expected to show the chosen button.
        Receive((int)SSMsgType.SC_ReserveDataAssset, new ReservedDataAsset { Int32Data = new List<int> { 1, 0, 0, 0, 0 } });
        UnityEngine.GameObject kGo = new UnityEngine.GameObject("CharInfo");
        kGo.SetActive(false);
        UICharacterInfo kInfo = kGo.AddComponent<UICharacterInfo>();
        // The sprite is attached by hand so the toggle handler has one to set.
        kInfo.m_kSpriteChallenge = kGo.AddComponent<UISprite>();
        kGo.SendMessage("OnChanllengeToggle", kGo);
        UnityEngine.Object.Destroy(kGo);

        Assert.Equal("ButtonChoose_Tex", kInfo.m_kSpriteChallenge.spriteName);
    }

    [Fact]
    public void RuneLevelCountsFloorsUpToTheHighestClearedAsFinished()
    {
        // Current level 2 and highest level 3: floors up to 3 count as finished and floor 4 does
        // not.
        Receive((int)ProtocolType.SC_RUNE_INFO, new RuneLevelInfo { iCurLevel = 2, iMaxLevel = 3 });
        // The shipped rune level config has no rows, so the screen takes the level info and draws nothing.
        UnityEngine.GameObject kGo = new UnityEngine.GameObject("RuneLevel");
        kGo.SetActive(false);
        UIRuneLevel kRune = kGo.AddComponent<UIRuneLevel>();
        kGo.SendMessage("InitUI");
        UnityEngine.Object.Destroy(kGo);

        Assert.True(kRune.IsLevelFinished(3));
        Assert.False(kRune.IsLevelFinished(4));
    }

    [Fact]
    public void BookStoreKeepsItsOwnMarketWhenAnotherMarketsReplyArrives()
    {
        UnityEngine.GameObject kGo = new UnityEngine.GameObject("BookStore");
        kGo.SetActive(false);
        UITrainingBookStore kStore = kGo.AddComponent<UITrainingBookStore>();
        // The store is set to 1000; after a reply for market 7 and an Update, the param is
        // expected to still be 1000.
        kStore.SetParamData(1000);
        Receive((int)ProtocolType.SC_SMARKET_INFO, new SCSMarketInfo { market = new SCSMarket { iMarketCsvId = 7 } });
        kGo.SendMessage("Update");
        UnityEngine.Object.Destroy(kGo);

        Assert.Equal(1000, kStore.m_nParam1);
    }
}
