/*
 * Queues adventure results sent by the server and plays them one at a time in the adventure UI,
 * and decides when to ask the server for new adventures. Incoming results are appended to
 * m_kAdventureResultList; CheckAdventureRun shows the last entry when the main UI is open with no
 * dialog or chat, the scene is a map, nothing is already running and no story talk is active, and
 * MN_FinishedAdventure removes that entry and tries again. Update drives the request side: time
 * adventures every 3 seconds, card adventures when the card system's dirty flag changes, and force
 * adventures when the reserved data's dirty flag changes. Task adventures are checked when a story
 * finish message arrives. The static helpers read the adventure tables to build reward text for
 * the UI.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using ProtoBuf;
using sanguoprotocol;

public class SYSAdventureSystem : Singleton<SYSAdventureSystem>
{
    /// <summary>
    /// Set when an adventure UI is shown and cleared only in OnAdventureFinish, so at most one
    /// adventure plays at a time.
    /// </summary>
    bool m_bIsAdventureRunning = false;
    /// <summary>
    /// Mirrors the last MN_StoryTypeChanged value; while true no adventure is started.
    /// </summary>
    bool m_bIsTalking = false;
    /// <summary>
    /// Used as a stack: CheckAdventureRun plays the last element and OnAdventureFinish removes the
    /// last element.
    /// </summary>
    List<sanguoprotocol.SCAdventureResult> m_kAdventureResultList = new List<sanguoprotocol.SCAdventureResult>();
    /// <summary>
    /// Seconds accumulated since the last time-adventure check.
    /// </summary>
    float m_kTime = 0;
    /// <summary>
    /// Last dirty flag seen from the card system; starting at 0, the first check runs as soon as
    /// the real flag is non-zero.
    /// </summary>
    int m_nCardDirtyflag = 0;
    /// <summary>
    /// Last dirty flag seen for DTI_Reserved, compared the same way as the card flag.
    /// </summary>
    int m_nReservedDirtyflag = 0;
    public static int INVALID_ADVENTURE_ID = -1;
    /// <summary>
    /// Adventure ids whose card request has been sent; entries are only ever added, so each card
    /// adventure is requested at most once per instance.
    /// </summary>
    Dictionary<int, bool> m_kSendCardId = new Dictionary<int, bool>();
    /// <summary>
    /// Trigger value of the last force adventure requested; force adventures with a requirement at
    /// or below it are skipped. Starts at -1 so nothing is skipped at first.
    /// </summary>
    int nSendTopForce = -1;
    /// <summary>
    /// realtimeSinceStartup at the last SC_ADVENTURETIME_INIT; time-adventure intervals are
    /// measured from here.
    /// </summary>
    float m_fEnterTime = 0;
    /// <summary>
    /// Positions in the archive's kSCOneTimeAdventure list already requested since the last init
    /// message, not adventure ids.
    /// </summary>
    List<int> m_kSendIndex = new List<int>();

    /// <summary>
    /// Subscribes to story, scene, UI and adventure-finish messages and registers the two server
    /// handlers; the finalizer removes the message subscriptions again.
    /// </summary>
    public SYSAdventureSystem()
    {
        MessageHelper.AddListener<int>(MessageName.MN_StoryFinishMsgSend, CheckTaskAdventure);
        MessageHelper.AddListener<ELevel>(MessageName.MN_SceneChanged, OnSceneChanged);
        MessageHelper.AddListener<FULLSCREENUI>(MessageName.MN_CurrentFullscreenUIChanged, OnUIChanged);
        MessageHelper.AddListener<sanguoprotocol.SCAdventureResult>(MessageName.MN_FinishedAdventure, OnAdventureFinish);
        MessageHelper.AddListener<bool>(MessageName.MN_StoryTypeChanged, OnStoryTypeChange);

        MessageDispatcher.GameMsgFunc func = OnRecieve_SCAdventureResult;
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_ADVENTURE_RESULT, func);

        func = OnTimeAdventureInit;
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_ADVENTURETIME_INIT, func);
    }

    ~SYSAdventureSystem()
    {
        MessageHelper.RemoveListener<int>(MessageName.MN_StoryFinishMsgSend, CheckTaskAdventure);
        MessageHelper.RemoveListener<ELevel>(MessageName.MN_SceneChanged, OnSceneChanged);
        MessageHelper.RemoveListener<FULLSCREENUI>(MessageName.MN_CurrentFullscreenUIChanged, OnUIChanged);
        MessageHelper.RemoveListener<sanguoprotocol.SCAdventureResult>(MessageName.MN_FinishedAdventure, OnAdventureFinish);
        MessageHelper.RemoveListener<bool>(MessageName.MN_StoryTypeChanged, OnStoryTypeChange);
    }

	/// <summary>
	/// Must be called every frame by its owner, because the 3-second timer adds Time.deltaTime on
	/// each call.
	/// </summary>
	public void Update () 
    {
        CheckAdventureRun();
        CheckAdventureRequest();
    }

    /// <summary>
    /// Each check returns early, so an adventure starts only when all conditions hold at once; it
    /// is called again from every event that can change one of them.
    /// </summary>
    void CheckAdventureRun()
    {
        if(m_kAdventureResultList.Count == 0)
        {
            return;
        }

        if (Singleton<UIManager>.Instance().IsUIOpen(FULLSCREENUI.UI_MAIN) == false)
        {
            return;
        }

        if (Singleton<UIManager>.Instance().IsUIOpen(FULLSCREENUI.UI_Dialog))
        {
            return;
        }
        if (Singleton<UIManager>.Instance().IsUIOpen(FULLSCREENUI.UI_CHAT))
        {
            return;
        }

        ELevel eLevel = Game.Instance().GetCurScene();
        if (Singleton<SYSSceneHelp>.Instance().GetPlayerSceneType((int)eLevel) != SceneType.Map)
        {
            return;
        }

        if (m_bIsAdventureRunning)
        {
            return;
        }

        if (m_bIsTalking)
        {
            return;
        }

        m_bIsAdventureRunning = true;
        Debug.Log("adventure run");
        // The result stays in the list while it plays; it is removed only when the finish message
        // arrives.
        Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_ADVENTURE).GetComponent<UIAdventure>().RunAdventure(m_kAdventureResultList[m_kAdventureResultList.Count - 1]);        
    }

    /// <summary>
    /// Nothing advances, including the 3-second timer, until the adventure archive has been
    /// received.
    /// </summary>
    void CheckAdventureRequest()
    {
        SCAdventureArchive kArchive = PlayerData.Instance().GetDataObject<SCAdventureArchive>(DataTypeIndex.DTI_Adventure);
        if (kArchive == null)
        {
            return;
        }

        m_kTime += Time.deltaTime;
        // The timer is reset to 0 rather than reduced by 3, so time past the threshold is dropped;
        // at 60 frames per second the check runs about every 180 frames.
        if (m_kTime >= 3.0f)
        {
            CheckTimeAdventure();
            m_kTime = 0;
        }

        // Card adventures are re-evaluated only when the card system reports a change, then the
        // new flag is stored.
        if (m_nCardDirtyflag != Singleton<SYSCardSystem>.Instance().GetDirtyFlag())
        {
            CheckCardAdventure();
            m_nCardDirtyflag = Singleton<SYSCardSystem>.Instance().GetDirtyFlag();
        }

        // CheckForceAdventure reads reserved int 0 as the force value, so it runs whenever the
        // reserved data changes.
        if (m_nReservedDirtyflag != PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_Reserved))
        {
            CheckForceAdventure();
            m_nReservedDirtyflag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_Reserved);
        }
    }

    /// <summary>
    /// Scene changes can make the map-scene condition true, so a pending result is retried here.
    /// </summary>
    void OnSceneChanged(ELevel eLevel)
    {
        CheckAdventureRun();
    }

    /// <summary>
    /// Closing a dialog or chat, or returning to the main UI, can unblock a pending result.
    /// </summary>
    void OnUIChanged(FULLSCREENUI eFullscreenUI)
    {
        CheckAdventureRun();
    }

    /// <summary>
    /// When talking ends the flag clears and a pending result is retried at once; when talking
    /// starts nothing else happens.
    /// </summary>
    void OnStoryTypeChange(bool bIsTalking)
    {
        m_bIsTalking = bIsTalking;

        if (m_bIsTalking)
        {
            return;
        }

        CheckAdventureRun();
    }

    /// <summary>
    /// Drops the last queued result and clears the running flag, then tries to start the next one.
    /// </summary>
    void OnAdventureFinish(sanguoprotocol.SCAdventureResult kAdventureResult)
    {
        m_kAdventureResultList.RemoveAt(m_kAdventureResultList.Count - 1);
        m_bIsAdventureRunning = false;
        CheckAdventureRun();
    }

    /// <summary>
    /// For each TT_Card adventure the trigger value is a card index; a request goes out when that
    /// card is collected, its bit in arrCardAdventureFlag is not set, and the adventure was not
    /// requested before.
    /// </summary>
    void CheckCardAdventure()
    {        
        foreach(KeyValuePair<int, CSVAdventure.Item> item in CSVAdventure.Instance().m_kItems)
        {
            ETrigerType eTriggerType = (ETrigerType)item.Value.nTriggerType;
            if(eTriggerType != ETrigerType.TT_Card)
            {
                continue;
            }

            SYSCardSystem kCardSystem = Singleton<SYSCardSystem>.Instance();
            int nCardIndex = item.Value.nTriggerValue;
            
            // 已经收集的卡
            if(!kCardSystem.Collected(nCardIndex))
            {
                continue;
            }

            // 还没播过的
            if(BitOperator.GetBitFlag(PlayerData.Instance().GetDataObject<SCAdventureArchive>(DataTypeIndex.DTI_Adventure).arrCardAdventureFlag, item.Value.nTriggerValue))
            {
                continue;
            }

            //已经发过请求的
            if(m_kSendCardId.ContainsKey(item.Key))
            {
                continue;
            }

            // The id is recorded right after sending, so the next dirty-flag change does not
            // resend it.
            SendAdventureRequest(item.Key);
            m_kSendCardId.Add(item.Key, true);
        }
    }

    /// <summary>
    /// Collects every TT_Force adventure whose requirement the player's force meets and that the
    /// archive has not reached yet, then requests them from highest to lowest requirement.
    /// </summary>
    void CheckForceAdventure()
    {
        // 强度冒险
        int nForce = PlayerData.Instance().GetReservedInt32Value(0);

        // 先排序
        List<int> kTempAdventure = new List<int>();
        foreach (KeyValuePair<int, CSVAdventure.Item> item in CSVAdventure.Instance().m_kItems)
        {
            CSVAdventure.Item kData = item.Value;
            ETrigerType eTriggerType = (ETrigerType)kData.nTriggerType;
            if (eTriggerType != ETrigerType.TT_Force)
            {
                continue;
            }

            int nNeedForce = kData.nTriggerValue;

            // Example: with force 500, requirements 100 and 300 pass this check and 800 is
            // skipped.
            if (nForce < nNeedForce)
            {
                continue;
            }

            SCAdventureArchive kArchive = PlayerData.Instance().GetDataObject<SCAdventureArchive>(DataTypeIndex.DTI_Adventure);
            int nNowForce = kArchive.nTopForceAdventure;

            // nTopForceAdventure in the archive is the highest force adventure already reached;
            // requirements at or below it are skipped.
            if(nNowForce >= nNeedForce)
            {
                continue;
            }

            if (nSendTopForce >= nNeedForce)
            {
                continue;
            }

            kTempAdventure.Add(item.Key);
        }

        // ForceAdventureSort puts larger trigger values first, so requirements 100 and 300 are
        // sent as 300 then 100.
        kTempAdventure.Sort(ForceAdventureSort);

        foreach (int index in kTempAdventure)
        {
            SendAdventureRequest(index);
            CSVAdventure.Item kItem = CSVAdventure.Instance().GetItem(index);
            // After the loop this holds the trigger value of the last item sent; in the example
            // above it ends at 100.
            nSendTopForce = kItem.nTriggerValue;
        }
    }

    /// <summary>
    /// Returns -1 when the front item has the larger trigger value and 1 otherwise, giving
    /// descending order; 0 is returned only when an item is missing.
    /// </summary>
    static int ForceAdventureSort(int nFront, int nBack)
    {
        CSVAdventure.Item kFront = CSVAdventure.Instance().GetItem(nFront);
        CSVAdventure.Item kBack = CSVAdventure.Instance().GetItem(nBack);
        if (kFront == null || kBack == null)
        {
            return 0;
        }

        int nForceFront = kFront.nTriggerValue;
        int nForceBack = kBack.nTriggerValue;

        if (nForceBack < nForceFront)
        {
            return -1;
        }

        return 1;
    }

    /// <summary>
    /// Walks adventure ids from 1 upward until GetItem returns null, so only ids in an unbroken run
    /// from 1 are seen. The first TT_Task item whose trigger value equals the finished id and
    /// exceeds the archive's nTopTaskAdventure is requested, and the search stops there.
    /// </summary>
    void CheckTaskAdventure(int nFinishID)
    {
        int nIndex = 1;
        CSVAdventure.Item kData = CSVAdventure.Instance().GetItem(nIndex);

        SCAdventureArchive kArchive = PlayerData.Instance().GetDataObject<SCAdventureArchive>(DataTypeIndex.DTI_Adventure);
        if (kArchive == null)
        {
            return;
        }

        while (kData != null)
        {
            if (kData.nTriggerType == (int)ETrigerType.TT_Task && nFinishID == kData.nTriggerValue && kArchive.nTopTaskAdventure < kData.nTriggerValue)
            {
                // 请求历练
                SendAdventureRequest(nIndex);
                break;
            }

            ++nIndex;
            kData = CSVAdventure.Instance().GetItem(nIndex);
        }
    }

    /// <summary>
    /// Requests each time adventure in the archive once its interval has passed since the last init
    /// message, skipping entries with no table row and positions already sent.
    /// </summary>
    void CheckTimeAdventure()
    {
        SCAdventureArchive kArchive = PlayerData.Instance().GetDataObject<SCAdventureArchive>(DataTypeIndex.DTI_Adventure);
        if (kArchive == null)
        {
            return;
        }

        for (int i = 0; i < kArchive.kSCOneTimeAdventure.Count; i++)
        {
            SCAdventureArchive.SCOneTimeAdventure kOneTimeAdventure = kArchive.kSCOneTimeAdventure[i];
            CSVAdventure.Item kItem = CSVAdventure.Instance().GetItem(kOneTimeAdventure.nAdventureID);
            if (kItem == null)
            {
                continue;
            }

            // Example: with m_fEnterTime 10 and nInterval 60, at 75 seconds 65 > 60 and the
            // request is sent; at 70 seconds it is still skipped.
            if (Time.realtimeSinceStartup - m_fEnterTime <= kOneTimeAdventure.nInterval)
            {
                continue;
            }

            if (m_kSendIndex.Contains(i))
            {
                continue;
            }

            SendAdventureRequest(kOneTimeAdventure.nAdventureID);
            m_kSendIndex.Add(i);
        }
    }
    
    /// <summary>
    /// Builds a CSAdventureRequest with its protocol type and the adventure id and sends it through
    /// the game's network sender.
    /// </summary>
    void SendAdventureRequest(int nAdventureID)
    {
        Debug.Log("Send adventure request id = " + nAdventureID);
        CSAdventureRequest kRequet = new CSAdventureRequest();
        kRequet.prototype = (int)ProtocolType.CS_ADVENTURE_REQUEST;
        kRequet.nAdventureID = nAdventureID;
        Game.Instance().GetNetMsgSender().Send(kRequet, ProtocolType.CS_ADVENTURE_REQUEST);
    }

    /// <summary>
    /// Resets the time base and the sent list, so every time adventure can be requested again after
    /// its interval.
    /// </summary>
    void OnTimeAdventureInit(int iMsgType, MemoryStream kStream)
    {
        m_fEnterTime = Time.realtimeSinceStartup;
        m_kSendIndex.Clear();
    }

    /// <summary>
    /// Deserializes the result, logs its entries, queues it and tries to play it right away.
    /// </summary>
    void OnRecieve_SCAdventureResult(int iMsgType, MemoryStream kStream)
    {
        sanguoprotocol.SCAdventureResult kResult = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(sanguoprotocol.SCAdventureResult)) as sanguoprotocol.SCAdventureResult;

        for (int i = 0; i < kResult.nAdventureResultList.Count; i++)
        {
            Debug.LogWarning(kResult.nAdventureResultList[i]);
        }

        Debug.Log("Adventure result id: " + kResult.nAdventureID);

        m_kAdventureResultList.Add(kResult);

        CheckAdventureRun();
    }

    public class TimeAdventureInfo
    {
        public float fTriigerTime;
        public int nAdventureID;
    }

    /// <summary>
    /// Picks the reward type and value from the small (nSize 3), medium (nSize 2) or big (nSize 1)
    /// table; for big adventures nIndex 1 to 5 selects the reward slot. Card rewards show the
    /// card's name, and any other type shows the numeric value.
    /// </summary>
    public static string GetShowRewardDesc(int nAdventureID, int nIndex, bool bOriginal)
    {
        string strDesc = string.Empty;
        // These defaults remain when nSize or nIndex matches no branch, so the card lookup below
        // runs with value 0.
        ERewardType eType = ERewardType.RT_Card;
        int nValue = 0;

        CSVAdventure.Item kItem = CSVAdventure.Instance().GetItem(nAdventureID);
        // nAdventureID must exist in CSVAdventure, since kItem is used without a null check.
        if (kItem.nSize == 3)
        {
            CSVAdventureSmall.Item kSmallItem = CSVAdventureSmall.Instance().GetItem(kItem.nSizeID);
            eType = (ERewardType)kSmallItem.nRewardType;
            nValue = kSmallItem.nRewardValue;
        }
        else if (kItem.nSize == 2)
        {
            CSVAdventureMedium.Item kMediumItem = CSVAdventureMedium.Instance().GetItem(kItem.nSizeID);
            eType = (ERewardType)kMediumItem.nRewardType;
            nValue = kMediumItem.nRewardValue;            
        }
        else if (kItem.nSize == 1)
        {
            CSVAdventureBig.Item kBigItem = CSVAdventureBig.Instance().GetItem(kItem.nSizeID);
            if(nIndex == 1)
            {
                eType = (ERewardType)kBigItem.nRewardType1;
                nValue = kBigItem.nCalcValue1;
            }
            else if(nIndex == 2)
            {
                eType = (ERewardType)kBigItem.nRewardType2;
                nValue = kBigItem.nCalcValue2;
            }
            else if(nIndex == 3)
            {
                eType = (ERewardType)kBigItem.nRewardType3;
                nValue = kBigItem.nCalcValue3;
            }
            else if(nIndex == 4)
            {
                eType = (ERewardType)kBigItem.nRewardType4;
                nValue = kBigItem.nCalcValue4;
            }
            else if(nIndex == 5)
            {
                eType = (ERewardType)kBigItem.nRewardType5;
                nValue = kBigItem.nCalcValue5;
            }
        }

        string strAdd = ConstString.Reward;
        if (eType == ERewardType.RT_Card)
        {
            CSVCard.Item kCardItem = CSVCard.Instance().GetItem(nValue);
            // No card row gives an empty description instead of a formatted one.
            if (kCardItem == null)
            {
                strDesc = string.Empty;
            }
            else
            {
                strDesc = string.Format(ConstString.RetFormat, strAdd, COLOR.ms_colorRed, SYSInfoSystem.Instance().GetResourceName(eType), string.Empty, kCardItem.strName);
            }
        }
        else
        {
            strDesc = string.Format(ConstString.RetFormat, strAdd, COLOR.ms_colorRed, SYSInfoSystem.Instance().GetResourceName(eType), string.Empty, nValue);
        }

        return strDesc;
    }

    /// <summary>
    /// True only when the adventure exists, is big (nSize 1) and has a big-table row, and the
    /// reward name in slot nIndex differs from strInvalidString in config row 0. An nIndex outside
    /// 1 to 5 skips the name check and returns true.
    /// </summary>
    public static bool BigAdventureValid(int nAdventureID, int nIndex)
    {
        CSVAdventure.Item kAdventureItem = CSVAdventure.Instance().GetItem(nAdventureID);
        if (kAdventureItem == null)
        {
            return false;
        }

        if (kAdventureItem.nSize != 1)
        {
            return false;
        }              

        CSVAdventureBig.Item kBigAdventureItem = CSVAdventureBig.Instance().GetItem(kAdventureItem.nSizeID);
        if (kBigAdventureItem == null)
        {
            return false;
        }

        if (nIndex == 1)
        {
            if (kBigAdventureItem.strRewardName1 == CSVAdventureBigConfig.Instance().GetItem(0).strInvalidString)
            {
                return false;
            }
        }
        else if (nIndex == 2)
        {
            if (kBigAdventureItem.strRewardName2 == CSVAdventureBigConfig.Instance().GetItem(0).strInvalidString)
            {
                return false;
            }
        }
        else if (nIndex == 3)
        {
            if (kBigAdventureItem.strRewardName3 == CSVAdventureBigConfig.Instance().GetItem(0).strInvalidString)
            {
                return false;
            }
        }
        else if (nIndex == 4)
        {
            if (kBigAdventureItem.strRewardName4 == CSVAdventureBigConfig.Instance().GetItem(0).strInvalidString)
            {
                return false;
            }
        }
        else if (nIndex == 5)
        {
            if (kBigAdventureItem.strRewardName5 == CSVAdventureBigConfig.Instance().GetItem(0).strInvalidString)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// The adventure id must have a CSVAdventure row and a big-table row; the chained lookup has no
    /// null check. nIndex 1 to 5 picks the slot, any other value gives an empty string.
    /// </summary>
    public static string GetRewardName(int nAdventureID, int nIndex)
    {
        CSVAdventureBig.Item kBigItem = CSVAdventureBig.Instance().GetItem(CSVAdventure.Instance().GetItem(nAdventureID).nSizeID);

        if (nIndex == 1)
        {
            return kBigItem.strRewardName1;
        }
        if (nIndex == 2)
        {
            return kBigItem.strRewardName2;
        }
        if (nIndex == 3)
        {
            return kBigItem.strRewardName3;
        }
        if (nIndex == 4)
        {
            return kBigItem.strRewardName4;
        }
        if (nIndex == 5)
        {
            return kBigItem.strRewardName5;
        }

        return string.Empty;
    }

    /// <summary>
    /// Same lookup and slot rule as GetRewardName, returning the message text of the slot.
    /// </summary>
    public static string GetMsgText(int nAdventureID, int nIndex)
    {
        CSVAdventureBig.Item kBigItem = CSVAdventureBig.Instance().GetItem(CSVAdventure.Instance().GetItem(nAdventureID).nSizeID);

        if (nIndex == 1)
        {
            return kBigItem.strMsgText1;
        }
        if (nIndex == 2)
        {
            return kBigItem.strMsgText2;
        }
        if (nIndex == 3)
        {
            return kBigItem.strMsgText3;
        }
        if (nIndex == 4)
        {
            return kBigItem.strMsgText4;
        }
        if (nIndex == 5)
        {
            return kBigItem.strMsgText5;
        }

        return string.Empty;
    }

    /// <summary>
    /// Same lookup and slot rule as GetRewardName, returning the reward description of the slot.
    /// </summary>
    public static string GetRewardDesc(int nAdventureID, int nIndex)
    {
        CSVAdventureBig.Item kBigItem = CSVAdventureBig.Instance().GetItem(CSVAdventure.Instance().GetItem(nAdventureID).nSizeID);

        if (nIndex == 1)
        {
            return kBigItem.strRewardDesc1;
        }
        if (nIndex == 2)
        {
            return kBigItem.strRewardDesc2;
        }
        if (nIndex == 3)
        {
            return kBigItem.strRewardDesc3;
        }
        if (nIndex == 4)
        {
            return kBigItem.strRewardDesc4;
        }
        if (nIndex == 5)
        {
            return kBigItem.strRewardDesc5;
        }

        return string.Empty;
    }

    /// <summary>
    /// Returns the raw nTriggerType, which the class compares with ETrigerType values; the id must
    /// have a row.
    /// </summary>
    public static int GetAdventureType(int nAdventureID)
    {
        CSVAdventure.Item kItem = CSVAdventure.Instance().GetItem(nAdventureID);
        return kItem.nTriggerType;
    }
}
