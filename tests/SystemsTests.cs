/*
 * Dispatches one serialized reply per system through MessageDispatcher and checks the singleton's
 * getters afterward. The top-team test instead passes JSON text straight to the system's OnAnswer.
 * Several tests leave what they set in the shared singletons.
 */
using System.Collections.Generic;
using System.IO;
using sanguoprotocol;
using Xunit;

/// <summary>
/// Systems that keep what the server's replies tell: each reply goes through MessageDispatcher to
/// the handler its system (or PlayerData for it) registered, and the system then answers from it.
/// </summary>
[Collection("Program")]
public class SystemsTests
{
    /// <summary>
    /// Takes the same path as a reply read off the socket, minus the frame header.
    /// </summary>
    static void Receive(int iMsgType, object kMsg)
    {
        MemoryStream kStream = new MemoryStream();
        NetReciever.m_kSerializer.Serialize(kStream, kMsg);
        MessageDispatcher.Instance().ProcessMsg(iMsgType, kStream.ToArray());
    }

    [Fact]
    public void GiftBagReplyFillsTheStoresGiftBags()
    {
        Receive((int)ProtocolType.SC_CASH_GIFT_BAG_INFO, new SCCashGiftBagList { list = new List<CashGiftBagItem> { new CashGiftBagItem { id = 7, buyCount = 2 } } });

        Assert.Equal(2, Singleton<SYSShopSystem>.Instance().GetGiftBagItemByIndex(7).buyCount);
        // Only id 7 was sent, so id 8 gives null.
        Assert.Null(Singleton<SYSShopSystem>.Instance().GetGiftBagItemByIndex(8));
    }

    [Fact]
    public void SchoolRepliesSetLevelAndTheCardsInTraining()
    {
        SchoolFieldInfo kField = new SchoolFieldInfo { iFieldId = 1, iCardId = 55 };
        Receive((int)ProtocolType.SC_SCHOOL_INFO, new SchoolInfo { iLevel = 3, kFields = new List<SchoolFieldInfo> { kField } });
        Assert.Equal(3, Singleton<SYSSchool>.Instance().GetSchoolLevel());
        Assert.True(Singleton<SYSSchool>.Instance().IsCardInSchool(55));

        // Sending field 1 again with card 0 is expected to clear that field, so card 55 is no
        // longer in training.
        Receive((int)ProtocolType.SC_CARD_SCHOOL_INFO, new SchoolFieldInfo { iFieldId = 1, iCardId = 0 });
        Assert.False(Singleton<SYSSchool>.Instance().IsCardInSchool(55));
    }

    [Fact]
    public void TeamRoomRepliesGiveTheRoomStateAndLeaving()
    {
        // Reads the dirty flag first, because the room reply must change it rather than set it to
        // a known value.
        int nFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildTeamBattle_TeamInfo);
        Receive((int)ProtocolType.SC_NOTIFY_GLOBAL_ROOM_INFO, new SCNotifyGlobalRoomInfo { room_id = 9, room_state = 2 });
        Assert.Equal(2, Singleton<SYSGuildTeamBattleSystem>.Instance().GetTeamInfoState());
        Assert.NotEqual(nFlag, PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildTeamBattle_TeamInfo));

        // An empty GameEvent is enough for the quit reply, and the state is expected back at 0.
        Receive((int)ProtocolType.SC_GLOBAL_QUIT_ROOM, new GameEvent());
        Assert.Equal(0, Singleton<SYSGuildTeamBattleSystem>.Instance().GetTeamInfoState());
    }

    [Fact]
    public void GlobalWarInfoSetsTheSidesThroughPlayerData()
    {
        SYSGlobalBattleSystem kWar = Singleton<SYSGlobalBattleSystem>.Instance();
        // Sets the public in-battle flag directly before the info reply arrives.
        kWar.m_bInBattle = true;
        GlobalWarPairNode kPair = new GlobalWarPairNode { room_info_a = new GlobalWarRoomSimpleInfo { room_id = 1 }, room_info_b = new GlobalWarRoomSimpleInfo { room_id = 2 } };
        // The player's room_id 2 equals room_info_b's id, and the side expected for it is
        // EGT_BLUE.
        Receive((int)SSMsgType.SC_GlobalWarInfo, new SCGlobalWarInfo { pair_info = kPair, player_info = new GlobalWarBuildingPlayerNode { room_id = 2, tired_layer = 3 } });

        Assert.Equal(EGuildType.EGT_BLUE, kWar.GetMySide());
        Assert.True(kWar.GetJoin());
        // tired_layer 3 is expected in the unsigned m_iTired.
        Assert.Equal(3u, kWar.m_iTired);
    }

    [Fact]
    public void ResourceAssetGivesRefreshesAndFreeTasks()
    {
        ResTask kTask = new ResTask { iTaskId = 1, iCsvTaskId = 0, iStartTime = 0 };
        Receive((int)SSMsgType.SC_ResourceAsset, new SCResourceProduceAsset { iRefreshCount = 2, arrTask = new List<ResTask> { kTask } });

        Assert.Equal(2, Singleton<SysResProduce>.Instance().GetCurRefreshCount());
        // With a start time of 0, the single task is expected among the free tasks and none among
        // those in progress.
        Assert.Single(Singleton<SysResProduce>.Instance().GetResTaskByType(ETaskShowType.ETST_Free));
        Assert.Empty(Singleton<SysResProduce>.Instance().GetResTaskByType(ETaskShowType.ETST_Process));
    }

    [Fact]
    public void CompetitorTeamQueryFindsThePlayersTeam()
    {
        // Uses the current player's id so the team can be found as the player's own.
        CompetitorTeamMember kMe = new CompetitorTeamMember { playerID = (int)PlayerData.Instance().GetPlayerID(), playerName = "Ma", zhanli = 5 };
        CompetitorTeam kTeam = new CompetitorTeam { teamID = 4, teamName = "T", members = new List<CompetitorTeamMember> { kMe } };
        Receive((int)ProtocolType.SC_COMPETITOR_TEAM_QUERY, new CompetitorTeamInfo { teamList = new List<CompetitorTeam> { kTeam } });

        Assert.Equal(4, Singleton<SYSCompetitor>.Instance().GetMyCompetitorTeam().teamID);
        // The member's playerName is read back through name.
        Assert.Equal("Ma", Singleton<SYSCompetitor>.Instance().GetCompetitorMember()[0].name);
    }

    [Fact]
    public void YellowBattlePlayerReplyStartsTheRest()
    {
        // A fresh instance, initialized with an empty activity row before the reply. The
        // assertions read this instance, so it must be the one that handles the reply.
        SYSActivityYellowBattle kBattle = new SYSActivityYellowBattle();
        kBattle.Init(new CSVActivity.Item());
        // Fatigue 40 with 30 seconds left, after which the test expects the player to be resting
        // and the rest view shown.
        Receive((int)ProtocolType.SC_YELLOWBATTLE_PLAYERINFO, new SCYellowBattlePlayerInfo { nFatigue = 40, nKilledWarriors = 3, nLeftTime = 30 });

        Assert.Equal(40, kBattle.GetPlayerInfo().m_nFatigue);
        Assert.True(kBattle.IsResting());
        Assert.True(kBattle.GetShowRest());
    }

    [Fact]
    public void TopTeamAnswerGivesTeamsAndRelations()
    {
        SYSTeamBattleSystem kSystem = Singleton<SYSTeamBattleSystem>.Instance();
        // Reads the member version first, because one answer is expected to raise it by exactly
        // one.
        int nVersion = kSystem.GetDataVersion(SYSTeamBattleSystem.DataVersion.Member);
        // Team 3, named Wei, lists member 11, and member 11 points back at team 3.
        kSystem.OnAnswer(EUrlMethodType.EUMT_GETTEANINFO, "{\"teams\":[{\"teamid\":3,\"teamname\":\"Wei\",\"members\":[11]}],\"members\":[{\"playerid\":11,\"teamid\":3}]}");

        Assert.Equal("Wei", kSystem.GetTeamName(3));
        Assert.Equal(1, kSystem.GetTeamAndMemberRelation(3, 11));
        // Relation 1 for player 11 with their own team 3, and 2 for team 5, which they are not in.
        Assert.Equal(2, kSystem.GetTeamAndMemberRelation(5, 11));
        Assert.Equal(nVersion + 1, kSystem.GetDataVersion(SYSTeamBattleSystem.DataVersion.Member));
    }
}
