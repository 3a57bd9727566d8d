/*
 * Keeps the client's map of nearby remote players and caches per-player detail records. Network
 * handlers only buffer view add, remove and move messages and raise a dirty flag; Update later
 * applies the buffered batch to m_kPlayerInfo in the order removals, additions, moves. Placeholder
 * robot entries keyed 0 to MaxActivePlayer-1 are traded against real players as they join or leave
 * the view. Each applied change bumps a counter that readers can poll through GetDirtyFlag. A
 * detail request stores the selected id and sends an event; the reply is cached by player id and
 * announced by broadcast, and FillCommonPlayerInfo merges that cache or local data into one shape.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using sanguoprotocol;

public class SYSRemotePlayerSystem : Singleton<SYSRemotePlayerSystem>
{
    // Temp Information
    private bool m_bDirtyDataFlag = false;
    /// <summary>
    /// Pending view changes collected between Update calls; the handlers keep an id out of the
    /// removed list and the add map at the same time, so the last message for an id wins.
    /// </summary>
    private List<uint>  m_kViewRemovedInfo = new List<uint>();
    private Dictionary<uint, RemotePlayerInfo>   m_kViewAddInfo = new Dictionary<uint, RemotePlayerInfo>();
    private Dictionary<uint, SCViewPositionDiffData>  m_kViewDiffPositionInfo = new Dictionary<uint, SCViewPositionDiffData>();

    // Target Info
    private int	    m_nDirtyFlag = -1;
    /// <summary>
    /// Live view keyed by player id, holding both real players and robot placeholders; m_nDirtyFlag
    /// starts at -1 so the ResetPlayerInfo call in Init brings it to 0.
    /// </summary>
    private Dictionary<uint, RemotePlayer>   m_kPlayerInfo   = new Dictionary<uint, RemotePlayer>();

    // 远程查询玩家请求.
    private Dictionary<uint, RemotePlayerDetailedInfo> m_kRemotePlayerDetailedInfo = new Dictionary<uint, RemotePlayerDetailedInfo>();
    private int m_nSelectPlayerID;  // 临时存储一个selectPlayerId, 以用于显示详细界面中.

    /// <summary>
    /// One entry in the view map; Update fills it from add and move messages, and placeholder
    /// entries carry only an id with bRobot set.
    /// </summary>
    public class RemotePlayer
    {
        public UInt32   playerid                = 0;
        public string   playername              = null;
        public int      zhanLevel               = 0;
        public int      coreWarriorCardId       = 0;
        public int      coreWarriorSkillId      = 0;
        public int      avatarid                = 0;

        public Vector3  position                = new Vector3(0, 0, 0);
        /// <summary>
        /// Defaults to true so an entry built without view data counts as a placeholder; Update
        /// sets it false for every player it adds.
        /// </summary>
        public bool     bRobot                  = true;
        public SelfAvatar avatar               = null;
    };

    public class CommonPlayerInfo   // 用于共通PlayerInfo获取接口返回类型.
    {
        public string   m_strPlayerName = string.Empty;     // 玩家昵称
        public string   m_strGuildName = string.Empty;      // 公会名
        public uint     m_nPlayerId = 0;                    // 玩家id
        public int      m_nArenaLevel = 0;                  // 试炼区段
        public int      m_nMaxZhanli = 0;                   // 战力
        public int      m_nFriendCard = 0;                  // 出战好友卡
        public int      m_nTechLevelQiang = 0;              // 枪技能等级
        public int      m_nTechLevelGong = 0;               // 弓技能等级
        public int      m_nTechLevelQi = 0;                 // 骑技能等级
        public List<Card> m_kWarriorCards = new List<Card>();    // 出战卡列表
        public List<Card> m_kMercenaryCards = new List<Card>();    // 出战佣兵卡列表
        public int      m_nRankType = 0;                    // 当前所在排名的天梯类型
        public int      m_nRankNum = 0;                     // 所在排名的序号
        public int      m_nRankLevel1 = 0;                  // 低级段位
        public int      m_nRankLevel2 = 0;                  // 高级段位
        public bool     m_bChallengeDisable = false;        // 是否设置关闭挑战
        public SelfAvatar m_kAvatarInfo = null;             // 头像信息
    };

    public class RemotePlayerDetailedInfo
    {
        private const int m_nMaxWarriors = 5;

        public UInt32   m_uiPlayerid;
        public string   m_strPlayerName;
        public int      m_iZhanValue;
        public int      m_iZhanLvl;
        public int      m_iArenaLvl;
        public int      m_iChallengeDisable;

        public int      m_iTechGong;
        public int      m_iTechQiang;
        public int      m_iTechQi;
        public string   m_strGuildName;
        public SelfAvatar m_kAvatarInfo;
        public int      m_nWarriorsOnBattle;
        public Card[]   m_kWarriorCards = new Card[m_nMaxWarriors];
        public Card[]   m_kMercenaryCards = new Card[m_nMaxWarriors];

        /// <summary>
        /// Overwrites this record from a server reply; warrior and mercenary lists are cut or
        /// padded to the fixed five slots. When a troop list is null its array and, for warriors,
        /// m_nWarriorsOnBattle keep whatever a previous fill left.
        /// </summary>
        public void FillRPDetailedInfo(SCRemotePlayerDetailedInfo kSCRemotePlayerDetailedInfo)
        {
            // A checked conversion throws OverflowException instead of wrapping when the id does
            // not fit in UInt32.
            this.m_uiPlayerid               = checked((UInt32)kSCRemotePlayerDetailedInfo.iRemotePlayerID);

            this.m_strPlayerName            = kSCRemotePlayerDetailedInfo.strRemotePlayerName;
            this.m_iZhanValue               = kSCRemotePlayerDetailedInfo.iZhanValue;
            this.m_iZhanLvl                 = kSCRemotePlayerDetailedInfo.iZhanLvl;
            this.m_iArenaLvl                = kSCRemotePlayerDetailedInfo.iArenaLvl;
            this.m_iChallengeDisable        = kSCRemotePlayerDetailedInfo.challengeDisable;

            this.m_iTechGong                = kSCRemotePlayerDetailedInfo.iTechGong;
            this.m_iTechQiang               = kSCRemotePlayerDetailedInfo.iTechQiang;
            this.m_iTechQi                  = kSCRemotePlayerDetailedInfo.iTechQi;
            this.m_strGuildName             = kSCRemotePlayerDetailedInfo.guildName;

            this.m_kAvatarInfo = kSCRemotePlayerDetailedInfo.avatarinfo;

            if (kSCRemotePlayerDetailedInfo.kTroopInfo != null)
            {
                // This is the full troop count, so with 7 troops it reads 7 while only the first 5
                // cards are stored.
                this.m_nWarriorsOnBattle    = kSCRemotePlayerDetailedInfo.kTroopInfo.Count;

                // Slots past the troop count are nulled, so 3 troops leave slots 3 and 4 null
                // rather than holding cards from an earlier fill.
                for (int i = 0; i < m_kWarriorCards.Length; ++i)
                {
                    if (i < kSCRemotePlayerDetailedInfo.kTroopInfo.Count)
                        m_kWarriorCards[i]      = SYSCardSystem.ParseOneCardFromProto(kSCRemotePlayerDetailedInfo.kTroopInfo[i]);
                    else
                        m_kWarriorCards[i]      = null;
                }
            }

            if (kSCRemotePlayerDetailedInfo.kMercenaryTroopInfo != null)
            {
                for (int i = 0; i < m_kMercenaryCards.Length; ++i)
                {
                    if (i < kSCRemotePlayerDetailedInfo.kMercenaryTroopInfo.Count)
                        m_kMercenaryCards[i] = SYSCardSystem.ParseOneCardFromProto(kSCRemotePlayerDetailedInfo.kMercenaryTroopInfo[i]);
                    else
                        m_kMercenaryCards[i] = null;
                }
            }
        }
    };

    /// <summary>
    /// Empties the buffers and the view, seeds the robot placeholders, then registers the three
    /// view handlers and the casual-fight event.
    /// </summary>
    public void Init()
    {
        m_kPlayerInfo.Clear();
        m_kViewAddInfo.Clear();
        m_kViewDiffPositionInfo.Clear();
        m_kViewRemovedInfo.Clear();

        ResetPlayerInfo();

        MessageDispatcher.Instance().RegeditMsgFunc(sangodef.MsgType.HeartBeatGame_ViewInAdd, OnRecieveAddData);
        MessageDispatcher.Instance().RegeditMsgFunc(sangodef.MsgType.HeartBeatGame_ViewInRemove, OnRecieveRemoveData);
        MessageDispatcher.Instance().RegeditMsgFunc(sangodef.MsgType.HeartBeatGame_ViewInMove, OnRecieveMoveData);

        MessageDispatcher.Instance().RegeditEventFunc(sangodef.EventType.EventType_CasualFightResult, OnCasualFightResult);
    }

    /// <summary>
    /// Does nothing until a handler has raised m_bDirtyDataFlag, then applies and clears the
    /// buffered batch in one pass.
    /// </summary>
    public void Update()
    {
        bool bDataChanged = false;

        if (!m_bDirtyDataFlag)
            return;

        m_bDirtyDataFlag = false;

        List<UInt32>    removedPlayers      = new List<UInt32>();
        Dictionary<UInt32, RemotePlayerInfo>     addedPlayers        = new Dictionary<UInt32, RemotePlayerInfo>();
        Dictionary<UInt32, SCViewPositionDiffData>    PositionDiffData    = new Dictionary<UInt32, SCViewPositionDiffData>();

        // The buffers are copied into locals first, and the loops below walk those copies rather
        // than the member collections.
        foreach (UInt32 removePlayer in m_kViewRemovedInfo)
            removedPlayers.Add(removePlayer);

        foreach (var playerinfo in m_kViewAddInfo)
            addedPlayers.Add(playerinfo.Key, playerinfo.Value);

        foreach (var playerposinfo in m_kViewDiffPositionInfo)
            PositionDiffData.Add(playerposinfo.Key, playerposinfo.Value);

        // Each removal of an id that is in the view puts a robot placeholder back into the lowest
        // free slot.
        foreach (var removePlayer in removedPlayers)
        {
            if (m_kPlayerInfo.ContainsKey(removePlayer))
            {
                m_kPlayerInfo.Remove(removePlayer);
                AddOneRobot();

                if (!bDataChanged)
                    bDataChanged = true;
            }
        }

        // Additions run after removals and before moves, so a player added and moved in the same
        // batch gets the move applied to the new entry.
        foreach (var playerinfo in addedPlayers)
        {
            RemotePlayer player = new RemotePlayer();

            player.playerid = playerinfo.Key;
            player.avatarid = playerinfo.Value.avatarid;
            player.zhanLevel = playerinfo.Value.zhanLevel;
            player.playername = playerinfo.Value.playername;
            player.coreWarriorCardId = playerinfo.Value.coreWarriorCardId;
            player.coreWarriorSkillId = playerinfo.Value.coreWarriorSkillId;
            player.bRobot = false;

            player.avatar = playerinfo.Value.avatarInfo;

            // A player already in the view is replaced in place and costs no robot; a new one
            // first removes one placeholder.
            if (m_kPlayerInfo.ContainsKey(playerinfo.Key))
            {
                m_kPlayerInfo[playerinfo.Key] = player;
            }
            else
            {
                RemoveOneRobot();
                m_kPlayerInfo.Add(playerinfo.Key, player);
            }

            if (!bDataChanged)
                bDataChanged = true;
        }

        foreach (var playerposinfo in PositionDiffData)
        {
            if (m_kPlayerInfo.ContainsKey(playerposinfo.Key))
            {
                SCViewPositionDiffData data = playerposinfo.Value;
                var player = m_kPlayerInfo[playerposinfo.Key];
                // The height is always set to 0; only the x and z of the destination come from the
                // message.
                player.position = new Vector3(data.destposx, 0, data.destposz);
                player.zhanLevel = data.zhanLevel;

                // 注意，这里必须回写到Map中，否则玩家连续移动时会没有动画效果
                m_kPlayerInfo[playerposinfo.Key] = player;

                if (!bDataChanged)
                    bDataChanged = true;
            }
        }

        // One increment per batch no matter how many players changed.
        if (bDataChanged)
        {
            ++m_nDirtyFlag;
        }

        // Reset stored datas
        m_kViewAddInfo.Clear();
        m_kViewRemovedInfo.Clear();
        m_kViewDiffPositionInfo.Clear();
    }

    /// <summary>
    /// Rebuilds the view as MaxActivePlayer robot entries keyed 0 upward, for example keys 0, 1, 2
    /// when the limit is 3, and bumps the change counter first.
    /// </summary>
    public void ResetPlayerInfo()
    {
        ++m_nDirtyFlag;

        RemoveAllPlayers();

        // Add fake player data;
        for (int i = 0; i < Singleton<QualityManager>.Instance().MaxActivePlayer; ++i)
        {
            RemotePlayer player = new RemotePlayer();
            player.playerid = (UInt32)i;
            player.bRobot = true;

            if (!m_kPlayerInfo.ContainsKey((UInt32)i))
                m_kPlayerInfo.Add((UInt32)i, player);
        }
    }

    /// <summary>
    /// Remembers the target for GetSelectPlayerID, asks the server for its details through a game
    /// event, and calls the wait system keyed to MSG_ENTER_RESULT_LARGEMAP; the reply arrives
    /// through OnReceiveRemotePlayerDetailedInfo.
    /// </summary>
    public void ReqRemotePlayerDetailedInfo(uint targetID)
    {
        m_nSelectPlayerID = (int)targetID;
        Singleton<SYSEventSystem>.Instance().SendGameEvent(sangodef.EventType.EventType_LookupRemotePlayerInfo, (int)targetID);
        Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg(sangodef.MsgType.MSG_ENTER_RESULT_LARGEMAP, 0.1f, 3.0f);
    }

    /// <summary>
    /// Adds a robot at the lowest key in 0 to MaxActivePlayer-1 that is free; with keys 0 and 2
    /// taken it uses 1, and if every key is taken nothing is added.
    /// </summary>
    void AddOneRobot()
    {
        RemotePlayer player = new RemotePlayer();
        for (int i = 0; i < Singleton<QualityManager>.Instance().MaxActivePlayer; ++i)
        {
            if (!m_kPlayerInfo.ContainsKey((UInt32)i))
            {
                player.playerid = (UInt32)i;
                player.bRobot = true;
                m_kPlayerInfo.Add((UInt32)i, player);
                return;
            }
        }
    }

    /// <summary>
    /// Removes whichever entry has the lowest present key in 0 to MaxActivePlayer-1, checking only
    /// the key and not bRobot.
    /// </summary>
    void RemoveOneRobot()
    {
        for (int i = 0; i < Singleton<QualityManager>.Instance().MaxActivePlayer; ++i)
        {
            if (m_kPlayerInfo.ContainsKey((UInt32)i))
            {
                m_kPlayerInfo.Remove((UInt32)i);
                return;
            }
        }
    }

    public void RemoveAllPlayers()
    {
        // Clears the pending buffers as well, so messages received before this call are never
        // applied.
        m_kPlayerInfo.Clear();
        m_kViewAddInfo.Clear();
        m_kViewRemovedInfo.Clear();
        m_kViewDiffPositionInfo.Clear();
    }

    /// <summary>
    /// Readers compare this with the value they last saw to learn whether the view changed.
    /// </summary>
    public int GetDirtyFlag()
    { return m_nDirtyFlag; }

    /// <summary>
    /// Returns the internal dictionary itself, so callers see later updates and any change they
    /// make alters this system's state.
    /// </summary>
    public Dictionary<UInt32, RemotePlayer> GetPlayersInfo()
    {
        return m_kPlayerInfo;
    }

    // ------------------------------------------------ for Network ------------------------------------------------
    void OnRecieveRemoveData(int iMsgType, System.IO.MemoryStream kStream)
    {
        // The flag is raised before the payload is checked, so even an empty or unreadable message
        // triggers an Update pass.
        m_bDirtyDataFlag = true;
        SCViewPlayerRemoveList ctlData = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(SCViewPlayerRemoveList)) as SCViewPlayerRemoveList;
        if (ctlData != null && ctlData.playerid != null)
        {
            foreach (uint player in ctlData.playerid)
            {
                // A removal cancels an addition still waiting in the same batch, and the duplicate
                // check keeps each id once in the list.
                if (m_kViewAddInfo.ContainsKey(player))
                    m_kViewAddInfo.Remove(player);

                if (!m_kViewRemovedInfo.Contains(player))
                    m_kViewRemovedInfo.Add(player);
            }
        }
    }

    void OnRecieveAddData(int iMsgType, System.IO.MemoryStream kStream)
    {
        m_bDirtyDataFlag = true;
        SCViewPlayerAddList ctlData = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(SCViewPlayerAddList)) as SCViewPlayerAddList;
        if (ctlData != null && ctlData.changedlist != null)
        {
            foreach (RemotePlayerInfo playerinfo in ctlData.changedlist)
            {
                // An addition cancels a pending removal of the same id, so the entry survives and
                // is replaced in Update.
                if (m_kViewRemovedInfo.Contains((uint)playerinfo.playerid))
                    m_kViewRemovedInfo.Remove((uint)playerinfo.playerid);

                // When an id is already waiting, the first add message is kept and later ones in
                // the same batch are ignored.
                if (!m_kViewAddInfo.ContainsKey((uint)playerinfo.playerid))
                    m_kViewAddInfo.Add((uint)playerinfo.playerid, playerinfo);
            }
        }
    }

    void OnRecieveMoveData(int iMsgType, System.IO.MemoryStream kStream)
    {
        m_bDirtyDataFlag = true;
        SCViewPositionDiffData ctlData = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(SCViewPositionDiffData)) as SCViewPositionDiffData;
        if (ctlData != null)
        {
            // Only the latest move per id is kept, so several moves between updates collapse into
            // the final destination.
            if (!m_kViewDiffPositionInfo.ContainsKey((uint)ctlData.playerid))
            {
                m_kViewDiffPositionInfo.Add((uint)ctlData.playerid, ctlData);
            }
            else
            {
                m_kViewDiffPositionInfo[(uint)ctlData.playerid] = ctlData;
            }
        }
    }

    /// <summary>
    /// Caches the detail reply held in PlayerData under its player id, reusing an existing record,
    /// then broadcasts the id so listeners can read it through GetRemotePlayerDetailedInfo.
    /// </summary>
    public void OnReceiveRemotePlayerDetailedInfo()
    {
        // 目前只处理一个玩家的查询.
        SCRemotePlayerDetailedInfo kSCRemotePlayerDetailedInfo = PlayerData.Instance().GetDataObject<SCRemotePlayerDetailedInfo>(DataTypeIndex.DTI_RemotePlayerDetailedInfo);
        if (kSCRemotePlayerDetailedInfo == null)
            return;

        // Throws OverflowException if the server id is out of range for uint, before anything is
        // cached or broadcast.
        uint kTargetId = checked((uint)kSCRemotePlayerDetailedInfo.iRemotePlayerID);

        RemotePlayerDetailedInfo tCurDetailedInfo = null;
        m_kRemotePlayerDetailedInfo.TryGetValue(kTargetId, out tCurDetailedInfo);

        if (tCurDetailedInfo == null)
        {
            tCurDetailedInfo = new RemotePlayerDetailedInfo();
            tCurDetailedInfo.FillRPDetailedInfo(kSCRemotePlayerDetailedInfo);

            m_kRemotePlayerDetailedInfo.Add(kTargetId, tCurDetailedInfo);
        }
        else
        {
            tCurDetailedInfo.FillRPDetailedInfo(kSCRemotePlayerDetailedInfo);

            m_kRemotePlayerDetailedInfo[kTargetId] = tCurDetailedInfo;
        }

        MessageHelper.Broadcast<int>(MessageName.MN_Rec_RemotePlayerInfo, (int)kTargetId);
    }

    /// <summary>
    /// Returns null for a player whose details have not been received yet.
    /// </summary>
    public RemotePlayerDetailedInfo GetRemotePlayerDetailedInfo(UInt32 uiRemotePlayerId)
    {
        RemotePlayerDetailedInfo tRet = null;
        m_kRemotePlayerDetailedInfo.TryGetValue(uiRemotePlayerId, out tRet);
        return tRet;
    }

    /// <summary>
    /// Turns the casual-fight event into a UI notice using the first int and string parameters.
    /// </summary>
    void OnCasualFightResult()
    {
        GameEvent gameEvent = PlayerData.Instance().GetGameEvent();

        // 广播通知消息
        int result = gameEvent.intparam[0];
        string challengerName = gameEvent.strparam[0];
        // A result of 1 selects the beaten text and any other value selects the won text.
        string challengeResult = (result != 1) ? ConstString.casual_fight_result_won : ConstString.casual_fight_result_beaten;
        string message = string.Format(ConstString.casual_fight_result, challengerName, challengeResult);
        SYSInfoSystem.Instance().AddUIMessageNotice(message);
    }

    public Dictionary<UInt32, SYSRemotePlayerSystem.RemotePlayer> GetRemotePlayerInfo()
    { return m_kPlayerInfo; }

    /// <summary>
    /// Returns null when the id is not in the view, placeholders included.
    /// </summary>
    public RemotePlayer GetOneRemotePlayerInfo(UInt32 playerid)
    {
        if (m_kPlayerInfo.ContainsKey(playerid))
            return m_kPlayerInfo[playerid];

        return null;
    }

    /// <summary>
    /// Builds a common record for either the local player, from local systems, or a remote player,
    /// from the detail cache; returns null when the remote details are not cached or the local
    /// troop data is missing or has more than five troops.
    /// </summary>
    public CommonPlayerInfo FillCommonPlayerInfo(UInt32 nPlayerId)
    {
        CommonPlayerInfo kRet = new CommonPlayerInfo();
        if (nPlayerId != PlayerData.Instance().GetPlayerID())    // 区分两种基本玩家信息来源: 本地自己, 其他服务器上玩家
        {
            SYSRemotePlayerSystem.RemotePlayerDetailedInfo kPlayerInfo = GetRemotePlayerDetailedInfo(nPlayerId);
            if (kPlayerInfo == null)
                return null;

            kRet.m_nPlayerId = nPlayerId;
            kRet.m_strPlayerName = kPlayerInfo.m_strPlayerName;
            kRet.m_strGuildName = kPlayerInfo.m_strGuildName;
            kRet.m_nMaxZhanli = kPlayerInfo.m_iZhanValue;
            kRet.m_bChallengeDisable = ((kPlayerInfo.m_iChallengeDisable) == 1);
            kRet.m_nFriendCard = kPlayerInfo.m_nWarriorsOnBattle;
            kRet.m_nTechLevelQiang = kPlayerInfo.m_iTechQiang;
            kRet.m_nTechLevelGong = kPlayerInfo.m_iTechGong;
            kRet.m_nTechLevelQi = kPlayerInfo.m_iTechQi;
            kRet.m_nRankType = 0;
            kRet.m_nRankNum = 0;
            kRet.m_nRankLevel1 = 0;
            kRet.m_nRankLevel2 = 0;
            kRet.m_nArenaLevel = kPlayerInfo.m_iArenaLvl;
            kRet.m_kAvatarInfo = kPlayerInfo.m_kAvatarInfo;

            // With the five-slot arrays each list gets five entries, empty slots added as null,
            // unlike the local branch which adds only found cards.
            for (int i = 0; i < 5; ++i)
            {
                if (i < kPlayerInfo.m_kWarriorCards.Length)
                    kRet.m_kWarriorCards.Add(kPlayerInfo.m_kWarriorCards[i]);

                if (i < kPlayerInfo.m_kMercenaryCards.Length)
                    kRet.m_kMercenaryCards.Add(kPlayerInfo.m_kMercenaryCards[i]);
            }
        }
        else
        {
            kRet.m_nPlayerId = nPlayerId;
            kRet.m_strPlayerName = PlayerData.Instance().GetPlayerName();
            kRet.m_strGuildName = Singleton<SYSGuild>.Instance().GetMyGuildName();
            kRet.m_nMaxZhanli = SYSInfoSystem.Instance().GetMaxZhanli();
            // Challenge is treated as disabled only when the stored preference string is exactly
            // "1".
            kRet.m_bChallengeDisable = (PlayerPrefs.GetString("CasualAutoFight") == "1");
            kRet.m_nFriendCard = PlayerData.Instance().GetShowCardID();
            ArenaAsset kArenaAsset = PlayerData.Instance().GetDataObject<ArenaAsset>(DataTypeIndex.DTI_ArenaAesst);
            int arenaLevel = 0;
            if (kArenaAsset != null)
                arenaLevel = kArenaAsset.iArenaLevel;
            // These seeds are passed by reference to GetMyRank, and whatever values it leaves are
            // copied into the record.
            int temp = 100;
            int num = 0;
            Singleton<SYSRankingSystem>.Instance().GetMyRank(ref temp, ref num);
            kRet.m_nRankType = temp;
            kRet.m_nRankNum = num;
            kRet.m_nRankLevel1 = 0;
            kRet.m_nRankLevel2 = 0;
            kRet.m_nArenaLevel = arenaLevel;
            // The three tech levels come from soldires entries 0, 1 and 2, in the order Qiang,
            // Gong, Qi.
            kRet.m_nTechLevelQiang = PlayerData.Instance().GetDataObject<SCDataSoldiresTech>(DataTypeIndex.DTI_Tech).soldires[0].level;
            kRet.m_nTechLevelGong = PlayerData.Instance().GetDataObject<SCDataSoldiresTech>(DataTypeIndex.DTI_Tech).soldires[1].level;
            kRet.m_nTechLevelQi = PlayerData.Instance().GetDataObject<SCDataSoldiresTech>(DataTypeIndex.DTI_Tech).soldires[2].level;
            SCDataTroops kTroops = PlayerData.Instance().GetDataObject<SCDataTroops>(DataTypeIndex.DTI_Troops);
            SCDataTroops kMercTroops = Singleton<SYSBuduiSystem>.Instance().GetMercenaryTroopData();
            // Rejects more than 5 troops but not fewer. The loop below reads only the entries that
            // are present.
            if (kTroops == null || kTroops.troops.Count > 5)
                return null;

            // Troops with an invalid commander guid or a card not found are skipped, so the list
            // may hold fewer cards than troops.
            for (int i = 0; i < kTroops.troops.Count; ++i)
            {
                if (kTroops.troops[i].commandercardguid == SYSCardSystem.INVALID_GUID)
                    continue;

                Card tCard = Singleton<SYSCardSystem>.Instance().FindOneCard(kTroops.troops[i].commandercardguid);
                if (tCard == null)
                    continue;

                kRet.m_kWarriorCards.Add(tCard);
            }

            for (int i = 0; i < kMercTroops.troops.Count; ++i)
            {
                // kMercTroops is not null-checked; only the troops present are read.
                if (kMercTroops.troops[i].commandercardguid == SYSCardSystem.INVALID_GUID)
                    continue;

                Card tCard = Singleton<SYSCardSystem>.Instance().FindOneCard(kMercTroops.troops[i].commandercardguid);
                if (tCard == null)
                    continue;

                kRet.m_kMercenaryCards.Add(tCard);
            }
        }
        
        return kRet;
    }

    /// <summary>
    /// Returns the id last passed to ReqRemotePlayerDetailedInfo, or 0 before any request.
    /// </summary>
    public int GetSelectPlayerID()
    { return m_nSelectPlayerID; }
}
