/*
 * Lists cup-country events in one of two modes chosen by SetData. Type 1 shows the focus events
 * from the CupCountryEvent CSV with their time window, title, state and rewards. Type 2 shows the
 * faction's daily events followed by one war-start row. InitDetails is the single rebuild path: it
 * sizes a pool of rows cloned from a template, fills them with the mode's fill method, then starts
 * a coroutine that repositions the grid and opens rows. It runs from Start and on each of three
 * messages, but does nothing while the object is inactive.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using sanguoprotocol;

public class UICupCountryFocusEvent : MonoBehaviour {

    public GameObject m_kBtnClose;
    public GameObject m_kEventItem;
    public GameObject m_kGrid;

    /// <summary>
    /// Row count the pool was last sized for. It starts at 0, so an initial count of 0 creates
    /// nothing.
    /// </summary>
    private int eventCount;

    /// <summary>
    /// 1 selects the focus-event list and 2 the faction daily events. Other values give zero rows
    /// and no fill.
    /// </summary>
    private int m_nEventType;

    /// <summary>
    /// Pool of row items in display order; each item is given its index in this list as its row
    /// index.
    /// </summary>
    List<UICupCountryFocusEventItem> kList = new List<UICupCountryFocusEventItem>();

    /// <summary>
    /// Row index and event ID of the event whose state is 1 (open), or -1 when there is none.
    /// initMessageActivity sets them, and the coroutine uses the index to open that row after
    /// layout.
    /// </summary>
    int m_nowEventIndex = -1;
    int m_nowEventID = -1;

    /// <summary>
    /// Only stores the mode. A mode set after Start takes effect the next time InitDetails runs.
    /// </summary>
    public void SetData(int eventType)
    {
        m_nEventType = eventType;
    }
    // Use this for initialization
    void Start()
    {
        MessageHelper.AddListener(MessageName.MN_CC_INITFOUCUSEVENT, UpdateInitFocusEvent);
        MessageHelper.AddListener<int>(MessageName.MN_CC_FOCUSEVENTRECEIVED, onReceived);
        MessageHelper.AddListener(MessageName.MN_CC_DailyEventMessage, UpdateDailyEventMessage);
        UIEventListener.Get(m_kBtnClose).onClick += OnClose;
        InitDetails();
    }

    void OnDestroy()
    {
        MessageHelper.RemoveListener(MessageName.MN_CC_INITFOUCUSEVENT, UpdateInitFocusEvent);
        MessageHelper.RemoveListener<int>(MessageName.MN_CC_FOCUSEVENTRECEIVED, onReceived);
        MessageHelper.RemoveListener(MessageName.MN_CC_DailyEventMessage, UpdateDailyEventMessage);
    }

	void OnDisable()
	{
	}

    public void UpdateDailyEventMessage()
    {
        InitDetails();
    }
    public void UpdateInitFocusEvent()
    {
        InitDetails();
    }

    /// <summary>
    /// Returns at once while the object is inactive, so messages that arrive while it is closed do
    /// not rebuild the list.
    /// </summary>
    public void InitDetails()
    {
        if (false == this.gameObject.activeSelf)
        {
            return;
        }
        // A missing message or event list is replaced by empty ones so the row count below can be
        // taken.
        CCDailyEventMessage kCCDailyEventMessage = SYSCupCountrySystem.Instance().GetDailyEventsMessage();
        if (kCCDailyEventMessage == null)
        {
            Debug.Log("kCCDailyEventMessage == null");
            kCCDailyEventMessage = new CCDailyEventMessage();

        }
        if (kCCDailyEventMessage.factionEvents == null)
        {
            Debug.Log("kCCDailyEventMessage.factionEvents == null");
            kCCDailyEventMessage.factionEvents = new List<CCDailyEvent>();
        }

        int num = 0;

        if (1 == m_nEventType)
        {
            num = CSVCupCountryEvent.Instance().m_kItems.Count;
        }

        if (2 == m_nEventType)
        {
            // One extra row is reserved for the war-start entry that initMessageEvent writes after
            // the daily events; for example, 3 faction events give 4 rows.
            num = kCCDailyEventMessage.factionEvents.Count + 1;
        }

        // The pool is resized only when the count changes. Extra rows are destroyed from the end,
        // and missing ones are cloned from the hidden template under the grid with local z set to
        // -20.
        if (eventCount != num)
        {
            eventCount = num;
            m_kEventItem.SetActive(false);
            if (num < kList.Count)
            {
                for (int i = kList.Count - 1; i >= num; --i)
                {
                    Destroy(kList[i].gameObject);
                    kList.Remove(kList[i]);
                }
            }
            else
            {
                int numberToGenerate = num - kList.Count;

                for (int i = 0; i < numberToGenerate; i++)
                {
                    GameObject obj = NGUITools.AddChild(m_kGrid, m_kEventItem);
                    Vector3 vLocalPosition = obj.transform.localPosition;
                    vLocalPosition.z = -20;
                    obj.transform.localPosition = vLocalPosition;
                    kList.Add(obj.GetComponent<UICupCountryFocusEventItem>());
                }
            }
        }
        if (1 == m_nEventType)
        {
            initMessageActivity();
        }
        if (2 == m_nEventType)
        {
            initMessageEvent();
        }

        // Layout and opening of rows are deferred to a coroutine so the grid can reposition first.
        StartCoroutine(RefreshUI());
    }

    /// <summary>
    /// Requests a grid reposition and waits one frame for it to apply. It then clicks the open
    /// event's row, and in type 2 also clicks every row whose open-event flag is active.
    /// </summary>
    IEnumerator RefreshUI()
    {
        m_kGrid.GetComponent<UIGrid>().repositionNow = true;
        yield return null;

        //默认打开进行中的事件信息
        if (-1 != m_nowEventIndex)
        {
            kList[m_nowEventIndex].OnClick();
        }
        if (2 == m_nEventType)
        {
            for (int i = 0; i < kList.Count && i < CSVCupCountryEvent.Instance().m_kItems.Count; ++i)
            {
                if (kList[i].m_kOpenEventFlag.activeSelf == true)
                {
                    kList[i].OnClick();
                }
            }
        }
    }

    /// <summary>
    /// Subtracts offset from the local y of every row after nIndex, leaving rows up to nIndex in
    /// place. A negative offset moves those rows back the other way.
    /// </summary>
    public void ShowDetail(int nIndex, float offset)
    {
        for (int i = 0; i < kList.Count; i++ )
        {
            if (i > nIndex)
            {
                kList[i].transform.localPosition -= new Vector3(0, offset, 0);
            }
        }
    }

    /// <summary>
    /// 主要事件
    /// </summary>
    private void initMessageActivity()
    {
        List<string> nowFocusEventCityIDList= SYSCupCountrySystem.Instance().getNowFocusEventCityIDList();//开放的事件时，会有城市ID列表
        // The system's list is read as flat triples of CSV event index, state and special flag.
        // For example, [5,1,2, 6,0,1] yields an open normal event 5 on row 0 and a not-yet-open
        // special event 6 on row 1.
        List<int> temp_kMessList = SYSCupCountrySystem.Instance().getFoucusEventAffectedCitysName();
        // Reset on each rebuild, so when no event is open, no row is opened afterwards.
        m_nowEventIndex = -1;
        m_nowEventID = -1;
        // The row index advances once per triple, so the triples must not outnumber the rows sized
        // from the CSV count.
        int nCount = 0;
        for (int i = 0; i < temp_kMessList.Count; i += 3)
        {
            int nIndex = temp_kMessList[i];
            int nState = temp_kMessList[i + 1];
            int nSpecial = temp_kMessList[i + 2];
            bool IsSpecialActivity = false;
            if (nSpecial == 1)//1为特殊事件，2为普通事件
            {
                IsSpecialActivity = true;
            }
            
            // Rows start wrapped in grey color tags, and only the open event's row drops them.
            string temp_timeStr_End = "[aaaaaa]{0}[-]";
            string temp_CityStr_End = "[aaaaaa]{0}[-]";
            string temp_eventStr_End = "[aaaaaa]{0}[-]";
            
            string strTime = string.Empty;
            string strName = string.Empty;
            string strDetails = string.Empty;
            CSVCupCountryEvent.Item eventItem = CSVCupCountryEvent.Instance().GetItem(nIndex);
            // A missing CSV entry, or a start time with fewer than two parts, stops the fill and
            // leaves later rows as they were.
            if (null == eventItem)
            {
                Debug.LogError("没有" + nIndex + "号事件");
                return;
            }
            if (eventItem.nStartTime.Length < 2)
            {
                Debug.LogError("焦点事件ID" + eventItem.id + "有错误");
                return;
            }
            // End time in minutes comes from the start hour, start minute and duration: 20:30 plus
            // 45 gives 1275, shown as "21:15". The hour is not wrapped, so 23:30 plus 60 reads
            // "24:30".
            int nTempTime = eventItem.nStartTime[0] * 60 + eventItem.nStartTime[1] + eventItem.nDurationTime;
            int nEndHour = nTempTime / 60;
            int nEndMinite = nTempTime % 60;
            
            strTime += StringHelper.SafeStringFormat("{0:00}", eventItem.nStartTime[0]) + ":" + StringHelper.SafeStringFormat("{0:00}", eventItem.nStartTime[1]);
            strTime += "~";
            strTime += StringHelper.SafeStringFormat("{0:00}", nEndHour) + ":" + StringHelper.SafeStringFormat("{0:00}", nEndMinite);
            strName += eventItem.strTitle;
            strDetails += eventItem.strMessage;
            // States 0 and 2 replace the message with fixed not-open or closed text. State 1 keeps
            // the message and fills its placeholders with the current city ID list.
            if (0 == nState)//未开标识0
            {
                strDetails = ConstString.UI_CupCountry_FocusEventNotOpen;
            }
            else if (1 == nState)//开启标识1
            {
                m_nowEventIndex = nCount;
                m_nowEventID=nIndex;
                temp_timeStr_End = "{0}";
                temp_CityStr_End = "{0}";
                temp_eventStr_End = "{0}";
                if (nowFocusEventCityIDList != null && nowFocusEventCityIDList.Count != 0)
                {
                    strDetails = StringHelper.SafeStringFormat(strDetails, nowFocusEventCityIDList.ToArray());
                }
            }
            else if (2 == nState)//关闭标识2
            {
                strDetails = ConstString.UI_CupCountry_FocusEventClosed;
            }
            temp_timeStr_End = StringHelper.SafeStringFormat(temp_timeStr_End, strTime);

            temp_CityStr_End = StringHelper.SafeStringFormat(temp_CityStr_End, strName);
            temp_eventStr_End = StringHelper.SafeStringFormat(temp_eventStr_End, strDetails);

            //加入领取奖励状态
            bool temp_bReceiveState = false;
            // The open event's row, whose ID matches m_nowEventID, gets a receive state of true.
            if (m_nowEventID == nIndex)
            {
                temp_bReceiveState = true;
            }
            
            kList[nCount].SetData(temp_timeStr_End, temp_CityStr_End, temp_eventStr_End, nCount,
                                           eventItem.id, IsSpecialActivity, temp_bReceiveState, eventItem.arrRewards);
            kList[nCount].gameObject.SetActive(true);
            nCount++;
        }
    }


    /// <summary>
    /// Fills rows from the faction's daily events, walking the stored list from its last entry to
    /// its first. It then writes the war-start row into the slot InitDetails reserved after them.
    /// Each row takes its title and message from the faction event CSV by eventType, fills the
    /// message with the event's string parameters, and uses no grey tags and zero rewards.
    /// </summary>
    private void initMessageEvent()
    {

        CCDailyEventMessage kCCDailyEventMessage = SYSCupCountrySystem.Instance().GetDailyEventsMessage();
        if (kCCDailyEventMessage == null)
        {
            Debug.Log("kCCDailyEventMessage == null");
            kCCDailyEventMessage = new CCDailyEventMessage();
        }
        if (kCCDailyEventMessage.factionEvents == null)
        {
            Debug.Log("kCCDailyEventMessage.factionEvents == null");
            kCCDailyEventMessage.factionEvents = new List<CCDailyEvent>();
        }
        int nDataCount = 0;
        for (int i = kCCDailyEventMessage.factionEvents.Count - 1; i >= 0; i--)
        {
            CCDailyEvent kEvent = kCCDailyEventMessage.factionEvents[i];
            int nEventType = kEvent.eventType;

            string temp_timeStr = "[aaaaaa]{0}[-]";
            string temp_CityStr = "[aaaaaa]{0}[-]";
            string temp_eventStr = "[aaaaaa]{0}[-]";

            string strTime = string.Empty;
            string strName = string.Empty;
            string strDetails = string.Empty;

            CSVCupCountryEventFaction.Item eventItem = CSVCupCountryEventFaction.Instance().GetItem(nEventType);
            if (null == eventItem)
            {
                Debug.LogError("没有" + nEventType + "号事件");
                // A missing CSV entry ends the fill before the war-start row is written.
                return;
            }
            strTime += UT_TimeSystem.FormatTime(kEvent.date, "MM/dd HH:mm");
            strName += eventItem.strTitle;
            strDetails += StringHelper.SafeStringFormat(eventItem.strMessage, kEvent.stringParams.ToArray());
            temp_timeStr = "{0}";
            temp_CityStr = "{0}";
            temp_eventStr = "{0}";

            temp_timeStr = StringHelper.SafeStringFormat(temp_timeStr, strTime);
            temp_CityStr = StringHelper.SafeStringFormat(temp_CityStr, strName);
            temp_eventStr = StringHelper.SafeStringFormat(temp_eventStr, strDetails);
            kList[nDataCount].SetData(temp_timeStr, temp_CityStr, temp_eventStr, nDataCount, eventItem.id, false, false, new int[] { 0, 0, 0, 0 });
            kList[nDataCount].gameObject.SetActive(true);
            nDataCount++;

        }

        CupCountryData myCupCountryData = SYSCupCountrySystem.Instance().GetCupCountryData();
        // Entry 0 of the faction event CSV supplies the war-start row's title and message, and
        // m_kWarStart supplies its time.
        CSVCupCountryEventFaction.Item startEventItem = CSVCupCountryEventFaction.Instance().GetItem(0);

        ulong startTime = (ulong)myCupCountryData.m_kWarStart;

        kList[nDataCount].SetData(UT_TimeSystem.FormatTime(startTime, "MM/dd HH:mm"), startEventItem.strTitle, startEventItem.strMessage, nDataCount, startEventItem.id, false, false, new int[] { 0, 0, 0, 0 });
        kList[nDataCount].gameObject.SetActive(true);

    }

    /// <summary>
    /// Finds the triple whose event index equals eventID, writes 2 into its third entry in the list
    /// returned by the system, and tells the row at the same position to show as received. Row
    /// positions match initMessageActivity because both count one row per triple in the same order.
    /// An unmatched ID changes nothing.
    /// </summary>
    void onReceived(int eventID)
    {
        List<int> temp_kMessList = SYSCupCountrySystem.Instance().getFoucusEventAffectedCitysName();

        int nCount = 0;
        for (int i = 0; i < temp_kMessList.Count; i += 3)
        {
            if (temp_kMessList[i] == eventID)
            {
                temp_kMessList[i + 2] = 2;
                kList[nCount].Received();
                break;
            }
            nCount++;
        }

    }

    /// <summary>
    /// Deactivates without an animation, after which InitDetails ignores messages until the object
    /// is active again.
    /// </summary>
    void OnClose(GameObject kGo)
    {
        this.gameObject.SetActive(false);
    }
}
