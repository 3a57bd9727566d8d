/*
 * Tracks story-task progress for one main line and any number of extra lines, each held as a story
 * id that indexes rows of CSVStory. Init registers the handlers, and Update then checks each row's
 * trigger conditions to open or close the dialog UI, giving the main line priority over extra
 * lines. Finishing a row either advances its id locally or, when the row is a save anchor, sends
 * CS_TASK_FINISHED and leaves the id for the server reply to move forward. Rows whose conversation
 * contains "[[$]]" are finished at once without a dialog. It also copies level-change game events
 * into the cached level data.
 */
using UnityEngine;
using ProtoBuf;
using ProtoBuf.Meta;
using System.Collections.Generic;
using System.IO;
using sanguoprotocol;
using Object = System.Object;

public class SYSTaskSystem : Singleton<SYSTaskSystem> {
    /// <summary>
    /// Seconds within which a repeat send of the same finished story id is skipped, for both the
    /// main line and each extra line.
    /// </summary>
    private const float m_fSendInterval = 6f;
    private MessageDispatcher.GameEventFunc m_FuncLevelUpdate;

    float m_fLastSendTime;
    /// <summary>
    /// Stays -1 until OnPlayerEnter sets it to 0. After that it is raised by local completion or by
    /// server data.
    /// </summary>
    int m_nCurrentTaskIndex = -1;
    /// <summary>
    /// Largest key in CSVStory, found in Init. It stays 0 if the table is empty or holds only
    /// non-positive keys.
    /// </summary>
    int m_nTaskEnd = 0;
    /// <summary>
    /// When false, both GetDialogShow and GetExDialogShow report that no dialog is due.
    /// </summary>
    bool m_bCheckDialog = true;
    /// <summary>
    /// Set to true when a finish message is sent, and cleared when either kind of task data arrives
    /// from the server.
    /// </summary>
    bool m_bWaitingServer;
    /// <summary>
    /// Main-line story id last sent to the server, compared with m_fLastSendTime to throttle
    /// repeats.
    /// </summary>
    int m_nLastSendTask = -1;

    SCDataMyTasks m_kMyTasksData;
    bool m_bShowFrontUI = false;

    /// <summary>
    /// Maps an extra-line type to that line's current story id. Entries are only created by
    /// OnExTaskDataUpdate.
    /// </summary>
    Dictionary<int, int> m_kDicExStoryIndex = new Dictionary<int, int>();
    /// <summary>
    /// Per-type counterparts of m_nLastSendTask and m_fLastSendTime, used to throttle sends in
    /// ExTaskFinished.
    /// </summary>
    Dictionary<int, int> m_kDicExStoryLastSendId = new Dictionary<int, int>();
    Dictionary<int, float> m_kDicExStoryLastSendTime = new Dictionary<int, float>();

    public SYSTaskSystem()
    {
    }

    /// <summary>
    /// Must run before Update. It keeps the delegate in m_FuncLevelUpdate so that Exit can
    /// unregister the same instance.
    /// </summary>
    public void Init()
    {
        m_FuncLevelUpdate = OnLevelDataUpdate;
        MessageDispatcher.Instance().RegeditEventFunc(GameEventID.GEI_LEVEL_DATA_CHANGED, m_FuncLevelUpdate);

        MessageHelper.AddListener<int>(MessageName.MN_StoryIDChanged, OnMSGStoryIDChanged);
        m_nCurrentTaskIndex = -1;
        // Scans every story key for the maximum. Example: keys 1, 5 and 3 give m_nTaskEnd = 5.
        foreach (KeyValuePair<int, CSVStory.Item> kPair in CSVStory.Instance().m_kItems)
        {
            if(m_nTaskEnd < kPair.Key)
            {
                m_nTaskEnd = kPair.Key;
            }
        }
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_DATA_EX_TASKS, OnExTaskDataUpdate);
  }
    /// <summary>
    /// Removes the story-change listener and the level event handler that Init registered.
    /// </summary>
    public void Exit()
    {
        MessageHelper.RemoveListener<int>(MessageName.MN_StoryIDChanged, OnMSGStoryIDChanged);
        MessageDispatcher.Instance().UnRegeditEventFunc(GameEventID.GEI_LEVEL_DATA_CHANGED, m_FuncLevelUpdate);
        m_FuncLevelUpdate = null;
    }

    public void SetCheckDialog(bool bCheck)
    {
        m_bCheckDialog = bCheck;
    }
    // 玩家进入游戏的时候
    public void OnPlayerEnter()
    {
        m_nCurrentTaskIndex = 0;
    }
    /// <summary>
    /// Each pass resolves the main row, and then the first extra line whose GetExCurrentTaskIndex
    /// is positive, because -1 means the type is unknown. With neither present, any open dialog is
    /// closed. Otherwise a due main dialog wins over a due extra dialog, and if nothing is due an
    /// open dialog is closed.
    /// </summary>
    public void Update()
    {
        int nTaskIndex = Singleton<SYSTaskSystem>.Instance().GetCurrentTaskIndex();
        CSVStory.Item kItem = CSVStory.Instance().GetItem(nTaskIndex);
        int nExTaskIndex = 0;
        foreach(KeyValuePair<int, int> kPair in m_kDicExStoryIndex)
        {
            int nStoryId = GetExCurrentTaskIndex(kPair.Key);
            if(nStoryId > 0)
            {
                nExTaskIndex = nStoryId;
                break;
            }
        }
        if (kItem == null && nExTaskIndex == 0)
        {
            if (Singleton<UIManager>.Instance().IsUIOpen(FULLSCREENUI.UI_Dialog, true))
            {
                Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_Dialog, m_bShowFrontUI);
                MessageHelper.Broadcast<bool>(MessageName.MN_CameraMove, false);
            }
            return;
        }
        if ( GetDialogShow())
        {
            Singleton<UIManager>.Instance().m_kLastShowUI = FULLSCREENUI.UI_MAIN;
            // A marked row is completed instead of shown. The return leaves the dialog for a later
            // Update, after the index has moved.
            if (kItem != null && kItem.strConversation.Contains("[[$]]"))
            {
                TaskFinished(Singleton<SYSTaskSystem>.Instance().GetCurrentTaskIndex());
                return;
            }
            if (!Singleton<UIManager>.Instance().IsUIOpen(FULLSCREENUI.UI_Dialog, true))
            {
                if(kItem.strConversation.Contains("[[$]]"))
                {
                    Singleton<DebugOutput>.Instance().Log(" --------- error ---------");
                    Singleton<DebugOutput>.Instance().Log("cur taskId = " + m_nCurrentTaskIndex);
                    Singleton<DebugOutput>.Instance().Log("convsersation = " + kItem.strConversation);

                    Singleton<DebugOutput>.Instance().Log(" --------- error end---------");
                }
                // The third argument is 0 for the main line. The extra-line branch passes its type
                // here instead.
                Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_Dialog, m_bShowFrontUI, 0, 0, null, null);
                MessageHelper.Broadcast<bool>(MessageName.MN_CameraMove, true);
            }
        }
        else if (GetExDialogShow() > 0)
        {
            Singleton<UIManager>.Instance().m_kLastShowUI = FULLSCREENUI.UI_MAIN;
            // The type returned here is the dictionary key, and it is used both to look up the
            // line's story id and to tell the dialog UI which line it is showing.
            int nType = GetExDialogShow();
            // This checks the extra line's own conversation and completes the extra line.
            CSVStory.Item kExItem = CSVStory.Instance().GetItem(m_kDicExStoryIndex[nType]);
            if (kExItem != null && kExItem.strConversation.Contains("[[$]]"))
            {
                ExTaskFinished(nType,m_kDicExStoryIndex[nType]);
                return;
            }
            if (!Singleton<UIManager>.Instance().IsUIOpen(FULLSCREENUI.UI_Dialog, true))
            {
                Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_Dialog, m_bShowFrontUI, nType, 0, null, null);
                MessageHelper.Broadcast<bool>(MessageName.MN_CameraMove, true);
            }
        }
        else
        {
            if (Singleton<UIManager>.Instance().IsUIOpen(FULLSCREENUI.UI_Dialog, true))
            {
                int i = GetExDialogShow();
                Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_Dialog, m_bShowFrontUI);
                MessageHelper.Broadcast<bool>(MessageName.MN_CameraMove, false);
            }
        }
    }
    // 得到新任务信息的时候，如果已经完成，则从新任务信息判断
    public void OnTaskDataUpdate()
    {
        // The server reports the last finished id, so the next task is that id plus one.
        SCDataMyTasks kData = PlayerData.Instance().GetDataObject<SCDataMyTasks>(DataTypeIndex.DTI_Task);
        m_bWaitingServer = false;
        // Stale data is ignored when the local index is already past it. Example: a local index of
        // 42 with finishedtaskid 41 returns, while a local index of 41 with finishedtaskid 41
        // moves to 42.
        if (m_nCurrentTaskIndex > kData.finishedtaskid)
        {
            return;
        }

        m_nCurrentTaskIndex = kData.finishedtaskid + 1;
        Debug.Log("recieve current task id = " + m_nCurrentTaskIndex);
        Singleton<DebugOutput>.Instance().Log("recieve current task id frome server (m_nCurrentTaskIndex + 1) = " + m_nCurrentTaskIndex);
        int nTaskIndex = Singleton<SYSTaskSystem>.Instance().GetCurrentTaskIndex();
        CSVStory.Item kItem = CSVStory.Instance().GetItem(nTaskIndex);
        if (kItem == null)
        {
            return;
        }

        // A marked next row is completed straight away, which may send another save message.
        if (kItem.strConversation.Contains("[[$]]"))
        {
            TaskFinished(Singleton<SYSTaskSystem>.Instance().GetCurrentTaskIndex());
            return;
        }

    }

    /// <summary>
    /// Applies a GE_Level game event to the cached SCDataLevels. It returns early when there is no
    /// level data or the event is of another type.
    /// </summary>
    public void OnLevelDataUpdate()
    {
        SCDataLevels kData = PlayerData.Instance().GetDataObject<SCDataLevels>(DataTypeIndex.DTI_Level);
        if (kData == null)
        {
            return;
        }

        GameEvent kGameEvent = PlayerData.Instance().GetGameEvent();
        if (kGameEvent.eventtype != (int)EGameEvent.GE_Level)
        {
            return;
        }

        // The bound check requires at least 4 entries before reading intparam[0], and an index
        // below normalopen.Count.
        if (kGameEvent.intparam.Count < 4 || kGameEvent.intparam[0] >= kData.normalopen.Count || kGameEvent.intparam[0] < 0)
        {
            Debug.LogError("LevelDataParam is Out of boundary.");
            return;
        }

        // Parameter layout: [0] level slot, [1] normalopen, [2] normalstars, [3] hellstars.
        // Optional entries follow: [4] holidaystars, [5] holiday challenge count, [6] banditstars.
        int index = kGameEvent.intparam[0];
        kData.normalopen[index] = kGameEvent.intparam[1];
        kData.normalstars[index] = kGameEvent.intparam[2];
        kData.hellstars[index] = kGameEvent.intparam[3];

        if (kGameEvent.intparam.Count > 4)
        {
            kData.holidaystars[index] = kGameEvent.intparam[4];
        }

        if (kGameEvent.intparam.Count > 5)
        {
            // The new challenge count is applied only when the current count is above zero.
            int nHolidayId = Singleton<SYSHoliday>.Instance().GetHolidayChallengeCount();
            if (nHolidayId > 0)
            {
                Singleton<SYSHoliday>.Instance().SetHolidayChallengeCount(kGameEvent.intparam[5]);
            }
        }

        if (kGameEvent.intparam.Count > 6)
        {
            kData.banditstars[index] = kGameEvent.intparam[6];
        }

        // The data is stored back and marked dirty so that readers of DTI_Level can notice the
        // change.
        PlayerData.Instance().SetDataObject(DataTypeIndex.DTI_Level, kData);
        PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_Level);
    }

    public int GetCurrentTaskIndex()
    {
        return m_nCurrentTaskIndex;
    }

    /// <summary>
    /// Advances the main line locally with no server message and no broadcast, unlike
    /// TaskFinished(int).
    /// </summary>
    public void TaskFinished()
    {
        m_nCurrentTaskIndex++;
        Debug.Log(" + current task id = " + m_nCurrentTaskIndex);
    }
    /// <summary>
    /// Returns 0 when the current index has no story row.
    /// </summary>
    public int GetNextNPCID()
    {
        CSVStory.Item kStory = CSVStory.Instance().GetItem(m_nCurrentTaskIndex);
        if (kStory == null)
        {
            return 0;
        }
        return kStory.nNextNPCID;
    }

    /// <summary>
    /// Listener for MN_StoryIDChanged. For ST_SHOW_UI rows, nRewardValue is cast to a FULLSCREENUI
    /// to open. For ST_SHOW_MAIN_BATTLE rows, it is passed as the battle to show.
    /// </summary>
    private void OnMSGStoryIDChanged(int nCurID)
    {
        CSVStory.Item kStory = CSVStory.Instance().GetItem(nCurID);
        if (kStory == null)
        {
            return;
        }

        if (kStory.nRewardType == (int)STORY_TYPE.ST_SHOW_UI)
        {
            Singleton<UIManager>.Instance().ShowUI((FULLSCREENUI)kStory.nRewardValue);
        }

        if (kStory.nRewardType == (int)STORY_TYPE.ST_SHOW_MAIN_BATTLE)
        {
            Singleton<SYSBattleSystem>.Instance().ShowLocalBattleInfo(kStory.nRewardValue);
        }
    }
    /// <summary>
    /// True only in the city scene, and only when the player is within m_fValidNpcInteractDistance
    /// of the row's next NPC, measured horizontally. It is false if the NPC position cannot be
    /// found.
    /// </summary>
    bool isCloseToDestPos(CSVStory.Item kItem)
    {
        if (Singleton<GameGlobalData>.Instance().GetPlayerLocation().m_eType != ELocationType.LT_CityScene)
        {
            return false;
        }
        if (kItem == null || kItem.nNextNPCID == 0)
        {
            // 任务会指向怪，NPCID为0
            return true;
        }
        CSVNPC.Item kNpcItem = CSVNPC.Instance().GetItem(kItem.nNextNPCID);

        Vector3 kNPcPos = Vector3.zero;
        if (CityHelper.HasInitializedNpc() && CityHelper.GetNpcPosition(kNpcItem.id, ref kNPcPos))
        {
            float fDistance = CityHelper.GetHorizontalDistance(Singleton<GameGlobalData>.Instance().GetPlayerPos(), kNPcPos);
            if (fDistance < CityHelper.m_fValidNpcInteractDistance)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Decides whether the current main row's trigger is met. It requires a game scene, an existing
    /// row and m_bCheckDialog, and any trigger type not listed here yields false.
    /// </summary>
    public bool GetDialogShow()
    {
        int nSceneType = (int)Game.Instance().GetCurScene();
        if(!Singleton<SYSSceneHelp>.Instance().IsInGameScene(nSceneType))
        {
            return false;
        }
        int nTaskIndex = Singleton<SYSTaskSystem>.Instance().GetCurrentTaskIndex();
        CSVStory.Item kTask = CSVStory.Instance().GetItem(nTaskIndex);
        if (kTask == null)
        {
            return false;
        }
        bool bDialogShow = false;

        if(!m_bCheckDialog)
        {
            return false;
        }
        // A battle-click trigger needs the formation UI open with the selected level equal to the
        // row's nLocation.
        if (kTask.nTrigerType == (int)DIALOG_TRIGER_TYPE.DTT_CLICK_BATTLE)
        {
            if (Singleton<UIManager>.Instance().IsUIOpen(FULLSCREENUI.UI_Buzhen_New, true) && kTask.nLocation == Singleton<GameGlobalData>.Instance().GetSelectedLevel())
            {
                bDialogShow = true;
            }
        }
        else if (kTask.nTrigerType == (int)DIALOG_TRIGER_TYPE.DTT_TOUCH_NPC)
        {
            // A touch-NPC trigger also requires that UI_CONVERSATION is not already open, so a
            // dialog never stacks on a conversation.
            if (isCloseToDestPos(kTask) && Singleton<UIManager>.Instance().IsUIOpen(FULLSCREENUI.UI_MAIN, true) && !Singleton<UIManager>.Instance().IsUIOpen(FULLSCREENUI.UI_CONVERSATION,true))
            {
                bDialogShow = true;
            }
        }
        else if (kTask.nTrigerType == (int)DIALOG_TRIGER_TYPE.DTT_BATTLE_START)
        {
            if (Singleton<SYSBattleSystem>.Instance().GetCurBattleDialogState() == (int)SYSBattleSystem.BATTLE_CONVERSATION.BC_BATTLE_START_CONVERSATION
                && Singleton<GameGlobalData>.Instance().GetPlayerLocation().m_eType == ELocationType.LT_BattleScene
                && Singleton<SYSBattleSystem>.Instance().GetCurLevelID() == kTask.nLocation)
            {
                bDialogShow = true;
            }
        }
        else if (kTask.nTrigerType == (int)DIALOG_TRIGER_TYPE.DTT_BATTLE_END || kTask.nTrigerType == (int)DIALOG_TRIGER_TYPE.DTT_BATTLE_WIN)
        {
            // END and WIN share one rule: the end-of-battle conversation state and a win result,
            // in the row's battle level.
            if (Singleton<SYSBattleSystem>.Instance().GetCurBattleDialogState() == SYSBattleSystem.BATTLE_CONVERSATION.BC_BATTLE_END_CONVERSATION
                && Game.Instance().GetBattlefield().GetBattleResult() == (int)cmdResult.CMD_RESULT_WIN
                && Singleton<GameGlobalData>.Instance().GetPlayerLocation().m_eType == ELocationType.LT_BattleScene
                && Singleton<SYSBattleSystem>.Instance().GetCurLevelID() == kTask.nLocation)
            {
                bDialogShow = true;
            }
        }
        else if (kTask.nTrigerType == (int)DIALOG_TRIGER_TYPE.DTT_BATTLE_LOSE)
        {
            // The losing case mirrors the win rule but matches any result other than a win.
            if (Singleton<SYSBattleSystem>.Instance().GetCurBattleDialogState() == SYSBattleSystem.BATTLE_CONVERSATION.BC_BATTLE_END_CONVERSATION
                && Game.Instance().GetBattlefield().GetBattleResult() != (int)cmdResult.CMD_RESULT_WIN
                && Singleton<GameGlobalData>.Instance().GetPlayerLocation().m_eType == ELocationType.LT_BattleScene
                && Singleton<SYSBattleSystem>.Instance().GetCurLevelID() == kTask.nLocation)
            {
                bDialogShow = true;
            }
        }
        else if (kTask.nTrigerType == (int)DIALOG_TRIGER_TYPE.DTT_CLICK_TUITU)
        {
            if (Singleton<UIManager>.Instance().IsUIOpen(FULLSCREENUI.UI_TUITU, true))
            {
                bDialogShow = true;
            }
        }
        return bDialogShow;
    }

    /// <summary>
    /// Sets kNPC to null when there is no current row. Otherwise it gives the CSVNPC row for
    /// nNextNPCID.
    /// </summary>
    public void GetNextNpcByTask(out CSVNPC.Item kNPC)
    {
        int nTaskIndex = Singleton<SYSTaskSystem>.Instance().GetCurrentTaskIndex();
        CSVStory.Item kTask = CSVStory.Instance().GetItem(nTaskIndex);
        if (kTask == null)
        {
            kNPC = null;
            return;
        }
        kNPC = CSVNPC.Instance().GetItem(kTask.nNextNPCID);
    }

    public void TaskFinished(int nFinished)
    {
        // For these language and channel settings only, the listed finished ids each trigger one
        // custom SDK event.
        if (Singleton<SdkInterface>.Instance().Data.Language == RegionLanguage.Thailand
            || Singleton<SdkInterface>.Instance().Data.ChannelType == SdkSource.SelteNor_English_GooglePlay
            || Singleton<SdkInterface>.Instance().Data.ChannelType == SdkSource.SelteNor_English)
        {
            if (nFinished == 3)
            {
                Singleton<SdkInterface>.Instance().CallSdkMethod(SdkExtensionMethod.SdkCustomEvent1);
            }
            else if (nFinished == 19)
            {
                Singleton<SdkInterface>.Instance().CallSdkMethod(SdkExtensionMethod.SdkCustomEvent2);
            }
            else if (nFinished == 71)
            {
                Singleton<SdkInterface>.Instance().CallSdkMethod(SdkExtensionMethod.SdkCustomEvent3);
            }
            else if (nFinished == 108)
            {
                Singleton<SdkInterface>.Instance().CallSdkMethod(SdkExtensionMethod.SdkCustomEvent4);
            }
            else if (nFinished == 124)
            {
                Singleton<SdkInterface>.Instance().CallSdkMethod(SdkExtensionMethod.SdkCustomEvent5);
            }
        }

        CSVStory.Item kItem = CSVStory.Instance().GetItem(nFinished);
        // The broadcast carries the current index rather than nFinished, and it reaches
        // OnMSGStoryIDChanged among any other listeners.
        MessageHelper.Broadcast(MessageName.MN_StoryIDChanged, Singleton<SYSTaskSystem>.Instance().GetCurrentTaskIndex());
        // Save-anchor rows are confirmed by the server. The index does not move here and waits for
        // OnTaskDataUpdate to apply the finished id.
        if (kItem != null && kItem.nSaveAnchor == 1)
        {
            // Skips a resend of the same id within m_fSendInterval. Example: a send at 10.0 s
            // followed by a retry at 14.0 s is dropped, while a retry at 16.5 s is sent.
            if (m_nLastSendTask == nFinished && Mathf.Abs(m_fLastSendTime - Time.time) < m_fSendInterval)
            {
                return;
            }
            CSTaskFinished kWanted = new CSTaskFinished();
            kWanted.prototype = (int)ProtocolType.CS_TASK_FINISHED;
            kWanted.storyid = nFinished;
            Game.Instance().GetNetMsgSender().Send(kWanted, ProtocolType.CS_TASK_FINISHED);
            m_bWaitingServer = true;
            MessageHelper.Broadcast(MessageName.MN_StoryFinishMsgSend, nFinished);

            Debug.Log(" -> save task id = " + nFinished);
            Singleton<DebugOutput>.Instance().Log(" -> save task id = " + nFinished);
            m_fLastSendTime = Time.time;
            m_nLastSendTask = nFinished;
        }
        else
        {
            // Rows that are not save anchors are advanced locally by one.
            m_nCurrentTaskIndex++;
            Singleton<DebugOutput>.Instance().Log(" -> m_nCurrentTaskIndex++ = " + m_nCurrentTaskIndex);
        }
    }

    public int GetTaskEnd()
    {
        return m_nTaskEnd;
    }

    public bool GetWaitingState()
    {
        return m_bWaitingServer;
    }
    #region NormalTask
    /// <summary>
    /// Handles SC_DATA_EX_TASKS by deserializing SCDataMyTasks with the shared serializer. The
    /// message's taskType selects which extra line to update.
    /// </summary>
    private void OnExTaskDataUpdate(int iMsgType, MemoryStream kStream)
    {
        m_kMyTasksData = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(SCDataMyTasks)) as SCDataMyTasks;
        m_bWaitingServer = false;
        int nType = m_kMyTasksData.taskType;
        int nCurrentTaskId = m_kMyTasksData.finishedtaskid;
        // Zero means nothing is finished yet, so the line starts at its first id, (type - 1) *
        // 10000 + 1. Example: type 3 starts at 20001, while finishedtaskid 20004 gives 20005.
        if (nCurrentTaskId == 0)
        {
            nCurrentTaskId = (nType - 1) * 10000 + 1;
        }
        else
        {
            nCurrentTaskId++;
        }
        if (m_kDicExStoryIndex.ContainsKey(nType))
        {
            int nLastIndex = m_kDicExStoryIndex[nType];
            // A stored id ahead of the server's next id is kept. An equal or lower stored id is
            // replaced.
            if (nLastIndex > nCurrentTaskId)
            {
                return;
            }
            else
            {
                m_kDicExStoryIndex[nType] = nCurrentTaskId;
            }
        }
        else
        {
            m_kDicExStoryIndex.Add(nType, nCurrentTaskId);
        }
        CSVStory.Item kItem = CSVStory.Instance().GetItem(m_kDicExStoryIndex[nType]);
        if (kItem == null)
        {
            return;
        }

        // As on the main line, a marked row is completed at once.
        if (kItem.strConversation.Contains("[[$]]"))
        {
            ExTaskFinished(nType,m_kDicExStoryIndex[nType]);
            return;
        }
    }

    /// <summary>
    /// Extra-line version of TaskFinished(int). It throttles per type, and non-anchor rows advance
    /// only that type's id.
    /// </summary>
    public void ExTaskFinished(int nType, int nFinished)
    {
        CSVStory.Item kItem = CSVStory.Instance().GetItem(nFinished);
        // It broadcasts the line's current id, which is nFinished when called from Update or
        // OnExTaskDataUpdate.
        MessageHelper.Broadcast(MessageName.MN_StoryIDChanged, m_kDicExStoryIndex[nType]);
        if (kItem != null && kItem.nSaveAnchor == 1)
        {
            //不添加 默认会报错
            if (!m_kDicExStoryLastSendId.ContainsKey(nType))
            {
                m_kDicExStoryLastSendId.Add(nType, nFinished);
            }
            if(!m_kDicExStoryLastSendTime.ContainsKey(nType))
            {
                m_kDicExStoryLastSendTime.Add(nType, 0);
            }
            // Example of the per-type throttle: if type 2 last sent 10003 at 20.0 s, another send
            // of 10003 before 26.0 s is skipped, while a different id is sent.
            if (m_kDicExStoryLastSendId[nType] == nFinished && Mathf.Abs(m_kDicExStoryLastSendTime[nType] - Time.time) < m_fSendInterval)
            {
                return;
            }
            CSTaskFinished kWanted = new CSTaskFinished();
            kWanted.prototype = (int)ProtocolType.CS_TASK_FINISHED;
            kWanted.storyid = nFinished;
            Game.Instance().GetNetMsgSender().Send(kWanted, ProtocolType.CS_TASK_FINISHED);
            m_bWaitingServer = true;
            MessageHelper.Broadcast(MessageName.MN_StoryFinishMsgSend, nFinished);

            m_kDicExStoryLastSendTime[nType] = Time.time;
            m_kDicExStoryLastSendId[nType] = nFinished;
        }
        else
        {
            ++m_kDicExStoryIndex[nType];
        }
    }

    /// <summary>
    /// Returns the key of the first extra line in dictionary enumeration order whose row's trigger
    /// is met. It returns 0 when none matches, which is why Update treats a positive value as a due
    /// dialog.
    /// </summary>
    public int GetExDialogShow()
    {
        foreach(KeyValuePair<int, int> kPair in m_kDicExStoryIndex)
        {
            int nType = kPair.Key;

            // Scene and m_bCheckDialog checks are repeated per entry. When either fails, every
            // entry is skipped and the result is 0.
            int nSceneType = (int)Game.Instance().GetCurScene();
            if (!Singleton<SYSSceneHelp>.Instance().IsInGameScene(nSceneType))
            {
                continue;
            }
            if (!m_kDicExStoryIndex.ContainsKey(nType))
            {
                continue;
            }
            int nTaskIndex = m_kDicExStoryIndex[nType];
            CSVStory.Item kTask = CSVStory.Instance().GetItem(nTaskIndex);
            if (kTask == null)
            {
                continue;
            }

            if (!m_bCheckDialog)
            {
                continue;
            }
            // Extra lines have no touch-NPC branch, so rows with that trigger never match here.
            if (kTask.nTrigerType == (int)DIALOG_TRIGER_TYPE.DTT_CLICK_BATTLE)
            {
                if (Singleton<UIManager>.Instance().IsUIOpen(FULLSCREENUI.UI_Buzhen_New, true) && kTask.nLocation == Singleton<GameGlobalData>.Instance().GetSelectedLevel())
                {
                    return nType;
                }
            }
            else if (kTask.nTrigerType == (int)DIALOG_TRIGER_TYPE.DTT_BATTLE_START)
            {
                bool kIf1 = Singleton<SYSBattleSystem>.Instance().GetCurBattleDialogState() == SYSBattleSystem.BATTLE_CONVERSATION.BC_BATTLE_START_CONVERSATION;
                bool kIf2 = Singleton<GameGlobalData>.Instance().GetPlayerLocation().m_eType == ELocationType.LT_BattleScene;
                bool kIf3 = Singleton<SYSBattleSystem>.Instance().GetCurLevelID() == kTask.nLocation;
                if (Singleton<SYSBattleSystem>.Instance().GetCurBattleDialogState() == (int)SYSBattleSystem.BATTLE_CONVERSATION.BC_BATTLE_START_CONVERSATION
                    && Singleton<GameGlobalData>.Instance().GetPlayerLocation().m_eType == ELocationType.LT_BattleScene
                    && Singleton<SYSBattleSystem>.Instance().GetCurLevelID() == kTask.nLocation)
                {
                    return nType;
                }
            }
            else if (kTask.nTrigerType == (int)DIALOG_TRIGER_TYPE.DTT_BATTLE_END || kTask.nTrigerType == (int)DIALOG_TRIGER_TYPE.DTT_BATTLE_WIN)
            {
                if (Singleton<SYSBattleSystem>.Instance().GetCurBattleDialogState() == SYSBattleSystem.BATTLE_CONVERSATION.BC_BATTLE_END_CONVERSATION
                    && Game.Instance().GetBattlefield().GetBattleResult() == (int)cmdResult.CMD_RESULT_WIN
                    && Singleton<GameGlobalData>.Instance().GetPlayerLocation().m_eType == ELocationType.LT_BattleScene
                    && Singleton<SYSBattleSystem>.Instance().GetCurLevelID() == kTask.nLocation)
                {
                    return nType;
                }
            }
            else if (kTask.nTrigerType == (int)DIALOG_TRIGER_TYPE.DTT_BATTLE_LOSE)
            {
                if (Singleton<SYSBattleSystem>.Instance().GetCurBattleDialogState() == SYSBattleSystem.BATTLE_CONVERSATION.BC_BATTLE_END_CONVERSATION
                    && Game.Instance().GetBattlefield().GetBattleResult() != (int)cmdResult.CMD_RESULT_WIN
                    && Singleton<GameGlobalData>.Instance().GetPlayerLocation().m_eType == ELocationType.LT_BattleScene
                    && Singleton<SYSBattleSystem>.Instance().GetCurLevelID() == kTask.nLocation)
                {
                    return nType;
                }
            }
            else if (kTask.nTrigerType == (int)DIALOG_TRIGER_TYPE.DTT_CLICK_TUITU)
            {
                // The tuitu trigger matches only when the open UITuitu component's m_nParam1
                // equals 2. A missing object or component skips this line.
                if (Singleton<UIManager>.Instance().IsUIOpen(FULLSCREENUI.UI_TUITU, true))
                {
                    GameObject kObj = Singleton<UIManager>.Instance().GetUIObject(FULLSCREENUI.UI_TUITU);
                    if (kObj == null)
                    {
                        continue;
                    }
                    UITuitu kUITuitu = kObj.GetComponent<UITuitu>();
                    if (kUITuitu == null)
                    {
                        continue;
                    }
                    if (kUITuitu.m_nParam1 == 2)
                    {
                        return nType;
                    }
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// Returns -1 for a type the server has not yet reported.
    /// </summary>
    public int GetExCurrentTaskIndex(int nType)
    {
        if (!m_kDicExStoryIndex.ContainsKey(nType))
        {
            return -1;
        }
        return m_kDicExStoryIndex[nType];
    }
    #endregion
}
