/*
 * Keeps one client-side object per configured activity and decides which activities the player
 * sees, in what order, and whether any reward is waiting. Init builds the objects from the
 * CSVActivity table, all closed. OnActivityInfoUpdate then closes them again and hands each
 * server-sent ActivityInfoData entry to its object. RefreshOrder rebuilds the shared display-order
 * list that GetOpenActivity and the show-type filters read. Reward state, notices and reward-panel
 * data are worked out on demand from PlayerData assets (invite, accumulation, recharge-back)
 * together with CSV configuration. A final group of helpers turns activity, invite and card data
 * into JSON strings with MiniJSON.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Debug = UnityEngine.Debug;
using sanguoprotocol;

public class SYSActivitySystem : Singleton<SYSActivitySystem>
{
    /// <summary>
    /// Seven days expressed in seconds: 3600 * 24 * 7 = 604800.
    /// </summary>
    public const int Max_Show_Time = 3600 * 24 * 7;
    /// <summary>
    /// Set by JoinActivity and RestoreBattle, even when the id has no cached activity object.
    /// </summary>
    private int m_kCurActivity;                                             // 当前参加的活动
    /// <summary>
    /// Update compares this with SYSInfoSystem's current maximum and rebuilds the display order
    /// whenever the two differ.
    /// </summary>
    private int m_nZhanli = 0;                                            // 自上次请求之间，最大战力，用来控制活动开启
    private int m_kCurrentShowIndex;                                          //当前选中Tap

    //------------------------------------需要创建的活动对象------------------------------------
    private Dictionary<int, SYSAcivityBase> m_kActivityMap = new Dictionary<int, SYSAcivityBase>();  //缓存的活动数据对象
    /// <summary>
    /// Display order produced by RefreshOrder. It holds every server-listed activity that has both
    /// a CSV row and a cached object, whether open or not; being open only moves an entry up the
    /// order. GetOpenActivity returns this same list instance, so callers see it cleared and
    /// refilled on the next refresh.
    /// </summary>
    private List<int> m_iOpendActivity = new List<int>();                                           //已开启的活动id列表
    /// <summary>
    /// Starts at -1 and goes up by one on each OnActivityInfoUpdate that reaches the server data,
    /// so the first update yields 0. Callers can compare GetDirtyFlag against a stored value to
    /// detect a refresh.
    /// </summary>
    private int m_nDirtyFlag = -1;
    private int m_kBeforeShowIndex;
    /// <summary>
    /// Price multiplier. Recomputed only by GetSmiritiDiscountFromActivity, and 1 means no
    /// discount.
    /// </summary>
    private float m_fSmiritiDiscount = 1f;
    //----------------------------------------------------------------------------------------
    //邀请朋友
    //----------------------------------------------------------------------------------------
    public int MAX_INVITE_COUNT = 10000;
    /// <summary>
    /// Keyed by activity id. SetMainCityEventBlessingCount overwrites the value, and a missing key
    /// reads as 0.
    /// </summary>
    private Dictionary<int, int> m_KDicBlessingCount = new Dictionary<int, int>();//消费祈福次数

    /// <summary>
    /// Must run before any lookup, because every other method finds activities through
    /// m_kActivityMap and that map is empty until here. The activity event handler is registered
    /// first, so server activity events are routed through OnEventActivity from then on.
    /// </summary>
    public void Init()
    {
        MessageDispatcher.Instance().RegeditEventFunc((int)EGameEvent.GE_Activity, OnEventActivity);
        foreach (KeyValuePair<int, CSVActivity.Item> kPair in CSVActivity.Instance().m_kItems)
        {
            CSVActivity.Item kItem = kPair.Value;
            // Unknown types still produce a plain SYSAcivityBase (see CreatAcivity), so every CSV
            // row gets an object.
            SYSAcivityBase kAcivityBase = CreatAcivity(kItem.nType);
            // Both Init overloads are called: first the parameterless one, then the one that takes
            // the CSV row. Every object then starts closed until server info arrives.
            kAcivityBase.Init();
            kAcivityBase.Init(kItem);
            kAcivityBase.SetOpen(false);
            // Dictionary.Add throws if two rows carry the same id.
            m_kActivityMap.Add(kItem.id, kAcivityBase);
        }
    }
    
    /// <summary>
    /// Returns the live cache itself, not a copy.
    /// </summary>
    public Dictionary<int,SYSAcivityBase> GetAllActivitys()
    {
        return m_kActivityMap;    
    }
    
    /// <summary>
    /// Only open activities get their per-call Update. A change in the player's maximum zhanli then
    /// triggers a rebuild of the display order.
    /// </summary>
    public void Update()
    {        
        foreach (KeyValuePair<int, SYSAcivityBase> kPair in m_kActivityMap)
        {
            SYSAcivityBase kAcivityBase = kPair.Value;
            if (kAcivityBase.IsOpen())
            {
                kAcivityBase.Update();
            }
        }

        if (m_nZhanli != SYSInfoSystem.Instance().GetMaxZhanli())
        {
            m_nZhanli = SYSInfoSystem.Instance().GetMaxZhanli();
            RefreshOrder();
        }
    }

    /// <summary>
    /// 活动资产信息更新
    /// </summary>
    public void OnActivityAessetUpdate()
    {
        MessageHelper.Broadcast(MessageName.MN_CAH_FacebookInivte);//更新facebook邀请好友信息
    }

    /// <summary>
    /// Linear search of the accumulation asset for the entry with this activity id. Returns null if
    /// the asset, its list, or a matching entry is missing.
    /// </summary>
    public AccumulationActivityPlayerData GetAccumulationActivityPlayerDataById(int iActivityId)
    {
        AccumulationActivityAsset kActivityAsset = PlayerData.Instance().GetDataObject<AccumulationActivityAsset>(DataTypeIndex.DTI_AccumulationActivityAsset);
        if (kActivityAsset == null || kActivityAsset.kAccumulationActivityAsset == null)
        {
            return null;
        }

        for (int i = 0,size = kActivityAsset.kAccumulationActivityAsset.Count; i < size; i++)
        {
            if (iActivityId == kActivityAsset.kAccumulationActivityAsset[i].iActivityId)
            {
                return kActivityAsset.kAccumulationActivityAsset[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 活动信息更新，将开启关闭对应活动
    /// </summary>
    public void OnActivityInfoUpdate()
    {
        // Stops before touching the dirty flag or any open state when the server data is absent.
        ActivityInfo kInfo = PlayerData.Instance().GetDataObject<ActivityInfo>(DataTypeIndex.DTI_ActivityInfoData);
        if (kInfo == null)
        {
            return;
        }
        if (kInfo.kActivityInfo == null)
        {
            return;
        }
        int nSize = kInfo.kActivityInfo.Count;
        // Incremented before the objects change, so the new flag value marks this refresh.
        m_nDirtyFlag++;

        // Every cached activity is closed first, and SetInfo is called only for entries in the
        // server list. An activity the server no longer lists therefore stays closed.
        foreach (var item in m_kActivityMap)
        {
            if (item.Value != null)
            {
                item.Value.SetOpen(false);
            }
        }
        for (int i = 0; i < nSize; i++)
        {
            if (kInfo.kActivityInfo[i] == null)
            {
                continue;
            }
            int iId = kInfo.kActivityInfo[i].iID;
            // Server ids with no CSV-built object are ignored.
            SYSAcivityBase kAc = GetAcivity(iId);
            if (kAc != null)
            {
                kAc.SetInfo(kInfo.kActivityInfo[i]);
            }
        }
        // Order is rebuilt after SetInfo, so the open state used for sorting reflects this update.
        RefreshOrder();

    }

    /// <summary>
    /// Packs each activity into one long sort key and sorts in descending order. Bit 62 is set when
    /// m_nNextCloseTime is nonzero and bit 61 when the activity is open; nSortID sits from bit 32
    /// up, and the id fills the low 32 bits. For example, an open activity with a close time, sort
    /// id 5 and id 1001 gets 0x4000000000000000 + 0x2000000000000000 + (5 &lt;&lt; 32) + 1001, so
    /// it comes before any activity without a close time.
    /// </summary>
    private void RefreshOrder()
    {
        ActivityInfo kInfo = PlayerData.Instance().GetDataObject<ActivityInfo>(DataTypeIndex.DTI_ActivityInfoData);
        if (kInfo == null)
        {
            return;
        }
        if (kInfo.kActivityInfo == null)
        {
            return;
        }
        // Cleared only after the null checks pass. If the server data is missing, the previous
        // order is kept.
        m_iOpendActivity.Clear();
        List<long> kListAcId = new List<long>();
        foreach (ActivityInfoData kAcInfo in kInfo.kActivityInfo)
        {       
            CSVActivity.Item kItem = CSVActivity.Instance().GetItem(kAcInfo.iID);
            SYSAcivityBase kAc = GetAcivity(kAcInfo.iID);
            if (kItem != null && kAc != null)
            {
                long lCloseTeam = kAc.m_nNextCloseTime == 0 ? 0 : 0x4000000000000000;
                long lOpenTeam = kAc.IsOpen() ? 0x2000000000000000 : 0;

                long lSortTeam = (long)kItem.nSortID << 32;
                kListAcId.Add(lCloseTeam + lOpenTeam + lSortTeam + kAcInfo.iID);
            }
        }
        // Sort ascending then Reverse gives descending keys: timed activities first, then open
        // ones, then higher nSortID, then higher id.
        kListAcId.Sort();
        kListAcId.Reverse();
        for (int i = 0; i < kListAcId.Count; i++)
        {
            // The mask recovers the id from the low 32 bits of the key.
            m_iOpendActivity.Add((int)(kListAcId[i] & 0xFFFFFFFF));
        }
    }
   
    /// <summary>
    /// 获取活动玩家资产数据
    /// </summary>
    public ActivityPlayerData GetPlayerDataById(int nActivityId)
    {
        // Linear search by iID through the general activity asset. Returns null when the asset,
        // its list, or the id is missing.
        ActivityAsset kActivityAsset = PlayerData.Instance().GetDataObject<ActivityAsset>(DataTypeIndex.DTI_ActivityAsset);
        if (kActivityAsset == null)
        {
            return null;
        }
        if(kActivityAsset.kActivityAsset == null)
        {
            return null;
        }
        for (int i = 0; i < kActivityAsset.kActivityAsset.Count; i++)
        {
            if (kActivityAsset.kActivityAsset[i].iID == nActivityId)
            {
                return kActivityAsset.kActivityAsset[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 返回玩家触发正在参加的活动
    /// </summary>
    public int GetCurrentActivityID()
    {
        return m_kCurActivity;
    }

    /// <summary>
    /// 活动相关服务器通知，获得活动ID并通知处理
    /// </summary>
    private void OnEventActivity()
    {
        // The first int parameter of the current game event carries the activity id. An event with
        // no int parameters is logged and dropped.
        GameEvent kEvent = PlayerData.Instance().GetGameEvent();
        if (kEvent.intparam.Count <= 0)
        {
            Debug.LogError("Activity GameEvent param not enough. server error");
            return;
        }
        int iActivityId = kEvent.intparam[0];
        SYSAcivityBase kAcivity = GetAcivity(iActivityId);
        if (kAcivity != null)
        {
            // Events for ids with no cached object are silently ignored.
            kAcivity.OnAcivityEvent(kEvent);
        }
    }

    /// <summary>
    /// 获取活动数据对象
    /// </summary>
    /// <param name="iActivityID">活动ID</param>
    public SYSAcivityBase GetAcivity(int iActivityID)
    {
        // Returns null for unknown ids instead of throwing, and most callers here rely on that.
        if(!m_kActivityMap.ContainsKey(iActivityID))
        {
            return null;
        }

        return m_kActivityMap[iActivityID];
    }

    /// <summary>
    /// 创建对应的活动对象
    /// </summary>
    /// <param name="AcivityType">活动类型</param>
    private SYSAcivityBase CreatAcivity(int AcivityType)
    {       
        // Maps the CSV type to a subclass. EAT_FirstRechargeBack and any type not listed fall back
        // to the plain SYSAcivityBase.
        switch ((EActivityType)AcivityType)
        {
            //富翁探宝
            case EActivityType.EAT_RichCard:
                return new SYSAcivityRichCard();
            //黄金召唤
            case EActivityType.EAT_GoldCard:
                return new SYSActivityGoldCard();
            //活动抽奖
            case EActivityType.EAT_LotteryCard:
                return new SYSActivityLotteryStone();
            //黄巾活动
            case EActivityType.EAT_YellowBattle:
                return new SYSActivityYellowBattle();
            //额外奖励活动
            case EActivityType.EAT_ExtraReward:
                return new SYSActivityExtraReward();
            case EActivityType.EAT_Accumulation:
                return new SYSActivityAccumulation();
            case EActivityType.EAT_FirstRechargeBack:
                return new SYSAcivityBase();
            //首充
            case EActivityType.EAT_FirstRecharge:
                return new SYSAcivityFirstRecharge();
            //月卡
            case EActivityType.EAT_LunaCard:
                return new SYSActivityLunaCard();
            //每充值返现
            case EActivityType.EAT_NormalRechargeBack:
                return new SYSActivityNormalRechargeBack();
            case EActivityType.EAT_Challenge:
                return new SYSActivityChallenge();
            case EActivityType.EAT_ResProduce:
                return new SYSActivityResProduce();
            case EActivityType.EAT_Equipment:
                return new SYSActivityEquipment();
            case EActivityType.EAT_TeamBattle:
                return new SYSActivityTeamBattle();
            case EActivityType.EAT_Jiuyan:
                return new SYSActivityJiuyan();
        }

        return new SYSAcivityBase();
    }

    /// <summary>
    /// 玩家开始参加活动
    /// </summary>
    public void JoinActivity(int iActivityID)
    {
        // The current activity id is recorded even when the lookup returns null; JoinIn is called
        // only for a real object.
        SYSAcivityBase kAcivity = GetAcivity(iActivityID);
        m_kCurActivity = iActivityID;
        if (kAcivity != null)
        {
            kAcivity.JoinIn();
        }
    }

    /// <summary>
    /// When the activity is not open, shows a notice built from ConstString.UI_Activity_JoinZhanli
    /// and the activity's zhanli limit, or 99999 if there is no object. When it is open, a UI type
    /// of 0 (first field of strUIIndex) joins directly; any other value opens the activity's UI
    /// through UIManager.
    /// </summary>
    public void OnJoinActivityCheckZhanli(int nActivityId)
    {
        if (!IsActivtiyOpen(nActivityId))
        {
            int nZhanli = 99999;
            if (GetAcivity(nActivityId) != null)
            {
                nZhanli = GetAcivity(nActivityId).GetZhanliLimit();
            }
            SYSInfoSystem.Instance().AddUIMessageNotice(String.Format(ConstString.UI_Activity_JoinZhanli, nZhanli));
            return;
        }
       
        CSVActivity.Item kItem = CSVActivity.Instance().GetItem(nActivityId);
        if (GetActivityShowUIType(kItem.id) == 0)
        {
            JoinActivity(nActivityId);
        }
        else
        {
            UIManager.Instance().ShowUIByActivity(nActivityId);
        }
    }
    /// <summary>
    /// 获取活动状态
    /// </summary>
    public bool IsActivtiyOpen(int iActivityID)
    {
        SYSAcivityBase kAcivity = GetAcivity(iActivityID);
        if (kAcivity == null)
        {
            return false;
        }
		// Unknown ids count as not open.
		return kAcivity.IsOpen();
    }

    /// <summary>
    /// 合服活动是否开启
    /// </summary>
    public bool IsActivitySmritiOpen()
    {
        // Scans the ordered list for the first activity of type EAT_Smriti that is currently open.
        bool bActivity = false;
        List<int> kOpenActivity = GetOpenActivity();
        foreach (int i in kOpenActivity)
        {
            SYSAcivityBase kAcivity = GetAcivity(i);
            if (kAcivity.m_iAcivityType == (int)EActivityType.EAT_Smriti)
            {
                if (kAcivity.IsOpen())
                {
                    bActivity = true;
                    break;
                }
            }
        }
        return bActivity;
    }

    public int GetDirtyFlag()
    {
        return m_nDirtyFlag;
    }

	/// <summary>
	/// 获得已开放的活动id列表
	/// </summary>
	public List<int> GetOpenActivity()
    {
        return m_iOpendActivity;
    }

    public void RestoreBattle(int iActivityID)
    {
        m_kCurActivity = iActivityID;
    }
    /// <summary>
    /// Returns the first open CSV activity of the given type in CSV dictionary enumeration order,
    /// or 0 when none matches.
    /// </summary>
    public int GetActivityIDByType(EActivityType eType)
    {
        int iActivityId = 0;
        foreach (KeyValuePair<int, CSVActivity.Item> kPair in CSVActivity.Instance().m_kItems)
        {
            CSVActivity.Item kItem = kPair.Value;
            if (kItem.nType == (int)eType && IsActivtiyOpen(kItem.id))
            {
                iActivityId = kItem.id;
                break;
            }
        }
        return iActivityId;
    }

    /// <summary>
    /// Unlike GetActivityIDByType, this ignores the open state and returns the first cached object
    /// of that type, or null.
    /// </summary>
    public SYSAcivityBase GetActivityByType(EActivityType eType)
    {
        SYSAcivityBase kRet = null;
        foreach (KeyValuePair<int, SYSAcivityBase> kPair in m_kActivityMap)
        {
            SYSAcivityBase kActivity = kPair.Value;
            if (kActivity.m_iAcivityType == (int)eType)
            {
                kRet = kActivity;
                break;
            }
        }
        return kRet;
    }

    /// <summary>
    /// strParam1 holds '|'-separated goods ids, and entries that do not parse as integers are
    /// skipped. For example, "101|102" with nGoodsID 102 returns that activity's id. Only open
    /// EAT_LunaCard activities are checked, and 0 means none matched.
    /// </summary>
    public int GetLunaCardActivityID(int nGoodsID)
    {
        foreach (KeyValuePair<int, CSVActivity.Item> kPair in CSVActivity.Instance().m_kItems)
        {
            CSVActivity.Item kItem = kPair.Value;
            if (kItem.nType == (int)EActivityType.EAT_LunaCard && IsActivtiyOpen(kItem.id))
            {
                List<int> kList = new List<int>();
                string[] strParams = kItem.strParam1.Split('|');
                for (int i = 0; i < strParams.Length;i++)
                {                    
                    int nValue = 0;
                    if (Int32.TryParse(strParams[i], out nValue))
                    {
                        kList.Add(nValue);
                    }
                }

                if (kList.Contains(nGoodsID))
                {
                    return kItem.id;
                }
            }
        }
        return 0;
    }
    /// <summary>
    /// 邀请朋友界面上的请求领取奖励
    /// </summary>
    /// <param name="nIndex">奖励下标</param>
    public void OnGetInviteReward(int nIndex, int nParam2, List<int> kList)
    {
        // Nothing is sent when the invite asset is not loaded yet.
        InviteAesst kInfo = PlayerData.Instance().GetDataObject<InviteAesst>(DataTypeIndex.DTI_InviteInfo);    
        if (kInfo == null)
        {
            return;
        }

        //不发送个数量，发下标，有服务器计算结果
        SYSEventSystem.Instance().SendGameEvent((int)ProtocolType.CS_INVITE_GET_REWARD, nIndex);
    }

    /// <summary>
    /// Sorts activity types into show groups. The listed types go to EAST_HuoDong, EAT_LunaCard and
    /// EAT_Holiday to EAST_None, and every other type, including new enum values, falls to
    /// EAST_ZhengTao.
    /// </summary>
    public EActivityShowType IsNormalActivity(EActivityType eType)
    {
        switch (eType)
        {
            case EActivityType.EAT_Advertisement:
			case EActivityType.EAT_FriendInvite:
            case EActivityType.EAT_ExtraReward:
            case EActivityType.EAT_Accumulation:
            case EActivityType.EAT_FirstRechargeBack:
            case EActivityType.EAT_NormalRechargeBack:
            case EActivityType.EAT_FirstRecharge:
            case EActivityType.EAT_LotteryCard:
            case EActivityType.EAT_ResProduce:
            case EActivityType.EAT_FacebookInviteFriend:
            case EActivityType.EAT_LotteryMixer:
            case EActivityType.EAT_LotterySheet:
            case EActivityType.EAT_TreasureLottery:
            case EActivityType.EAT_Smriti:
            case EActivityType.EAT_Jigsaw:
            case EActivityType.EAT_MagicWeaponLottery:
            case EActivityType.EAT_Answer:
            case EActivityType.EAT_Jiuyan:
            case EActivityType.EAT_MainCityEvent:
            case EActivityType.EAT_URL:
                return EActivityShowType.EAST_HuoDong;
            case EActivityType.EAT_LunaCard:
            case EActivityType.EAT_Holiday:
                return EActivityShowType.EAST_None;
            default:
                return EActivityShowType.EAST_ZhengTao;
        }
    }

    /// <summary>
    /// A non-empty strDefaultTimeDes from the CSV row wins outright. Otherwise the text is built
    /// from the time left until m_nNextCloseTime, and an empty string is returned when neither next
    /// time is set.
    /// </summary>
    public string GetActivityLastTime(int nActivityId)
    {
        string strTime = string.Empty;
        CSVActivity.Item kItem = CSVActivity.Instance().GetItem(nActivityId);
        if (kItem != null && kItem.strDefaultTimeDes != string.Empty)
        {
            strTime = kItem.strDefaultTimeDes;
            return strTime;
        }
        SYSAcivityBase kSYSAcivityBase = Singleton<SYSActivitySystem>.Instance().GetAcivity(nActivityId);
        if (kSYSAcivityBase != null)
        {
            if (kSYSAcivityBase.m_nNextCloseTime != 0 || kSYSAcivityBase.m_nNextOpenTime != 0)
            {
                long nCurTime = (long)Singleton<UT_TimeSystem>.Instance().GetServerTime();
                int nMinute = 0;
                int nSecond = 0;
                int nHour = 0;
                int nDay = 0;
                // Splits the remaining seconds into days, hours, minutes and seconds. For example,
                // 90061 s gives 1 day, 1 hour, 1 minute and 1 second.
                nDay = (int)(kSYSAcivityBase.m_nNextCloseTime - nCurTime) / 86400;
                nHour = ((int)(kSYSAcivityBase.m_nNextCloseTime - nCurTime) % 86400) / 3600;
                nMinute = ((int)(kSYSAcivityBase.m_nNextCloseTime - nCurTime) % 3600) / 60;
                nSecond = (int)(kSYSAcivityBase.m_nNextCloseTime - nCurTime) % 60;
                // A close time already in the past shows zero. Otherwise leftover seconds round
                // the minute up and carry into hours and days: 3599 s is 59 min 59 s, which
                // becomes 60 min, then 0 min and 1 hour.
                if (kSYSAcivityBase.m_nNextCloseTime < nCurTime)
                {
                    nDay = 0;
                    nHour = 0;
                    nMinute = 0;
                }
                else
                {
                    if (nSecond > 0)
                    {
                        nMinute++;
                        if (nMinute == 60)
                        {
                            nMinute = 0;
                            nHour++;
                            if (nHour == 24)
                            {
                                nHour = 0;
                                nDay++;
                            }
                        }
                    }
                }
                // Only the largest unit is shown: days alone, hours with minutes, or minutes
                // alone.
                if (nDay > 0)
                {
                    strTime = String.Format(ConstString.UI_ACTIVITY_OVER_DAY, nDay);
                }
                else if (nHour > 0)
                {
                    strTime = String.Format(ConstString.UI_ACTIVITY_OVER_HOUR, nHour, nMinute);
                }
                else
                {
                    strTime = String.Format(ConstString.UI_ACTIVITY_OVER_MIN, nMinute);
                }
            }
        }
        return strTime;
    }
    /// <summary>
    /// Adapter with a three-int signature. It forwards the first value as the reward index with an
    /// empty list.
    /// </summary>
    void OnGetInviteReward(int nParam1,int nParam2,int nParam3)
    {       
        List<int> kList = new List<int>();
        OnGetInviteReward(nParam1, nParam2, kList);
    }
    public void OnGetAccumulationReward(int nActivityID, int nIndex, List<int> kListSelectIndex)
    {
        // Direct cast. This assumes the id belongs to a SYSActivityAccumulation object, and an
        // unknown id returns quietly.
        SYSActivityAccumulation kActivity = (SYSActivityAccumulation)GetAcivity(nActivityID);
        if (kActivity == null)
        {
            return;
        }
        kActivity.OnReqAccumulationReward(nActivityID, nIndex, kListSelectIndex);
    }
    /// <summary>
    /// 邀请朋友
    /// </summary>
    /// <param name="nIndex">邀请奖励下标</param>
    public EActivityrRewardState GetInviteFriendStateByIndex(int nIndex)
    {
        // Defaults to EABT_Disable when the invite asset or the config row is missing.
        EActivityrRewardState eRet = EActivityrRewardState.EABT_Disable;
        InviteAesst kInfo = PlayerData.Instance().GetDataObject<InviteAesst>(DataTypeIndex.DTI_InviteInfo);
        if (kInfo == null)
        {
            return eRet;
        }
        int iCount = 0;
        // Config rows are keyed from 1, so slot 0 reads row 1.
        CSVInviteConfig.Item kItem = CSVInviteConfig.Instance().GetItem(nIndex + 1);
        if (kItem == null)
        {
            return eRet;
        }       
        // Each slot in iInviteState holds the progress count for that reward.
        iCount = kInfo.iInviteState[nIndex];          
       
        //有次数限制或者完全无限制，不判断人数差异，直接判断次数
        if (iCount >= MAX_INVITE_COUNT)
        {
            eRet = EActivityrRewardState.EABT_Finish;
        }
        else
        {
            //不可领取状态,人数不足
            if (iCount < kItem.nNeedCount)
            {
                eRet = EActivityrRewardState.EABT_Disable;
            }
            else
            {
                eRet = EActivityrRewardState.EABT_Enable;
            }
        }
        return eRet;                   
    }
    /// <summary>
    /// 是否有任意开启中的活动可以领取奖励
    /// </summary>
    public bool IsAnyActivityHasReward()
    {
        //首先得到标活动
        ActivityInfo ac = PlayerData.Instance().GetDataObject<ActivityInfo>(DataTypeIndex.DTI_ActivityInfoData);
        // Only activities that are in the server list, in the HuoDong show group, open, and not
        // new-server activities are checked. The method returns true at the first one that has a
        // reward.
        if (ac == null)
        {
            return false;
        }
        if (ac.kActivityInfo == null)
        {
            return false;
        }
        int nSize = ac.kActivityInfo.Count;
        List<int> kListAcId = new List<int>();       
        for (int i = 0; i < nSize; i++)
        {
            if (ac.kActivityInfo[i] == null)
            {
                continue;
            }
            if (IsNormalActivity((EActivityType)ac.kActivityInfo[i].iType) != EActivityShowType.EAST_HuoDong)
            {
                continue;
            }
            if (!(IsActivtiyOpen(ac.kActivityInfo[i].iID)))
            {
                continue;
            }
            if (IsNewServerActivity(ac.kActivityInfo[i].iID))
            {
                continue;
            }
            if (IsActivityHasRewward(ac.kActivityInfo[i].iID))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Only EAT_FriendInvite and EAT_Accumulation can report a reward; every other type returns
    /// false.
    /// </summary>
    public bool IsActivityHasRewward(int nActivityId)
    {
        bool bActivation = false;
        CSVActivity.Item kItem = CSVActivity.Instance().GetItem(nActivityId);
        if (kItem == null)
        {
            return bActivation;
        }
        int nType = kItem.nType;
        switch (nType)
        {
            case (int)EActivityType.EAT_FriendInvite:
                {
                    InviteAesst kInfo = PlayerData.Instance().GetDataObject<InviteAesst>(DataTypeIndex.DTI_InviteInfo);    
                    if (kInfo == null)
                    {
                        return bActivation;
                    }
                    // Any invite slot in the Enable state is enough.
                    for (int i = 0; i < kInfo.iInviteState.Count; i++)
                    {
                        if (GetInviteFriendStateByIndex(i) == EActivityrRewardState.EABT_Enable)
                        {
                            bActivation = true;
                            break;
                        }
                    }
                }
                break;
            case (int)EActivityType.EAT_Accumulation:
                {
                    SYSActivityAccumulation kActivity = (SYSActivityAccumulation)GetAcivity(nActivityId);
                    if (kActivity == null)
                    {
                        return bActivation;
                    }

                    // Once and null cycle types have a single state at index 0. Step and
                    // independent types have GetStepNum states, and any one that is enabled
                    // counts. Other cycle types report no reward.
                    if (kActivity.GetActivityCycType(nActivityId) == SYSActivityAccumulation.CYCLETYPE.CYCLE_TYPE_ONCE || kActivity.GetActivityCycType(nActivityId) == SYSActivityAccumulation.CYCLETYPE.CYCLE_TYPE_NULL)
                    {
                        bActivation = kActivity.GetCycleState(nActivityId, 0) == EActivityrRewardState.EABT_Enable;
                    }
                    else if (kActivity.GetActivityCycType(nActivityId) == SYSActivityAccumulation.CYCLETYPE.CYCLE_TYPE_STEP || kActivity.GetActivityCycType(nActivityId) == SYSActivityAccumulation.CYCLETYPE.CYCLE_TYPE_IDEPENDENT)
                    {
                        int nStepNum = kActivity.GetStepNum(nActivityId);
                        for (int i = 0; i < nStepNum; i++)
                        {
                            if (kActivity.GetCycleState(nActivityId, i) == EActivityrRewardState.EABT_Enable)
                            {
                                bActivation = true;
                                break;
                            }
                        }
                    }
                }
                break;
        }
        return bActivation;
    }
	
	/// <summary>
	/// True means nothing is left to earn: no invite slot is Disable, or every accumulation state
	/// is Finish. Types other than invite and accumulation, and unknown ids, return false. A
	/// missing asset or object returns true.
	/// </summary>
	public bool IsRewardActivityFinish(int nActivityId)
    {
        bool bActivation = true;
        CSVActivity.Item kItem = CSVActivity.Instance().GetItem(nActivityId);
        if (kItem == null)
        {
            bActivation = false;
            return bActivation;
        }
        if (kItem.nType != (int)EActivityType.EAT_FriendInvite && kItem.nType != (int)EActivityType.EAT_Accumulation)
        {
            bActivation = false;
            return bActivation;
        }
        int nType = kItem.nType;
        switch (nType)
        {
            case (int)EActivityType.EAT_FriendInvite:
                {
                    InviteAesst kInfo = PlayerData.Instance().GetDataObject<InviteAesst>(DataTypeIndex.DTI_InviteInfo);                   
                    if (kInfo == null)
                    {
                        return bActivation;
                    }
                    for (int i = 0; i < kInfo.iInviteState.Count; i++)
                    {
                        // Enable also counts as done here; only a slot still short of its target
                        // stops completion.
                        if (GetInviteFriendStateByIndex(i) == EActivityrRewardState.EABT_Disable)
                        {
                            bActivation = false;
                            break;
                        }
                    }
                }
                break;
            case (int)EActivityType.EAT_Accumulation:
                {
                    SYSActivityAccumulation kActivity = (SYSActivityAccumulation)GetAcivity(nActivityId);
                    if (kActivity == null)
                    {
                        return bActivation;
                    }

                    if (kActivity.GetActivityCycType(nActivityId) == SYSActivityAccumulation.CYCLETYPE.CYCLE_TYPE_ONCE || kActivity.GetActivityCycType(nActivityId) == SYSActivityAccumulation.CYCLETYPE.CYCLE_TYPE_NULL)
                    {
                        bActivation = kActivity.GetCycleState(nActivityId, 0) == EActivityrRewardState.EABT_Finish;
                    }
                    else if (kActivity.GetActivityCycType(nActivityId) == SYSActivityAccumulation.CYCLETYPE.CYCLE_TYPE_STEP || kActivity.GetActivityCycType(nActivityId) == SYSActivityAccumulation.CYCLETYPE.CYCLE_TYPE_IDEPENDENT)
                    {
                        int nStepNum = kActivity.GetStepNum(nActivityId);
                        for (int i = 0; i < nStepNum; i++)
                        {
                            if (kActivity.GetCycleState(nActivityId, i) != EActivityrRewardState.EABT_Finish)
                            {
                                bActivation = false;
                                break;
                            }
                        }
                    }
                }
                break;
        }
        return bActivation;
    }

    /// <summary>
    /// Counts distinct open server-listed activities whose type maps to the requested show group.
    /// The list guards against duplicate ids in the server data.
    /// </summary>
    public int GetActivityCount(EActivityShowType eType)
    {
        ActivityInfo ac = PlayerData.Instance().GetDataObject<ActivityInfo>(DataTypeIndex.DTI_ActivityInfoData);
        if (ac == null)
        {
            return 0;
        }
        if (ac.kActivityInfo == null)
        {
            return 0;
        }
        List<int> plist = new List<int>();

        for (int i = 0; i < ac.kActivityInfo.Count; i++)
        {
            if (ac.kActivityInfo[i] == null)
            {
                continue;
            }
            int nActivityID = ac.kActivityInfo[i].iID;
            if (!Singleton<SYSActivitySystem>.Instance().IsActivtiyOpen(nActivityID))
            {
                continue;
            }
            EActivityShowType nShowType = Singleton<SYSActivitySystem>.Instance().IsNormalActivity((EActivityType)ac.kActivityInfo[i].iType);
            if (nShowType != eType)
            {
                continue;
            }
            if (!plist.Contains(nActivityID))
            {
                plist.Add(nActivityID);
            }
        }
        return plist.Count;
    }

    public int GetCurrentShowIndex()
    {
        return m_kCurrentShowIndex;
    }
    public void SetCurrentShowIndex(int index)
    {
        m_kCurrentShowIndex = index;
    }

    /// <summary>
    /// Takes the last matching entry in display order, because the loop does not stop at a match.
    /// Returns null when no EAT_Answer activity is in the list.
    /// </summary>
    public CSVActivity.Item GetAnswerActivity()
    {
        CSVActivity.Item item = null;
        List<int> kOpenActivity = Singleton<SYSActivitySystem>.Instance().GetOpenActivity();
        foreach (int i in kOpenActivity)
        {
            SYSAcivityBase kAcivity = Singleton<SYSActivitySystem>.Instance().GetAcivity(i);
            if (kAcivity.m_iAcivityType == (int)EActivityType.EAT_Answer)
            {
                item = CSVActivity.Instance().GetItem(i);
            }
        }
        return item;
    }
    /// <summary>
    /// Same scan as GetAnswerActivity, for EAT_Jiuyan.
    /// </summary>
    public CSVActivity.Item GetJiuyanActivity()
    {
        CSVActivity.Item item = null;
        List<int> kOpenActivity = Singleton<SYSActivitySystem>.Instance().GetOpenActivity();
        foreach (int i in kOpenActivity)
        {
            SYSAcivityBase kAcivity = Singleton<SYSActivitySystem>.Instance().GetAcivity(i);
            if (kAcivity.m_iAcivityType == (int)EActivityType.EAT_Jiuyan)
            {
                item = CSVActivity.Instance().GetItem(i);
            }
        }
        return item;
    }
    /// <summary>
    /// Adds a new entry or overwrites the existing count for the activity.
    /// </summary>
    public void SetMainCityEventBlessingCount(int nActivityID, int nCount)
    {
        if (!m_KDicBlessingCount.ContainsKey(nActivityID))
        {
            m_KDicBlessingCount.Add(nActivityID, nCount);
        }
        else
        {
            m_KDicBlessingCount[nActivityID] = nCount;
        }
    }

    public int GetMainCityEventBlessingCount(int nActivity)
    {
        if (m_KDicBlessingCount.ContainsKey(nActivity))
        {
            return m_KDicBlessingCount[nActivity];
        }
        return 0;
    }

    public int GetBeforeShowIndex()
    {
        return m_kBeforeShowIndex;
    }
    /// <summary>
    /// Resets to no discount, then takes the first EAT_Smriti entry in sort order that has a CSV
    /// row. A positive nParam1 of 4 gives a multiplier of 0.25, while zero or a negative value
    /// leaves it at 1.
    /// </summary>
    public void GetSmiritiDiscountFromActivity()
    {
        m_fSmiritiDiscount = 1;
        if (!IsActivitySmritiOpen())
        {
            return;
        }
        List<ActivityInfoData> kInfoList = GetActivityInfoData();
        for (int i = 0; i < kInfoList.Count;i++)
        {
            if (kInfoList[i].iType == (int)EActivityType.EAT_Smriti)
            {
                CSVActivity.Item kItem = CSVActivity.Instance().GetItem(kInfoList[i].iID);
                if (kItem == null)
                {
                    continue;
                }
                if (kItem.nParam1 > 0)
                {
                    m_fSmiritiDiscount = 1f / kItem.nParam1;
                }
                break;
            }
        }
    }
	
    /// <summary>
    /// The cached multiplier applies only while a Smriti activity is open, and it is as fresh as
    /// the last GetSmiritiDiscountFromActivity call.
    /// </summary>
    public float GetSmiritiDiscount()
    {
        if (IsActivitySmritiOpen())
        {
            return m_fSmiritiDiscount;
        }
        return 1;
    }
    /// <summary>
    /// 获取开启活动,根据展示类型获取不同活动
    /// </summary>
    /// <param name="eType">展示类型</param>
    public List<int> GetActivityByShowType(EActivityShowType eType)
    {
        List<int> kOpenList = Singleton<SYSActivitySystem>.Instance().GetOpenActivity();
        List<int> kRetList = new List<int>();
        for (int i = 0; i < kOpenList.Count; i++)
        {
            SYSAcivityBase kInfoBase = Singleton<SYSActivitySystem>.Instance().GetAcivity(kOpenList[i]);
            CSVActivity.Item kItem = CSVActivity.Instance().GetItem(kOpenList[i]);
            if (kItem == null)
            {
                continue;
            }
            switch (eType)
            {
                case EActivityShowType.EAST_ZhengTao:
                    {
                        if (kInfoBase != null && Singleton<SYSActivitySystem>.Instance().IsNormalActivity((EActivityType)kItem.nType) == EActivityShowType.EAST_ZhengTao)
                        {
                            if (kInfoBase.m_nNextCloseTime != 0 || kInfoBase.m_nNextOpenTime != 0)
                            {
                                if (kInfoBase.m_nNextOpenTime != 0)
                                {
                                    if (!(Singleton<UT_TimeSystem>.Instance().IsSameDay((ulong)kInfoBase.m_nNextOpenTime)))
                                    {
                                        continue;
                                    }
                                }
                                kRetList.Add(kOpenList[i]);
                            }
                        }
                    }
                    break;
                default:
                    {
                        if (Singleton<SYSActivitySystem>.Instance().IsNormalActivity((EActivityType)kItem.nType) == EActivityShowType.EAST_HuoDong)
                        {
                            kRetList.Add(kOpenList[i]);
                        }
                    }
                    break;
            }
        }
        return kRetList;
    }
    //得到主活动的总数
    public int GetActMajorCount()
    {
        int nCount = 0;
        // Counts the rows of CSVActivityMajor by walking its dictionary.
        foreach (KeyValuePair<int, CSVActivityMajor.Item> kPair in CSVActivityMajor.Instance().m_kItems)
        {
            CSVActivityMajor.Item kItem = kPair.Value;
            nCount++;            
        }
        return nCount;
    }
   

    /// <summary>
    /// Returns ConstString.UI_ActivityNotice08 for the listed types and for accumulation activities
    /// whose nParam2 subtype is one of 2, 3, 4, 5, 10 or 11. Everything else gets an empty string.
    /// </summary>
    public string GetActivityNotice(int nActivityID)
    {
        string strRet = string.Empty;
        CSVActivity.Item kItem = CSVActivity.Instance().GetItem(nActivityID);
        if (kItem == null)
        {
            return strRet;
        }
        EActivityType eType = (EActivityType)kItem.nType;
        switch (eType)
        {
            case EActivityType.EAT_Challenge:
            case EActivityType.EAT_ResProduce:
            case EActivityType.EAT_FacebookInviteFriend:
            case EActivityType.EAT_FriendInvite:
            case EActivityType.EAT_ExtraReward:
                strRet = ConstString.UI_ActivityNotice08;
                break;
            case EActivityType.EAT_Accumulation:
                {
                    int nSubType = kItem.nParam2;
                    if (nSubType == 2 || nSubType == 3 || nSubType == 4 || nSubType == 5 || nSubType == 11 || nSubType == 10)
                    {
                        strRet = ConstString.UI_ActivityNotice08;
                    }
                }
                break;
        }
        return strRet;
    }
    /// <summary>
    /// Only accumulation activities get a notice: UI_ActivityNotice10 for the null cycle type, or
    /// UI_ActivityNotice11 when step 0 offers a choice of rewards.
    /// </summary>
    public string GetActivityRewardNotice(int nActivity)
    {
        string strRet = string.Empty;
        if (GetActivityTypeByID(nActivity) == EActivityType.EAT_Accumulation)
        {
            SYSActivityAccumulation kActivity = (SYSActivityAccumulation)GetAcivity(nActivity);
            if (kActivity == null)
            {
                return strRet;
            }    
            SYSActivityAccumulation.CYCLETYPE eType = kActivity.GetActivityCycType(nActivity);
            if (eType == SYSActivityAccumulation.CYCLETYPE.CYCLE_TYPE_NULL)
            {
                strRet = ConstString.UI_ActivityNotice10;
            }
            else
            {
                if (kActivity.IsChooseRewardActivity(nActivity, 0))
                {
                    strRet = ConstString.UI_ActivityNotice11;
                }
            }
        }
        return strRet;
    }
    /// <summary>
    /// Ids without a CSV row report EAT_None.
    /// </summary>
    public EActivityType GetActivityTypeByID(int nActivity)
    {
        CSVActivity.Item kItem = CSVActivity.Instance().GetItem(nActivity);
        if (kItem == null)
        {
            return EActivityType.EAT_None;
        }
        else
        {
            return (EActivityType)kItem.nType;
        }
    }
    /// <summary>
    /// Builds the data for the shared reward panel. Types other than invite and accumulation, and
    /// unknown ids, return an empty panel object.
    /// </summary>
    public ComRewardPanelData GetActivityComRewardPanelData(int nActivityID)
    {
        ComRewardPanelData kData = new ComRewardPanelData();
        CSVActivity.Item kItem = CSVActivity.Instance().GetItem(nActivityID);
        if (kItem == null)
        {
            return kData;
        }
        
        int nActivityType = kItem.nType;
        switch (nActivityType)
        {
			case (int)EActivityType.EAT_FriendInvite:
                 {
                        kData.strTexBanner = ("UI/Activity/" + kItem.strGBBasePic);
                        kData.kListReward = GetInviteActivityDataList();
                        kData.ePanelType = ComRewardPanelType.ECRPT_StageReward;                    
                        // Same invite code as GetInviteCode: player id plus avatar id times
                        // 100000000, followed by a check letter.
                        uint uiRegionID = PlayerData.Instance().GetPlayerID();
                        uint uiAvatarId = (uint)PlayerData.Instance().GetCharAvatarID() * 100000000;
                        int iUID = (int)(uiRegionID + uiAvatarId);
                        //校验码不用填
                        int ID = 0;
                        for (int i = iUID; i > 0; i = i / 10)
                        {
                            ID += i % 10;
                        }
                        char iCharIndex = 'A';
                        iCharIndex += (char)(ID % 26);
                        kData.strTitle = String.Format(ConstString.UI_Invite_ID, iUID.ToString() + iCharIndex);
                 }
                 break;                
            case (int)EActivityType.EAT_Accumulation:
                {
                    kData.strTexBanner = ("UI/Activity/" + kItem.strGBBasePic);
                    kData.strBannerName = kItem.strDefaultTitle;                    
                    //积分兑换界面
                    if (IsJiFenStoreActivity(nActivityID))
                    {
                        ComRewardData kRewardData = new ComRewardData();
                        kRewardData.kListstrParams.Add("UI/FunctionIcon/ShangCheng01_Tex");
                        string[] Params =  kItem.strUIIndex.Split('|');
                        if (Params.Length < 3)
                        {
                            SYSInfoSystem.Instance().ShowDebugInfo("ActivityID " + nActivityID + " uiIndex error,need 3 params");                           
                        }
                        else
                        {
                            kRewardData.kListIntParams.Add(int.Parse(Params[0]));
                            kRewardData.kListIntParams.Add(int.Parse(Params[1]));
                            kRewardData.kListIntParams.Add(int.Parse(Params[2]));
                            kRewardData.m_kEventClickButton = Singleton<UIManager>.Instance().OnShowStoreUI;
                            kData.kListReward.Add(kRewardData);
                            kData.ePanelType = ComRewardPanelType.ECRPT_Advertising;
                        }
                    }
                    else
                    {
                        kData.kListReward = GetActivityStepRewardDataList(nActivityID);
                        // On a LAN connection the activity id is appended to the banner name.
                        if (SYSServerSystem.Instance().BeConnectLan)
                        {
                            kData.strBannerName += kItem.id;//用于镇压一些图片显示内网
                        }
                        // More than one step shows a staged panel, exactly one a single-reward
                        // panel, and none an advertising panel.
                        if (kData.kListReward.Count > 1)
                        {
                            kData.ePanelType = ComRewardPanelType.ECRPT_StageReward;
                        }
                        else if (kData.kListReward.Count == 1)
                        {
                            kData.ePanelType = ComRewardPanelType.ECRPT_SingleReward;
                        }
                        else
                        {
                            kData.ePanelType = ComRewardPanelType.ECRPT_Advertising;
                        }

                        SYSActivityAccumulation kActivity = (SYSActivityAccumulation)GetAcivity(nActivityID);
                        AccumulationActivityPlayerData kPlayerData = GetAccumulationActivityPlayerDataById(nActivityID);
                        // Without player progress the panel is returned without a title or prompt.
                        // The debug message is skipped for new-server activities.
                        if (kPlayerData == null)
                        {
                            //找不到不会暑促的活动数据

                            if (!IsNewServerActivity(nActivityID))
                            {
                                SYSInfoSystem.Instance().ShowDebugInfo("Do not find AccumulationActivity!" + nActivityID);
                            }

                            return kData;
                        }
                        int nMyValue = kPlayerData.iAccumulationAmount;
                        // The activity's title template is filled with the player's accumulated
                        // amount as formatted by ReplaceAmount.
                        kData.strTitle = String.Format(kActivity.GetActivityTitle(nActivityID), kActivity.ReplaceAmount(nActivityID, nMyValue));
                        kData.bShowPormpt = IsActivityHasRewward(nActivityID);
                    }
                }
            
                break;
        }
        return kData;
    }
    /// <summary>
    /// Builds one ComRewardData per configured step, and each entry's button calls
    /// OnGetAccumulationReward with the activity id and step index. Returns an empty list when the
    /// id is not a cached accumulation activity.
    /// </summary>
    public List<ComRewardData> GetActivityStepRewardDataList(int nActivityId)
    {        
        List<ComRewardData> kList = new List<ComRewardData>();
        SYSActivityAccumulation kActivity = (SYSActivityAccumulation)GetAcivity(nActivityId);
        if (kActivity == null)
        {
            return kList;
        }
        int nStepNum = kActivity.GetStepNum(nActivityId);
        for (int i = 0; i < nStepNum; i++)
        {
            ComRewardData kData = new ComRewardData();
            // The object is looked up again on every step, and the loop stops if it has
            // disappeared.
            kActivity = (SYSActivityAccumulation)GetAcivity(nActivityId);
            if (kActivity == null)
            {
                break;
            }
            //需求值
            int nNeedValue = kActivity.GetStepThreshold(nActivityId, i);
            AccumulationActivityPlayerData kPlayerData = GetAccumulationActivityPlayerDataById(nActivityId);
            if (kPlayerData == null)
            {
                //数据有误跳过报错
                continue;
            }
            int nMyValue = kPlayerData.iAccumulationAmount;
            CSVActivity.Item kActivityItem = CSVActivity.Instance().GetItem(nActivityId);
            if (kActivityItem == null)
            {
                break;
            }
            // Points-exchange activities (nParam2 == 10) use the points system type and take their
            // action type from the CSVActivityJifen group in nParam11. Other accumulation
            // activities use nParam2 directly.
            EComSystemType eSystemType = (kActivityItem.nParam2 == 10) ? EComSystemType.ECST_JiFen : EComSystemType.ECST_Accumulition;
            int nActionType = (kActivityItem.nParam2 == 10) ? GetJifenActionType(kActivityItem.nParam11) : kActivityItem.nParam2;        
            int nRewardtype = 0;
            // Only the null cycle type counts how many times the reward has already been claimed,
            // and that count also offsets the displayed progress below.
            if (kActivity.GetActivityCycType(nActivityId) == SYSActivityAccumulation.CYCLETYPE.CYCLE_TYPE_NULL)
            {
                nRewardtype = kPlayerData.iRewardedTimes;
            }
            kData.strTitle = SYSInfoSystem.Instance().GetComRewardTitle(eSystemType, nActionType, nMyValue, nNeedValue, i + 1, nRewardtype);
            // Reward and title use step numbers that start at 1, while GetCycleState and the
            // button parameters use the index that starts at 0.
            List<ResData> kRewardList = kActivity.GetStepRewardDataList(nActivityId, i + 1);
            kData.kListData = kRewardList;
            EActivityrRewardState eState = kActivity.GetCycleState(nActivityId, i);
            kData.eState = eState;
            kData.kListIntParams.Add(nActivityId);
            kData.kListIntParams.Add(i);
            kData.m_kEventClickButton = this.OnGetAccumulationReward;
            kData.eCanChoose = EGetRewardType.ERT_Single;
            SYSActivityAccumulation.CYCLETYPE iRewardType = kActivity.GetActivityCycType(nActivityId);
            // A choose-reward step takes precedence; otherwise the null cycle type is marked as
            // repeating and anything else as a single reward.
            if (kActivity.IsChooseRewardActivity(nActivityId, i))
            {
                kData.eCanChoose = EGetRewardType.ERT_Choose;
                kData.nMaxChooseCount = kActivity.GetMaxRewardCount(nActivityId, i);
            }
            else if (iRewardType == SYSActivityAccumulation.CYCLETYPE.CYCLE_TYPE_NULL)
            {
                kData.eCanChoose = EGetRewardType.ERT_Circulation;
            }
            kData.nNeedValue = nNeedValue;
            int myValue = nMyValue;
            // Progress already used by earlier claims is subtracted. With a need of 100, an amount
            // of 350 and 3 claims, the shown value is 350 - 300 = 50.
            if (nRewardtype > 0)
            {
                myValue = nMyValue - nNeedValue * nRewardtype;
            }
            kData.nMyValue = myValue; 
            kList.Add(kData);
        }
        return kList;
    }
    
    /// <summary>
    /// One entry per invite slot, built until a slot has no CSVInviteConfig row (rows keyed from
    /// 1). Each button sends the slot index through OnGetInviteReward.
    /// </summary>
    public List<ComRewardData> GetInviteActivityDataList()
    {
        List<ComRewardData> kList = new List<ComRewardData>();
        InviteAesst kInfo = PlayerData.Instance().GetDataObject<InviteAesst>(DataTypeIndex.DTI_InviteInfo);
        if (kInfo == null)
        {
            return kList;
        }
        for (int i = 0; i < kInfo.iInviteState.Count; i++)
        {
            ComRewardData kData = new ComRewardData();
            CSVInviteConfig.Item kItem = CSVInviteConfig.Instance().GetItem(i + 1);
            if (kItem == null)
            {
                break;
            }
            ResData kReward = SYSInfoSystem.Instance().FormatReward(kItem.nRewardType, kItem.nRewardParam, kItem.nRewardCount);
            int iNeed = 0;//完成人数
            iNeed = kInfo.iInviteState[i];
            int nZhanliLevel = kItem.nZhanliLevel;
            // The displayed count is capped at the target. A slot at 7 of 5, or at the 10000
            // finish marker, shows 5/5.
            if (iNeed > kItem.nNeedCount)
            {
                iNeed = kItem.nNeedCount;
            }
            kData.kListData.Add(kReward);
            String strZhanliLevel = SYSInfoSystem.Instance().GetZhanliLevelTitle(nZhanliLevel);
            kData.strTitle = String.Format(ConstString.UI_INVITE_STETE, strZhanliLevel, iNeed, kItem.nNeedCount);           
            kData.eState = GetInviteFriendStateByIndex(i);
            kData.kListIntParams.Add(i);
            kData.m_kEventClickButton = this.OnGetInviteReward;
            kData.eCanChoose = EGetRewardType.ERT_Single;
            kData.nMyValue = iNeed;
            kData.nNeedValue = kItem.nNeedCount;
            kList.Add(kData);
        }
        return kList;
    }
    /// <summary>
    /// 判断此活动是否已经领取完毕了
    /// </summary>
    public bool IsActivityFinish(int nActivityId)
    {
        bool bActivation = true;
        CSVActivity.Item kItem = CSVActivity.Instance().GetItem(nActivityId);
        if (kItem == null)
        {
            bActivation = false;
            return bActivation;
        }
        int nType = kItem.nType;
        switch (nType)
        {
            //邀请好友
            case (int)EActivityType.EAT_FriendInvite:
                {
                    InviteAesst kInfo = PlayerData.Instance().GetDataObject<InviteAesst>(DataTypeIndex.DTI_InviteInfo);                  
                    if (kInfo == null)
                    {
                        return bActivation;
                    }
                    for (int i = 0; i < kInfo.iInviteState.Count; i++)
                    {
                        if (GetInviteFriendStateByIndex(i) == EActivityrRewardState.EABT_Disable)
                        {
                            bActivation = false;
                            break;
                        }
                    }
                }
                break;
            //累计充值活动状态
            case (int)EActivityType.EAT_Accumulation:
                {
                    SYSActivityAccumulation kActivity = (SYSActivityAccumulation)GetAcivity(nActivityId);
                    if (kActivity == null)
                    {
                        return bActivation;
                    }

                    if (kActivity.GetActivityCycType(nActivityId) == SYSActivityAccumulation.CYCLETYPE.CYCLE_TYPE_ONCE || kActivity.GetActivityCycType(nActivityId) == SYSActivityAccumulation.CYCLETYPE.CYCLE_TYPE_NULL)
                    {
                        bActivation = kActivity.GetCycleState(nActivityId, 0) == EActivityrRewardState.EABT_Finish;
                    }
                    else if (kActivity.GetActivityCycType(nActivityId) == SYSActivityAccumulation.CYCLETYPE.CYCLE_TYPE_STEP || kActivity.GetActivityCycType(nActivityId) == SYSActivityAccumulation.CYCLETYPE.CYCLE_TYPE_IDEPENDENT)
                    {
                        int nStepNum = kActivity.GetStepNum(nActivityId);
                        for (int i = 0; i < nStepNum; i++)
                        {
                            if (kActivity.GetCycleState(nActivityId, i) != EActivityrRewardState.EABT_Finish)
                            {
                                bActivation = false;
                                break;
                            }
                        }
                    }
                }
                break;
            //今日累计消费
            case (int)EActivityType.EAT_NormalRechargeBack:
                {
                    SCRechargeBackAsset kInfo = PlayerData.Instance().GetDataObject<SCRechargeBackAsset>(DataTypeIndex.DTI_RechargeBackAsset);
                    if (kInfo == null)
                    {
                        break;
                    }
                    SYSAcivityBase kActivity = Singleton<SYSActivitySystem>.Instance().GetAcivity(kInfo.iAcitivityID);
                    if (kActivity != null && kActivity.IsOpen())
                    {
                        bActivation = false;
                    }
                }
                break;
            // Finished unless the player has not recharged yet and the first-recharge activity
            // named in the asset is open.
            case (int)EActivityType.EAT_FirstRechargeBack:
                {
                    SCRechargeBackAsset kInfo = PlayerData.Instance().GetDataObject<SCRechargeBackAsset>(DataTypeIndex.DTI_RechargeBackAsset);
                    if (kInfo == null)
                    {
                        break;
                    }
                    SYSAcivityBase kActivity = Singleton<SYSActivitySystem>.Instance().GetAcivity(kInfo.iFirstActivityID);
                    if (kActivity != null && !kInfo.bRecharged && kActivity.IsOpen())
                    {
                        bActivation = false;
                    }
                }
                break;
            default:
                bActivation = false;
                break;
        }
        return bActivation;
    }
     /// <summary>
    ///  根据活动id获取活动在Activity_panel中的类别值
    /// </summary>
    public int GetActivityShowUIType(int nActivity)
    {
        CSVActivity.Item kItem = CSVActivity.Instance().GetItem(nActivity);
        if (kItem == null)
        {
            return 0;
        }
        string[] strParams = kItem.strUIIndex.Split('|');
        int iUItype = 0;
        if (strParams.Length >= 1)
        {
            Int32.TryParse(strParams[0], out iUItype);
        }
        return iUItype;
    }

    /// <summary>
    /// Returns a copy of the server list sorted by CSV nSortID, highest first. Entries without a
    /// CSV row compare as equal to anything, and List.Sort does not keep the original order of
    /// equal keys.
    /// </summary>
    public List<sanguoprotocol.ActivityInfoData> GetActivityInfoData()
    {
        var kRet = new List<sanguoprotocol.ActivityInfoData>();
        ActivityInfo ac = PlayerData.Instance().GetDataObject<ActivityInfo>(DataTypeIndex.DTI_ActivityInfoData);
        if (ac == null)
        {
            return kRet;
        }
        if (ac.kActivityInfo == null)
        {
            return kRet;
        }

        for (int i = 0; i < ac.kActivityInfo.Count; i++)
        {
            kRet.Add(ac.kActivityInfo[i]);
        }

        kRet.Sort((rleft, right) =>
        {
            CSVActivity.Item left = CSVActivity.Instance().GetItem(rleft.iID);
            if (left == null)
            {
                return 0;
            }

            CSVActivity.Item middle = CSVActivity.Instance().GetItem(right.iID);
            if(middle == null)
            {
                return 0;
            }
            return middle.nSortID - left.nSortID;
        });

        return kRet;
    }

    /// <summary>
    /// 特定子类activity累积数额
    /// </summary>
    /// <param name="nSubType">活动子类型</param>
    public int GetActivityAccumulationAmount(int nSubType)
    {
        int nAccumulationAmonunt = 0;

        AccumulationActivityAsset kActivityAsset = PlayerData.Instance().GetDataObject<AccumulationActivityAsset>(DataTypeIndex.DTI_AccumulationActivityAsset);
        if (kActivityAsset == null || kActivityAsset.kAccumulationActivityAsset == null)
        {
            return nAccumulationAmonunt;
        }

        for (int j = 0; j < kActivityAsset.kAccumulationActivityAsset.Count; j++)
        {
            CSVActivity.Item item = CSVActivity.Instance().GetItem(kActivityAsset.kAccumulationActivityAsset[j].iActivityId);
            if (item == null)
            {
                continue;
            }

            if (nSubType == item.nParam11)
            {
                nAccumulationAmonunt = kActivityAsset.kAccumulationActivityAsset[j].iAccumulationAmount;
                break;
            }
        }

        return nAccumulationAmonunt;
    }
    /// <summary>
    /// {开服天数}_{周期}_{活动类型}_{活动子类型},开服天数为1表示新服活动
    /// </summary>
    public bool IsNewServerActivity(int nActivity)
    {
        CSVActivity.Item kItem = CSVActivity.Instance().GetItem(nActivity);
        if (kItem == null)
        {
            return false;
        }
        string[] strOpentime = kItem.strOpenTime.Split('_');
        if (strOpentime.Length < 2)
        {
            return false;
        }
    
        int iReturn = -1;
        Int32.TryParse(strOpentime[0], out iReturn);
        if (iReturn != 1)
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// 通过积分组  排列认为是同一个类别
    /// </summary>
    public int GetJifenActionType(int nGroup)
    {
        foreach (KeyValuePair<int, CSVActivityJifen.Item> kPair in CSVActivityJifen.Instance().m_kItems)
        {
            CSVActivityJifen.Item kItem = kPair.Value;
            if (kItem.nGroup == nGroup)
            {
                return kItem.nActionType;
            }
        }
        return 0;
    }
    /// <summary>
    /// 特殊处理，该活动是特殊福利商店界面,因为是类型为10的积分兑换活动，下面没有子活动
    /// </summary>
    /// <param name="nActivityID">活动ID</param>
    public bool IsJiFenStoreActivity(int  nActivityID)
    {
        CSVActivity.Item kItem = CSVActivity.Instance().GetItem(nActivityID);
        if (kItem == null)
        {
            return false;
        }
        if (kItem.nParam2 != 10)
        {   
           return false;
        }
        foreach (KeyValuePair<int, CSVAccumulationActivityRewards.Item> kPair in CSVAccumulationActivityRewards.Instance().m_kItems)
        {
            CSVAccumulationActivityRewards.Item kAccuItem = kPair.Value;
            if (kAccuItem.iActivityId == nActivityID)
            {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// 活动post 数据
    /// </summary>
    public string GetActivityPostArgs()
    {
        Hashtable kArgs = new Hashtable();
        #region post基本数据与活动数据
        Hashtable kActivitys = new Hashtable();
        //活动数据
        ActivityInfo ac = PlayerData.Instance().GetDataObject<ActivityInfo>(DataTypeIndex.DTI_ActivityInfoData);
        if (ac != null && ac.kActivityInfo != null)
        {
            foreach (ActivityInfoData info in ac.kActivityInfo)
            {
                // Invite activities carry invite data, accumulation activities are skipped here,
                // and every other activity carries only its start time as a string.
                if (info.iType == (int)EActivityType.EAT_FriendInvite)
                {
                    kActivitys[info.iID] = GetFriendInvitePostArgs();
                }
                else if (info.iType == (int)EActivityType.EAT_Accumulation)
                {
                    // ignore                  
                }
                else
                {
                    Hashtable kInfo = new Hashtable();
                    kInfo["start_time"] = info.iStartTime.ToString();
                    kActivitys[info.iID] = kInfo;
                }
            }
        }
        //累计值数据Accumulation
        AccumulationActivityAsset kAdd = PlayerData.Instance().GetDataObject<AccumulationActivityAsset>(DataTypeIndex.DTI_AccumulationActivityAsset);
        if (kAdd != null && kAdd.kAccumulationActivityAsset != null)
        {
            // Accumulation entries come from the player asset instead and are keyed by their own
            // activity id. They overwrite any entry already stored under the same key.
            foreach(AccumulationActivityPlayerData  info in kAdd.kAccumulationActivityAsset)
            {
               Hashtable kActivityInfo = new Hashtable();
               kActivityInfo["accu_mount"] = info.iAccumulationAmount;
               kActivityInfo["reward_flag"] = 0; //旧的是0
               // reward_flag is the claimed count when positive, otherwise the step bit flags when
               // positive, otherwise 0.
               if (info.iRewardedTimes > 0)
                {
                    kActivityInfo["reward_flag"] = info.iRewardedTimes;
                }
                else if (info.byteStepRewardedFlag > 0)
                {
                    kActivityInfo["reward_flag"] = info.byteStepRewardedFlag;
                }
                kActivitys[info.iActivityId]= kActivityInfo;
            }
        }       

        kArgs["activitys"] = kActivitys;
        kArgs["region_id"] = Singleton<UT_TimeSystem>.Instance().m_RegionID;
        kArgs["version"] = Singleton<SdkInterface>.Instance().Version;
        kArgs["player_id"] = PlayerData.Instance().GetPlayerID();
        return MiniJSON.jsonEncode(kArgs);
        #endregion
    }
    /// <summary>
    /// 普通post
    /// </summary>
    public string GetNormalPostArgs()
    {
        Hashtable kArgs = new Hashtable();
        #region post基本数据与活动数据
        kArgs["region_id"] = Singleton<UT_TimeSystem>.Instance().m_RegionID;
        kArgs["version"] = Singleton<SdkInterface>.Instance().Version;            
        kArgs["player_id"] = PlayerData.Instance().GetPlayerID();
        #endregion
        return MiniJSON.jsonEncode(kArgs);
    }
    /// <summary>
    /// 评论post
    /// </summary>
    public string GetCardCommentArgs(int cardID)
    {
        Hashtable kArgs = new Hashtable();
        #region post基本数据与活动数据
        int iServerID = SYSServerSystem.Instance().GetSelectConnectInfo().m_iGameServerID;
        kArgs["server_name"] = SYSInfoSystem.Instance().GetAllRegionServerName(iServerID);
        kArgs["region_id"] = Singleton<UT_TimeSystem>.Instance().m_RegionID;
        kArgs["version"] = Singleton<SdkInterface>.Instance().Version;
        kArgs["card_id"] = cardID;
        kArgs["is_special"] = Singleton<SYSCardSystem>.Instance().IsSpecialCard(cardID);
        kArgs["player_id"] = PlayerData.Instance().GetPlayerID();
        kArgs["player_name"] = PlayerData.Instance().GetPlayerName();
        #endregion
        return MiniJSON.jsonEncode(kArgs);
    }

    /// <summary>
    /// The invite code is always included, and per-slot states keyed by integer index are added
    /// only when the invite asset exists.
    /// </summary>
    public Hashtable GetFriendInvitePostArgs()
    {
        Hashtable kInfo = new Hashtable();
        kInfo["invite_code"] = GetInviteCode();

        InviteAesst kInvite = PlayerData.Instance().GetDataObject<InviteAesst>(DataTypeIndex.DTI_InviteInfo);
        if (kInvite != null)
        {
            Hashtable kStates = new Hashtable();
            for (int i = 0; i < kInvite.iInviteState.Count; i++)
            {
                kStates[i] = (int)GetInviteFriendStateByIndex(i);
            }
            kInfo["invite_states"] = kStates;
        }

        return kInfo;
    }

    /// <summary>
    /// Adds the player id to the avatar id times 100000000, then appends a letter from the digit
    /// sum modulo 26. For example, a combined value of 123 has digit sum 6, giving 'A' + 6 = 'G'
    /// and the code "123G".
    /// </summary>
    public string GetInviteCode()
    {
        uint uiRegionID = PlayerData.Instance().GetPlayerID();
        uint uiAvatarId = (uint)PlayerData.Instance().GetCharAvatarID() * 100000000;
        int iUID = (int)(uiRegionID + uiAvatarId);

        int ID = 0;
        for (int i = iUID; i > 0; i = i / 10)
        {
            ID += i % 10;
        }
        char iCharIndex = 'A';
        iCharIndex += (char)(ID % 26);
        return iUID.ToString() + iCharIndex;
    }

    /// <summary>
    /// 检查通关装备活动
    /// </summary>
    public List<LevelInfo> GetActivityEquipmentLevelInfo(int nActivityID)
    {
        List<LevelInfo> kRetList = new List<LevelInfo>();
        SYSActivityEquipment kActivity = Singleton<SYSActivitySystem>.Instance().GetAcivity(nActivityID) as SYSActivityEquipment;
        if (kActivity == null)
        {
            return null;
        }
        CSVActivity.Item item = CSVActivity.Instance().GetItem(nActivityID);
        if (item == null || item.nType != (int)EActivityType.EAT_Equipment)
        {
            return null;
        }
        List<int> kActivityLevel = GetEquipmentActivityIntParam(item);
        // strParam2 and strParam4 are '|' lists. The i-th entries pair with the i-th level
        // returned by GetEquipmentActivityIntParam.
        string[] paramStr = item.strParam2.Split('|');
        string[] paramCount = item.strParam4.Split('|');
        for (int i = 0; i < kActivityLevel.Count; i++)
        {
            LevelInfo kLevelInfo = new LevelInfo();
            kLevelInfo.m_kListRewardItem = new List<ResData>();
            // Each reward entry is space-separated. Its first three fields are rejoined with '|'
            // into the form FillResData parses.
            string[] strInfos = paramStr[i].Split(' ');
            if (strInfos.Length < 3)
            {
                continue;
            }
            kLevelInfo.m_kListRewardItem.Add(SYSInfoSystem.Instance().FillResData(strInfos[0] + "|" + strInfos[1] + "|" + strInfos[2]));
            //追加条件
            RepeatConditionInfo kCondition = new RepeatConditionInfo();
            kCondition.m_nRepeatTypeParam1 = 1;//次数，参数1为1
            // int.Parse throws when the matching strParam4 entry is missing or not numeric.
            kCondition.m_nRepeatTypeParam2 = int.Parse(paramCount[i]);
            kLevelInfo.m_kListConditionInfo.Add(kCondition);
            //追加每日条件
            RepeatConsumeInfo kRepeat = new RepeatConsumeInfo();
            kRepeat.m_nConsumeTypeParam1 = 3;
            // Remaining attempts are m_iMaxBattleNum minus the count already recorded by
            // SYSEquipmentSystem. The same value appears in the level description.
            int nLeftNum = kActivity.m_iMaxBattleNum - Singleton<SYSEquipmentSystem>.Instance().GetEquipActivityCount(nActivityID);
            kRepeat.m_nConsumeTypeParam2 = nLeftNum;
            kRepeat.m_nConsumeNum = 1;
            kLevelInfo.m_kListConsumeInfo.Add(kRepeat);
            kLevelInfo.m_nLevelId = kActivityLevel[i];
            CSVLevel.Item kLevel = CSVLevel.Instance().GetItem(kActivityLevel[i]);
            if (kLevel == null)
            {
                continue;
            }
            kLevelInfo.m_strLevelName = kLevel.strSectionName;
            kLevelInfo.m_strLevelDesc = String.Format(ConstString.UI_LevelInfo_Notice06, nLeftNum); 
            kLevelInfo.m_strDropDesc = ConstString.UI_LevelInfo_Notice05;
            kLevelInfo.m_nMaxRewardCount = 1;
            kRetList.Add(kLevelInfo);
        }
        return kRetList;
    }

    /// <summary>
    /// Collects nParam2, nParam3 and nParam4 in that order and leaves out values that are zero or
    /// negative, so the list can have 0 to 3 level ids.
    /// </summary>
    public List<int> GetEquipmentActivityIntParam(CSVActivity.Item kItem)
    {
        if (kItem == null)
        {
            return null;
        }
        List<int> kRet = new List<int>();
        if (kItem.nParam2 > 0)
        {
            kRet.Add(kItem.nParam2);
        }
        if (kItem.nParam3 > 0)
        {
            kRet.Add(kItem.nParam3);
        }
        if (kItem.nParam4 > 0)
        {
            kRet.Add(kItem.nParam4);
        }
        return kRet;
    }
   
}
