/*
 * Keeps the client's copy of the player state sent by the game server, as one shared instance.
 * Init fills a fixed array of DataInfo slots, one per DataTypeIndex, binding each to a server
 * message type, a protobuf result type and an optional callback, and registers one shared receive
 * handler for all of them with MessageDispatcher. When a bound message arrives, that handler finds
 * the slot by message type, deserializes the stream into it, bumps its dirty counter and runs the
 * callback, which may copy data into the side dictionaries for events and shop cards. Getters read
 * the slots and fall back to zero, false, null or empty text until data arrives, while login and
 * game-event messages have their own handlers.
 */
using ProtoBuf; 
using sanguoprotocol;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using LitJson;



// 管理玩家数据 
public class PlayerData
{
    /// <summary>
    /// Last GameEvent decoded by RecieveGameEvent, replaced by every later one and set to null when
    /// a stream does not decode to a GameEvent; OnRepeatBattleCount reads it through GetGameEvent.
    /// </summary>
    private sanguoprotocol.GameEvent m_kGameEvent = null;

    /// <summary>
    /// Answer-game events keyed by their intparam[0]; a later event with the same key replaces the
    /// earlier one.
    /// </summary>
    public Dictionary<int, sanguoprotocol.GameEvent> m_kDataAnswer = new Dictionary<int,GameEvent> (); 

    /// <summary>
    /// Latest festival red-packet event of one of the three types OnRedPocketDataUpdate accepts; it
    /// starts as an empty GameEvent rather than null.
    /// </summary>
    public sanguoprotocol.GameEvent m_kDataJiuyan = new GameEvent(); 
    /// <summary>
    /// Main-city events keyed by int64param[0] cast to int, holding the latest GameEvents for each
    /// key.
    /// </summary>
    public Dictionary<int, sanguoprotocol.GameEvents> m_kDataMainCityEvent = new Dictionary<int, sanguoprotocol.GameEvents>();

    //  数据
    private static PlayerData ms_kInstance = null;
    /// <summary>
    /// One DataInfo per DataTypeIndex value below DTI_MAX; the entries stay null until Init creates
    /// them.
    /// </summary>
    private DataInfo[] m_kDataInfo = new DataInfo[(int)DataTypeIndex.DTI_MAX];
    /// <summary>
    /// Maps a server message type to the same DataInfo object held in m_kDataInfo, so the receive
    /// handler and the index-based getters see one shared slot. Dictionary.Add throws on a repeated
    /// key, so each message type can back only one slot and Init can run only once per instance.
    /// </summary>
    private Dictionary<int, DataInfo> m_kDataInfoMap = new Dictionary<int, DataInfo>();

    /// <summary>
    /// Shop show slot (the card's goodsid, 0 to nMaxShowCardNum - 1) to its consume count, as
    /// stored by AddOneShopCard.
    /// </summary>
    private Dictionary<int, int> m_kShopCardRecharge = new Dictionary<int, int>();
    /// <summary>
    /// Shop show slot to its card status, kept only when the status is 1, 2 or 3.
    /// </summary>
    private Dictionary<int, int> m_kShopCardHasGot = new Dictionary<int, int>();
    /// <summary>
    /// Shop show slot to the Card built for display from the server's card id, level and advance
    /// level.
    /// </summary>
    private Dictionary<int, Card> m_kShopCardShow = new Dictionary<int, Card>();

    /// <summary>
    /// All state comes from field initializers; the slots are not created until Init runs.
    /// </summary>
    public PlayerData()
    {
    }

    /// <summary>
    /// Creates the shared instance on its first call. Init is not called here, so startup code must
    /// call Init once before any server data arrives.
    /// </summary>
    public static PlayerData Instance()
    {
        if (ms_kInstance == null)
        {
            ms_kInstance = new PlayerData();
        }

        return ms_kInstance;
    }


    /// <summary>
    /// Every slot is allocated before any binding, because SetDataBaseInfo writes into
    /// m_kDataInfo[index]. Callbacks taken from other singleton systems are bound as delegates at
    /// this point, so those systems' Instance() calls run during Init.
    /// </summary>
    public void Init()
    {
        for (int i = 0; i < (int)DataTypeIndex.DTI_MAX; i++)
        {
            m_kDataInfo[i] = new DataInfo();
        }
        
        // 活动数据
        SetDataBaseInfo(DataTypeIndex.DTI_MainCityEvent, (int)SSMsgType.SC_MAINCITYGAMEEVENT, typeof(GameEvents), OnMainCityEventDataUpdate);
        // Jiuyan and Answer both decode as GameEvent; which slot is filled depends only on the
        // message type that arrived.
        SetDataBaseInfo(DataTypeIndex.DTI_Jiuyan, (int)SSMsgType.SC_FESTIVALGAME, typeof(GameEvent), OnRedPocketDataUpdate);
        SetDataBaseInfo(DataTypeIndex.DTI_Answer, (int)SSMsgType.SC_ANSWERGAME, typeof(GameEvent), OnAnswerDataUpdate);

        // 人物数据
        SetDataBaseInfo(DataTypeIndex.DTI_User, (int)SSMsgType.SC_DataUser,                 typeof(SCDataUser), OnUserDataUpdate);
        SetDataBaseInfo(DataTypeIndex.DTI_Card, (int)SSMsgType.SC_CardData,                 typeof(SCDataCards), OnCardDataUpdate);
        SetDataBaseInfo(DataTypeIndex.DTI_Task, (int)SSMsgType.SC_TaskData,                 typeof(SCDataMyTasks), Singleton<SYSTaskSystem>.Instance().OnTaskDataUpdate);
        // A null callback means the slot is only deserialized and its dirty counter raised;
        // readers must poll it.
        SetDataBaseInfo(DataTypeIndex.DTI_Troops, (int)SSMsgType.SC_TroopsData,             typeof(SCDataTroops), null);
        SetDataBaseInfo(DataTypeIndex.DTI_Tech, (int)SSMsgType.SC_SoldiersTech,             typeof(SCDataSoldiresTech), null);
        SetDataBaseInfo(DataTypeIndex.DTI_Base_Assets, (int)SSMsgType.SC_MyAssets,          typeof(SCDataMyAssets), SYSInfoSystem.Instance().OnMyAssetDataUpdate);
        SetDataBaseInfo(DataTypeIndex.DTI_Res, (int)SSMsgType.SC_ResourceAsset,             typeof(SCResourceProduceAsset), Singleton<SysResProduce>.Instance().OnRecTaskListUpdate);
        SetDataBaseInfo(DataTypeIndex.DTI_PVP, (int)SSMsgType.SC_PvPInfo,                   typeof(SCPvPInfo), Singleton<SysResProduce>.Instance().OnRecFindTargetMsg);
        SetDataBaseInfo(DataTypeIndex.DTI_Limit, (int)SSMsgType.SC_LimitEventAssset,        typeof(LimitAsset), null);
        SetDataBaseInfo(DataTypeIndex.DTI_Reserved, (int)SSMsgType.SC_ReserveDataAssset,    typeof(ReservedDataAsset), null);
        SetDataBaseInfo(DataTypeIndex.DTI_Challenge, (int)SSMsgType.SC_ChallengeAssset,     typeof(ChallengeDataAsset), null);
        SetDataBaseInfo(DataTypeIndex.DTI_Guide, (int)SSMsgType.SC_GuideData,               typeof(SCDataGuide), null);        
        SetDataBaseInfo(DataTypeIndex.DTI_Level, (int)SSMsgType.SC_LevelsAsset,             typeof(SCDataLevels), null);        
        SetDataBaseInfo(DataTypeIndex.DTI_Adventure, (int)SSMsgType.SC_ArchivesData,        typeof(SCAdventureArchive), null);        
        SetDataBaseInfo(DataTypeIndex.DTI_Enemy, (int)SSMsgType.SC_EnemyData,               typeof(EnemyAsset), Singleton<SysResProduce>.Instance().OnRecEnemyAssetUpdate);        
        SetDataBaseInfo(DataTypeIndex.DTI_Shop, (int)SSMsgType.SC_MallReward,               typeof(SCRechargeReward), OnShopDataUpdate);
        SetDataBaseInfo(DataTypeIndex.DTI_ChatMsg, (int)SSMsgType.SC_ChatMsg,               typeof(ChatMsg), Singleton<SYSChat>.Instance().OnChatMsgUpdate);
        SetDataBaseInfo(DataTypeIndex.DTI_ShopGameGoods, (int)SSMsgType.SC_MALLGAMEGOOD,    typeof(GameEvent), Singleton<SYSShopSystem>.Instance().OnBuyGameGoodsUpdate);
        SetDataBaseInfo(DataTypeIndex.DTI_TuituReward, (int)SSMsgType.SC_RewardsAsset,      typeof(SCTuituRewardAsset), null);        
        SetDataBaseInfo(DataTypeIndex.DTI_ActivityAsset, (int)SSMsgType.SC_ActivityAsset,   typeof(ActivityAsset), Singleton<SYSActivitySystem>.Instance().OnActivityAessetUpdate);        
        SetDataBaseInfo(DataTypeIndex.DTI_AccumulationActivityAsset, (int)SSMsgType.SC_AccumulationActivityAsset, typeof(AccumulationActivityAsset), Singleton<SYSNewPlayer>.Instance().OnNewServerActivityUpdate);        
        SetDataBaseInfo(DataTypeIndex.DTI_ActivityInfoData, (int)SSMsgType.SC_ActivityInfo, typeof(ActivityInfo), Singleton<SYSActivitySystem>.Instance().OnActivityInfoUpdate);
        SetDataBaseInfo(DataTypeIndex.DTI_FriendAsset, (int)SSMsgType.SC_FriendAsset, typeof(FriendAesst), Singleton<SYSFriendSystem>.Instance().OnFriendAessetUpdate);        
        SetDataBaseInfo(DataTypeIndex.DTI_FriendReqList, (int)SSMsgType.SC_ReqFriendList, typeof(FriendReqList), Singleton<SYSFriendSystem>.Instance().OnFriendRecListUpdate);        

        // The stranger-skill slot reuses FriendReqList as its payload type but has its own message
        // type and slot.
        SetDataBaseInfo(DataTypeIndex.DTI_StrangerSkill, (int)SSMsgType.SC_NearbyPlayerSkillID, typeof(FriendReqList), Singleton<SYSFriendSystem>.Instance().OnStrangerSkillListUpdate);        

        SetDataBaseInfo(DataTypeIndex.DTI_ArenaAesst, (int)SSMsgType.SC_ArenasAsset, typeof(ArenaAsset), Singleton<SYSArenaSystem>.Instance().OnArenaAesstUpdate);        
        // A literal message number works the same as the enum casts around it, since the map key
        // is just the integer.
        SetDataBaseInfo(DataTypeIndex.DTI_ArenaBattleInfo, 552, typeof(ArenaBattleInfo), Singleton<SYSArenaSystem>.Instance().OnArenaBattleInfoUpdate);        
        SetDataBaseInfo(DataTypeIndex.DTI_ArenaTotalRank, (int)SSMsgType.SC_ArenasTotalRank, typeof(ArenaTotalRank), Singleton<SYSArenaSystem>.Instance().OnArenaTotalRankUpdate);        
        // Shares the ArenaTotalRank payload type with DTI_ArenaTotalRank, but is a separate slot
        // with no callback.
        SetDataBaseInfo(DataTypeIndex.DTI_ArenaLastTotalRank, 560, typeof(ArenaTotalRank), null);        
        SetDataBaseInfo(DataTypeIndex.DTI_InviteInfo, (int)SSMsgType.SC_InviteInfo, typeof(InviteAesst), null); 

        // 接收登录消息
        MessageDispatcher.GameMsgFunc pLoginEnterGameFunc = OnRecieve_NEW_SCLogin;
        // The login message is handled directly by OnRecieve_NEW_SCLogin and is never added to
        // m_kDataInfoMap.
        MessageDispatcher.Instance().RegeditMsgFunc((int)SSMsgType.NEW_SCLogin, pLoginEnterGameFunc);   

        SetDataBaseInfo(DataTypeIndex.DTI_PositionAsset, (int)SSMsgType.SC_SECRETROOM_ASSET, typeof(SCPositionAsset), null);
        SetDataBaseInfo(DataTypeIndex.DTI_RechargeBackAsset, (int)SSMsgType.SC_RECHARGEBACK_ASSET, typeof(SCRechargeBackAsset), null);

        // 接收游戏消息
        MessageDispatcher.GameMsgFunc pSSUpateGameFunc = OnRecieve_GameEvent;
        // GameEvent messages go to OnRecieve_GameEvent, which stores the event and hands its type
        // to MessageDispatcher.ProcessEvent.
        MessageDispatcher.Instance().RegeditMsgFunc((int)SSMsgType.GameEvent, pSSUpateGameFunc);   

        //查看玩家详细信息
        SetDataBaseInfo(DataTypeIndex.DTI_RemotePlayerDetailedInfo, (int)SSMsgType.SC_PlayerDetailedInfo, typeof(SCRemotePlayerDetailedInfo), Singleton<SYSRemotePlayerSystem>.Instance().OnReceiveRemotePlayerDetailedInfo);

        // 卡牌卡册数据
        SetDataBaseInfo(DataTypeIndex.DTI_LunaCardAsset, (int)SSMsgType.SC_BookCardAsset, typeof(SCLunaCardAsset), null);
        
        SetDataBaseInfo(DataTypeIndex.DTI_BattleResultAsset, (int)SSMsgType.SC_ListRepBattleBack, typeof(RepeatBattleResultList), Singleton<SYSRepeat>.Instance().OnRecRepeatResult);
        // This subscribes by event type, not message type: OnRepeatBattleCount runs when
        // ProcessEvent fires GE_REPEAT_BET.
        MessageDispatcher.Instance().RegeditEventFunc(GameEventType.GE_REPEAT_BET, OnRepeatBattleCount);

        // 竞技场 rank
        SetDataBaseInfo(DataTypeIndex.DTI_CompetitorRankInfo, (int)SSMsgType.SC_STUDYARENA_RANK, typeof(ArenaTotalRank), Singleton<SYSCompetitor>.Instance().OnRankInfo);
        SetDataBaseInfo(DataTypeIndex.DTI_CompetitorBattleInfo, (int)SSMsgType.SC_CHALLENGE_STUDY_OPPONENTINFO, typeof(CompetitorInfo), Singleton<SYSCompetitor>.Instance().OnBattleInfo);
        SetDataBaseInfo(DataTypeIndex.DTI_CompetitorTarget, (int)SSMsgType.SC_STUDY_OPPONENTINFO, typeof(ArenaBattleInfo), null);

        //布队界面
        SetDataBaseInfo(DataTypeIndex.DTI_PlanBudui, (int)SSMsgType.SC_BUDUI_CHUZHAN, typeof(SCDataTroops), Singleton<SYSBuduiSystem>.Instance().OnSCPlanTroop);


        ///Guild war
        SetDataBaseInfo(DataTypeIndex.DTI_GuildWarInfo, (int)SSMsgType.SC_GuildWarInfo, typeof(SCGuildWarInfo), Singleton<SYSGuildBattleSystem>.Instance().OnGuildWarInfo);
        SetDataBaseInfo(DataTypeIndex.DTI_GuildWarBuildingView, (int)SSMsgType.SC_ViewBuilding, typeof(SCViewBuilding), Singleton<SYSGuildBattleSystem>.Instance().OnViewBuildingInfo);
        SetDataBaseInfo(DataTypeIndex.DTI_GuildWarBuildingState, (int)SSMsgType.SC_NotifyBuildingState, typeof(SCNotifyBuildingState), Singleton<SYSGuildBattleSystem>.Instance().OnNotifyBuildingState);
        SetDataBaseInfo(DataTypeIndex.DTI_GuildWarPlayerState, (int)SSMsgType.SC_NotifyGuildWarPlayerState, typeof(SCNotifyGuildWarPlayerState), Singleton<SYSGuildBattleSystem>.Instance().OnNotifyPlayerState);
        SetDataBaseInfo(DataTypeIndex.DTI_GuildWarStage, (int)SSMsgType.SC_NotifyGuildWarStage, typeof(SCNotifyGuildWarStage), Singleton<SYSGuildBattleSystem>.Instance().OnNotifyWarStage);

        SetDataBaseInfo(DataTypeIndex.DTI_GuildWarCmd, (int)SSMsgType.SC_GuildWarMasterCmd, typeof(SCGuildWarMasterCmd), Singleton<SYSGuildBattleSystem>.Instance().OnNotifyCmd);

        //玩家强化材料活动
        SetDataBaseInfo(DataTypeIndex.DTI_EquipmentActivity, (int)SSMsgType.SC_EQUIPMENT_ACTIVITY_ASSET, typeof(EquipmentActivityAsset), null);

        //Global War
        SetDataBaseInfo(DataTypeIndex.DTI_GlobalWarInfo, (int)SSMsgType.SC_GlobalWarInfo, typeof(SCGlobalWarInfo), Singleton<SYSGlobalBattleSystem>.Instance().OnGlobalWarInfo);
        SetDataBaseInfo(DataTypeIndex.DTI_GlobalWarBuildingView, (int)SSMsgType.SC_GlobalWarViewBuilding, typeof(SCGlobalWarViewBuilding), Singleton<SYSGlobalBattleSystem>.Instance().OnViewBuildingInfo);
        SetDataBaseInfo(DataTypeIndex.DTI_GlobalWarBuildingState, (int)SSMsgType.SC_GlobalWarNotifyBuildingState, typeof(SCGlobalWarNotifyBuildingState), Singleton<SYSGlobalBattleSystem>.Instance().OnNotifyBuildingState);
        SetDataBaseInfo(DataTypeIndex.DTI_GlobalWarPlayerState, (int)SSMsgType.SC_GlobalWarNotifyPlayerState, typeof(SCGlobalWarNotifyPlayerState), Singleton<SYSGlobalBattleSystem>.Instance().OnNotifyPlayerState);
        SetDataBaseInfo(DataTypeIndex.DTI_GlobalWarStage, (int)SSMsgType.SC_GlobalWarNotifyStage, typeof(SCGlobalWarNotifyStage), Singleton<SYSGlobalBattleSystem>.Instance().OnNotifyWarStage);
        SetDataBaseInfo(DataTypeIndex.DTI_GlobalWarCmd, (int)SSMsgType.SC_GlobalWarMasterCmd, typeof(SCGlobalWarMasterCmd), Singleton<SYSGlobalBattleSystem>.Instance().OnNotifyCmd);
    }


    /// <summary>
    /// Binds one slot: stores the message type, payload type and callback in its DataInfo,
    /// registers the shared receive handler for the message type, then indexes the slot by message
    /// type. An index outside 0 to DTI_MAX - 1 returns before anything is registered.
    /// </summary>
    private void SetDataBaseInfo(DataTypeIndex eIndex, int iMsgType, System.Type rDataType, MessageDispatcher.MsgHandlerCBFunc rFunc)
    {
        if (eIndex < 0 || eIndex >= DataTypeIndex.DTI_MAX)
            return;

        m_kDataInfo[(int)eIndex].SetBaseInfo(iMsgType, rDataType, rFunc);

        MessageDispatcher.GameMsgFunc pFunc = OnRecieve_SCDataMsg;
        // Every data message shares OnRecieve_SCDataMsg, which tells them apart through
        // m_kDataInfoMap.
        MessageDispatcher.Instance().RegeditMsgFunc(iMsgType, pFunc);        

        m_kDataInfoMap.Add(iMsgType, m_kDataInfo[(int)eIndex]);
    }


    /// <summary>
    /// Returns null for an index outside 0 to DTI_MAX - 1, so the callers' null checks also cover
    /// bad indexes.
    /// </summary>
    private DataInfo GetDateInfo(DataTypeIndex eType)
    {
        if (eType < 0 || eType >= DataTypeIndex.DTI_MAX)
            return null;

        return m_kDataInfo[(int)eType];
    }    

    /// <summary>
    /// The flag is a counter, not a boolean: each received message and each IncreaseDirtyFlag call
    /// adds one, so a caller that keeps the last value it read can tell whether the slot changed
    /// since. A bad index gives 0.
    /// </summary>
    public int GetDataDirtyFlag(DataTypeIndex eType)
    {
        DataInfo rInfo = GetDateInfo(eType);

        if (rInfo == null)
            return 0;

        return rInfo.m_iDirtyFlag;
    }

    /// <summary>
    /// Overwrites the counter outright, for example to reset it; a bad index is ignored.
    /// </summary>
    public void SetDataDirtyFlag(DataTypeIndex eType, int iValue)
    {
        DataInfo rInfo = GetDateInfo(eType);

        if (rInfo == null)
            return;

        rInfo.m_iDirtyFlag = iValue;
    }

    /// <summary>
    /// Adds one to the slot's counter without touching its data.
    /// </summary>
    public void IncreaseDirtyFlag(DataTypeIndex eType)
    {
        DataInfo rInfo = GetDateInfo(eType);

        if (rInfo == null)
            return;

        rInfo.m_iDirtyFlag++;
    }

    /// <summary>
    /// Returns the stored object untyped; null for a bad index or a slot with no data yet.
    /// </summary>
    public object GetDataObject(DataTypeIndex eType)
    {
        DataInfo rInfo = GetDateInfo(eType);

        if (rInfo == null)
            return null;

        return rInfo.m_iDataObject;
    }

    /// <summary>
    /// The cast throws InvalidCastException if the slot holds a different type. An empty slot casts
    /// null to a reference type T, which gives null.
    /// </summary>
    public T GetDataObject<T>(DataTypeIndex eType)
    {
        DataInfo rInfo = GetDateInfo(eType);

        if (rInfo == null)
            return default(T);

        return (T)rInfo.m_iDataObject;
    }

    /// <summary>
    /// Scans slots in index order and returns the first object that is a T. Several slots share a
    /// type (GameEvent, ArenaTotalRank, SCDataTroops, FriendReqList), so for those types this
    /// returns the filled slot with the lowest index, not a chosen one.
    /// </summary>
    public T GetDataObject<T>() where T : class
    {
        foreach (DataInfo eachinfo in m_kDataInfo)
        {
            T value = eachinfo.m_iDataObject as T;
            if (value != null)
                return value;
        }
        return null; 
    }



    /// <summary>
    /// Replaces the slot's object without raising its dirty counter or running its callback; false
    /// only for a bad index.
    /// </summary>
    public bool SetDataObject(DataTypeIndex eType, object rObject)
    {
        DataInfo rInfo = GetDateInfo(eType);

        if (rInfo == null)
            return false;

        rInfo.m_iDataObject = rObject;

        return true;
    }

    /// <summary>
    /// Message types with no slot are dropped. The decoded object replaces the slot's object
    /// wholesale, so local edits such as SetPlayerName or SaveZhanfa are lost on the next message
    /// of that type. If deserializing throws, the slot keeps its old object and counter. If the
    /// callback throws, both are already updated, and either error is logged.
    /// </summary>
    private void OnRecieve_SCDataMsg(int iMsgType, MemoryStream kStream)
    {
        DataInfo kInfo;
        if (!m_kDataInfoMap.TryGetValue(iMsgType, out kInfo))
            return;

        try
        {
            kInfo.m_iDataObject = NetReciever.m_kSerializer.Deserialize(kStream, null, kInfo.m_iDataType);
            // Raised after the new object is stored and before the callback, so the callback sees
            // the new object and counter.
            kInfo.m_iDirtyFlag++;

            if (kInfo.m_kMsgHandlerCBFunc != null)
            {
                kInfo.m_kMsgHandlerCBFunc();
            }            
        }
        catch (Exception e)
        {
            Debug.LogError("Fail to Deserialize msg: " + iMsgType + "\n" + e);
        }        
    }

    public sanguoprotocol.GameEvent GetGameEvent()
    {
        return m_kGameEvent;
    }

    /// <summary>
    /// Checks the eGuideType flag in nGuideData through BitOperator.GetBitFlag; false until guide
    /// data has arrived.
    /// </summary>
    public bool IsGuideFinish(int eGuideType)
    {
        SCDataGuide kGuide = GetDataObject<SCDataGuide>(DataTypeIndex.DTI_Guide);
        if (kGuide == null) 
        {
            return false;
        }

        return BitOperator.GetBitFlag(kGuide.nGuideData, eGuideType);
    }

    /// <summary>
    /// True only when all ten slots checked below hold data, and false at the first empty one.
    /// Other slots, such as guide or limit data, do not affect the result.
    /// </summary>
    public bool PlayerdataInitFinish()
    {
        SCDataUser kUser = GetDataObject<SCDataUser>(DataTypeIndex.DTI_User);
        if (kUser == null)
        {
            return false;
        }

        SCDataSoldiresTech kTech = GetDataObject<SCDataSoldiresTech>(DataTypeIndex.DTI_Tech);
        if (kTech == null)
        {
            return false;
        }

        SCDataTroops kTroops = GetDataObject<SCDataTroops>(DataTypeIndex.DTI_Troops);
        if (kTroops == null)
        {
            return false;
        }

        SCDataCards kCards = GetDataObject<SCDataCards>(DataTypeIndex.DTI_Card);
        if (kCards == null)
        {
            return false;
        }

        SCDataLevels kLevels = GetDataObject<SCDataLevels>(DataTypeIndex.DTI_Level);
        if (kLevels == null)
        {
            return false;
        }

        SCDataMyAssets kAssets = GetDataObject<SCDataMyAssets>(DataTypeIndex.DTI_Base_Assets);
        if (kAssets == null)
        {
            return false;
        }

        SCDataMyTasks kTasks = GetDataObject<SCDataMyTasks>(DataTypeIndex.DTI_Task);
        if (kTasks == null)
        {
            return false;
        }

        SCAdventureArchive kAdventureArchive = GetDataObject<SCAdventureArchive>(DataTypeIndex.DTI_Adventure);
        if (kAdventureArchive == null)
        {
            return false;
        }

        SCResourceProduceAsset kResourceProduceAsset = GetDataObject<SCResourceProduceAsset>(DataTypeIndex.DTI_Res);
        if (kResourceProduceAsset == null)
        {
            return false;
        }

        SCTuituRewardAsset kTuituRewardAsset = GetDataObject<SCTuituRewardAsset>(DataTypeIndex.DTI_TuituReward);
        if (kTuituRewardAsset == null)
        {
            return false;
        }

        return true;
    }


    /// <summary>
    /// Stores the decoded event even when it is null, then fires its eventtype through
    /// MessageDispatcher.ProcessEvent so subscribers such as OnRepeatBattleCount can read it back
    /// with GetGameEvent.
    /// </summary>
    public void RecieveGameEvent(MemoryStream kStream, sanguoSerializer kSerializer)
    {
        m_kGameEvent = kSerializer.Deserialize(kStream, null, typeof(GameEvent)) as GameEvent;

        if (m_kGameEvent == null)
        {
            return;
        }

        MessageDispatcher.Instance().ProcessEvent(m_kGameEvent.eventtype);
    }

    /// <summary>
    /// Changes only the local troops object: nothing is sent, the dirty counter is not raised, and
    /// the next SC_TroopsData message replaces it. nTroopIndex must be a valid index into troops.
    /// </summary>
    public void SaveZhanfa(int nTroopIndex, int nZhanfa)
	{
        SCDataTroops kTroops = GetDataObject<SCDataTroops>(DataTypeIndex.DTI_Troops);

        if (kTroops == null)
        {
            return;
        }
		
		kTroops.troops[nTroopIndex].zhanfa = nZhanfa;		
		Debug.Log("save zhanfa: index = " + nTroopIndex + " zhanfa = " + nZhanfa);
	}

    /// <summary>
    /// 获取玩家头像地址 used for task system
    /// </summary>
    public string GetPlayerTexture()
    {
        // GetCharAvatarID returns 0 when no user data has arrived, so the lookup then uses id 0.
        return CSVCharList.Instance().GetItem(Instance().GetCharAvatarID()).strIconDialog;
    }

    public int GetServerID()
    {
        return SYSServerSystem.Instance().GetSelectConnectInfo().m_iGameServerID;
    }

    /// <summary>
    /// Returns an empty string until user data has arrived.
    /// </summary>
    public String GetPlayerName()
    {
        SCDataUser kSCDataUser = GetDataObject<SCDataUser>(DataTypeIndex.DTI_User);
        if (kSCDataUser == null)
        {
            return string.Empty;
        }

        return kSCDataUser.playername;
    }

    /// <summary>
    /// Edits only the local user object and raises its dirty counter so readers notice; a later
    /// SC_DataUser message replaces the object.
    /// </summary>
    public void SetPlayerName(string strName)
    {
        SCDataUser kSCDataUser = GetDataObject<SCDataUser>(DataTypeIndex.DTI_User);
        if (kSCDataUser == null)
        {
            return;
        }

        kSCDataUser.playername = strName;
        
        IncreaseDirtyFlag(DataTypeIndex.DTI_User);
    }

    /// <summary>
    /// 0 stands for "no user data yet"; uiPlayerID is cast to uint.
    /// </summary>
    public uint GetPlayerID()
    {
        SCDataUser kSCDataUser = GetDataObject<SCDataUser>(DataTypeIndex.DTI_User);
        if (kSCDataUser == null)
        {
            return 0;
        }

        return (uint)kSCDataUser.uiPlayerID;
    }

    public int GetCharAvatarID()
    {
        SCDataUser kSCDataUser = GetDataObject<SCDataUser>(DataTypeIndex.DTI_User);
        if (kSCDataUser == null)
        {
            return 0;
        }
        return kSCDataUser.avatarmodel;
    }

    /// <summary>
    /// A showCardID of 0 counts as unset, as does missing user data; either case falls back to
    /// SYSBuduiSystem.GetMaxZhanliGuiIDInTroops.
    /// </summary>
    public int GetShowCardID()
    {
        int iGuID;
        SCDataUser kSCDataUser = GetDataObject<SCDataUser>(DataTypeIndex.DTI_User);
        if (kSCDataUser == null || kSCDataUser.showCardID == 0)
        {
            iGuID = SYSBuduiSystem.GetMaxZhanliGuiIDInTroops();
        }
        else
        {
            iGuID = kSCDataUser.showCardID;
        }
        return iGuID;
    }

    /// <summary>
    /// Returns 0 when SYSCardSystem cannot find the card chosen by GetShowCardID.
    /// </summary>
    public int GetShowCardCSVID()
    {
        int iShowCardID = GetShowCardID();

        Card rCard = Singleton<SYSCardSystem>.Instance().FindOneCard(iShowCardID);
        if (rCard == null)
        {
            return 0;
        }

        return rCard.GetCsvId();
    }

    //取最大开启的副本索引： iType 0:normal, 1:hell
    public int GetMaxOpenedIndex(int iType)
    {
        // Walks normalopen from index 1 (index 0 is skipped) and stops at the first entry without
        // bit (1 << iType). Example: normalopen = [x, 3, 1, 0]. With iType 1 (mask 2), index 1
        // passes and index 2 (1 & 2 = 0) breaks, giving 1. With iType 0 (mask 1), indexes 1 and 2
        // pass and 3 breaks, giving 2. A closed level 1 and missing data both give 0.
        SCDataLevels kLevels = GetDataObject<SCDataLevels>(DataTypeIndex.DTI_Level);

        if (kLevels == null)
        {
            return 0;
        }

        int nMaxIndex = -1;
        for (int i = 1; i < kLevels.normalopen.Count; ++i)
        {
            int flag = GetLevelOpenedValue(i);
            if (flag > 0 && ((flag & (1<<iType)) != 0))
            {
                nMaxIndex = i;
            }
            else
            {
                break;
            }
        }

        if (nMaxIndex == -1)
        {
            return 0;
        }

        return nMaxIndex;
    }

    /// <summary>
    /// Level 0 counts as open even before level data arrives. eDiff 0, 1 and 2 test the
    /// FuBenModeType Normal, Hell and Holiday bits, and any other eDiff gives false. Unlike
    /// GetLevelOpenedValue, nLevel is not range-checked here, so it must be a valid normalopen
    /// index.
    /// </summary>
    public bool GetLevelOpened(int nLevel, int eDiff)
    {
        if (nLevel == 0)
        {
            return true;
        }

        SCDataLevels kLevels = GetDataObject<SCDataLevels>(DataTypeIndex.DTI_Level);

        if (kLevels == null)
        {
            return false;
        }

        if (eDiff == 0)
        {
            return (kLevels.normalopen[nLevel] & (int)FuBenModeType.Normal) != 0;
        }
        else if (eDiff == 1)
        {
            return (kLevels.normalopen[nLevel] & (int)FuBenModeType.Hell) != 0;
        }
        else if (eDiff == 2)
        {
            // holiday
            return (kLevels.normalopen[nLevel] & (int)FuBenModeType.Holiday) != 0;
        }

        return false;
    }

    /// <summary>
    /// Each mode has its own star list, and an index past the end of the chosen list gives 0. The
    /// bandit list is used when iType equals the integer value of FuBenModeType.IntBandit; any
    /// other iType gives 0.
    /// </summary>
    public int GetLevelStar(int nLevelIndex, int iType)
    {
        SCDataLevels kLevels = GetDataObject<SCDataLevels>(DataTypeIndex.DTI_Level);

        if (kLevels == null)
        {
            return 0;
        }

        if (nLevelIndex < 0)
        {
            return 0;
        }

        if (iType == 0 && kLevels.normalstars.Count > nLevelIndex)
        {
            return kLevels.normalstars[nLevelIndex];
        }
        else if (iType == 1 && kLevels.hellstars.Count > nLevelIndex)
        {
            return kLevels.hellstars[nLevelIndex];
        }
        else if (iType == 2 && kLevels.holidaystars.Count > nLevelIndex)
        {
            return kLevels.holidaystars[nLevelIndex];
        }
        else if (iType == (int)FuBenModeType.IntBandit && kLevels.banditstars.Count > nLevelIndex)
        {
			return kLevels.banditstars[nLevelIndex];
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// Bounds-checked read of a level's open bits. An out-of-range level or missing data gives 0,
    /// which GetMaxOpenedIndex treats as closed.
    /// </summary>
    public int GetLevelOpenedValue(int nLevel)
    {
        SCDataLevels kLevels = GetDataObject<SCDataLevels>(DataTypeIndex.DTI_Level);

        if (kLevels == null)
        {
            return 0;
        }

        if (nLevel < 0 || nLevel >= kLevels.normalopen.Count)
        {
            return 0;
        }

        return kLevels.normalopen[nLevel];
    }

    /// <summary>
    /// Only the upper bound is checked: an index at or past the end gives 0, so iIndex must not be
    /// negative.
    /// </summary>
    public int GetIndexLimitValue(int iIndex)
    {
        LimitAsset rLimit = GetDataObject<LimitAsset>(DataTypeIndex.DTI_Limit);

        if (rLimit == null)
        {
            return 0;
        }

        if (iIndex >= rLimit.IntFlag.Count)
        {
            return 0;
        }

        return rLimit.IntFlag[iIndex];
    }

    /// <summary>
    /// Same bound rule as GetIndexLimitValue: past the end gives 0, and iIndex must not be
    /// negative.
    /// </summary>
    public int GetReservedInt32Value(int iIndex)
    {
        ReservedDataAsset rReserved = GetDataObject<ReservedDataAsset>(DataTypeIndex.DTI_Reserved);

        if (rReserved == null)
        {
            return 0;
        }

        if (iIndex >= rReserved.Int32Data.Count)
        {
            return 0;
        }

        return rReserved.Int32Data[iIndex];
    }


    // 节日红包相关
    private void OnRedPocketDataUpdate()
    {
        // The slot object is already replaced by the time this runs; only the three accepted event
        // types are also copied, by reference, into m_kDataJiuyan, and any other type leaves it
        // unchanged.
        sanguoprotocol.GameEvent kEvent = GetDataObject<GameEvent>(DataTypeIndex.DTI_Jiuyan);
        int nGameStatus = kEvent.eventtype;
        if (nGameStatus == GameEventType.GE_RATE_FESTIVALGAME ||
            nGameStatus == GameEventType.GE_INIT_FESTIVALGAME ||
            nGameStatus == GameEventType.GE_CLOSERED_FESTIVALGAME)
        {
            m_kDataJiuyan = kEvent;
        }
    }

    /// <summary>
    /// 更新需要GM配置的活动时间
    /// 此处是统一的活动管理模块
    /// </summary>
    private void OnMainCityEventDataUpdate()
    {
        // The event id comes from int64param[0] cast to int, so int64param must not be empty. For
        // example, an event with int64param[0] = 7 replaces whatever was stored under 7.
        sanguoprotocol.GameEvents kEvent = Instance().GetDataObject<GameEvents>(DataTypeIndex.DTI_MainCityEvent);
        if (kEvent == null)
        {
            return;
        }

        int iEventID = (int)kEvent.int64param[0];

        if (!m_kDataMainCityEvent.ContainsKey(iEventID))
        {
            m_kDataMainCityEvent.Add(iEventID, kEvent);
        }
        else
        {
            m_kDataMainCityEvent[iEventID] = kEvent;
        }
    }

    private void OnAnswerDataUpdate()
    {
        sanguoprotocol.GameEvent kEvent = GetDataObject<GameEvent>(DataTypeIndex.DTI_Answer);
        
        // Keyed by intparam[0], which must exist; the branches below amount to insert-or-replace.
        int iEventID = kEvent.intparam[0];

        if (!m_kDataAnswer.ContainsKey(iEventID))
        {
            m_kDataAnswer.Add(iEventID, kEvent);
        }
        else
        {
            m_kDataAnswer[iEventID] = kEvent;
        }
    }

    // 卡牌数据
    private void OnCardDataUpdate()
    {
        // Swaps a null card list for an empty one so readers can iterate it. The extra
        // IncreaseDirtyFlag means each SC_CardData message raises the card counter by two in
        // total.
        SCDataCards kCards = GetDataObject<SCDataCards>(DataTypeIndex.DTI_Card);
        if (kCards.cards == null)
        {
            kCards.cards = new List<OneCard>();
        }

        IncreaseDirtyFlag(DataTypeIndex.DTI_Card);
    }

    private void AddOneShopCard(SCShopCardData card)
    {
        // Updates the three shop dictionaries for one show slot, removing each old entry just
        // before checking the field that replaces it. goodsid must be 0 to 4 (nMaxShowCardNum is
        // 5), or nothing changes. A negative consumeCount leaves the display card updated, the
        // consume entry removed and the old status kept. A status outside 1 to 3 leaves display
        // and consume updated and the status entry removed.
        int showid = card.goodsid;
        if (showid < 0 || showid >= nMaxShowCardNum)
        {
            Debug.LogError("error server data.");
            return;
        }
        if (m_kShopCardShow.ContainsKey(showid))
        {
            m_kShopCardShow.Remove(showid);
        }
        m_kShopCardShow.Add(showid, new Card(card.cardID, card.cardLevel, card.cardAdvLevel));

        if (m_kShopCardRecharge.ContainsKey(showid))
        {
            m_kShopCardRecharge.Remove(showid);
        }
        if (card.consumeCount < 0)
        {
            Debug.LogError("error server data.");
            return;
        }
        m_kShopCardRecharge.Add(showid, card.consumeCount);

        if (m_kShopCardHasGot.ContainsKey(showid))
        {
            m_kShopCardHasGot.Remove(showid);
        }
        if (card.cardStatus <= 0 || card.cardStatus >= 4)
        {
            Debug.LogError("error server data.");
            return;
        }
        m_kShopCardHasGot.Add(showid, card.cardStatus);
    }

    private void OnShopDataUpdate()
    {
        // A daily-cards response updates every listed slot. A free-reward response is used only
        // when it lists exactly one card, which becomes the reward card and also refreshes its
        // slot. Any other rspType is logged. The extra IncreaseDirtyFlag raises the shop counter
        // by two per message.
        SCRechargeReward rSCRechargeReward = GetDataObject<SCRechargeReward>(DataTypeIndex.DTI_Shop);
        if (rSCRechargeReward.cards == null)
        {
            rSCRechargeReward.cards = new List<SCShopCardData>();
        }

        if (rSCRechargeReward.rspType == (int)ProtoRspType.RSP_TYPE_GET_DAILY_CARDS)
        {
            foreach (SCShopCardData card in rSCRechargeReward.cards)
            {
                AddOneShopCard(card);
            }
        }
        else if (rSCRechargeReward.rspType == (int)ProtoRspType.RSP_TYPE_GET_DAILY_FREE_REWARD_CARD)
        {
            if (rSCRechargeReward.cards.Count == 1)
            {
                SCShopCardData oneCard = rSCRechargeReward.cards[0];
                m_kShopRewardCard = new Card(oneCard.cardID, oneCard.cardLevel, oneCard.cardAdvLevel);
                AddOneShopCard(oneCard);
            }
        }
        else
        {
            Debug.LogError("unexist type.");
        }

        IncreaseDirtyFlag(DataTypeIndex.DTI_Shop);
    }

    /// <summary>
    /// Returns null and logs an error when the slot has no display card.
    /// </summary>
    public Card GetShopShowCardByShopID(int iIndex)
    {
        Card tmp = null;

        if (!m_kShopCardShow.TryGetValue(iIndex, out tmp))
        {
            Debug.LogError("have not got shop card id " + iIndex);
            return null;
        }
        return tmp;
    }

    /// <summary>
    /// -1 means error
    /// </summary>
    public int GetRechargeNum(int iIndex)
    {
        // Reads the consume count AddOneShopCard stored for the slot, and logs an error when there
        // is none.
        int tmp = -1;

        if (!m_kShopCardRecharge.TryGetValue(iIndex, out tmp))
        {
            Debug.LogError("have not got shop recharge limit id " + iIndex);
        }
        return tmp;
    }

    /// <summary>
    /// -1 means error
    /// </summary>
    public int GetShopCardStatus(int iIndex)
    {
        // Reads the card status AddOneShopCard stored for the slot (1 to 3 when present), and logs
        // an error when there is none.
        int tmp = -1;

        if (!m_kShopCardHasGot.TryGetValue(iIndex, out tmp))
        {
            Debug.LogError("have not got shop recharge limit id " + iIndex);
        }
        return tmp;
    }

    /// <summary>
    /// Null until a free-reward response with exactly one card has arrived.
    /// </summary>
    public Card GetFreeRewardCard()
    {
        return m_kShopRewardCard;
    }

    private void OnUserDataUpdate()
    {        
        // Runs on every SC_DataUser message, not only the first, so each one repeats the
        // login-success call, the SDK enter-game call and the clearing of two systems.
        Game.Instance().OnLoginSuccessed();

        SCDataUser pSCDataUser = GetDataObject<SCDataUser>(DataTypeIndex.DTI_User);
        if (pSCDataUser != null)
        {
            SYSServerSystem.Instance().SetRealServerID(pSCDataUser.realServerID);
        }

        #region 客户端信息上传
        ClientInfo pinfo = new ClientInfo();
        pinfo.deviceUniqueIdentifier = SystemInfo.deviceUniqueIdentifier;
        pinfo.iChannelType = (int)(Singleton<SdkInterface>.Instance().Data.ChannelType);
        pinfo.deviceModel = SystemInfo.deviceModel;
        pinfo.deviceName = SystemInfo.deviceName;
        pinfo.operatingSystem = SystemInfo.operatingSystem;
        pinfo.processorCount = SystemInfo.processorCount;
        pinfo.processorType = SystemInfo.processorType;
        pinfo.supportedRenderTargetCount = SystemInfo.supportedRenderTargetCount;
        pinfo.systemMemorySize = SystemInfo.systemMemorySize;
        pinfo.network = Application.internetReachability.ToString();
        pinfo.QualityLevel = Singleton<ConfigSystem>.Instance().GetInt(ConfigSystem.ConfigType.Effect_Quality).ToString();

        // Empty SDK fields are replaced with fixed placeholder strings so none of these three
        // fields is sent empty.
        if (string.IsNullOrEmpty(Singleton<SdkInterface>.Instance().Data.SdkUId))
            pinfo.sdkuid = "unknown";
        else
            pinfo.sdkuid = Singleton<SdkInterface>.Instance().Data.SdkUId;

        if (string.IsNullOrEmpty(Singleton<SdkInterface>.Instance().Data.SdkUname))
            pinfo.sdkuname = "unknown";
        else
            pinfo.sdkuname = Singleton<SdkInterface>.Instance().Data.SdkUname;

        if (string.IsNullOrEmpty(Singleton<SdkInterface>.Instance().Data.SdkIpv4))
            pinfo.sdkipv4 = "127.0.0.1";
        else
            pinfo.sdkipv4 = Singleton<SdkInterface>.Instance().Data.SdkIpv4;

        // The report is built on every call but sent only once per PlayerData instance.
        if (!_updateClientInfoDone)
        {
            Game.Instance().GetNetMsgSender().Send(pinfo, ProtocolType.CS_CLIENT_INFO);
            _updateClientInfoDone = true;
        }

        Debug.Log("System Info"
            + " deviceUniqueIdentifier " + SystemInfo.deviceUniqueIdentifier
            + " ChannelType " + Singleton<SdkInterface>.Instance().Data.ChannelType
            + " deviceModel " + SystemInfo.deviceModel
            + " deviceName " + SystemInfo.deviceName
            + " operatingSystem " + SystemInfo.operatingSystem
            + " processorCount " + SystemInfo.processorCount
            + " processorType " + SystemInfo.processorType
            + " systemMemorySize " + SystemInfo.systemMemorySize);
        #endregion 客户端信息上传

        // Uses the real server id just set from the user data; without user data, it uses whatever
        // SYSServerSystem already held.
        int serverid = SYSServerSystem.Instance().GetRealServerID();
        // Channel types in the half-open range BEGIN_CN_CHANNEL to MAX_CN_CHANNEL use the generic
        // SDK method with five string arguments, the last one empty; all others use EnterGame.
        if (Singleton<SdkInterface>.Instance().Data.ChannelType >= SdkChannelType.BEGIN_CN_CHANNEL &&
            Singleton<SdkInterface>.Instance().Data.ChannelType < SdkChannelType.MAX_CN_CHANNEL)
        {
            // cn sdk use this method
            object[] parms = { serverid.ToString(), SYSServerSystem.Instance().GetServerNameByID(serverid), PlayerData.Instance().GetPlayerID().ToString(), PlayerData.Instance().GetPlayerName(), string.Empty };
            Singleton<SdkInterface>.Instance().CallSdkMethod(SdkExtensionMethod.CnAndroidSdkEnterGame, parms);
        }
        else
        {
            Singleton<SdkInterface>.Instance().EnterGame(serverid, PlayerData.Instance().GetPlayerID().ToString(), PlayerData.Instance().GetPlayerName());
        }

        // Clears the guild team battle system and the player avatar icons on every user-data
        // message.
        Singleton<SYSGuildTeamBattleSystem>.Instance().Clear();

        // clear player avatar icons.
        Singleton<SYSPlayerAvatarIconSystem>.Instance().Clear();
    }

    /// <summary>
    /// Handles the login reply and sends the enter-game request. A playerid of 0 shows the banned
    /// notice and stops; a uid of 0 stops silently. Account ids are saved only when strMac is
    /// non-empty. Push data is sent only for a different player or when no hashed token is stored.
    /// </summary>
    void OnRecieve_NEW_SCLogin(int iMsgType, MemoryStream kStream)
    {
        // Read before the Account_PID setting is overwritten below, so the check near the end
        // compares the previous player id with the new one.
        int playerid = Singleton<ConfigSystem>.Instance().GetInt(ConfigSystem.ConfigType.Account_PID, 0);
        NSCLogin kLogin = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(NSCLogin)) as NSCLogin;
        if (kLogin.playerid == 0)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_LOGIN_PLAYER_BANNED);
            return;
        }

        if (kLogin.uid == 0) return;
            
        Game.Instance().m_iUID = kLogin.uid;
        //mac 
        if (kLogin.strMac != string.Empty)
        {
            Singleton<ConfigSystem>.Instance().SetInt(ConfigSystem.ConfigType.Accout_UID, kLogin.uid);
            Singleton<ConfigSystem>.Instance().SetInt(ConfigSystem.ConfigType.Account_AID, kLogin.aid);
            Singleton<ConfigSystem>.Instance().SetInt(ConfigSystem.ConfigType.Account_PID, kLogin.playerid);
            Singleton<ConfigSystem>.Instance().SetString(ConfigSystem.ConfigType.Account_MacID, kLogin.strMac);

            // Editor only: appends the uid to a space-separated PlayerPrefs list and stores a
            // per-uid entry of mac, aid and server id.
            if (Application.isEditor)
            {
                string strTmp = PlayerPrefs.GetString("UIDS");
                PlayerPrefs.SetString("UIDS", strTmp + " " + kLogin.uid.ToString());
                PlayerPrefs.SetString("PINFO:" + kLogin.uid.ToString(), kLogin.strMac + " " + kLogin.aid.ToString() + " " + kLogin.serverid);
            }
        }

        Debug.Log("save account id:" + kLogin.accountID);
        Singleton<ConfigSystem>.Instance().SetString(ConfigSystem.ConfigType.Account_AccountID, kLogin.accountID);

        Debug.Log("NEW_SCLogin UID " + kLogin.uid + " AID " + kLogin.aid + " PID " + kLogin.playerid + " Json " + kLogin.jsonParam + " End");

        NEnterGame kEnterGame = new NEnterGame();
        kEnterGame.uid = kLogin.uid;
        kEnterGame.playerid = kLogin.playerid;
        kEnterGame.bDebug = 0;
        kEnterGame.serverid = 0;
        // The account id is prefixed with the channel type number and a colon. For example,
        // channel type 3 and account "abc" give "3:abc", while under the CSVUtility check below
        // the prefix is always 1000.
        int type = (int)Singleton<SdkInterface>.Instance().Data.ChannelType;
        if (CSVUtility.IsKakao())
        {
            type = 1000;
        }
        kEnterGame.accountID = type.ToString() + ":" + kLogin.accountID;

        // kLogin.jsonParam must be valid JSON for ToObject to parse; four client keys are then
        // added or overwritten before it is serialized back.
        JsonData jsonData = JsonMapper.ToObject(kLogin.jsonParam);
        jsonData["IP"] = Singleton<SdkInterface>.Instance().Data.SdkIpv4;
        jsonData["UName"] = Singleton<SdkInterface>.Instance().Data.SdkUname;
        jsonData["LoginType"] = Singleton<SYSLogin>.Instance().m_nLoginType;
        jsonData["ClientVersion"] = Singleton<SdkInterface>.Instance().Version;
       
        Debug.Log("jsonData ToString " + jsonData.ToJson());

        kEnterGame.jsonParam = jsonData.ToJson(); 

        Debug.Log("Sent_EnterGame UID Begin");
        Game.Instance().GetNetMsgSender().Send(kEnterGame, ProtocolType.N_ENTER_GAME);
        Debug.Log("Sent_EnterGame UID " + kLogin.uid + " AID " + kLogin.aid + " PID " + kLogin.playerid);

        // When the player id is unchanged and a hashed token is already stored, the push
        // registration is skipped.
        if (playerid != kLogin.playerid || String.IsNullOrEmpty(Singleton<ConfigSystem>.Instance().GetString(ConfigSystem.ConfigType.HashedPushToken)))
            Game.Instance().StartCoroutine(_SendPushData(kLogin.accountID, kLogin.serverid, kLogin.playerid));

        // These resets and IsPlayerEnter run only after the enter-game request has been sent.
        Singleton<SYSRemotePlayerSystem>.Instance().ResetPlayerInfo();
        Singleton<SYSTaskSystem>.Instance().OnPlayerEnter();
        Singleton<SYSMailSystem>.Instance().OnPlayerEnter();
        
        Game.Instance().IsPlayerEnter = true;
    }

    /// <summary>
    /// Coroutine that registers the device's push token: an empty token does nothing. Otherwise it
    /// builds a query URL with device fixed at 0 and the token URL-escaped, then waits for the
    /// download. Only on success does it store the token's SHA-256 as lowercase hex, which makes
    /// later logins of the same player skip this step.
    /// </summary>
    IEnumerator _SendPushData(string accountid, int serverid, int playerid)
    {
        // temp solution.
        var device = 0;

        var token = Singleton<SdkInterface>.Instance().CallSdkMethodReturnString(SdkExtensionMethod.GetPushToken);
        if (!string.IsNullOrEmpty(token))
        {
            var pushUrl = string.Format("{0}?device={1}&channel={2}&account={3}&server={4}&pid={5}&token={6}", Singleton<SdkInterface>.Instance().Data.PushDataCollectionUrl, device, ((int)Singleton<SdkInterface>.Instance().Data.ChannelType), accountid, serverid, playerid, WWW.EscapeURL(token));

            using (HttpDownloader hd = new HttpDownloader())
            {
                yield return Game.Instance().StartCoroutine(hd.Download(pushUrl, false));

                if (hd.IsDone)
                {
                    using (var sha = System.Security.Cryptography.SHA256.Create())
                    {
                        // BitConverter gives pairs joined by dashes, such as "AB-CD"; removing the
                        // dashes and lowering case gives "abcd".
                        string hashedToken = BitConverter.ToString(sha.ComputeHash(System.Text.Encoding.UTF8.GetBytes(token))).Replace("-", string.Empty).ToLowerInvariant();
                        Singleton<ConfigSystem>.Instance().SetString(ConfigSystem.ConfigType.HashedPushToken, hashedToken);
                    }
                    Debug.Log("push done");
                }
            }
        }
    }

    void OnRecieve_GameEvent(int iMsgType, MemoryStream kStream)
    {
        // Forwards to the shared instance with the network serializer.
        Instance().RecieveGameEvent(kStream, NetReciever.m_kSerializer);
    }




    void OnRepeatBattleCount()
    { 
       // Reads the event just stored by RecieveGameEvent, ignoring other event types and events
       // with fewer than two int parameters; intparam[0] becomes the battle count and intparam[1]
       // the buy number.
       sanguoprotocol.GameEvent kEvent = Instance().GetGameEvent();
        if (kEvent.eventtype != GameEventType.GE_REPEAT_BET)
        {
            return;
        }

        if (kEvent.intparam.Count < 2)
        {
            return;
        }

        m_iRepeatBattleCount = kEvent.intparam[0];
        m_iRepeatBattleBuyNum = kEvent.intparam[1];
    }

    public sanguoprotocol.SelfAvatar GetSelfAvatarInfo()
    {
        sanguoprotocol.SCDataUser kSCDataUser = GetDataObject<SCDataUser>(DataTypeIndex.DTI_User);
        
        if (kSCDataUser == null)
        {
            return null;
        }

        return kSCDataUser.avatarInfo;
    }

    public int GetMaxKeywordNum()
    {
        return Max_Keyword_Num;
    }

    /// <summary>
    /// Returns a fixed constant and reads no player data.
    /// </summary>
    public int GetKeyword()
    {
        return 5201422;
    }

    public bool GetKeywordCheckState()
    {
        // False until user data arrives; after that, true when the check flag is set or the player
        // id is 0.
        sanguoprotocol.SCDataUser kSCDataUser = GetDataObject<SCDataUser>(DataTypeIndex.DTI_User);

        if (kSCDataUser == null)
        {
            return false;
        }

        return m_bCheckKeyword || kSCDataUser.uiPlayerID == 0;
    }

    public void SetKeywordState(bool bFlag)
    {
        m_bCheckKeyword = bFlag;
    }

    public const int Max_Keyword_Num = 8;

    /// <summary>
    /// Upper bound, exclusive, for the goodsid show slots accepted by AddOneShopCard.
    /// </summary>
    private const int nMaxShowCardNum = 5;
    public int m_iRepeatBattleCount = 0;
    public int m_iRepeatBattleBuyNum = 0;

    public bool m_bCheckKeyword = false;
    /// <summary>
    /// Set only by a free-reward shop response that lists exactly one card.
    /// </summary>
    Card m_kShopRewardCard;

    /// <summary>
    /// Set after the first client-info report so that later user-data messages do not send it
    /// again.
    /// </summary>
    bool _updateClientInfoDone = false;
}
