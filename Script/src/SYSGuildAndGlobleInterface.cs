/*
 * A facade singleton that lets screens shared by the guild war and the global war call one object
 * instead of branching themselves. Most members read isInGuildBattle at call time, then either
 * forward to the SYSGuildBattleSystem or SYSGlobalBattleSystem singleton or read and write that
 * system's field of the same role. Several request methods build a protocol message from the
 * selected system's stored IDs and send it through Game's net message sender. ReqBuyCount and the
 * global branch of OnReqKillList raise a game event instead. FormatNameByBuff and
 * GetTopListDataForGuildWar ignore the flag entirely.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using ProtoBuf;


/// <summary>
/// 该类用于定义公会战和国战都会用的的接口的集合
/// </summary>
public class SYSGuildAndGlobleInterface : Singleton<SYSGuildAndGlobleInterface>
{
    /// <summary>
    /// Static, so one value is shared by every caller whichever battle system is active.
    /// </summary>
    public static float ms_fPathRate = 15.0f;
    public static int ms_nFocusCount = 3;

    /// <summary>
    /// These view, city and fight fields live on the facade itself, so unlike the forwarded state
    /// they do not switch when isInGuildBattle changes.
    /// </summary>
    public EViewType m_eCurrentView;
    public int m_iCityID;
    public bool m_bFighting;
    public bool m_bStageDeploy;
    /// <summary>
    /// Mode switch that every dispatching member reads at call time. It starts true, so calls reach
    /// SYSGuildBattleSystem until something sets it false. Set it before a sequence of calls, not
    /// partway through, or writes and later reads land on different systems.
    /// </summary>
    public bool isInGuildBattle = true;

    /// <summary>
    /// Starts as String.Empty rather than null, so it can be concatenated or measured before
    /// anything assigns it.
    /// </summary>
    public String m_sDefeatEnemy = String.Empty;
	private int index = 0;
	/// <summary>
	/// Kept here rather than in either battle system, so the same limit of 5 applies in both modes
	/// unless reassigned.
	/// </summary>
	public uint m_iMaxBattleCount = 5;
    /// <summary>
    /// Warrior lookup is delegated whole; what comes back for an unknown ID is decided by the
    /// selected system's GetWarriorData, not here.
    /// </summary>
    public T_BattleWarriorData GetWarriorData(int iID)
    { 
        if(isInGuildBattle)
        {
            return Singleton<SYSGuildBattleSystem>.Instance().GetWarriorData(iID);
        }
        else
        {
            return Singleton<SYSGlobalBattleSystem>.Instance().GetWarriorData(iID);
        }
        
    }

    /// <summary>
    /// The guild system stores the winner as a guild ID and the global system as a team ID; callers
    /// get a plain uint either way.
    /// </summary>
    public uint GetIDWin()
    { 
        if(isInGuildBattle)
        {
            return Singleton<SYSGuildBattleSystem>.Instance().m_iGuildIDWin;
        }
        else
        {
            return Singleton<SYSGlobalBattleSystem>.Instance().m_iTeamIDWin;
        }
        
    }

    /// <summary>
    /// Red and blue IDs come from the same fields that RefreshFeed and the act requests below put
    /// into outgoing messages.
    /// </summary>
    public uint GetIDRed()
    { 
        if(isInGuildBattle)
        {
            return Singleton<SYSGuildBattleSystem>.Instance().m_iGuildIDRed;
        }
        else
        {
            return Singleton<SYSGlobalBattleSystem>.Instance().m_iTeamIDRed;
        }
        
    }

    public uint GetIDBlue()
    { 
        if(isInGuildBattle)
        {
            return Singleton<SYSGuildBattleSystem>.Instance().m_iGuildIDBlue;
        }
        else
        {
            return Singleton<SYSGlobalBattleSystem>.Instance().m_iTeamIDBlue;
        }
        
    }

    /// <summary>
    /// Path lookup is delegated with the source and destination in the same order; the facade adds
    /// no validation or caching.
    /// </summary>
    public PathData GetPath(int iSrcID, int iDstID)
    {
        if(isInGuildBattle)
        {
            return Singleton<SYSGuildBattleSystem>.Instance().GetPath(iSrcID,iDstID);
        }
        else
        {
            return Singleton<SYSGlobalBattleSystem>.Instance().GetPath(iSrcID,iDstID);
        }
        
    }
    public BattlePair GetBattlePos(int from, int to, int id)
    {
        if(isInGuildBattle)
        {
            return Singleton<SYSGuildBattleSystem>.Instance().GetBattlePos(from,to,id);
        }
        else
        {
            return Singleton<SYSGlobalBattleSystem>.Instance().GetBattlePos(from,to,id);
        }
        
    }
    /// <summary>
    /// Vector3 is a value type, so changing the returned position does not alter anything stored in
    /// the battle system.
    /// </summary>
    public Vector3 GetPlacePos(int iPlace)
    { 
        if(isInGuildBattle)
        {
            return Singleton<SYSGuildBattleSystem>.Instance().GetPlacePos(iPlace);
        }
        else
        {
            return Singleton<SYSGlobalBattleSystem>.Instance().GetPlacePos(iPlace);
        }
        
    }
    /// <summary>
    /// Writes only the active system's m_bInBattle. If isInGuildBattle flips afterwards,
    /// GetInBattleFlag reads the other system's flag, which this call never touched.
    /// </summary>
    public void SetInBattleFlag(bool bFlag)
    { 
        if(isInGuildBattle)
        {
            Singleton<SYSGuildBattleSystem>.Instance().m_bInBattle = bFlag;
        }
        else
        {
            Singleton<SYSGlobalBattleSystem>.Instance().m_bInBattle = bFlag;
        }
        
    }

    public bool GetInBattleFlag()
    { 
        if(isInGuildBattle)
        {
            return Singleton<SYSGuildBattleSystem>.Instance().m_bInBattle;
        }
        else
        {
            return Singleton<SYSGlobalBattleSystem>.Instance().m_bInBattle;
        }
        
    }

    /// <summary>
    /// Only the active system's notices are cleared; the other system keeps whatever it holds.
    /// </summary>
    public void ClearNotice()
    { 
        if(isInGuildBattle)
        {
            Singleton<SYSGuildBattleSystem>.Instance().ClearNotice();
        }
        else
        {
            Singleton<SYSGlobalBattleSystem>.Instance().ClearNotice();
        }
        
    }

    /// <summary>
    /// Same pattern as the in-battle flag: the setter and GetMoveFlag agree only while
    /// isInGuildBattle stays the same between the two calls.
    /// </summary>
    public void SetMoveFlag(bool bFlag)
    { 
        if(isInGuildBattle)
        {
            Singleton<SYSGuildBattleSystem>.Instance().m_bMove = bFlag;
        }
        else
        {
            Singleton<SYSGlobalBattleSystem>.Instance().m_bMove = bFlag;
        }
        
    }

    public bool GetMoveFlag()
    { 
        if(isInGuildBattle)
        {
            return Singleton<SYSGuildBattleSystem>.Instance().m_bMove;
        }
        else
        {
            return Singleton<SYSGlobalBattleSystem>.Instance().m_bMove;
        }
        
    }

    /// <summary>
    /// The side comes from the system's own GetMySide, while GetGuildType below derives a side from
    /// stored IDs, so the two are computed by different code.
    /// </summary>
    public EGuildType GetMySide()
    { 
        if(isInGuildBattle)
        {
            return Singleton<SYSGuildBattleSystem>.Instance().GetMySide();
        }
        else
        {
            return Singleton<SYSGlobalBattleSystem>.Instance().GetMySide();
        }
        
    }

    /// <summary>
    /// An explicit eType writes that system's stage first, then the isInGuildBattle branch writes
    /// again. Example: with eType EVT_Global and isInGuildBattle true, both the global and the
    /// guild system end up with iStage. With the default EVT_None, only the branch chosen by the
    /// flag runs.
    /// </summary>
    public void SetStageFlag(uint iStage, EBattleSytem eType = EBattleSytem.EVT_None)
    { 
        if(eType == EBattleSytem.EVT_Guild)
        {
            Singleton<SYSGuildBattleSystem>.Instance().m_iStage = iStage;
        }
        if(eType == EBattleSytem.EVT_Global)
        {
            Singleton<SYSGlobalBattleSystem>.Instance().m_iStage = iStage;
        }
        if(isInGuildBattle)
        {
            Singleton<SYSGuildBattleSystem>.Instance().m_iStage = iStage;
        }
        else
        {
            Singleton<SYSGlobalBattleSystem>.Instance().m_iStage = iStage;
        }
        
    }

    /// <summary>
    /// Unlike the setter, an explicit eType returns at once from that system. Only EVT_None, the
    /// default, falls back to isInGuildBattle.
    /// </summary>
    public uint GetStageFlag(EBattleSytem eType = EBattleSytem.EVT_None)
    { 
        if(eType == EBattleSytem.EVT_Guild)
        {
            return Singleton<SYSGuildBattleSystem>.Instance().m_iStage;
        }
        if(eType == EBattleSytem.EVT_Global)
        {
            return Singleton<SYSGlobalBattleSystem>.Instance().m_iStage;
        }
        if(isInGuildBattle)
        {
            return Singleton<SYSGuildBattleSystem>.Instance().m_iStage;
        }
        else
        {
            return Singleton<SYSGlobalBattleSystem>.Instance().m_iStage;
        }
        
    }

    /// <summary>
    /// The stored ID is cast to int, which is unchecked by default, so a stored value above
    /// int.MaxValue would come back negative.
    /// </summary>
    public int GetMyCityID()
    { 
        if(isInGuildBattle)
        {
            return ((int)Singleton<SYSGuildBattleSystem>.Instance().m_iMyCityID);
        }
        else
        {
            return ((int)Singleton<SYSGlobalBattleSystem>.Instance().m_iMyCityID);
        }
        
    }

    /// <summary>
    /// The guild branch returns the player's guild ID and the global branch the team ID, both cast
    /// to int like GetMyCityID.
    /// </summary>
    public int GetMyTeamID()
    { 
        if(isInGuildBattle)
        {
            return ((int)Singleton<SYSGuildBattleSystem>.Instance().m_iMyGuildID);
        }
        else
        {
            return ((int)Singleton<SYSGlobalBattleSystem>.Instance().m_iMyTeamID);
        }
    }

    /// <summary>
    /// Red is the default side; blue is chosen only when the branch's check below succeeds.
    /// </summary>
    public EGuildType GetGuildType()
    {
        if(isInGuildBattle)
        {
            EGuildType eType = EGuildType.EGT_RED;
            // Blue only when the war situation exists and its guild_id equals the stored blue
            // guild ID. A null situation leaves the result red.
            sanguoprotocol.SCGuildWarPairInfo pInfo = Singleton<SYSGuildBattleSystem>.Instance().GetGuildWarSituation();
            if(pInfo != null && pInfo.guild_id == Singleton<SYSGuildBattleSystem>.Instance().m_iGuildIDBlue)
            {
                eType = EGuildType.EGT_BLUE;
            }
            return eType;
        }
        else
        {
            EGuildType eType = EGuildType.EGT_RED;
            // The fetched info only gates the check; the side itself comes from comparing the
            // stored team IDs. Example: m_iMyTeamID 7 and m_iTeamIDBlue 7 with info present gives
            // blue; any mismatch, or null info, gives red.
            sanguoprotocol.SCGlobalWarInfo pInfo = PlayerData.Instance().GetDataObject<sanguoprotocol.SCGlobalWarInfo>(DataTypeIndex.DTI_GlobalWarInfo);
            if(pInfo != null && Singleton<SYSGlobalBattleSystem>.Instance().m_iMyTeamID == Singleton<SYSGlobalBattleSystem>.Instance().m_iTeamIDBlue)
            {
                eType = EGuildType.EGT_BLUE;
            }
            return eType;
        }
        
    }

    /// <summary>
    /// The default of -1 is passed through unchanged, so its meaning is whatever the selected
    /// system's GetBuildingData gives it.
    /// </summary>
    public T_SYSBuildingData GetBuildingData(int iCityID = -1)
    {
        if(isInGuildBattle)
        {
            return Singleton<SYSGuildBattleSystem>.Instance().GetBuildingData(iCityID);
        }
        else
        {
            return Singleton<SYSGlobalBattleSystem>.Instance().GetBuildingData(iCityID);
        }
        
    }

    /// <summary>
    /// Returns the system's own dictionary reference, so adding or removing entries through it
    /// changes the battle system's warrior set directly.
    /// </summary>
    public Dictionary<int, T_BattleWarriorData> GetWarriorDataList()
    {
        if(isInGuildBattle)
        {
            return Singleton<SYSGuildBattleSystem>.Instance().m_kWarriors;
        }
        else
        {
            return Singleton<SYSGlobalBattleSystem>.Instance().m_kWarriors;
        }
        
    }

    /// <summary>
    /// Preview-path state is stored per system, so it does not carry over when the mode flag
    /// switches.
    /// </summary>
    public EGuideState GetPreviewPath()
    { 
        if(isInGuildBattle)
        {
            return Singleton<SYSGuildBattleSystem>.Instance().m_ePreviewPath;
        }
        else
        {
            return Singleton<SYSGlobalBattleSystem>.Instance().m_ePreviewPath;
        }
        
    }
    public void SetPreviewPath(EGuideState eState)
    { 
        if(isInGuildBattle)
        {
            Singleton<SYSGuildBattleSystem>.Instance().m_ePreviewPath = eState;
        }
        else
        {
            Singleton<SYSGlobalBattleSystem>.Instance().m_ePreviewPath = eState;
        }
        
    }

    /// <summary>
    /// Returns the live list from the selected system; edits by the caller change that system's
    /// focus cities.
    /// </summary>
    public List<uint> GetFocusCity()
    { 
        if(isInGuildBattle)
        {
            return Singleton<SYSGuildBattleSystem>.Instance().m_lFocusCity;
        }
        else
        {
            return Singleton<SYSGlobalBattleSystem>.Instance().m_lFocusCity;
        }
        
    }
    /// <summary>
    /// Re-entry is entirely handled by the selected system; the facade sends nothing itself.
    /// </summary>
    public void ReEntryWar()
    { 
        if(isInGuildBattle)
        {
            Singleton<SYSGuildBattleSystem>.Instance().ReEntryWar();
        }
        else
        {
            Singleton<SYSGlobalBattleSystem>.Instance().ReEntryWar();
        }
        
    }
    public bool GetJoin()
    {
        if(isInGuildBattle)
        {
            return Singleton<SYSGuildBattleSystem>.Instance().GetJoin();
        }
        else
        {
            return Singleton<SYSGlobalBattleSystem>.Instance().GetJoin();
        }
        
    }

    public string GetTitleNotice()
    { 
        if(isInGuildBattle)
        {
            return Singleton<SYSGuildBattleSystem>.Instance().GetTitleNotice();
        }
        else
        {
            return Singleton<SYSGlobalBattleSystem>.Instance().GetTitleNotice();
        }
        
    }
    /// <summary>
    /// Returns the system's counter itself; the facade never changes it.
    /// </summary>
    public int GetBattleDirty()
    { 
        if(isInGuildBattle)
        {
            return Singleton<SYSGuildBattleSystem>.Instance().m_nBattleDirty;
        }
        else
        {
            return Singleton<SYSGlobalBattleSystem>.Instance().m_nBattleDirty;
        }
        
    }

    /// <summary>
    /// The red and blue names are read from plain fields, so they are whatever the system last
    /// stored.
    /// </summary>
    public string GetNameRed()
    { 
        if(isInGuildBattle)
        {
            return Singleton<SYSGuildBattleSystem>.Instance().m_strNameRed;
        }
        else
        {
            return Singleton<SYSGlobalBattleSystem>.Instance().m_strNameRed;
        }
        
    }

    public string GetNameBlue()
    { 
        if(isInGuildBattle)
        {
            return Singleton<SYSGuildBattleSystem>.Instance().m_strNameBlue;
        }
        else
        {
            return Singleton<SYSGlobalBattleSystem>.Instance().m_strNameBlue;
        }
        
    }

    /// <summary>
    /// Arguments are forwarded in the same order, and csvids is passed as the same list reference.
    /// </summary>
    public void SetPlayer(int id, string name, int zhanli, List<int> csvids)
    { 
        if(isInGuildBattle)
        {
            Singleton<SYSGuildBattleSystem>.Instance().SetPlayer(id, name, zhanli, csvids);
        }
        else
        {
            Singleton<SYSGlobalBattleSystem>.Instance().SetPlayer(id, name, zhanli, csvids);
        }
        
    }

    public int GetPointRed()
    { 
        if(isInGuildBattle)
        {
            return Singleton<SYSGuildBattleSystem>.Instance().m_iPointRed;
        }
        else
        {
            return Singleton<SYSGlobalBattleSystem>.Instance().m_iPointRed;
        }
        
    }

    public int GetPointBlue()
    { 
        if(isInGuildBattle)
        {
            return Singleton<SYSGuildBattleSystem>.Instance().m_iPointBlue;
        }
        else
        {
            return Singleton<SYSGlobalBattleSystem>.Instance().m_iPointBlue;
        }
        
    }

    /// <summary>
    /// The side enum is passed through as given, so counting is done by the selected system.
    /// </summary>
    public int GetAliveCount(EGuildType type)
    { 
        if(isInGuildBattle)
        {
            return Singleton<SYSGuildBattleSystem>.Instance().GetAliveCount(type);
        }
        else
        {
            return Singleton<SYSGlobalBattleSystem>.Instance().GetAliveCount(type);
        }
        
    }
    /// <summary>
    /// Red and blue member totals are separate uint fields read with no arithmetic here.
    /// </summary>
    public uint GetTotalMemberRed()
    {
        if(isInGuildBattle)
        {
            return Singleton<SYSGuildBattleSystem>.Instance().m_iTotalMemberRed;
        }
        else
        {
            return Singleton<SYSGlobalBattleSystem>.Instance().m_iTotalMemberRed;
        }
        
    }
    public uint GetTotalMemberBlue()
    { 
        if(isInGuildBattle)
        {
            return Singleton<SYSGuildBattleSystem>.Instance().m_iTotalMemberBlue;
        }
        else
        {
            return Singleton<SYSGlobalBattleSystem>.Instance().m_iTotalMemberBlue;
        }
        
    }
    public int GetFeedDirty()
    { 
        if(isInGuildBattle)
        {
            return Singleton<SYSGuildBattleSystem>.Instance().m_nFeedDirty;
        }
        else
        {
            return Singleton<SYSGlobalBattleSystem>.Instance().m_nFeedDirty;
        }
        
    }
    /// <summary>
    /// Feed retrieval is delegated; the request that fills it is sent by RefreshFeed or
    /// RequestFeed.
    /// </summary>
    public T_SCBattleFeed GetBattleFeed()
    { 
        if(isInGuildBattle)
        {
            return Singleton<SYSGuildBattleSystem>.Instance().GetBattleFeed();
        }
        else
        {
            return Singleton<SYSGlobalBattleSystem>.Instance().GetBattleFeed();
        }
        
    }

    /// <summary>
    /// Builds the feed request from the stored red and blue IDs rather than taking them as
    /// arguments; compare RequestFeed, which forwards caller-supplied IDs.
    /// </summary>
    public void RefreshFeed()
    { 
        if(isInGuildBattle)
        {
            // Red goes in the a slot and blue in the b slot, with the guild-war round feed
            // protocol.
            sanguoprotocol.CSReqGuildWarBattleFeed data = new sanguoprotocol.CSReqGuildWarBattleFeed();
            data.guild_id_a = Singleton<SYSGuildBattleSystem>.Instance().m_iGuildIDRed;
            data.guild_id_b = Singleton<SYSGuildBattleSystem>.Instance().m_iGuildIDBlue;
            Game.Instance().GetNetMsgSender().Send(data, ProtocolType.CS_REQ_GUILD_WAR_ROUND_BATTLE_FEED);
        }
        else
        {
            // The global message uses room IDs filled from the stored team IDs and the global feed
            // protocol.
            sanguoprotocol.CSReqGlobalWarBattleFeed rev = new sanguoprotocol.CSReqGlobalWarBattleFeed();
            rev.room_id_a = Singleton<SYSGlobalBattleSystem>.Instance().m_iTeamIDRed;
            rev.room_id_b = Singleton<SYSGlobalBattleSystem>.Instance().m_iTeamIDBlue;
            Game.Instance().GetNetMsgSender().Send(rev, ProtocolType.CS_REQ_GLOBAL_WAR_BATTLE_FEED);
        }
        
    }

    /// <summary>
    /// Takes a uint city ID, while GetBuildName below takes an int; both are forwarded without
    /// conversion.
    /// </summary>
    public string GetCityName(uint nId)
    { 
        
        if(isInGuildBattle)
        {
            return Singleton<SYSGuildBattleSystem>.Instance().GetCityName(nId);
        }
        else
        {
            return Singleton<SYSGlobalBattleSystem>.Instance().GetCityName(nId);
        }
        
    }
    public uint GetTired()
    { 
        if(isInGuildBattle)
        {
            return Singleton<SYSGuildBattleSystem>.Instance().m_iTired;
        }
        else
        {
            return Singleton<SYSGlobalBattleSystem>.Instance().m_iTired;
        }
        
    }
    /// <summary>
    /// Getter and SetCmdTime touch the same per-system field, so a value set in one mode is not
    /// seen after switching modes.
    /// </summary>
    public float GetCmdTime()
    { 
        if(isInGuildBattle)
        {
            return Singleton<SYSGuildBattleSystem>.Instance().m_fCmdTime;
        }
        else
        {
            return Singleton<SYSGlobalBattleSystem>.Instance().m_fCmdTime;
        }
        
    }

    public void SetCmdTime(float fTime)
    { 
        if(isInGuildBattle)
        {
            Singleton<SYSGuildBattleSystem>.Instance().m_fCmdTime = fTime;
        }
        else
        {
            Singleton<SYSGlobalBattleSystem>.Instance().m_fCmdTime = fTime;
        }
        
    }
    /// <summary>
    /// The command building is stored as int, while SendMasterCmd casts its city to uint before
    /// sending.
    /// </summary>
    public int GetCmdBuilding()
    { 
        if(isInGuildBattle)
        {
            return Singleton<SYSGuildBattleSystem>.Instance().m_iCmdBuilding;
        }
        else
        {
            return Singleton<SYSGlobalBattleSystem>.Instance().m_iCmdBuilding;
        }
        
    }

    public void SetCmdBuilding(int iCity)
    { 
        if(isInGuildBattle)
        {
            Singleton<SYSGuildBattleSystem>.Instance().m_iCmdBuilding = iCity;
        }
        else
        {
            Singleton<SYSGlobalBattleSystem>.Instance().m_iCmdBuilding = iCity;
        }
        
    }

    /// <summary>
    /// Sends cmd_type 1 for the given building in either mode, with only the message class and
    /// protocol differing.
    /// </summary>
    public void SendMasterCmd(int iCity)
    { 
        if(isInGuildBattle)
        {
            sanguoprotocol.CSReqGuildWarMasterCmd data = new sanguoprotocol.CSReqGuildWarMasterCmd();
            // Casting an int to uint is unchecked by default, so a negative city ID becomes a
            // large unsigned value.
            data.building_id = (uint)iCity;
            data.cmd_type = 1;
            Game.Instance().GetNetMsgSender().Send(data, ProtocolType.CS_REQ_GUILD_WAR_MASTER_CMD);
        }
        else
        {
            sanguoprotocol.CSReqGlobalWarMasterCmd data = new sanguoprotocol.CSReqGlobalWarMasterCmd();
            data.building_id = (uint)iCity;
            data.cmd_type = 1;
            Game.Instance().GetNetMsgSender().Send(data, ProtocolType.CS_REQ_GLOBAL_WAR_MASTER_CMD);
        }
        
    }

    /// <summary>
    /// State is an int here, with GetMyStatyType giving the enum form from a separate field.
    /// </summary>
    public int GetMyState()
    { 
        if(isInGuildBattle)
        {
            return Singleton<SYSGuildBattleSystem>.Instance().m_iMyState;
        }
        else
        {
            return Singleton<SYSGlobalBattleSystem>.Instance().m_iMyState;
        }
        
    }
    
    public EActionStateType GetMyStatyType()
    { 
        if(isInGuildBattle)
        {
            return Singleton<SYSGuildBattleSystem>.Instance().m_eMyStatyType;
        }
        else
        {
            return Singleton<SYSGlobalBattleSystem>.Instance().m_eMyStatyType;
        }
        
    }
    public uint GetStageEndTime()
    { 
        if(isInGuildBattle)
        {
            return Singleton<SYSGuildBattleSystem>.Instance().m_iStageEndTime;
        }
        else
        {
            return Singleton<SYSGlobalBattleSystem>.Instance().m_iStageEndTime;
        }
        
    }

    /// <summary>
    /// Battle count comes from the system's field; m_iMaxBattleCount on this facade is not
    /// consulted here.
    /// </summary>
    public uint GetMyBattleCount()
    { 
        if(isInGuildBattle)
        {
            return Singleton<SYSGuildBattleSystem>.Instance().m_iMyBattleCount;
        }
        else
        {
            return Singleton<SYSGlobalBattleSystem>.Instance().m_iMyBattleCount;
        }
        
    }
    /// <summary>
    /// Sends act_type 0 with a building ID, plus guild or room and server IDs.
    /// </summary>
    public void ReqGuildWarAct(int iCityID)
    { 
        if(isInGuildBattle)
        {
            sanguoprotocol.CSReqGuildWarAct rev = new sanguoprotocol.CSReqGuildWarAct();
            rev.act_type = 0;
            rev.building_id = (uint)iCityID;
            // Both the guild and the server ID are taken from the red-side fields of the guild
            // system.
            rev.guild_id = Singleton<SYSGuildBattleSystem>.Instance().m_iGuildIDRed;
            rev.server_id = Singleton<SYSGuildBattleSystem>.Instance().m_iServerIDRed;
            Game.Instance().GetNetMsgSender().Send(rev, ProtocolType.CS_REQ_GUILD_WAR_ACT);
        }
        else
        {
            sanguoprotocol.CSReqGlobalWarAct rev = new sanguoprotocol.CSReqGlobalWarAct();
            rev.act_type = 0;
            rev.building_id = (uint)iCityID;
            rev.room_id = Singleton<SYSGlobalBattleSystem>.Instance().m_iTeamIDRed;
            rev.server_id = Singleton<SYSGlobalBattleSystem>.Instance().m_iServerIDRed;
            Game.Instance().GetNetMsgSender().Send(rev, ProtocolType.CS_REQ_GLOBAL_WAR_ACT);
        }
        
    }

    /// <summary>
    /// The enum is cast to uint for act_type, and the target is a player ID instead of a building;
    /// the red-side IDs are filled as in ReqGuildWarAct.
    /// </summary>
    public void ReqBattleWarAct(player_act_type act_type, uint pid)
    { 
        if(isInGuildBattle)
        {
            sanguoprotocol.CSReqGuildWarAct rev = new sanguoprotocol.CSReqGuildWarAct();
            rev.act_type = (uint)act_type;
            rev.player_id = pid;
            rev.guild_id = Singleton<SYSGuildBattleSystem>.Instance().m_iGuildIDRed;
            rev.server_id = Singleton<SYSGuildBattleSystem>.Instance().m_iServerIDRed;
            Game.Instance().GetNetMsgSender().Send(rev, ProtocolType.CS_REQ_GUILD_WAR_ACT);
        }
        else
        {
            sanguoprotocol.CSReqGlobalWarAct rev = new sanguoprotocol.CSReqGlobalWarAct();
            rev.act_type = (uint)act_type;
            rev.player_id = pid;
            rev.room_id = Singleton<SYSGlobalBattleSystem>.Instance().m_iTeamIDRed;
            rev.server_id = Singleton<SYSGlobalBattleSystem>.Instance().m_iServerIDRed;
            Game.Instance().GetNetMsgSender().Send(rev, ProtocolType.CS_REQ_GLOBAL_WAR_ACT);
        }
       
    }

    /// <summary>
    /// Sends act_type 2 with the destination building and the path node list.
    /// </summary>
    public void ReqBattleWarActMoveTo(uint iCityID, List<uint> path)
    { 
        if(isInGuildBattle)
        {
            sanguoprotocol.CSReqGuildWarAct rev = new sanguoprotocol.CSReqGuildWarAct();
            rev.act_type = 2;
            rev.building_id = iCityID;
            // The guild branch sets only building and path; no guild or server ID is filled in
            // this branch.
            rev.path_nodes = path;

            Game.Instance().GetNetMsgSender().Send(rev, ProtocolType.CS_REQ_GUILD_WAR_ACT);
        }
        else
        {
            sanguoprotocol.CSReqGlobalWarAct rev = new sanguoprotocol.CSReqGlobalWarAct();
            rev.act_type = 2;
            rev.building_id = iCityID;
            rev.path_nodes = path;
            // Only the global branch adds room and server IDs, again from the red-side fields.
            rev.room_id = Singleton<SYSGlobalBattleSystem>.Instance().m_iTeamIDRed;
            rev.server_id = Singleton<SYSGlobalBattleSystem>.Instance().m_iServerIDRed;
            Game.Instance().GetNetMsgSender().Send(rev, ProtocolType.CS_REQ_GLOBAL_WAR_ACT);
        }
        
    }

    /// <summary>
    /// Deploy uses act_type 1 with a building ID only, in both branches.
    /// </summary>
    public void ReqBattleWarActDeploy(uint iCityID)
    { 
        if(isInGuildBattle)
        {
            sanguoprotocol.CSReqGuildWarAct rev = new sanguoprotocol.CSReqGuildWarAct();
            rev.act_type = 1;
            rev.building_id = iCityID;
            Game.Instance().GetNetMsgSender().Send(rev, ProtocolType.CS_REQ_GUILD_WAR_ACT);
        }
        else
        {
            sanguoprotocol.CSReqGlobalWarAct rev = new sanguoprotocol.CSReqGlobalWarAct();
            rev.act_type = 1;
            rev.building_id = iCityID;
            Game.Instance().GetNetMsgSender().Send(rev, ProtocolType.CS_REQ_GLOBAL_WAR_ACT);
        }
        
    }

    /// <summary>
    /// Kick uses act_type 3 and carries both the player and the building ID.
    /// </summary>
    public void ReqBattleWarActKick(uint uiPlayerID, uint uiCityID)
    { 
        if(isInGuildBattle)
        {
            sanguoprotocol.CSReqGuildWarAct rev = new sanguoprotocol.CSReqGuildWarAct();
            rev.player_id = uiPlayerID;
            rev.act_type = 3;
            rev.building_id = uiCityID;
            Game.Instance().GetNetMsgSender().Send(rev, ProtocolType.CS_REQ_GUILD_WAR_ACT);
        }
        else
        {
            sanguoprotocol.CSReqGlobalWarAct rev = new sanguoprotocol.CSReqGlobalWarAct();
            rev.player_id = uiPlayerID;
            rev.act_type = 3;
            rev.building_id = uiCityID;
            Game.Instance().GetNetMsgSender().Send(rev, ProtocolType.CS_REQ_GLOBAL_WAR_ACT);
        }
        
    }

    /// <summary>
    /// The getter and setter for this flag read and write the same per-system field.
    /// </summary>
    public bool GetFightingWhenEnter()
    { 
        if(isInGuildBattle)
        {
            return Singleton<SYSGuildBattleSystem>.Instance().m_bFightingWhenEnter;
        }
        else
        {
            return Singleton<SYSGlobalBattleSystem>.Instance().m_bFightingWhenEnter;
        }
        
    }

    public void SetFightingWhenEnter(bool bFlag)
    { 
        if(isInGuildBattle)
        {
            Singleton<SYSGuildBattleSystem>.Instance().m_bFightingWhenEnter = bFlag;
        }
        else
        {
            Singleton<SYSGlobalBattleSystem>.Instance().m_bFightingWhenEnter = bFlag;
        }
        
    }
    /// <summary>
    /// The target building is stored as uint, unlike the int command building.
    /// </summary>
    public uint GetTargetBuilding()
    { 
        if(isInGuildBattle)
        {
            return Singleton<SYSGuildBattleSystem>.Instance().m_iTargetBuilding;
        }
        else
        {
            return Singleton<SYSGlobalBattleSystem>.Instance().m_iTargetBuilding;
        }
        
    }
    public void SetTargetBuilding(uint iTargetBuilding)
    { 
        if(isInGuildBattle)
        {
            Singleton<SYSGuildBattleSystem>.Instance().m_iTargetBuilding = iTargetBuilding;
        }
        else
        {
            Singleton<SYSGlobalBattleSystem>.Instance().m_iTargetBuilding = iTargetBuilding;
        }
        
    }

    /// <summary>
    /// The kicked flag is per system, so setting it in one mode leaves the other system's flag
    /// unchanged.
    /// </summary>
    public bool GetKickedFlag()
    { 
        if(isInGuildBattle)
        {
            return Singleton<SYSGuildBattleSystem>.Instance().m_bKicked;
        }
        else
        {
            return Singleton<SYSGlobalBattleSystem>.Instance().m_bKicked;
        }
        
    }
    public void SetKickedFlag(bool bFlag)
    { 
        if(isInGuildBattle)
        {
            Singleton<SYSGuildBattleSystem>.Instance().m_bKicked = bFlag;
        }
        else
        {
            Singleton<SYSGlobalBattleSystem>.Instance().m_bKicked = bFlag;
        }
        
    }
    /// <summary>
    /// Kill count and round contribution are read-only from here; nothing in this class sets them.
    /// </summary>
    public uint GetMyKillCount()
    { 
        if(isInGuildBattle)
        {
            return Singleton<SYSGuildBattleSystem>.Instance().m_iMyKillCount;
        }
        else
        {
            return Singleton<SYSGlobalBattleSystem>.Instance().m_iMyKillCount;
        }
        
    }

    public uint GetRoundContribution()
    { 
        if(isInGuildBattle)
        {
            return Singleton<SYSGuildBattleSystem>.Instance().m_iRoundContribution;
        }
        else
        {
            return Singleton<SYSGlobalBattleSystem>.Instance().m_iRoundContribution;
        }
        
    }
    /// <summary>
    /// Forwards caller-chosen IDs to the system, which decides how to request the feed; RefreshFeed
    /// instead sends its own message.
    /// </summary>
    public void RequestFeed(uint iRedID, uint iBlueID)
    { 
        if(isInGuildBattle)
        {
            Singleton<SYSGuildBattleSystem>.Instance().RequestFeed(iRedID, iBlueID);
        }
        else
        {
            Singleton<SYSGlobalBattleSystem>.Instance().RequestFeed(iRedID, iBlueID);
        }
        
    }

    /// <summary>
    /// The title is read from a differently named field per mode: the guild title or the global
    /// title.
    /// </summary>
    public int GetTitleID()
    {
        if(isInGuildBattle)
        {
            return Singleton<SYSGuildBattleSystem>.Instance().m_iGuildTitle;
        }
        else
        {
            return Singleton<SYSGlobalBattleSystem>.Instance().m_iGlobalTitle;
        }
        
    }
    /// <summary>
    /// Last command time is separate from m_fCmdTime, with its own getter and setter pair.
    /// </summary>
    public float GetLastCmdTime()
    {
        if(isInGuildBattle)
        {
            return Singleton<SYSGuildBattleSystem>.Instance().m_fLastCmdTime ;
        }
        else
        {
            return Singleton<SYSGlobalBattleSystem>.Instance().m_fLastCmdTime ;
        }
        
    }
    public void SetLastCmdTime(float fLastCmdTime)
    {
        if(isInGuildBattle)
        {
            Singleton<SYSGuildBattleSystem>.Instance().m_fLastCmdTime = fLastCmdTime ;
        }
        else
        {
            Singleton<SYSGlobalBattleSystem>.Instance().m_fLastCmdTime = fLastCmdTime ;
        }
        
    }

    /// <summary>
    /// Defence city is a per-system uint set through SetDefenceCity.
    /// </summary>
    public uint GetDefenceCity()
    {
        if(isInGuildBattle)
        {
            return Singleton<SYSGuildBattleSystem>.Instance().m_iDefenceCity;
        }
        else
        {
            return Singleton<SYSGlobalBattleSystem>.Instance().m_iDefenceCity;
        }
        
    }

    public void SetDefenceCity(uint iCity)
    {
        if(isInGuildBattle)
        {
            Singleton<SYSGuildBattleSystem>.Instance().m_iDefenceCity = iCity ;
        }
        else
        {
            Singleton<SYSGlobalBattleSystem>.Instance().m_iDefenceCity = iCity ;
        }
        
    }
    /// <summary>
    /// The city ID is an int here and is forwarded unchanged.
    /// </summary>
    public string GetBuildName(int iCityID)
    { 
        if(isInGuildBattle)
        {
            return Singleton<SYSGuildBattleSystem>.Instance().GetBuildName(iCityID);
        }
        else
        {
            return Singleton<SYSGlobalBattleSystem>.Instance().GetBuildName(iCityID);
        }
        
    }

    /// <summary>
    /// The kill notice text is built entirely by the selected system.
    /// </summary>
    public string GetNoticeKillInfo()
    { 
        if(isInGuildBattle)
        {
            return Singleton<SYSGuildBattleSystem>.Instance().GetNoticeKillInfo();
        }
        else
        {
            return Singleton<SYSGlobalBattleSystem>.Instance().GetNoticeKillInfo();
        }
        
    }

    /// <summary>
    /// Reads the stored buy count; ReqBuyCount below does not change it directly.
    /// </summary>
    public uint GetBuyCount()
    { 
        if(isInGuildBattle)
        {
            return Singleton<SYSGuildBattleSystem>.Instance().m_iBuyCount;
        }
        else
        {
            return Singleton<SYSGlobalBattleSystem>.Instance().m_iBuyCount;
        }
        
    }

    /// <summary>
    /// Sends no network message here; it raises a game event with argument 0, and the event ID
    /// differs per mode.
    /// </summary>
    public void ReqBuyCount()
    { 
        
        if(isInGuildBattle)
        {
            Singleton<SYSEventSystem>.Instance().SendGameEvent((int)EGameEvent.GE_GUILD_WAR_BUY_BATTLE_COUNT, 0);
        }
        else
        {
            Singleton<SYSEventSystem>.Instance().SendGameEvent((int)EGameEvent.EGE_GLOBALWAR_BUY_COUNT, 0);
        }
        
    }
    /// <summary>
    /// The guild branch sends the ranking request for the two guild IDs and the round, then
    /// registers a wait on the matching answer protocol.
    /// </summary>
    public void OnReqKillList(uint nGuildIdA, uint nGuildIdB, uint nRound)
    {
        if(isInGuildBattle)
        {
            sanguoprotocol.CSReqGuildWarRoundGlobalPlayerRanking data = new sanguoprotocol.CSReqGuildWarRoundGlobalPlayerRanking();
            data.guild_id_a = nGuildIdA;
            data.guild_id_b = nGuildIdB;
            data.round_idx = nRound;
            Game.Instance().GetNetMsgSender().Send(data, ProtocolType.CS_REQ_GUILD_WAR_ROUND_GLOBAL_PLAYER_RANKING);
            // Called after Send with the answer protocol's ID, so the wait is keyed to the reply
            // rather than to the request.
            Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)ProtocolType.CS_ANS_GUILD_WAR_ROUND_GLOBAL_PLAYER_RANKING, 1f, 3f);
        }
        else
        {
            // The global branch raises a kill-count game event with argument 0 instead of sending
            // a message.
            Singleton<SYSEventSystem>.Instance().SendGameEvent((int)EGameEvent.EGE_GLOBALWAR_KILLCOUNT, 0);
        }
        
    }

    /// <summary>
    /// Returns whatever ranking the selected system holds, typically filled once the reply to
    /// OnReqKillList arrives.
    /// </summary>
    public T_PlayerRanking GetKillRank()
    { 
        if(isInGuildBattle)
        {
            return Singleton<SYSGuildBattleSystem>.Instance().GetKillRank();
        }
        else
        {
            return Singleton<SYSGlobalBattleSystem>.Instance().GetKillRank();
        }
        
    }

    /// <summary>
    /// The player lookup by int ID is delegated; a missing player is handled by the selected
    /// system.
    /// </summary>
    public PlayerInfo GetPlayer(int id)
    { 
        if(isInGuildBattle)
        {
            return Singleton<SYSGuildBattleSystem>.Instance().GetPlayer(id);
        }
        else
        {
            return Singleton<SYSGlobalBattleSystem>.Instance().GetPlayer(id);
        }
        
    }
    
    /// <summary>
    /// Returns the system's own list reference, so caller edits change the stored reward feed.
    /// </summary>
    public List<T_RewardFeedData> GetRewardFeedList()
    { 
        if(isInGuildBattle)
        {
            return Singleton<SYSGuildBattleSystem>.Instance().m_kRewardFeedDataList;
        }
        else
        {
            return Singleton<SYSGlobalBattleSystem>.Instance().m_kRewardFeedDataList;
        }
        
    }

    public ChatMessage GetChatMsg()
    { 
        return null;
    }

    /// <summary>
    /// Scans the reward table of the active mode for the first item with level type 5, ranking
    /// equal to tired and a nonzero stone reward. Example: tired 3 and an item (5, 3, 20) returns
    /// 20.
    /// </summary>
    public int GetExtraReward(int tired)
    { 
        if(isInGuildBattle)
        {
             foreach(CSVGuildWarReward.Item pData in CSVGuildWarReward.Instance().m_kItems.Values)
             {
                // Items with a zero stone reward are skipped, so a matching row with 0 does not
                // stop the search.
                if(pData.nLevelType == 5 && pData.nRanking == tired && pData.nStoneReward !=0)
                return pData.nStoneReward;
             }	 
        }
        else
        {
             foreach(CSVGlobalWarReward.Item pData in CSVGlobalWarReward.Instance().m_kItems.Values)
             {
                if(pData.nLevelType == 5 && pData.nRanking == tired && pData.nStoneReward !=0)
                return pData.nStoneReward;
             }	
        }
        // Reached when no item matched, or the table is empty, so callers cannot tell "no row"
        // from "zero reward".
        return 0;

    }

    /// <summary>
    /// Reads CSVGlobalBuff in both modes, since it does not check isInGuildBattle. A missing buff
    /// returns the name unchanged, and otherwise the prefix is prepended.
    /// </summary>
    public string FormatNameByBuff(uint nBuffId, string strName)
    { 
        CSVGlobalBuff.Item pItem = CSVGlobalBuff.Instance().GetItem((int)nBuffId);
        if(pItem == null)
        return strName;
        return pItem.strPerfix + strName;
        
    }
    
    /// <summary>
    /// Always reads SYSGuildBattleSystem regardless of isInGuildBattle, and flattens every server's
    /// guilds into one ranked list.
    /// </summary>
    public List<SYSRankingSystem.TopListItem>  GetTopListDataForGuildWar()
    {
        List<SYSRankingSystem.TopListItem> topListItem = new List<SYSRankingSystem.TopListItem>();
        sanguoprotocol.SCGroupServerGuilds guildList = Singleton<SYSGuildBattleSystem>.Instance().GetGuildWarJoinList();

        // A null join list or null server list returns the empty list, so callers never get null.
        if (guildList == null)
            return topListItem;
        if (guildList.server_guilds == null)
            return topListItem;
        for (int i = 0; i < guildList.server_guilds.Count; i++)
        {
            // A server entry with no guild list is skipped rather than ending the loop.
            if (guildList.server_guilds[i].guilds == null)
                continue;
            for (int j = 0; j < guildList.server_guilds[i].guilds.Count; j++)
            {
                SYSRankingSystem.TopListItem item = new SYSRankingSystem.TopListItem();
                item.guildName = guildList.server_guilds[i].guilds[j].guild_name;
                // total_fighting and server_id are cast to int for the ranking item fields.
                item.maxZhanli = (int)guildList.server_guilds[i].guilds[j].total_fighting;
                item.serverId = (int)guildList.server_guilds[i].guilds[j].server_id;
                item.param1 = guildList.server_guilds[i].guilds[j].mem_count.ToString();
                item.param2 = guildList.server_guilds[i].guilds[j].level.ToString();
                item.param3 = guildList.server_guilds[i].guilds[j].master_name;
                item.eType = ERankType.ERT_GuildWarList;
                topListItem.Add(item);
            }
        }
        // Sorts descending by maxZhanli. List.Sort is not stable, so guilds with equal values may
        // come out in any order.
        topListItem.Sort((data1, data2) => { return data2.maxZhanli.CompareTo(data1.maxZhanli); });
        for (int i = 0; i < topListItem.Count; i++)
        {
            // Ranks are 1-based positions after sorting. Example: fighting 500, 900 and 700 become
            // 900 at rank 1, 700 at rank 2 and 500 at rank 3.
            topListItem[i].rank = i + 1;
        }
        return topListItem;
    }
}
