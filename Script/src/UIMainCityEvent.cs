/*
 * Drives a three-panel festival blessing window: Update picks up the event type passed in
 * m_nParam1, SetData loads the event's table rows and asks the server for the current state, and
 * OnUpdateMainEventData routes each server reply by its sub type. Replies are not read from the
 * message stream; they are re-read from PlayerData.m_kDataMainCityEvent under the current activity
 * id. The ACK_INFO reply chooses between panel 1 (pick a blessing type) and panel 3 (accept
 * others' blessings), and panel 2 (write and send a blessing) opens from a panel 1 entry. Every
 * request goes through SendMsgToServer, and Update also runs the free-refresh countdown each
 * frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ProtoBuf;
using System.IO;
using sanguoprotocol;
using System;

public class UIMainCityEvent : UIScriptBase
{
    /// <summary>
    /// Indexed by panel state minus one, so it must hold exactly one panel for each of the three
    /// non-None states.
    /// </summary>
    public UIPanel[] m_kPanels = new UIPanel[3];

    public GameObject m_kHetaihou;
    public UITexture m_kTexTitle;
    public GameObject m_kItemEntranceToPanel2;
    public UIGrid m_kGridForItemEntrance;
    public GameObject m_kBtnColse;
    public UILabel m_kLabSendBlessingLeftCount;
    public UILabel m_kLabReceiveBlessingLeftCount;
    public UILabel m_kLabPlayerName;
    public UIGrid m_kGridReward;
    public UIGrid m_kGridAcceptedReward;
    public GameObject m_kBtnSendBlessing;
    public UITexture m_kTexBtnSendBlessing;
    public UITexture m_kTexCost;
    public UILabel m_kLabCost;
    public UIInput m_kUIInput;
    public UILabel m_kLabReceiveBlessingCount;
    public UIGrid m_kGridForItemAcceptBlessing;
    public GameObject m_kItemAcceptBlessing;
    public GameObject m_kBtnFreshBlessing;
    public UITexture m_kTexRefreshCost;
    public UILabel m_kLabRefreshCost;
    public UILabel m_kLabFreeFreshCount;
    public UILabel m_kLabFreeFreshTime;

    EMainCityEventType m_kEventType = EMainCityEventType.EMCET_None;
    int m_nSubEventId = 0;

    /// <summary>
    /// ES_Max shares the value 3 with ES_View_Others_Blessing; only the values 1 to 3 select a
    /// panel.
    /// </summary>
    enum EPanelState
    {
        ES_None = 0,
        ES_Chose_Blessing_Type = 1,
        ES_Send_Blessing = 2,
        ES_View_Others_Blessing = 3,
        ES_Max = 3
    }

    EPanelState m_kPanelState = EPanelState.ES_None;
    int m_nCurActivityID = 0;

    /// <summary>
    /// Blessing text that has no sender id is not filled from this list; ShowPanel3 takes it from
    /// m_kDicCsvBlessingItem.
    /// </summary>
    List<int> m_kListFakeBlessing = new List<int>();
    int m_nSendBlessingCount = 0;
    int m_nReceiveBlessingCount = 0;

    int m_nFreeRefreshCountLimit = 0;
    int m_nFreeRefreshCount = 0;
    /// <summary>
    /// Server time at which the current free-refresh recovery period began; UpdateLabRefresh adds
    /// 600 to it to get m_nRefreshEndTime.
    /// </summary>
    int m_nRecoverStartTime = 0;
    int m_nRefreshEndTime = 0;
    /// <summary>
    /// Blessing list from the latest ACK_INFO or ACK_REFRESH reply; ShowPanel3 draws from it
    /// instead of the list in the reply it is given.
    /// </summary>
    List<GameEvent> m_kBlessingWordsAtStart = null;
    readonly string STR_RED_COLOR = "f64848";
    readonly string STR_GREEN_COLOR = "73ff72";
    /// <summary>
    /// Holds the item id of each accept request, pushed in OnAcceptBlessing and popped in
    /// UpdatePanel3 when the ACK_RECEIVE_BLESS reply arrives, so every reply needs a matching
    /// earlier push.
    /// </summary>
    Stack<int> m_kStackAcceptBlessingItemDirtyFlag = new Stack<int>();

    List<GameObject> m_kListMainCityEventAcceptBlessingItem = new List<GameObject>();
    /// <summary>
    /// Maps each sub-event id to the CSVBlessings rows of that sub type; filled by InitFakeBlessing
    /// and used by ShowPanel3 for blessings whose sender id is 0.
    /// </summary>
    Dictionary<int, List<CSVBlessings.Item>> m_kDicCsvBlessingItem = new Dictionary<int, List<CSVBlessings.Item>>();

    /// <summary>
    /// Start and end hours parsed from the activity time string; OnEnterIntoPanel2 compares them
    /// with the current server hour.
    /// </summary>
    int m_nStartTime = 0;
    int m_nEndTime = 0;

    string m_strCurEventName = string.Empty;

    int m_nSendBlessingCountLimit = 0;
    int m_nReceiveBlessingCountLimit = 0;

    int m_nRefreshCostType = 0;
    int m_nRefreshCostSubType = 0;
    int m_nRefreshCostCount = 0;

    string m_strRefreshCostIconPath = string.Empty;

    /// <summary>
    /// Sender of the most recent accept request, kept so the ACK_RECEIVE_BLESS handler can offer to
    /// add that player as a friend.
    /// </summary>
    int m_nLastAcceptBlessingPid = 0;
    string m_strLastAcceptBlessingPlayerName = string.Empty;

    /// <summary>
    /// All table-driven setup runs before the open check, so a closed activity still loads textures
    /// and then destroys the whole window without sending any request. When the activity is open,
    /// the info request is sent, and its ACK_INFO reply reaches OnUpdateMainEventData through the
    /// handler registered in Start.
    /// </summary>
    void SetData(EMainCityEventType eMainCityEventType)
    {
        // EMCET_None leaves every field as it was and sends nothing.
        if(eMainCityEventType == EMainCityEventType.EMCET_None)
        {
            return;
        }

        m_kEventType = eMainCityEventType;
        CSVCelebratInfo.Item mainCityEventInfo = CSVCelebratInfo.Instance().GetItem((int)eMainCityEventType);
        m_nCurActivityID = mainCityEventInfo.nActivityId;

        InitTitleLab();
        InitTime();
        InitCurEventName();

        InitCountLimit();
        InitFakeBlessing();
        InitRefreshCost();
        InitRefreshCountLimit();

        if(!Singleton<SYSActivitySystem>.Instance().IsActivtiyOpen(m_nCurActivityID))
        {
            UnityEngine.Object.Destroy(this.gameObject);
            return;
        }

        OnSendOpenPanleMsg();
    }

    /// <summary>
    /// The title texture path is the fixed prefix plus the numeric event type; for example, event
    /// type 2 loads "UI/MainCityEvent/title_tex2".
    /// </summary>
    void InitTitleLab()
    {
        CSVCelebratInfo.Item mainCityEventInfo = CSVCelebratInfo.Instance().GetItem((int)m_kEventType);
        if (mainCityEventInfo == null)           
        {
            return;
        }

        m_kTexTitle.gameObject.SetActive(true);
        RenderUtility.LoadUITexture(m_kTexTitle, "UI/MainCityEvent/title_tex" + (int)m_kEventType, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
    }

    void InitTime()
    {
        CSVCelebratInfo.Item mainCityEventInfo = CSVCelebratInfo.Instance().GetItem((int)m_kEventType);
        if (mainCityEventInfo == null)
        {
            return;
        }

        // Expects at least two space-separated integer hours, such as "10 22"; any extra tokens
        // are ignored.
        string[] strTimes = mainCityEventInfo.strActivityTime.Split(' ');
        m_nStartTime = int.Parse(strTimes[0]);
        m_nEndTime = int.Parse(strTimes[1]);
    }

    void InitCurEventName()
    {
        CSVCelebratInfo.Item mainCityEventInfo = CSVCelebratInfo.Instance().GetItem((int)m_kEventType);
        if (mainCityEventInfo == null)
        {
            return;
        }

        m_strCurEventName = mainCityEventInfo.strName;
    }

    void InitCountLimit()
    {
        CSVCelebratInfo.Item mainCityEventInfo = CSVCelebratInfo.Instance().GetItem((int)m_kEventType);
        if (mainCityEventInfo == null)
        {
            return;
        }

        m_nSendBlessingCountLimit = mainCityEventInfo.nTopLimit1;
        m_nReceiveBlessingCountLimit = mainCityEventInfo.nTopLimit2;
    }

    void InitFakeBlessing()
    {
        CSVCelebratInfo.Item mainCityEventInfo = CSVCelebratInfo.Instance().GetItem((int)m_kEventType);
        if (mainCityEventInfo == null)
        {
            return;
        }

        // strSubEventId is a '|'-separated list of ids, such as "1|2|3"; the same format is parsed
        // again in ShowPanel1.
        string[] strSubEventIds = mainCityEventInfo.strSubEventId.Split('|');
        int nCount = strSubEventIds.Length;

        // 加载后台GM祝符数据
        m_kDicCsvBlessingItem.Clear();
        for (int i = 0; i < nCount; i++)
        {
            int nSubEventId = int.Parse(strSubEventIds[i]);
            m_kDicCsvBlessingItem.Add(nSubEventId, new List<CSVBlessings.Item>());
            // Scans every CSVBlessings row once per sub-event id, so a row lands in the list of
            // the id equal to its nMainCityEventSubType, and rows matching no listed id are left
            // out.
            foreach (var pair in CSVBlessings.Instance().m_kItems)
            {
                if(pair.Value.nMainCityEventSubType == nSubEventId)
                {
                    m_kDicCsvBlessingItem[nSubEventId].Add(pair.Value);
                }
            }
        }
    }

    void InitRefreshCost()
    {
        CSVCelebratInfo.Item mainCityEventInfo = CSVCelebratInfo.Instance().GetItem((int)m_kEventType);
        if (mainCityEventInfo == null)
        {
            return;
        }

        ResData resData = new ResData();
        resData = SYSInfoSystem.Instance().FillResData(mainCityEventInfo.strRefreshCost);

        // The first kParam entry serves as both the icon id and the resource sub type, and falls
        // back to 0 when kParam is null or empty.
        int nIconId = resData.kParam == null || resData.kParam.Count <= 0 ? 0 : resData.kParam[0];
        m_strRefreshCostIconPath = SYSInfoSystem.Instance().GetResourceTextureName(resData.eType, nIconId);
        m_nRefreshCostCount = resData.nCount;

        RenderUtility.LoadUITexture(m_kTexRefreshCost, m_strRefreshCostIconPath, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
        m_kLabRefreshCost.text = m_nRefreshCostCount + string.Empty;

        m_nRefreshCostType = (int)resData.eType;
        m_nRefreshCostSubType = nIconId;

        // Starts hidden; UpdateLabRefresh shows the cost icon and label again each frame once no
        // free refresh is left.
        m_kTexRefreshCost.gameObject.SetActive(false);
        m_kLabRefreshCost.gameObject.SetActive(false);
    }

    void InitRefreshCountLimit()
    {
        CSVCelebratInfo.Item mainCityEventInfo = CSVCelebratInfo.Instance().GetItem((int)m_kEventType);
        if (mainCityEventInfo == null)
        {
            return;
        }

        m_nFreeRefreshCountLimit = mainCityEventInfo.nMaxAutoRefreshCount;
    }

    void Start()
    {
        // 注册相应服务器单据返回时间处理
        MessageDispatcher.Instance().RegeditMsgFunc((int)ACTMsgType.ACTMSG_TYPE_EVENT, OnUpdateMainEventData);
        UIEventListener.Get(m_kBtnColse).onClick = OnClose;
        UIEventListener.Get(m_kBtnSendBlessing).onClick = OnSendBlessing;
        UIEventListener.Get(m_kBtnFreshBlessing).onClick = OnRefreshBlessing;
    }

    void OnDestroy()
    {
        MessageDispatcher.Instance().UnRegeditMsgFunc((int)ACTMsgType.ACTMSG_TYPE_EVENT, OnUpdateMainEventData);
    }

    void Update()
    {
        // Consumes the parameter once: it is reset to 0 before SetData, and the ES_None check
        // means it is only taken up while no panel has been shown yet.
        if(m_nParam1 != 0 && m_kPanelState == EPanelState.ES_None)
        {
            int nEventType = m_nParam1;
            m_nParam1 = 0;
            SetData((EMainCityEventType)nEventType);
        }

        // Runs every frame so that the free-refresh countdown and counters stay current.
        UpdateLabRefresh();
    }

    /// <summary>
    /// 切换活动祝福界面状态
    /// </summary>
    void UpdatePanelState(EPanelState ePanelState)
    {
        m_kPanelState = ePanelState;
        // Hides every panel except the target, then activates the target. For example,
        // ES_View_Others_Blessing (3) keeps m_kPanels[2] visible.
        for (int i = 0; i < m_kPanels.Length; ++i)
        {
            if(i == (int)m_kPanelState - 1)
            {
                continue;
            }

            m_kPanels[i].gameObject.SetActive(false);
        }

        m_kPanels[(int)m_kPanelState - 1].gameObject.SetActive(true);

        // The m_kHetaihou object is shown with panels 1 and 2 and hidden with panel 3.
        if(m_kPanelState == EPanelState.ES_View_Others_Blessing)
        {
            m_kHetaihou.gameObject.SetActive(false);
        }
        else if(m_kPanelState == EPanelState.ES_Chose_Blessing_Type ||
                m_kPanelState == EPanelState.ES_Send_Blessing)
        {
        	m_kHetaihou.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 更新选中的筛选类型
    /// </summary>
    void UpdateSubEventId(int nSubEventId)
    {
        m_nSubEventId = nSubEventId;
    }

    /// <summary>
    /// 显示界面1数据显示
    /// 全部筛选项
    /// </summary>
    void ShowPanel1()
    {
        CSVCelebratInfo.Item mainCityEventInfo = CSVCelebratInfo.Instance().GetItem((int)m_kEventType);

        // Each id yields one cloned entry from the m_kItemEntranceToPanel2 template in the
        // entrance grid; existing children of the grid are not removed first.
        string[] strSubEventIds = mainCityEventInfo.strSubEventId.Split('|');
        int nCount = strSubEventIds.Length;

        for (int i = 0; i < nCount; i++)
        {
            int nSubEventId = int.Parse(strSubEventIds[i]);

            GameObject kItemEntranceToPanel2GO = NGUITools.AddChild(m_kGridForItemEntrance.gameObject, m_kItemEntranceToPanel2.gameObject);
            if(kItemEntranceToPanel2GO == null)           
            {
                // Stops the whole loop, so ids after a failed clone get no entry.
                return;
            }
            // nSubEventId is declared inside the loop body, so each click handler captures its own
            // id rather than the last one.
            UIEventListener.Get(kItemEntranceToPanel2GO).onClick = (GameObject kGo) =>
            {
                OnEnterIntoPanel2(kGo, nSubEventId);
            };

            UIMainCityEventEntranceItem kEntranceItem = kItemEntranceToPanel2GO.GetComponent<UIMainCityEventEntranceItem>();
            kEntranceItem.SetData(nSubEventId);

            kItemEntranceToPanel2GO.SetActive(true);
        }
    }

    /// <summary>
    /// 显示界面2数据显示
    /// 活动祝福选中区
    /// </summary>
    void ShowPanel2(int nSubEventId)
    {
        CSVCelebratList.Item mainCityEventSubItem = CSVCelebratList.Instance().GetItem(nSubEventId);

        // The player-name label, the reward grids and the cost icon are all filled from the
        // CSVCelebratList row of the chosen sub event.
        m_kLabPlayerName.text = string.Format(ConstString.UI_Main_City_Event_Player_Name, PlayerData.Instance().GetPlayerName());

        // 奖励物品
        {
            // Up to four reward strings, kept in order and skipping null or empty slots; for
            // example, rewards 1 and 3 set gives two icons.
            List<ResData> kRewards = new List<ResData>();
            if (mainCityEventSubItem.strReward1 != null && mainCityEventSubItem.strReward1 != string.Empty)
            {
                kRewards.Add(SYSInfoSystem.Instance().FillResData(mainCityEventSubItem.strReward1));
            }
            if (mainCityEventSubItem.strReward2 != null && mainCityEventSubItem.strReward2 != string.Empty)
            {
                kRewards.Add(SYSInfoSystem.Instance().FillResData(mainCityEventSubItem.strReward2));
            }
            if (mainCityEventSubItem.strReward3 != null && mainCityEventSubItem.strReward3 != string.Empty)
            {
                kRewards.Add(SYSInfoSystem.Instance().FillResData(mainCityEventSubItem.strReward3));
            }
            if (mainCityEventSubItem.strReward4 != null && mainCityEventSubItem.strReward4 != string.Empty)
            {
                kRewards.Add(SYSInfoSystem.Instance().FillResData(mainCityEventSubItem.strReward4));
            }

            for (int i = 0; i < kRewards.Count; ++i)
            {
                UIResIcon kResIcon = SYSInfoSystem.Instance().GetResIcon();

                // Each icon is taken from SYSInfoSystem, reparented under the grid, shrunk to 0.6
                // scale and zeroed in position.
                kResIcon.transform.parent = m_kGridReward.transform;
                kResIcon.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
                kResIcon.transform.localPosition = Vector3.zero;

                kResIcon.SetResData(kRewards[i]);
            }
        }

        // 邮件附件物品
        {
            // Rewards sent by mail on acceptance are listed in the second grid, using the mail id
            // from the same row.
            List<ResData> kRewards = SYSInfoSystem.Instance().FillMailAttachment(mainCityEventSubItem.nRewardMail);

            for (int i = 0; i < kRewards.Count; ++i)
            {
                UIResIcon kResIcon = SYSInfoSystem.Instance().GetResIcon();

                kResIcon.transform.parent = m_kGridAcceptedReward.transform;
                kResIcon.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
                kResIcon.transform.localPosition = Vector3.zero;

                kResIcon.SetResData(kRewards[i]);
            }
        }

        // 花费
        {
            ResData resData = new ResData();
            resData = SYSInfoSystem.Instance().FillResData(mainCityEventSubItem.strCost);
            m_kLabCost.text = resData.nCount + string.Empty;

            // As in InitRefreshCost, the first kParam entry picks the icon, and 0 is used when
            // there is none.
            int nIconId = resData.kParam == null || resData.kParam.Count <= 0 ? 0 : resData.kParam[0];
            resData.resIconData.strIcon = SYSInfoSystem.Instance().GetResourceTextureName(resData.eType, nIconId);
            RenderUtility.LoadUITexture(m_kTexCost, resData.resIconData.strIcon, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
        }
    }

    /// <summary>
    /// 接受祝福界面
    /// 祝福列表区(暂时为假数据)
    /// </summary>
    void ShowPanel3(MainCityEventData mainCityData)
    {
        // The refresh counters are updated before the null check, so they change even when no
        // blessing list is cached yet.
        UpdateFreeRefreshCount(mainCityData.m_nFreeRefreshCount);
        UpdateFreeRefreshTime(mainCityData.m_nRecoverStartTime);

        if (m_kBlessingWordsAtStart == null)
        {
            return;
        }

        // Swaps in the cached list, so a reply that carries no list of its own (for example a send
        // acknowledgement) still shows the last fetched blessings.
        mainCityData.m_kListBlessing = m_kBlessingWordsAtStart;

        List<int> kSelectedIndex = new List<int>();

        for (int i = 0; i < mainCityData.m_kListBlessing.Count; i++)
        {
            GameObject kItemAcceptBlessingGO = null;
            // Item GameObjects are pooled: a new clone is made only when the pool has fewer than i
            // + 1 items, and later calls reuse existing ones.
            if (m_kListMainCityEventAcceptBlessingItem.Count <= i)
            {
                kItemAcceptBlessingGO = NGUITools.AddChild(m_kGridForItemAcceptBlessing.gameObject, m_kItemAcceptBlessing.gameObject);
                if (kItemAcceptBlessingGO == null)
                {
                    continue;
                }
                m_kListMainCityEventAcceptBlessingItem.Add(kItemAcceptBlessingGO);
            }

            // Per-blessing int layout: [0] sender id, [1] sub-event type, [2] send index, [3]
            // dirty flag (1 means true). When the sender id is non-zero, strparam[0] holds the
            // name and strparam[1] the text.
            int nPid = mainCityData.m_kListBlessing[i].intparam[0];

            MainEventBlessingData kBlessingData = new MainEventBlessingData();
            kBlessingData.m_nPid = mainCityData.m_kListBlessing[i].intparam[0];
            kBlessingData.m_nSubEventType = mainCityData.m_kListBlessing[i].intparam[1];
            kBlessingData.m_nSendIndex = mainCityData.m_kListBlessing[i].intparam[2];
            kBlessingData.m_bDirtyFlag = 1 == mainCityData.m_kListBlessing[i].intparam[3] ? true : false;

            if (nPid != 0)
            {   
                kBlessingData.m_strName = mainCityData.m_kListBlessing[i].strparam[0];
                kBlessingData.m_strContent = mainCityData.m_kListBlessing[i].strparam[1];
            }
            else
            {
                //从本地csv中获取假祝福数据
                if (!m_kDicCsvBlessingItem.ContainsKey(kBlessingData.m_nSubEventType))
                {
                    continue;
                }

                int nCount = m_kDicCsvBlessingItem[kBlessingData.m_nSubEventType].Count;
                // The send index wraps within the rows of that sub type; for example, send index 7
                // with 5 rows gives row 2.
                int nSelectedIndex = kBlessingData.m_nSendIndex % nCount;
                bool bUnrepeatableFlag = false;
                int nListMax = mainCityData.m_kListBlessing.Count;
                // Runs at most once per blessing in the list. The flag starts false and becomes
                // true only when the candidate matches none of the indexes in kSelectedIndex;
                // while it stays false, the candidate steps to the next row modulo nCount.
                for (int j = 0; j < nListMax && !bUnrepeatableFlag; j++)
                {
                    foreach (var pair in kSelectedIndex)
                    {
                        if (pair == nSelectedIndex)
                        {
                            bUnrepeatableFlag = false;
                            break;
                        }
                        else
                        {
                            bUnrepeatableFlag = true;
                        }
                    }

                    if (!bUnrepeatableFlag)
                    {
                        ++nSelectedIndex;
                        nSelectedIndex %= nCount;
                    }
                }

                // Records the final row, so later fake blessings in the same call are probed
                // against it.
                kSelectedIndex.Add(nSelectedIndex);

                CSVBlessings.Item kCsvBlessingItem = m_kDicCsvBlessingItem[kBlessingData.m_nSubEventType][nSelectedIndex];
                if(kCsvBlessingItem == null)
                {
                    continue;
                }

                kBlessingData.m_strName = kCsvBlessingItem.strName;
                kBlessingData.m_strContent = kCsvBlessingItem.strBlessings;
            }

            UIMainCityEventAcceptBlessingItem kBlessingItem = m_kListMainCityEventAcceptBlessingItem[i].GetComponent<UIMainCityEventAcceptBlessingItem>();
            kBlessingItem.SetData(i, kBlessingData);
            kBlessingItem.gameObject.SetActive(true);
        }

        // Asks the NGUI grid to lay out the items again after they have been activated.
        m_kGridForItemAcceptBlessing.repositionNow = true;
    }

    /// <summary>
    /// 点击跳转祝词选择界面(主界面)
    /// </summary>
    void OnEnterIntoPanel2(GameObject kGo, int nSubEventId)
    {
        UpdateSubEventId(nSubEventId);

        // 活动是否在开启中
        bool bOpenSendBlessingPanel = false;
        // The window is open for hours start through end minus one; with "10 22", 21:59 passes and
        // 22:00 is rejected. Only the hour is compared.
        int nCurHour = UT_TimeSystem.ServerTimeToDate().Hour;
        int nCurMinit = UT_TimeSystem.ServerTimeToDate().Minute;

        if(nCurHour >= m_nStartTime && nCurHour < m_nEndTime)
        {
            bOpenSendBlessingPanel = true;
        }

        if(!bOpenSendBlessingPanel)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(string.Format(ConstString.UI_Main_City_Event_Is_Not_Open, m_strCurEventName));
            return;
        }

        // 祝福次数是否充足
        if(m_nSendBlessingCount >= m_nSendBlessingCountLimit)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Send_Blessing_Count_Not_Enough);
            return;
        }

        // 检查祝福所需花费是否充足
        UIMainCityEventEntranceItem kEntrantItem = kGo.GetComponent<UIMainCityEventEntranceItem>();
        // An entrance item whose cost count and cost type are both 0 returns without opening panel
        // 2 or showing a notice.
        if(kEntrantItem == null || (kEntrantItem.m_nCostCount == 0 && kEntrantItem.m_nCostType == 0))
        {
            return;
        }

        // The cost type, sub type and count are read from the clicked entrance item itself, not
        // from this window's fields.
        int nCurMoneyCount = SYSInfoSystem.Instance().GetResourceNum((ERewardType)kEntrantItem.m_nCostType, kEntrantItem.m_nCostSubType);
        if(nCurMoneyCount < kEntrantItem.m_nCostCount)
        {
            string strMoneyName = SYSInfoSystem.Instance().GetResourceName((ERewardType)kEntrantItem.m_nCostType, kEntrantItem.m_nCostSubType);
            SYSInfoSystem.Instance().AddUIMessageNotice(string.Format(ConstString.UI_Main_City_Event_Money_Is_Not_Enough, strMoneyName));
            return;
        }

        // 检查战力是否满足
        CSVActivity.Item csvActivityItem = CSVActivity.Instance().GetItem(m_nCurActivityID);
        if(csvActivityItem == null) 
        {
            return;
        }

        if(SYSInfoSystem.Instance().GetMaxZhanli() < csvActivityItem.nZhanLiLimited)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(string.Format(ConstString.UI_Main_City_Event_Zhanli_Is_Not_Enough, csvActivityItem.nZhanLiLimited));
        }

        // The panel is switched before it is filled, and ShowPanel2 adds new icons to the grids on
        // each entry.
        UpdatePanelState(EPanelState.ES_Send_Blessing);
        ShowPanel2(nSubEventId);
    }

    /// <summary>
    /// 点击发送祝福
    /// </summary>
    void OnSendBlessing(GameObject kGo)
    {
        // The 50-character limit is measured on the raw text, before newlines are removed; text
        // that is only whitespace is rejected first.
        int nWordsLen = m_kUIInput.text.Length;
        if(m_kUIInput.text.Trim() == string.Empty)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.Chat_EmptyInput);
            return;
        }

        if(nWordsLen > 50)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.Chat_WordNumLimit);
            return;
        }

        // Newlines are removed before sending. The request carries the selected sub-event id as
        // its single extra int and the text as its single string.
        string strWord = m_kUIInput.GetComponent<UIInput>().text.Replace("\n", string.Empty);

        List<int> kIntParam = new List<int>();
        kIntParam.Add(m_nSubEventId);
        List<string> kStrParam = new List<string>();
        kStrParam.Add(strWord);

        SendMsgToServer((int)ACT_EVENT.AET_REQ_SEND_BLESS, kIntParam, kStrParam);
    }

    /// <summary>
    /// 请求服务器当前数据
    /// </summary>
    void OnSendOpenPanleMsg()
    {
        SendMsgToServer((int)ACT_EVENT.AET_REQ_INFO);
    }

    /// <summary>
    /// 点击祝福刷新
    /// </summary>
    void OnRefreshBlessing(GameObject kGo)
    {
        // Blocks only when no free refresh is left and the currency is short; in every other case
        // the refresh request is sent.
        int nCurMoneyCount = SYSInfoSystem.Instance().GetResourceNum((ERewardType)m_nRefreshCostType, m_nRefreshCostSubType);
        if(m_nFreeRefreshCount <= 0 && nCurMoneyCount < m_nRefreshCostCount)
        {
            string strMoneyName = SYSInfoSystem.Instance().GetResourceName((ERewardType)m_nRefreshCostType, m_nRefreshCostSubType);
            SYSInfoSystem.Instance().AddUIMessageNotice(string.Format(ConstString.UI_Main_City_Event_Money_Is_Not_Enough, strMoneyName));
            return;
        }

        SendMsgToServer((int)ACT_EVENT.AET_REQ_REFRESH);
    }

    void OnClose(GameObject kGo)
    {
        Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_Main_City_Event);
    }

    void OnUpdateMainEventData(int iMsgType, MemoryStream kStream)
    {
        // The reply stream and message type are not read; the state comes from PlayerData, and its
        // sub-type slot selects the branch.
        MainCityEventData mainCityData = GetMainCityEventData();
        if (mainCityData == null)
        {
            return;
        }

        switch(mainCityData.m_nSubType)
        {
            case (int)ACT_EVENT.AET_ACK_INFO :
                {
                    // Cached for ShowPanel3, which uses it in place of any later reply's list.
                    m_kBlessingWordsAtStart = mainCityData.m_kListBlessing;
                    
                    // Goes straight to panel 3 only when sending is used up and receiving is not.
                    // For example, with limits 3 and 5, sent 3 and received 2 opens panel 3, while
                    // sent 1, or sent 3 with received 5, opens panel 1.
                    if (mainCityData.m_nSendBlessingCount >= m_nSendBlessingCountLimit
                        && mainCityData.m_nReceiveBlessingCount < m_nReceiveBlessingCountLimit)
                    {
                        UpdateReceiveCount(mainCityData.m_nReceiveBlessingCount);
                        ShowPanel3(mainCityData);
                        UpdatePanelState(EPanelState.ES_View_Others_Blessing);
                    }
                    else
                    {
                        ShowPanel1();
                        UpdateSendCount(mainCityData.m_nSendBlessingCount);
                        UpdateReceiveCount(mainCityData.m_nReceiveBlessingCount);
                        UpdatePanelState(EPanelState.ES_Chose_Blessing_Type);
                    }
                }
                break;
            case (int)ACT_EVENT.AET_ACK_SEND_BLESS :
                {
                    UIMainCityEventTip kMainCityTipUI = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_Main_City_Event_Tip).GetComponent<UIMainCityEventTip>();
                    // The captured reply object is used when the tip is clicked, and ShowPanel3
                    // then shows the cached blessing list.
                    kMainCityTipUI.SetClickCallback(() =>
                    {
                        UpdatePanelState(EPanelState.ES_View_Others_Blessing);
                        ShowPanel3(mainCityData);
                    });

                    string strTipContent = string.Empty;
                    CSVCelebratInfo.Item kMainCityEventItem = CSVCelebratInfo.Instance().GetItem((int)m_kEventType);
                    if (kMainCityEventItem != null)
                    {
                        // The tip text stays empty when the event's table row is missing.
                        strTipContent = kMainCityEventItem.strFollowEventStr;
                    }
                    kMainCityTipUI.SetLabContent(strTipContent);
                }
                break;
            case (int)ACT_EVENT.AET_ACK_RECEIVE_BLESS :
                {
                    // UpdatePanel3 pops the item id pushed by the matching OnAcceptBlessing and
                    // broadcasts it; the friend prompt then uses the sender stored by that same
                    // call.
                    UpdateReceiveCount(mainCityData.m_nReceiveBlessingCount);
                    UpdatePanel3();

                    UIMessageBoxConfirm kConfirmAskUI = Singleton<UIManager>.Instance().ShowConfirmAskUI().GetComponent<UIMessageBoxConfirm>();
                    if(kConfirmAskUI != null)
                    {
                        kConfirmAskUI.m_eventOnConfirm += () =>
                        {
                            Singleton<SYSFriendSystem>.Instance().ReqAddByFriendID(m_nLastAcceptBlessingPid, SYSServerSystem.Instance().GetRealServerID());
                        };
                        kConfirmAskUI.m_message.text = string.Format(ConstString.UI_Main_City_Event_Add_Friend, m_strLastAcceptBlessingPlayerName);
                    }
                }
                break;
            case (int)ACT_EVENT.AET_ACK_REFRESH:
                // A refresh replaces the cached list before the rebuild, so ShowPanel3 shows the
                // new blessings.
                m_kBlessingWordsAtStart = mainCityData.m_kListBlessing;
                ShowPanel3(mainCityData);
                break;
            case (int)ACT_EVENT.AET_ACK_COUNT_INFO :
                UpdateFreeRefreshCount(mainCityData.m_nFreeRefreshCount);
                UpdateFreeRefreshTime(mainCityData.m_nRecoverStartTime);
                break;
        }
    }

    /// <summary>
    /// 点击接受祝福
    /// </summary>
    public void OnAcceptBlessing(int nItemId, int nPid, string strPlayerName, int nSubEventType)
    {
        // Uses the receive count from the last server reply; the reply to this request updates
        // that count again.
        if(m_nReceiveBlessingCount >= m_nReceiveBlessingCountLimit)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Accept_Blessing_Count_Not_Enough);
            return;
        }

        m_nLastAcceptBlessingPid = nPid;
        m_strLastAcceptBlessingPlayerName = strPlayerName;
        // Pushed before the request is sent so that the ACK_RECEIVE_BLESS handler can pop it; the
        // request carries the same item id as its single extra int.
        m_kStackAcceptBlessingItemDirtyFlag.Push(nItemId);
        List<int> kIntParam = new List<int>();
        kIntParam.Add(nItemId);
        SendMsgToServer((int)ACT_EVENT.AET_REQ_RECEIVE_BLESS, kIntParam);
    }

    /// <summary>
    /// 点击刷新祝福
    /// </summary>
    void OnRefreshAcceptBlessing()
    {
        SendMsgToServer((int)ACT_EVENT.AET_REQ_REFRESH);
    }

    /// <summary>
    /// 刷新免费刷新次数
    /// </summary>
    void OnRefreshFreeRefreshCount()
    {
        SendMsgToServer((int)ACT_EVENT.AET_REQ_COUNT_INFO);
    }

    /// <summary>
    /// Builds a new object from the int64 slots in each call: [0] activity id, [1] reply sub type,
    /// [2] event type, [3] send count, [4] receive count, [5] free refresh count, [6] recovery
    /// start time. The dictionary indexer throws if the activity id is absent.
    /// </summary>
    MainCityEventData GetMainCityEventData()
    {
        if(m_nCurActivityID == 0)
        {
            return null;
        }

        GameEvents kData = PlayerData.Instance().m_kDataMainCityEvent[m_nCurActivityID];
        if(kData == null)
        {
            return null;
        }
        MainCityEventData mainCityData = new MainCityEventData();
        mainCityData.m_nActivityID = (int)kData.int64param[0];
        mainCityData.m_nSubType = (int)kData.int64param[1];
        mainCityData.m_nEventType = (int)kData.int64param[2];
        mainCityData.m_nSendBlessingCount = (int)kData.int64param[3];
        mainCityData.m_nReceiveBlessingCount = (int)kData.int64param[4];
        mainCityData.m_nFreeRefreshCount = (int)kData.int64param[5];
        mainCityData.m_nRecoverStartTime = (int)kData.int64param[6];
        mainCityData.m_kListBlessing = kData.items;

        return mainCityData;
    }

    /// <summary>
    /// Unlike GetMainCityEventData, this checks ContainsKey first and returns null for a missing
    /// entry.
    /// </summary>
    List<GameEvent> GetBlessingWordsData()
    {
        if(m_nCurActivityID == 0)
        {
            return null;
        }

        Dictionary<int, GameEvents> kDatas = PlayerData.Instance().m_kDataMainCityEvent;
        if(!kDatas.ContainsKey(m_nCurActivityID))
        {
            return null;
        }

        GameEvents kData = PlayerData.Instance().m_kDataMainCityEvent[m_nCurActivityID];
        if(kData == null)
        {
            return null;
        }
        return kData.items;
    }

    /// <summary>
    /// A flattened, per-reply view of the GameEvents record; reassigning its list does not touch
    /// the record kept in PlayerData.
    /// </summary>
    class MainCityEventData
    {
        public int m_nActivityID = 0;
        public int m_nSubType = 0;
        public int m_nEventType = 0;
        public int m_nSendBlessingCount = 0;
        public int m_nReceiveBlessingCount = 0;
        public int m_nFreeRefreshCount = 0;
        public int m_nRecoverStartTime = 0;
        public List<GameEvent> m_kListBlessing = new List<GameEvent>();
    }

    void UpdateSendCount(int nSendCount)
    {
        m_nSendBlessingCount = nSendCount;
        // The label turns red when no uses are left; for example, limit 3 and count 3 give 0 left
        // in f64848, and count 1 gives 2 left in 73ff72. The format arguments are colour,
        // remaining count and limit.
        string strColor = m_nSendBlessingCountLimit - m_nSendBlessingCount <= 0 ? STR_RED_COLOR : STR_GREEN_COLOR;
        m_kLabSendBlessingLeftCount.text = string.Format(ConstString.UI_Main_City_Event_Send_Blessing_Left_Count, strColor, m_nSendBlessingCountLimit - m_nSendBlessingCount, m_nSendBlessingCountLimit);
    }

    void UpdateReceiveCount(int nReveiveCount)
    {
        m_nReceiveBlessingCount = nReveiveCount;
        string strColor = m_nReceiveBlessingCountLimit - m_nReceiveBlessingCount <= 0 ? STR_RED_COLOR : STR_GREEN_COLOR;
        m_kLabReceiveBlessingLeftCount.text = string.Format(ConstString.UI_Main_City_Event_Receive_Blessing_Left_Count, strColor, m_nReceiveBlessingCountLimit - m_nReceiveBlessingCount, m_nReceiveBlessingCountLimit);
        // The same colour and the same remaining/limit pair are written to a second label shown
        // with the receive list.
        m_kLabReceiveBlessingCount.text = string.Format(ConstString.UI_Main_City_Event_Receive_Blessing_Count, strColor, m_nReceiveBlessingCountLimit - m_nReceiveBlessingCount, m_nReceiveBlessingCountLimit);
    }

    void UpdatePanel3()
    {
        // Stack.Pop throws on an empty stack, so this must follow a push made in OnAcceptBlessing.
        MessageHelper.Broadcast(MessageName.MN_MainCityEventData, m_kStackAcceptBlessingItemDirtyFlag.Pop());
    }

    void UpdateFreeRefreshCount(int nFreeRefreshCount)
    {
        m_nFreeRefreshCount = nFreeRefreshCount;
    }

    void UpdateFreeRefreshTime(int ulFreeRefreshTime)
    {
        m_nRecoverStartTime = ulFreeRefreshTime;
    }

    void UpdateLabRefresh()
    {
        if(m_nRecoverStartTime > 0)
        {
            // The period ends 600 after the recovery start (10 * 60), in the same units as
            // GetServerTime.
            m_nRefreshEndTime = m_nRecoverStartTime + 10 * 60;
        }
        string strTime = string.Empty;
        // While below the free limit, the label counts down to the period end. Once the period has
        // passed, one free refresh is added and the start moves forward by 600. For example, start
        // 1000 gives end 1600; at server time 1300 the label shows 300, and at 1600 the count
        // rises and the next end becomes 2200.
        if (m_nFreeRefreshCount < m_nFreeRefreshCountLimit && m_nRefreshEndTime > 0)
        {
            int nShowTime = m_nRefreshEndTime;
            if (nShowTime > (int)Singleton<UT_TimeSystem>.Instance().GetServerTime())
            {
                strTime = UT_TimeSystem.GetFormatTimeByMin(((ulong)nShowTime) - Singleton<UT_TimeSystem>.Instance().GetServerTime());
            }
            else
            {
                UpdateFreeRefreshCount(m_nFreeRefreshCount + 1);
                UpdateFreeRefreshTime(m_nRecoverStartTime + 10 * 60);
            }
        }

        m_kLabFreeFreshCount.text = string.Format(ConstString.UI_Main_City_Event_Free_Refresh_Count, m_nFreeRefreshCount, 3);
        m_kLabFreeFreshTime.text = string.Format(ConstString.UI_Main_City_Event_Free_Refresh_Time, strTime);
        // The countdown label is visible only while free refreshes are below
        // m_nFreeRefreshCountLimit.
        m_kLabFreeFreshTime.gameObject.SetActive(m_nFreeRefreshCount < m_nFreeRefreshCountLimit);

        // The paid-refresh cost is shown only when no free refresh remains, which is the same case
        // in which OnRefreshBlessing checks the currency.
        if(m_nFreeRefreshCount <= 0)
        {
            m_kTexRefreshCost.gameObject.SetActive(true);
            m_kLabRefreshCost.gameObject.SetActive(true);
        }
        else
        {
            m_kTexRefreshCost.gameObject.SetActive(false);
            m_kLabRefreshCost.gameObject.SetActive(false);
        }
    }

    void SendMsgToServer(int msgType, List<int> intParam = null, List<string> strParam = null)
    {
        // Every request starts with [activity id, request type, event type], and any extra ints
        // follow in order; strparam is created only when strings are passed.
        GameEvent kGameEvent = new GameEvent();
        kGameEvent.intparam = new List<int>();
        kGameEvent.intparam.Add(m_nCurActivityID);
        kGameEvent.intparam.Add(msgType);
        kGameEvent.intparam.Add((int)m_kEventType);

        if (intParam != null)
        {
            for (int i = 0; i < intParam.Count; i++)
            {
                kGameEvent.intparam.Add(intParam[i]);
            }
        }

        if (strParam != null)
        {
            kGameEvent.strparam = new List<string>();
            for (int i = 0; i < strParam.Count; i++)
            {
                kGameEvent.strparam.Add(strParam[i]);
            }
        }

        Game.Instance().GetNetMsgSender().Send(kGameEvent, ProtocolType.CS_ACTIVITY_EVENT);
        // After each send, a screen wait is set up, keyed to the same ACTMSG_TYPE_EVENT type that
        // the reply handler listens on.
        Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)ACTMsgType.ACTMSG_TYPE_EVENT, 0.1f, 5f);
    }
}
