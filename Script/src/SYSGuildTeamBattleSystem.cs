/*
 * Holds the last server reply about the player's cross-server room, the open rooms, the player's
 * invitations and the invitable friends, and sends the room requests. Init must run once before
 * any reply arrives, since it hooks the seven reply handlers into MessageDispatcher. Each handler
 * stores or drops its reply and bumps a PlayerData dirty flag, and screens then read the cached
 * objects through the getters. Requests get no answer here: the cached state changes only when the
 * matching reply comes back.
 */
using System.Collections.Generic;
using System.IO;
using sanguoprotocol;

/// <summary>
/// Cross-server team rooms: the room the player is in, the open rooms, the invitations and the
/// friends that can be invited. Each reply raises its dirty flag for the team screens.
/// </summary>
public class SYSGuildTeamBattleSystem : Singleton<SYSGuildTeamBattleSystem>
{
    /// <summary>
    /// Each cache holds the whole last reply of its kind, replaced rather than merged, and stays
    /// null until the first reply or after Clear.
    /// </summary>
    private SCNotifyGlobalRoomInfo m_kTeamInfo = null;
    private SCGlobalGetAllPreparingRooms m_kTeamList = null;
    private SCGlobalGetAllInviteList m_kInviteList = null;
    private SCGlobalWarCanInvitedFriendList m_kFriendList = null;

    public void Init()
    {
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_NOTIFY_GLOBAL_ROOM_INFO, OnRecTeamInfo);
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_GLOBAL_GET_ALL_PREPARING_ROOMS, OnRecTeamList);
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_GLOBAL_GET_ALL_INVITE_LIST, OnRecInviteList);
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_GLOBAL_WAR_CAN_INVITED_FRIENDS, OnRecFriendList);
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_GLOBAL_QUIT_ROOM, OnRecLeaveTeam);
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_GLOBAL_GO_MATCHING, OnRecStart);
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_GLOBAL_CANCEL_MATCHING, OnRecCancel);
    }

    /// <summary>
    /// Drops every cached reply without raising any dirty flag, so the getters return null until
    /// the server sends again.
    /// </summary>
    public void Clear()
    {
        m_kTeamInfo = null;
        m_kTeamList = null;
        m_kInviteList = null;
        m_kFriendList = null;
    }

    private void OnRecTeamInfo(int iMsgType, MemoryStream kStream)
    {
        // A reply that does not deserialize to this type leaves null here, which GetTeamInfoState
        // reads as no room.
        m_kTeamInfo = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(SCNotifyGlobalRoomInfo)) as SCNotifyGlobalRoomInfo;
        PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_GuildTeamBattle_TeamInfo);
    }

    private void OnRecTeamList(int iMsgType, MemoryStream kStream)
    {
        m_kTeamList = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(SCGlobalGetAllPreparingRooms)) as SCGlobalGetAllPreparingRooms;
        PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_GuildTeamBattle_List);
    }

    private void OnRecInviteList(int iMsgType, MemoryStream kStream)
    {
        m_kInviteList = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(SCGlobalGetAllInviteList)) as SCGlobalGetAllInviteList;
        PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_GuildTeamBattle_MyInviteList);
    }

    private void OnRecFriendList(int iMsgType, MemoryStream kStream)
    {
        m_kFriendList = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(SCGlobalWarCanInvitedFriendList)) as SCGlobalWarCanInvitedFriendList;
        PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_GuildTeamBattleInviteFriend);
    }

    private void OnRecLeaveTeam(int iMsgType, MemoryStream kStream)
    {
        // The quit reply's body is not read; leaving is shown by dropping the room info, so
        // GetTeamInfoState falls back to 0.
        m_kTeamInfo = null;
        PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_GuildTeamBattle_LeaveTeam);
    }

    private void OnRecStart(int iMsgType, MemoryStream kStream)
    {
        // Start and cancel replies carry nothing the client keeps; only their dirty flags tell the
        // screens to react.
        PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_GuildTeamBattle_Start);
    }

    private void OnRecCancel(int iMsgType, MemoryStream kStream)
    {
        PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_GuildTeamBattleCancelTeam);
    }

    public SCNotifyGlobalRoomInfo GetTeamInfo() { return m_kTeamInfo; }
    public SCGlobalGetAllPreparingRooms GetTeamList() { return m_kTeamList; }
    public SCGlobalGetAllInviteList GetMyInviteList() { return m_kInviteList; }
    public SCGlobalWarCanInvitedFriendList GetFriendList() { return m_kFriendList; }

    /// <summary>
    /// 0 without a room, otherwise the room's state as the server sends it (1 forming, 2 matching,
    /// 3 in the war).
    /// </summary>
    public int GetTeamInfoState()
    {
        // A reply with room_id 0 counts as no room, the same as no reply, so it reads as state 0
        // whatever its room_state holds.
        if (m_kTeamInfo == null || m_kTeamInfo.room_id == 0)
            return 0;
        return (int)m_kTeamInfo.room_state;
    }

    private void Send(object kMsg, ProtocolType eType)
    {
        Game.Instance().GetNetMsgSender().Send(kMsg, eType);
    }

    /// <summary>
    /// Requests without arguments send an empty GameEvent; the protocol type alone tells the server
    /// what is asked.
    /// </summary>
    public void OnReqTeamBattleWarInfo() { Send(new GameEvent(), ProtocolType.CS_REQ_GLOBAL_WAR_INFO); }
    public void OnReqTeamList() { Send(new GameEvent(), ProtocolType.CS_REQ_GLOBAL_GET_ALL_PREPARING_ROOMS); }
    public void OnReqMyInviteList() { Send(new GameEvent(), ProtocolType.CS_REQ_GLOBAL_GET_ALL_INVITE_LIST); }
    public void OnReqCreateTeam() { Send(new GameEvent(), ProtocolType.CS_REQ_GLOBAL_CREATE_ROOM); }
    public void OnReqLeaveTeam() { Send(new GameEvent(), ProtocolType.CS_REQ_GLOBAL_QUIT_ROOM); }
    public void OnReqApply() { Send(new GameEvent(), ProtocolType.CS_REQ_GLOBAL_GO_MATCHING); }
    public void OnReqCancelApply() { Send(new GameEvent(), ProtocolType.CS_REQ_GLOBAL_CANCEL_MATCHING); }
    public void OnReqFriendList() { Send(new GameEvent(), ProtocolType.CS_REQ_GLOBAL_WAR_CAN_INVITED_FRIENDS); }

    /// <summary>
    /// Joining only asks; the cached room info changes only when the server's room reply arrives.
    /// </summary>
    public void OnReqJoinTeam(uint nTeamId)
    {
        CSReqGlobalAddToRoom kMsg = new CSReqGlobalAddToRoom();
        kMsg.room_id = nTeamId;
        Send(kMsg, ProtocolType.CS_REQ_GLOBAL_ADD_TO_ROOM);
    }

    public void OnReqDeliverMaster(int nPlayerId)
    {
        CSReqGlobalChangeMaster kMsg = new CSReqGlobalChangeMaster();
        // The int player id goes into the uint field by cast, so it keeps its value only when it
        // is 0 or more.
        kMsg.new_master_id = (uint)nPlayerId;
        Send(kMsg, ProtocolType.CS_REQ_GLOBAL_CHANGE_MASTER);
    }

    public void OnReqPickMember(int nPlayerId)
    {
        CSReqGlobalKickOffFromRoom kMsg = new CSReqGlobalKickOffFromRoom();
        kMsg.kicked_id = (uint)nPlayerId;
        Send(kMsg, ProtocolType.CS_REQ_GLOBAL_KICKOFF_FROM_ROOM);
    }

    public void OnReqInviteMember(List<int> kList)
    {
        // Sends one invitation request per player id in list order; an empty list sends nothing,
        // and a duplicate id is invited twice.
        foreach (int nPlayerId in kList)
        {
            CSReqGlobalInviteToRoom kMsg = new CSReqGlobalInviteToRoom();
            kMsg.invitee_id = (uint)nPlayerId;
            Send(kMsg, ProtocolType.CS_REQ_GLOBAL_INVITE_TO_ROOM);
        }
    }
}
