/*
 * Runs a panel for a three-tier Jiuyan activity. The player pays one of three costs, and the panel
 * shows a value bar out of 10000, the remaining count, a red-packet tally and a cooldown. Start
 * finds the activity, and SetData loads each tier's reward list and asks the server for the first
 * state. Server replies come in through the MN_JiuyanData listener into OnUpdateRedPacket, which
 * stores the left count and next-allowed time. OnConsume checks both before it sends
 * evt_jiuyan_done, and Update redraws the cooldown every frame from the same stored time.
 */
#define LOG_INFO
using UnityEngine;
using System;
using System.Collections.Generic;
using sanguoprotocol;

public class UIJiuyan : UIScriptBase
{
    /// <summary>
    /// Sizes every per-tier array. Index 0, 1 and 2 match the banquet columns ending in 1, 2 and 3
    /// and the entries of m_kStrButtonNames.
    /// </summary>
    private const int m_cnTypeCount = 3;
    public UIAnchor m_kAnchor;
    public GameObject[] m_kBtnConsumes = new GameObject[m_cnTypeCount];
    public GameObject[] m_kBtnRewards = new GameObject[m_cnTypeCount];
    public UILabel[] m_kLabAddValues = new UILabel[m_cnTypeCount];
    public UILabel[] m_kLabConsumeValues = new UILabel[m_cnTypeCount];
    public UITexture[] m_kTexConsume = new UITexture[m_cnTypeCount];
    public UILabel m_kLabRedPocket;
    public UILabel m_kLabLeftCount;
    public UILabel m_ColddownTime;
    public GameObject m_kBtnHelp;
    public GameObject m_kBtnClose;
    public UILabel m_kLabJiuyanValueSum;
    public UIScrollBar m_kScrollBar;

    int m_nActivityID;
    int m_nJiuyanType;
    int m_nJiuyanLeftCount;
    uint m_nJiuyanValueSum;
    int m_nCountDown;
    int m_nGetRedPacketCount;
    int m_nLeftRedPacketCount;
    int m_nRedPacketLimitCount;
    /// <summary>
    /// Set directly from the server's countdown field and compared against the current server clock
    /// cast to int, so the code treats it as an absolute time, not a duration.
    /// </summary>
    int m_ulNextJiuyanTime;
    int[] m_nCostValues = new int[m_cnTypeCount];
    string[] m_strCostName = new string[m_cnTypeCount];
    bool m_isJiuyanOpen;
    private List<ResData>[] m_kListResDatas = new List<ResData>[m_cnTypeCount];
    private int[] m_nRewards = new int[m_cnTypeCount];

    /// <summary>
    /// Written onto the button objects in InitBtn so OnShowReward and the confirm callback can
    /// recover a tier from the clicked object's name.
    /// </summary>
    private string[] m_kStrButtonNames = { "primary", "intermediate", "senior" };

    string[] m_strCosts = new string[m_cnTypeCount];
    JiuyanCostData[] m_kCostDatas = new JiuyanCostData[m_cnTypeCount];

    /// <summary>
    /// Resolves each tier's reward bag id into a resource list once, for OnShowReward to display
    /// later, then requests the initial state from the server.
    /// </summary>
    void SetData(int nJiuyanType)
    {
        m_nJiuyanType = nJiuyanType;
        m_isJiuyanOpen = true;

        CSVBanquet.Item data = CSVBanquet.Instance().GetItem(m_nJiuyanType);
        m_nRewards[0] = data.nReward1;
        m_nRewards[1] = data.nReward2;
        m_nRewards[2] = data.nReward3;

        for (int i = 0; i < m_cnTypeCount; ++i)
        {
            m_kListResDatas[i] = SYSInfoSystem.Instance().GetDropBagReward(m_nRewards[i]);
        }

        SendMsgToServer(EvtJiuyanType.evt_jiuyan_first_msg);
    }
    void Start()
    {
        // Registered before SetData sends the first request, so the first_msg reply has a handler.
        MessageHelper.AddListener<JiuyanData>(MessageName.MN_JiuyanData, OnUpdateRedPacket);

        CSVActivity.Item activityData;
        activityData = Singleton<SYSActivitySystem>.Instance().GetJiuyanActivity();
        // With no activity the panel stays unwired, but the listener is still added and OnDestroy
        // removes it.
        if (activityData == null)
        {
            Debug.LogError("jiuyan activity is null!!!!");
            return;
        }

        m_nActivityID = activityData.id;
        SetData(activityData.nParam1);

        if (!m_isJiuyanOpen)
            return;

        InitBtn();
        InitLabAndTex();

        CSVBanquet.Item banguetItem;
        banguetItem = CSVBanquet.Instance().GetItem(m_nJiuyanType);

        // Each raw cost string is kept for IsResourceEnough, and its parsed form supplies the type
        // and subtype used to name a missing resource in OnConsume.
        m_strCosts[0] = banguetItem.nCost1;
        m_kCostDatas[0] = TransformCostStringToStructData(m_strCosts[0]);
        m_strCosts[1] = banguetItem.nCost2;
        m_kCostDatas[1] = TransformCostStringToStructData(m_strCosts[1]);
        m_strCosts[2] = banguetItem.nCost3;
        m_kCostDatas[2] = TransformCostStringToStructData(m_strCosts[2]);
    }

    void OnDestroy()
    {
        MessageHelper.RemoveListener<JiuyanData>(MessageName.MN_JiuyanData, OnUpdateRedPacket);
    }

    /// <summary>
    /// The done and first_msg replies refresh all four values. A red_pocket reply refreshes only
    /// the packet tally.
    /// </summary>
    void OnUpdateRedPacket(JiuyanData jiuyanData)
    {
        if (jiuyanData == null)
            return;

        if (jiuyanData.m_eSubType == EvtJiuyanSubType.evt_jiuyan_done)
        {
            // The left count must be stored before UpdateRedPacketCount runs, because the
            // red-packet limit is derived from m_nJiuyanLeftCount.
            UpdateCountDown(jiuyanData.m_nCountDown);
            UpdateJiuyanValue(jiuyanData.m_nJiuyanValueSum);
            UpdateJiuyanLeftCount(jiuyanData.m_nJiuyanLeftCount);
            UpdateRedPacketCount(jiuyanData.m_nRedPacketLeftCount);
        }
        else if (jiuyanData.m_eSubType == EvtJiuyanSubType.evt_jiuyan_red_pocket)
        {
            UpdateRedPacketCount(jiuyanData.m_nRedPacketLeftCount);
        }
        //第一次返回
        else if (jiuyanData.m_eSubType == EvtJiuyanSubType.evt_jiuyan_first_msg)
        {
            UpdateCountDown(jiuyanData.m_nCountDown);
            UpdateJiuyanValue(jiuyanData.m_nJiuyanValueSum);
            UpdateJiuyanLeftCount(jiuyanData.m_nJiuyanLeftCount);
            UpdateRedPacketCount(jiuyanData.m_nRedPacketLeftCount);
        }
    }
    void InitBtn()
    {
        UIEventListener.Get(m_kBtnClose).onClick = OnClose;
        for (int i = 0; i < m_kBtnConsumes.Length; ++i)
        {
            // Copies the loop variable so each lambda captures its own tier index rather than the
            // final value of i.
            int nIndex = i;
            if (m_kBtnConsumes[i] != null)
            {
                // The rename must match m_kStrButtonNames, or the name check inside OnConsume's
                // confirm callback would never send.
                m_kBtnConsumes[i].name = m_kStrButtonNames[i];
                UIEventListener.Get(m_kBtnConsumes[i]).onClick = (GameObject kGo) =>
                {
                    OnConsume(nIndex, kGo);
                };
            }
        }

        for (int i = 0; i < m_kBtnRewards.Length; ++i)
        {
            if (m_kBtnRewards[i] != null)
            {
                m_kBtnRewards[i].name = m_kStrButtonNames[i];
                // All reward buttons share one handler, and the tier is found again from the
                // object's name.
                UIEventListener.Get(m_kBtnRewards[i]).onClick = OnShowReward;
            }
        }

        UIEventListener.Get(m_kBtnHelp).onClick = (GameObject kGo) =>
        {
            GameObject kObj = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_HELP);
        };
    }
    void InitLabAndTex()
    {
        CSVBanquet.Item banguetItem = CSVBanquet.Instance().GetItem(m_nJiuyanType);
        // The amount each tier adds to the value, read from the banquet row for the current type.
        int[] nAddValues = new int[m_cnTypeCount];

        nAddValues[0] = banguetItem.nBanquetValue1;
        nAddValues[1] = banguetItem.nBanquetValue2;
        nAddValues[2] = banguetItem.nBanquetValue3;

        for (int i = 0; i < m_kLabAddValues.Length; ++i)
        {
            m_kLabAddValues[i].text = string.Format(ConstString.UI_Jiuyan_Add_Value, nAddValues[i]);
        }

        ResData[] kConsumeResDatas = new ResData[m_cnTypeCount];
        kConsumeResDatas[0] = SYSInfoSystem.Instance().FillResData(banguetItem.nCost1);
        kConsumeResDatas[1] = SYSInfoSystem.Instance().FillResData(banguetItem.nCost2);
        kConsumeResDatas[2] = SYSInfoSystem.Instance().FillResData(banguetItem.nCost3);

        for (int i = 0; i < m_kLabConsumeValues.Length; ++i)
        {
            m_kLabConsumeValues[i].text = kConsumeResDatas[i].nCount + "";
            // The amount is kept for the confirm message in OnConsume.
            m_nCostValues[i] = kConsumeResDatas[i].nCount;
            // The subtype is the first parameter, or 0 when the parameter list is null or empty.
            int nSubType = kConsumeResDatas[i].kParam == null || kConsumeResDatas[i].kParam.Count <= 0 ? 0 : kConsumeResDatas[i].kParam[0];
            m_strCostName[i] = SYSInfoSystem.Instance().GetResourceName(kConsumeResDatas[i].eType, nSubType);
        }

        for (int i = 0; i < m_kTexConsume.Length; ++i)
        {
            int nSubType = kConsumeResDatas[i].kParam == null || kConsumeResDatas[i].kParam.Count <= 0 ? 0 : kConsumeResDatas[i].kParam[0];
            kConsumeResDatas[i].resIconData.strIcon = SYSInfoSystem.Instance().GetResourceTextureName(kConsumeResDatas[i].eType, nSubType);

            RenderUtility.LoadUITexture(m_kTexConsume[i], kConsumeResDatas[i].resIconData.strIcon);
        }
    }
    /// <summary>
    /// Checks in turn that the activity is open, that uses remain, that the cooldown has passed and
    /// that the tier's cost is affordable. Each failure shows a notice and stops. On success it
    /// opens a confirm box whose handler sends the tier as a 1-based value: the middle button,
    /// nIndex 1, sends [activityID, evt_jiuyan_done, 2].
    /// </summary>
    void OnConsume(int nIndex, GameObject go)
    {
        if(!(Singleton<SYSActivitySystem>.Instance().GetActivityByType(EActivityType.EAT_Jiuyan) as SYSActivityJiuyan).IsJiuyanOpen())
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Jiuyan_Is_Not_Open);
            return;
        }

        if (m_nJiuyanLeftCount <= 0)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Jiuyan_Consume_Count_Is_Not_Enough);
            return;
        }

        // The current time is the server time plus the local offset, truncated to int to match
        // m_ulNextJiuyanTime.
        ulong ulCurtime = Singleton<UT_TimeSystem>.Instance().GetServerTime() + (ulong)SYSInfoSystem.Instance().GetTimeSpanOffset();
        if ((int)ulCurtime < m_ulNextJiuyanTime)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Jiuyan_Count_Down_Ing);
            return;
        }

        if (!SYSInfoSystem.Instance().IsResourceEnough(m_strCosts[nIndex]))
        {
            string strName = SYSInfoSystem.Instance().GetResourceName((ERewardType)m_kCostDatas[nIndex].m_nType, m_kCostDatas[nIndex].m_nSubType);
            string strContent = string.Format(ConstString.UI_Jiuyan_No_Enough_Res, strName);
            SYSInfoSystem.Instance().AddUIMessageNotice(strContent);
            return;
        }

        UIMessageBoxConfirm messageBox = Singleton<UIManager>.Instance().ShowConfirmAskUI().GetComponent<UIMessageBoxConfirm>();
        if (messageBox != null)
        {
            // The handler is added with +=, so it runs only when the player confirms in this box.
            messageBox.m_eventOnConfirm += () =>
            {
                // Sends only if the clicked object still carries this tier's name.
                if (go.name == m_kStrButtonNames[nIndex])
                {
                    List<int> kParamList = new List<int>();
                    kParamList.Add(nIndex + 1);
                    SendMsgToServer(EvtJiuyanType.evt_jiuyan_done, kParamList);
                }
            };
            // The title key is built from the 1-based tier: tier 0 looks up
            // UI_Jiuyan_Reward_Title1.
            messageBox.m_message.text = string.Format(ConstString.UI_Jiuyan_Consume_Confirm, m_nCostValues[nIndex], m_strCostName[nIndex], ConstString.Lan("UI_Jiuyan_Reward_Title" + (nIndex+1)));
        }
    }

    /// <summary>
    /// Matches the clicked name to a tier, creates the reward popup under the anchor and fills it
    /// with that tier's drop list. The break stops after the first match, so one popup is created
    /// per click.
    /// </summary>
    void OnShowReward(GameObject go)
    {
        for (int i = 0; i < m_kBtnRewards.Length; ++i)
        {

            if (go.name == m_kStrButtonNames[i])
            {
                GameObject kJiuyanReward = ResourceMgr.LoadUIResources("UI/UI_Jiuyan_Reward_Prefab");
                UIJiuyanReward jiyanReward = UIManager.AddChild(m_kAnchor.gameObject, kJiuyanReward).GetComponent<UIJiuyanReward>();

                kJiuyanReward.transform.localPosition = new Vector3(0, 0, -20);
                jiyanReward.SetData(i, m_kListResDatas[i]);
                jiyanReward.gameObject.SetActive(true);
                break;
            }
        }
    }

    //国宴冷却时间
    void UpdateCountDown(int nCountDowm)
    {
        m_ulNextJiuyanTime = nCountDowm;
    }

    //当前国宴值
    void UpdateJiuyanValue(uint nJiuyanValueSum)
    {
        m_nJiuyanValueSum = nJiuyanValueSum;
        // The bar is the sum divided by 10000. For example, 2500 gives a bar size of 0.25.
        m_kScrollBar.barSize = nJiuyanValueSum / (float)10000;
        m_kLabJiuyanValueSum.text = string.Format("{0}/{1}", m_nJiuyanValueSum, 10000);
    }

    //当前国宴次数
    void UpdateJiuyanLeftCount(int nJiuyanLeftCount)
    {
        m_nJiuyanLeftCount = nJiuyanLeftCount;
        m_kLabLeftCount.text = string.Format(ConstString.UI_Jiuyan_Left_Count, m_nJiuyanLeftCount);
    }

    //当前剩余红包个数
    void UpdateRedPacketCount(int nRedPacketLeftCount)
    {
        CSVBanquet.Item item = CSVBanquet.Instance().GetItem(m_nJiuyanType);
        if (item == null)
            return;

        int nAllJiuyanCount = item.nCount;
        int nJiuyanCount = nAllJiuyanCount - m_nJiuyanLeftCount;
        m_nLeftRedPacketCount = nRedPacketLeftCount;
        m_nRedPacketLimitCount = nJiuyanCount * item.nRedPacketNums;
        m_nGetRedPacketCount = m_nRedPacketLimitCount - m_nLeftRedPacketCount;
        m_kLabRedPocket.text = string.Format(ConstString.UI_Red_Pocket_Count, m_nGetRedPacketCount, m_nRedPacketLimitCount);
    }

    /// <summary>
    /// Unpacks the player's stored GameEvent into a JiuyanData. intparam positions 0 to 3 are
    /// activity, left count, red packets left and countdown, and uintparam[0] is the value sum. It
    /// needs at least four ints and one uint, and returns null when nothing is stored.
    /// </summary>
    JiuyanData GetJiuyanData()
    {
        GameEvent serverData = PlayerData.Instance().m_kDataJiuyan;
        if (serverData == null)
        {
            return null;
        }
        else
        {
            JiuyanData gameData = new JiuyanData();

            gameData.m_eSubType = serverData.eventtype;
            gameData.m_nActivity = serverData.intparam[0];
            gameData.m_nJiuyanLeftCount = serverData.intparam[1];
            gameData.m_nRedPacketLeftCount = serverData.intparam[2];
            gameData.m_nJiuyanValueSum = serverData.uintparam[0];
            gameData.m_nCountDown = serverData.intparam[3];

            return gameData;
        }

    }

    /// <summary>
    /// The message layout is [activityID, msgType, extra params...], sent as CS_ACTIVITY_EVENT. A
    /// wait is then registered on the SC_BANQUET protocol with 0.1 and 5.0 as its timing arguments.
    /// </summary>
    void SendMsgToServer(int msgType, List<int> intParam = null)
    {
        GameEvent msg = new GameEvent();
        msg.intparam = new List<int>();
        msg.intparam.Add(m_nActivityID);
        msg.intparam.Add(msgType);

        if (intParam != null)
        {
            for (int i = 0; i < intParam.Count; ++i)
                msg.intparam.Add(intParam[i]);
        }

        Game.Instance().GetNetMsgSender().Send(msg, ProtocolType.CS_ACTIVITY_EVENT);
        Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)ProtocolType.SC_BANQUET, 0.1f, 5.0f);
    }

    /// <summary>
    /// Runs every frame so the cooldown text counts down without any server message.
    /// </summary>
    void Update()
    {
        RefreshUI();
    }

    void RefreshUI()
    {
        RefreshCountDown();
    }
    void RefreshCountDown()
    {
        ulong ulCurtime = Singleton<UT_TimeSystem>.Instance().GetServerTime() + (ulong)SYSInfoSystem.Instance().GetTimeSpanOffset();
        if (m_nJiuyanLeftCount <= 0)
            m_ColddownTime.gameObject.SetActive(false);

        // At or past the stored time the label is hidden. Otherwise it shows the remaining minutes
        // and seconds.
        if ((int)ulCurtime >= m_ulNextJiuyanTime)
        {
            m_ColddownTime.gameObject.SetActive(false);
        }
        else
        {
            m_ColddownTime.gameObject.SetActive(true);
            // For example, 125 seconds left splits into 2 minutes and 5 seconds and is padded to
            // 02 and 05. Delays of 100 minutes or more show three minute digits.
            int nDeltaTime = m_ulNextJiuyanTime - (int)ulCurtime;
            int nMinutes = nDeltaTime / 60;
            int nSeconds = nDeltaTime % 60;

            string strMinute = nMinutes >= 10 ? "" + nMinutes : "0" + nMinutes;
            string strSecond = nSeconds >= 10 ? "" + nSeconds : "0" + nSeconds;
            m_ColddownTime.text = string.Format(ConstString.UI_Jiuyan_Colddown_Time, strMinute, strSecond);
        }
    }

    void OnClose(GameObject kGo)
    {
        Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_Jiuyan);
    }

    /// <summary>
    /// Parses a type|subtype|count string, for example 3|0|50 into type 3, subtype 0 and cost 50. A
    /// null string or a part count other than three returns null, and a non-numeric part makes
    /// int.Parse throw.
    /// </summary>
    JiuyanCostData TransformCostStringToStructData(string strCost)
    {
        JiuyanCostData data = new JiuyanCostData();
        if (strCost == null)
            return null;

        string[] strCosts = strCost.Split('|');
        if (strCosts.Length != 3)
        {
            Debug.LogError("strCost must include type, subtype, cost count!!!");
            return null;
        }

        data.m_nType = int.Parse(strCosts[0]);
        data.m_nSubType = int.Parse(strCosts[1]);
        data.m_nCost = int.Parse(strCosts[2]);
        return data;
    }

    private class JiuyanCostData
    {
        public int m_nType;
        public int m_nSubType;
        public int m_nCost;
    }
}
