/********************************************************************
	created:	2013/08/26
	created:	26:8:2013   9:40
	file path:	Main/Code/UI/Answer
	file base:	UIAnswerPanel
	file ext:	CS
	
	purpose:	Panel for answering
*********************************************************************/
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Drives a timed multiple-choice quiz panel for one activity, switching between begin, answering,
/// waiting and no-answers-left panels. SetData loads the activity's rule text, open hours, answer
/// type and purchase cap from CSV tables. Every message registered on the answer message type lands
/// in OnUpdateQuestion, which rereads the player's stored event record through GetAnswerData and
/// then refreshes the counts, the current question or the right/wrong mark. Button handlers send
/// requests through SendMsgToServer, whose parameter list always starts with the activity ID and
/// the request sub-type. Update runs every frame to tick the countdown, submit a no-answer on
/// timeout, and enable or disable the next-question and answer buttons from m_eAnswerState and
/// m_bSelectAnswer.
/// </summary>
public class UIAnswerPanel : MonoBehaviour
{
    /// <summary>
    /// Sizes the four button, label and mark arrays; OnAnswerButtonClicked only recognises the
    /// names buttonAnswer-1 to buttonAnswer-4, so this count and those cases must agree.
    /// </summary>
    private const int ANSWER_BUTTON_COUNT = 4;

    public GameObject[] m_kButtonAnswer = new GameObject[ANSWER_BUTTON_COUNT];
    public UILabel[] m_kLabButtonAnswer = new UILabel[ANSWER_BUTTON_COUNT];

    public UILabel m_kLabCorrectAnswerCount;    //正确率
    public UILabel m_kLabLeftAnswerCount;       //剩余数量
    public UILabel m_kLabRule;                  //规则
    public UILabel m_kLabTitle;                 //标题
    public UILabel m_kLabCountdown;             //倒计时
    public UILabel m_kLabQuestionContent;       //当前问题内容
    public UILabel m_kLabNextQuestion;          //下一题
    public UILabel m_kLabPleaseBuyAnswerCount;  //请购买答题次数

    public GameObject m_kPanelBeginAnswer;
    public GameObject m_kPanelAnswering;
    public GameObject m_kPanelNoAnswerLeftCount;

    public GameObject m_kButtonBeginAnswer;
    public GameObject m_kButtonRankingAward;
    public GameObject m_kButtonRank;
    public GameObject m_kButtonBuyAnswerCount1;
    public GameObject m_kButtonBuyAnswerCount2;
    public GameObject m_kButtonNextQuestion;

    public UITexture m_kTexButtonNextQuestion;

    //答对或者答错标记
    public UITexture[] m_kTexIsCorrect = new UITexture[ANSWER_BUTTON_COUNT];

    /// <summary>
    /// Scrolling list that UpdateCurrentReward fills with the current question's rewards.
    /// </summary>
    public UT_UIDragPanel m_kUIDragPanel;
    /// <summary>
    /// Created the first time the ranking-award button is pressed, then reused by reactivating it.
    /// </summary>
    private UIAnswerReward m_kAnswerReward;

    /// <summary>
    /// Current phase; besides choosing which sub-panel shows, it gates the countdown and the
    /// enabled state of the next-question and answer buttons on every frame.
    /// </summary>
    private EAnswerState m_eAnswerState;

    private int m_nCorrectAnswerCount;//正确率
    private int m_nLeftAnswerCount;//剩余数量
    private int m_nCurrentQuestionID;//当前问题ID
    private int m_nAnswerCount;//答题数
    private int m_nBuyAnswerCount;//今日可购买次数
    private int m_nBuyAnswerCountLimit;//今日可购买次数上限
    /// <summary>
    /// Time left for the current question, loaded from the question table and decremented by
    /// RefreshCountDown; it is -1 when the question row is missing.
    /// </summary>
    private int m_nCountDown;
    /// <summary>
    /// Set when a purchase is confirmed and cleared after the sub-type 2 reply shows the
    /// gained-count notice, so that notice appears once per purchase.
    /// </summary>
    private int m_nBuyCount = 0;//要购买的次数

    /// <summary>
    /// Adjusted server time of the last countdown tick. It is static, so every instance of this
    /// panel shares it, and it follows the current time on every frame while no countdown is
    /// running.
    /// </summary>
    private static ulong ulStartTime = 0;

    //是否选择了答案
    private bool m_bSelectAnswer = false;//当前题目是否选择了答案;

    private int m_nStartTime = 0;//答题开始的时间 小时
    private int m_nEndTime = 0;//答题结束的时间 小时

    /// <summary>
    /// Copied from the activity row's nParam1 and passed to the reward panel.
    /// </summary>
    private int m_nAnswerType = 1;//答题类型
    private int m_nActivityID = 0;//答题对应的活动ID

    /// <summary>
    /// The question ID and chosen index are captured when an answer is sent or the timer runs out.
    /// The result reply uses them to look up the correct answer and place the mark.
    /// </summary>
    private int m_nLastQuestionId;
    private int m_nLastQuestionSelected;

    /// <summary>
    /// Per-activity entry point. A zero ID, or the ID already loaded, returns at once and keeps the
    /// current quiz state. m_nActivityID must be assigned before Init runs, because Init reads the
    /// stored event record keyed by it.
    /// </summary>
    public void SetData(int nActivityID)
    {
        if (m_nActivityID == nActivityID || nActivityID == 0)
        {
            return;
        }

        m_nActivityID = nActivityID;

        Init();
        InitLableRule();
        InitTime();
        InitAnswerType();
        InitBuyAnswerCountLimit();
        InitCorrectTex();
    }

    void Start()
    {
        // Wires the button callbacks and the server message handler; OnDestroy removes the message
        // registration.
        UIEventListener.Get(m_kButtonBeginAnswer).onClick = OnBeginAnswer;
        UIEventListener.Get(m_kButtonRankingAward).onClick = OnRankingAward;
        UIEventListener.Get(m_kButtonRank).onClick = onRank;
        UIEventListener.Get(m_kButtonBuyAnswerCount1).onClick = OnBuyAnswerCount;//购买答题次数
        UIEventListener.Get(m_kButtonBuyAnswerCount2).onClick = OnBuyAnswerCount;
        UIEventListener.Get(m_kButtonNextQuestion).onClick = OnNextQuestion;//下一题

        MessageDispatcher.Instance().RegeditMsgFunc((int)MsgType.MSG_ACTIVITY_EVENT_ANSWER, OnUpdateQuestion);


        for (int i = 0; i < m_kButtonAnswer.Length; i++)
        {
            // OnAnswerButtonClicked identifies the pressed button by this name, so index 0 becomes
            // buttonAnswer-1.
            m_kButtonAnswer[i].name = "buttonAnswer-" + (i + 1);
            UIEventListener.Get(m_kButtonAnswer[i]).onClick = OnAnswerButtonClicked;
        }

        m_kLabPleaseBuyAnswerCount.text = ConstString.UI_Answer_Please_But_Answer_Count;
    }

    /// <summary>
    /// 初始化onOpen
    /// </summary>
    void Init()
    {
        // Resets to the begin panel. When a stored record exists, it restores the correct,
        // remaining and purchasable counts; with no record, the labels keep their previous text.
        UpdateAnsterState(EAnswerState.AS_Begin);

        AnswerData kAnswerData = GetAnswerData();
        if (kAnswerData != null)
        {
            UpdateCorrectAnswerCount(kAnswerData.m_nCorrectAnswerCount);
            UpdateAnswerLeftCount(kAnswerData.m_nLeftAnswerCount);
            UpdateBuyAnswerCount(kAnswerData.m_nBuyAnswerCount);
        }
    }

    /// <summary>
    /// 初始化答题时间
    /// </summary>
    void InitTime()
    {
        // Follows the activity row's nParam1 to the choice-quest row and splits iDailyTimes on a
        // space into an opening and a closing hour. For "10 22", IsAnswerOpen accepts hours 10
        // through 21.
        CSVActivity.Item kActivityItem = CSVActivity.Instance().GetItem(m_nActivityID);
        int activeId = kActivityItem.nParam1;
        //获取hour
        CSVChoiceQuest.Item kChoiceQuestItem = CSVChoiceQuest.Instance().GetItem(activeId);
        string[] DailyTimes = kChoiceQuestItem.iDailyTimes.Split(' ');
        m_nStartTime = int.Parse(DailyTimes[0]);
        m_nEndTime = int.Parse(DailyTimes[1]);
    }

    /// <summary>
    /// 初始化答题类型
    /// </summary>
    void InitAnswerType()
    {
        // The same nParam1 that keys the choice-quest table is kept as the answer type.
        CSVActivity.Item kActivityItem = CSVActivity.Instance().GetItem(m_nActivityID);
        m_nAnswerType = kActivityItem.nParam1;
    }

    /// <summary>
    /// Reads the daily purchase cap iBuyTop through the same activity-to-choice-quest lookup.
    /// </summary>
    void InitBuyAnswerCountLimit()
    {
        CSVActivity.Item kActivityItem = CSVActivity.Instance().GetItem(m_nActivityID);
        int activeId = kActivityItem.nParam1;
        CSVChoiceQuest.Item kChoiceQuestItem = CSVChoiceQuest.Instance().GetItem(activeId);
        m_nBuyAnswerCountLimit = kChoiceQuestItem.iBuyTop;
    }

    /// <summary>
    /// Hides every right/wrong mark so a newly loaded activity starts without marks.
    /// </summary>
    void InitCorrectTex()
    {
        foreach(UITexture texture in m_kTexIsCorrect)
        {
            texture.gameObject.SetActive(false);
        }
    }

    void OnDestroy()
    {
        MessageDispatcher.Instance().UnRegeditMsgFunc((int)MsgType.MSG_ACTIVITY_EVENT_ANSWER, OnUpdateQuestion);
    }

    /// <summary>
    /// Reads nothing from the stream. It rereads the stored event record through GetAnswerData, so
    /// the panel shows whatever that record holds when the message arrives. It branches on the
    /// record's event type, and any other type is ignored.
    /// </summary>
    void OnUpdateQuestion(int iMsgType, System.IO.MemoryStream kStream)
    {
        AnswerData kAnswerData = GetAnswerData();
        if (kAnswerData == null)
        {
            return;
        }

        if (kAnswerData.m_eSubType == 3)//答题结果
        {
            // After a result the panel enters waiting. The answering panel stays visible, the
            // timer stops, and Update unlocks the next-question button.
            UpdateAnsterState(EAnswerState.AS_Waiting);
            UpdateCorrectAnswerCount(kAnswerData.m_nCorrectAnswerCount);
            UpdateAnswerLeftCount(kAnswerData.m_nLeftAnswerCount);

            //设置答对或者答错图片
            if (m_nLastQuestionSelected != 5)//最后一题没有选就不做操作
            {
                // Looks up the question that was answered, not the current one. Only the slot at
                // the recorded selection minus 1 gets a texture, the right one or the fail one,
                // and the other slots are hidden. For example, a recorded selection of 2 on a
                // question whose nRightAnswer is 3 puts the fail texture on slot 1.
                CSVChoiceQuestList.Item item = CSVChoiceQuestList.Instance().GetItem(m_nLastQuestionId);

                for(int i=0;i<m_kTexIsCorrect.Length;i++)
                {
                    if(m_nLastQuestionSelected - 1 == i)
                    {
                        if (item.nRightAnswer == m_nLastQuestionSelected)
                        {
                            RenderUtility.LoadUITexture(m_kTexIsCorrect[i], "Common/Icon/Right_Tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED);
                        }
                        else
                        {
                            RenderUtility.LoadUITexture(m_kTexIsCorrect[i], "Common/Icon/Fail_Tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED);
                        }
                        m_kTexIsCorrect[i].gameObject.SetActive(true);
                    }
                    else
                    {
                        m_kTexIsCorrect[i].gameObject.SetActive(false);
                    }
                }
            }
        }
        else if (kAnswerData.m_eSubType == 1)//第一题,此时服务端主动推送
        {
            if (kAnswerData != null)
            {
                // A new question clears the selection flag, so RefreshCountDown ticks again and
                // RefreshAnswerButton re-enables the buttons on the next frame.
                m_bSelectAnswer = false;
                UpdateAnsterState(EAnswerState.AS_Ing);
                UpdateCorrectAnswerCount(kAnswerData.m_nCorrectAnswerCount);
                UpdateAnswerLeftCount(kAnswerData.m_nLeftAnswerCount);
                // Loads the pushed question's text, rewards and a fresh countdown.
                UpDateCurrentQuestionID(kAnswerData.m_nCurrentQuesID);
                UpdateAnswerCount(kAnswerData.m_nAnswerCount);
                UpdateBuyAnswerCount(kAnswerData.m_nBuyAnswerCount);
            }
        }
        else if (kAnswerData.m_eSubType == 2 && kAnswerData != null)//第二题
        {
            // Refreshes the remaining and purchasable counts. If a purchase is pending, it also
            // shows the gained-count notice once.
            UpdateAnswerLeftCount(kAnswerData.m_nLeftAnswerCount);
            UpdateBuyAnswerCount(kAnswerData.m_nBuyAnswerCount);
            if (m_nBuyCount > 0)
            {
                SYSInfoSystem.Instance().AddUIMessageNotice(string.Format(ConstString.UI_Get_Answer_Count, m_nBuyCount));
                m_nBuyCount = 0;
            }
        }
    }

    AnswerData GetAnswerData()
    {
        // The stored record for this activity; a null entry yields null.
        sanguoprotocol.GameEvent kData = PlayerData.Instance().m_kDataAnswer[m_nActivityID];
        if (kData == null)
        {
            return null;
        }

        AnswerData kAnswerData = new AnswerData();
        // Copies fixed intparam positions: 0 activity, 1 remaining, 2 purchasable, 3 answered, 4
        // correct and 6 current question. Position 5 is not read, and the record needs at least
        // seven values for these reads.
        kAnswerData.m_eSubType = kData.eventtype;
        kAnswerData.m_nActivityID = kData.intparam[0];
        kAnswerData.m_nLeftAnswerCount = kData.intparam[1];
        kAnswerData.m_nBuyAnswerCount = kData.intparam[2];
        kAnswerData.m_nAnswerCount = kData.intparam[3];
        kAnswerData.m_nCorrectAnswerCount = kData.intparam[4];
        kAnswerData.m_nCurrentQuesID = kData.intparam[6];

        return kAnswerData;
    }

    int GetCorrectAnswerCount()
    {
        return 0;
    }

    int GetCountDownByQuesID(int nQuesID)
    {
        // Returns the question row's nCountDown, or -1 when the row is missing. With -1, the next
        // RefreshCountDown finds no time left and submits a no-answer at once.
        int nTime = -1;

        CSVChoiceQuestList.Item kItem = CSVChoiceQuestList.Instance().GetItem(nQuesID);
        if (kItem != null)
        {
            nTime = kItem.nCountDown;
        }

        return nTime;
    }

    public CSVResources.Item GetResourcesItemByRewardType(ERewardType eMainType, int nSubType)
    {
        // Scans linearly for the first resource row whose type and sub-type both match. When none
        // does, it returns a default-constructed item rather than null.
        CSVResources.Item kItem = new CSVResources.Item();

        foreach (var temp in CSVResources.Instance().m_kItems)
        {
            CSVResources.Item tempItem = temp.Value;
            if (tempItem.nType == (int)eMainType && tempItem.nSubType == nSubType)
            {
                kItem = tempItem;

                break;
            }
        }

        return kItem;
    }

    void UpDateCurrentQuestionID(int nID)
    {
        // A non-positive ID is only logged; the content, reward and countdown updates still run
        // with it.
        if (nID <= 0)
        {
            Debug.LogError("answer question id must greater then 0");
        }

        m_nCurrentQuestionID = nID;
        UpdateCurrentQuestionContent(m_nCurrentQuestionID);
        UpdateCurrentReward(m_nCurrentQuestionID);
        // Runs after the content update, so each new question starts with its own full countdown.
        SetCountDownByQuesID(m_nCurrentQuestionID);
    }

    void UpdateCurrentReward(int nID)
    {
        // Gathers up to six non-empty reward strings in order, converts each with FillResData and
        // hands them to the drag panel. A missing question row leaves the previous rewards on
        // show.
        CSVChoiceQuestList.Item item = CSVChoiceQuestList.Instance().GetItem(nID);
        if (item != null)
        {
            var list = new List<object>();
            if (item.nReward1 != null && item.nReward1 != string.Empty)
            {
                list.Add(SYSInfoSystem.Instance().FillResData(item.nReward1));
            }
            if (item.nReward2 != null && item.nReward2 != string.Empty)
            {
                list.Add(SYSInfoSystem.Instance().FillResData(item.nReward2));
            }
            if (item.nReward3 != null && item.nReward3 != string.Empty)
            {
                list.Add(SYSInfoSystem.Instance().FillResData(item.nReward3));
            }
            if (item.nReward4 != null && item.nReward4 != string.Empty)
            {
                list.Add(SYSInfoSystem.Instance().FillResData(item.nReward4));
            }
            if (item.nReward5 != null && item.nReward5 != string.Empty)
            {
                list.Add(SYSInfoSystem.Instance().FillResData(item.nReward5));
            }
            if (item.nReward6 != null && item.nReward6 != string.Empty)
            {
                list.Add(SYSInfoSystem.Instance().FillResData(item.nReward6));
            }
            m_kUIDragPanel.SetData(list, false);
        }
    }

    void UpdateCurrentQuestionContent(int nID)
    {
        CSVChoiceQuestList.Item kItem = CSVChoiceQuestList.Instance().GetItem(nID);
        if (kItem != null)
        {
            m_kLabQuestionContent.text = kItem.nDesc;

            // Options are stored as one '|'-separated string. "A|B|C" fills three labels and hides
            // the fourth, and the hiding acts on the label objects in m_kLabButtonAnswer.
            string[] answers = kItem.nAnswer.Split('|');
            int nCount = answers.Length;

            for (int i = 0; i < m_kLabButtonAnswer.Length; i++)
            {
                if (i < nCount)
                {
                    m_kLabButtonAnswer[i].text = answers[i];
                    m_kLabButtonAnswer[i].gameObject.SetActive(true);
                }
                else
                {
                    m_kLabButtonAnswer[i].gameObject.SetActive(false);
                }
            }
        }
    }

    void UpdateAnswerLeftCount(int nLeftCount)
    {
        // Negative counts are stored and shown as 0, so m_nLeftAnswerCount never goes below zero.
        // OnBeginAnswer and OnNextQuestion test it before requesting a question.
        if (nLeftCount > 0)
        {
            m_nLeftAnswerCount = nLeftCount;
            
            m_kLabLeftAnswerCount.text = string.Format(ConstString.UI_Left_Answer, m_nLeftAnswerCount);
        }
        else
        {
            m_nLeftAnswerCount = 0;
            m_kLabLeftAnswerCount.text = string.Format(ConstString.UI_Left_Answer, m_nLeftAnswerCount);
        }
    }

    void UpdateCorrectAnswerCount(int nCorrectCount)
    {
        m_nCorrectAnswerCount = nCorrectCount;
        m_kLabCorrectAnswerCount.text = string.Format(ConstString.UI_Correct_Answer_Count, m_nCorrectAnswerCount);
    }

    void UpdateAnswerCount(int nAnswerCount)
    {
        m_nAnswerCount = nAnswerCount;

        // The answered count is shown through the title label.
        m_kLabTitle.text = string.Format(ConstString.UI_Answer_Count,  m_nAnswerCount);
    }

    void UpdateBuyAnswerCount(int nBuyAnswerCount)
    {
        // OnBuyAnswerCount refuses to open the buy dialog when this is 0 or below.
        m_nBuyAnswerCount = nBuyAnswerCount;
    }

    void RefreshCountDown()
    {
        // Called every frame, and it only ticks while answering with no choice made. When the
        // adjusted server time has moved at least 1 past ulStartTime, m_nCountDown drops by one
        // and ulStartTime moves to now. In every other state ulStartTime follows the current time,
        // so the first tick of a question is measured from the frame it started.
        if(m_eAnswerState == EAnswerState.AS_Ing && !m_bSelectAnswer)
        {
            if (m_nCountDown > 0)
            {
                ulong ulCurTime = Singleton<UT_TimeSystem>.Instance().GetServerTime() + (ulong)SYSInfoSystem.Instance().GetTimeSpanOffset();
                if (ulCurTime - ulStartTime >= 1)
                {
                    m_nCountDown--;
                    string formatString = ConstString.UI_Count_Down_Bigger_Than_10;

                    // The label format switches below 10; when 10 becomes 9, the smaller-than-10
                    // format is used.
                    if (m_nCountDown < 10)
                    {
                        formatString =  ConstString.UI_Count_Down_Smaller_Than_10;
                    }


                    m_kLabCountdown.text = string.Format(formatString, m_nCountDown);
                    ulStartTime = Singleton<UT_TimeSystem>.Instance().GetServerTime() + (ulong)SYSInfoSystem.Instance().GetTimeSpanOffset();
                }
            }
            else
            {
                // On timeout it records the question with the no-answer index for the result reply
                // and submits that index. It moves to waiting first, so this branch does not run
                // again on the next frame.
                m_nLastQuestionId = m_nCurrentQuestionID;
                m_nLastQuestionSelected = (int)EAnswerIndex.EAI_None;

                UpdateAnsterState(EAnswerState.AS_Waiting);
                SendAnswerIndexToServer((int)EAnswerIndex.EAI_None);

                ulStartTime = Singleton<UT_TimeSystem>.Instance().GetServerTime() + (ulong)SYSInfoSystem.Instance().GetTimeSpanOffset();
            }
        }
        else
        {
            ulStartTime = Singleton<UT_TimeSystem>.Instance().GetServerTime() + (ulong)SYSInfoSystem.Instance().GetTimeSpanOffset();
        }
    }

    void UpdateAnsterState(EAnswerState eAnswerState)
    {
        // Sets the state and toggles the three sub-panels. Waiting changes no panel, so the
        // answering panel stays on screen while the result is shown.
        m_eAnswerState = eAnswerState;
        switch (eAnswerState)
        {
            case EAnswerState.AS_Begin:
                {
                    m_kPanelBeginAnswer.gameObject.SetActive(true);
                    m_kPanelAnswering.gameObject.SetActive(false);
                    m_kPanelNoAnswerLeftCount.gameObject.SetActive(false);
                
                    break;
                }
            case EAnswerState.AS_Ing:
                {
                    m_kPanelBeginAnswer.gameObject.SetActive(false);
                    m_kPanelAnswering.gameObject.SetActive(true);
                    m_kPanelNoAnswerLeftCount.gameObject.SetActive(false);
                    break;
                }
            case EAnswerState.AS_Waiting:
                {
                    break;
                }
            case EAnswerState.AS_No_Left_Count:
                {
                    m_kPanelBeginAnswer.gameObject.SetActive(false);
                    m_kPanelAnswering.gameObject.SetActive(false);
                    m_kPanelNoAnswerLeftCount.gameObject.SetActive(true);

                    break;
                }
            default:
                break;
        }
    }

    #region 按钮回调

    /// <summary>
    /// Requests a question only within the open hours and with answers left; otherwise a notice
    /// names the check that failed.
    /// </summary>
    void OnBeginAnswer(GameObject go)
    {
        //check answer time
        if (IsAnswerOpen())
        {
            if (m_nLeftAnswerCount > 0)
            {
                SendMsgToServer((int)EAnswerSubType.EAST_Question);
            }
            else
            {
                SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Answer_Count_Is_Not_Enough);
            }
        }
        else
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Answer_Is_Not_Open);
        }
    }

    void OnRankingAward(GameObject go)
    {
        // The reward panel is built from a prefab under this panel on first use and kept in
        // m_kAnswerReward. Later presses just reactivate it, and both paths refresh it with
        // m_nAnswerType.
        if (m_kAnswerReward == null)
        {
            GameObject kPrefab = ResourceMgr.LoadUIResources("UI/UI_Answer_Reward_Prefab");
            GameObject kObj = UIManager.AddChild(gameObject, kPrefab);
            m_kAnswerReward = kObj.GetComponent<UIAnswerReward>();
            m_kAnswerReward.gameObject.SetActive(true);
        }
        else
        {
            m_kAnswerReward.gameObject.SetActive(true);
        }

        m_kAnswerReward.SetData(m_nAnswerType);
    }

    void onRank(GameObject go)
    {
        // Takes the ranking UI type from this activity's first top-list row, then counts the
        // earlier rows of that type in m_kItems enumeration order; that count becomes the ranking
        // UI's index. Rows for closed activities are skipped, and rows without a positive activity
        // ID always count. For example, rows for an open activity, a closed activity and then this
        // one give index 1. With no row for this activity, nothing opens.
        ERankUIType eType = ERankUIType.ERUT_None;
        int nIndex = 0;
        foreach (var temp in CSVTopList.Instance().m_kItems)
        {
            CSVTopList.Item item = temp.Value;
            if (item.nActiveID == m_nActivityID)
            {
                eType = (ERankUIType)item.nUIType;
                break;
            }
        }
        if (eType == ERankUIType.ERUT_None)
            return;

        foreach (var temp in CSVTopList.Instance().m_kItems)
        {
            CSVTopList.Item item = temp.Value;
            if (item.nActiveID == m_nActivityID)
            {
                break;
            }
            if (item.nUIType == (int)eType)
            {
                if (item.nActiveID > 0)
                {
                    if (false == Singleton<SYSActivitySystem>.Instance().IsActivtiyOpen(item.nActiveID))
                        continue;
                }
                ++nIndex;
            }
        }

        GameObject obj = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_Ranking, false, nIndex);
        obj.transform.position = new Vector3(0.0f, 0.0f, -1.0f);
    }

    /// <summary>
    /// Needs answers left, then acts only while waiting: it clears the last result's marks and asks
    /// for the next question.
    /// </summary>
    void OnNextQuestion(GameObject go)
    {
        if (m_nLeftAnswerCount <= 0)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Answer_Count_Is_Not_Enough);
            return;
        }

        if (m_eAnswerState == EAnswerState.AS_Waiting)
        {
            foreach (UITexture kTexture in m_kTexIsCorrect)
            {
                kTexture.gameObject.SetActive(false);
            }

            SendMsgToServer((int)EAnswerSubType.EAST_Question);
        }
    }

    /// <summary>
    /// Outside the open hours, or with no purchases left today, it only shows a notice. Otherwise
    /// it opens the buy dialog, wires its confirm and add callbacks, and fills it with the
    /// remaining answer count and the price.
    /// </summary>
    void OnBuyAnswerCount(GameObject go)
    {
        if (!IsAnswerOpen())
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Answer_Is_Not_Open);
            return;
        }

        if (m_nBuyAnswerCount <= 0)
        {
            CSVActivity.Item kLimitActivityItem = CSVActivity.Instance().GetItem(m_nActivityID);
            int nLimitActiveId = kLimitActivityItem.nParam1;
            CSVChoiceQuest.Item kLimitChoiceQuestItem = CSVChoiceQuest.Instance().GetItem(nLimitActiveId);
            SYSInfoSystem.Instance().AddUIMessageNotice(string.Format(ConstString.UI_Answer_Buy_Answer_Count_Limit, kLimitChoiceQuestItem.id));
            return;
        }

        GameObject kObj = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_BuyAnswerCount, false);
        kObj.transform.localPosition = gameObject.transform.localPosition + new Vector3(0.0f, 0.0f, -1.0f);
        UIBuyAnswerCount kUIBuyAnswerCount = kObj.GetComponent<UIBuyAnswerCount>();
        kUIBuyAnswerCount.SetLeftBuyCount(m_nBuyAnswerCount);//设置剩余次数
        kUIBuyAnswerCount.OnBuyClicked = OnBuyAnswerCountConfirm;
        kUIBuyAnswerCount.OnAddClicked = OnAddCountClicked;

        AnswerData kAnswerData = GetAnswerData();

        CSVActivity.Item kActivityItem = CSVActivity.Instance().GetItem(m_nActivityID);
        int activeId = kActivityItem.nParam1;
        CSVChoiceQuest.Item kChoiceQuestItem = CSVChoiceQuest.Instance().GetItem(activeId);
        int nRewardType = 0;
        int nRewardSubType = 0;
        int nCost = 0;
        int nBuyCount = 0;

        // iBuyCost is read as type|sub-type|cost, so "1|2|50" gives type 1, sub-type 2 and cost
        // 50. With fewer than three parts, all three stay 0.
        string[] costStrings = kChoiceQuestItem.iBuyCost.Split('|');

        if (costStrings.Length >= 3)
        {
            nRewardType = int.Parse(costStrings[0]);
            nRewardSubType = int.Parse(costStrings[1]);
            nCost = int.Parse(costStrings[2]);
        }

        nBuyCount = kChoiceQuestItem.iGetCounts;

        // The dialog receives the remaining count from the stored record, not from
        // m_nLeftAnswerCount.
        kUIBuyAnswerCount.SetData(kAnswerData.m_nLeftAnswerCount, nCost, nRewardSubType, (ERewardType)nRewardType);
    }

    void OnBuyAnswerCountConfirm(int nCount)
    {
        // Remembers the amount for the notice in OnUpdateQuestion and sends it as the single extra
        // parameter of the buy request.
        m_nBuyCount = nCount;

        List<int> list = new List<int>();
        list.Add(nCount);
        SendMsgToServer((int)EAnswerSubType.EAST_BuyAnswerCount, list);
    }

    void OnAddCountClicked()
    {
        // Shows a notice with the choice-quest row id and the purchases still allowed today.
        CSVActivity.Item kActivityItem = CSVActivity.Instance().GetItem(m_nActivityID);
        int activeId = kActivityItem.nParam1;
        CSVChoiceQuest.Item kChoiceQuestItem = CSVChoiceQuest.Instance().GetItem(activeId);
        SYSInfoSystem.Instance().AddUIMessageNotice(string.Format(ConstString.UI_Answer_Buy_Answer_Count_Left, kChoiceQuestItem.id, m_nBuyAnswerCount));
    }
    void OnAnswerButtonClicked(GameObject go)
    {
        // All answer buttons are locked right away, so only one choice can be sent per question.
        // Update keeps them locked until the next question arrives.
        if (m_bSelectAnswer)
        {
            return;
        }
        m_bSelectAnswer = true;
        foreach (GameObject kButton in m_kButtonAnswer)
        {
            kButton.GetComponent<BoxCollider>().enabled = false;
        }

        // Maps the name given in Start to an answer index, and an unknown name keeps 0. The
        // question ID and choice are saved for the result reply before sending.
        int nIndex = 0;
        switch (go.name)
        {
            case "buttonAnswer-1":
            {
                    nIndex = (int)EAnswerIndex.EAI_A;
                    break;
            }
            case "buttonAnswer-2":
            {
                    nIndex = (int)EAnswerIndex.EAI_B;
                    break;
            }
            case "buttonAnswer-3":
            {
                    nIndex = (int)EAnswerIndex.EAI_C;
                    break;
            }
            case "buttonAnswer-4":
            {
                    nIndex = (int)EAnswerIndex.EAI_D;
                    break;
            }
        }

        m_nLastQuestionId = m_nCurrentQuestionID;
        m_nLastQuestionSelected = nIndex;
        SendAnswerIndexToServer(nIndex);
    }

    void SendMsgToServer(int msgType, List<int> intParam = null)
    {
        // Builds the request as [activity ID, sub-type, extras...] and sends it on
        // CS_ACTIVITY_EVENT, then calls DisableScreenWaitForMsg for the answer message type.
        sanguoprotocol.GameEvent kEvent = new sanguoprotocol.GameEvent();
        kEvent.intparam = new List<int>();
        kEvent.intparam.Add(m_nActivityID);
        kEvent.intparam.Add(msgType);

        if (intParam != null)
        {
            for (int i = 0; i < intParam.Count; i++)
            {
                kEvent.intparam.Add(intParam[i]);
            }
        }

        Game.Instance().GetNetMsgSender().Send(kEvent, ProtocolType.CS_ACTIVITY_EVENT);
        Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)MsgType.MSG_ACTIVITY_EVENT_ANSWER);
    }

    public void SendAnswerIndexToServer(int nAnswerIndex)
    {
        // Sends the index as a result request; RefreshCountDown also uses this to submit a
        // no-answer on timeout.
        List<int> intParam = new List<int>();
        intParam.Add(nAnswerIndex);
        SendMsgToServer((int)EAnswerSubType.EAST_Result, intParam);
    }
    #endregion

    void SetCountDownByQuesID(int nQuesID)
    {
        // Loads the question's time limit and shows it with the 10-or-more format before the first
        // tick.
        m_nCountDown = GetCountDownByQuesID(nQuesID);
        m_kLabCountdown.text = string.Format(ConstString.UI_Count_Down_Bigger_Than_10, m_nCountDown);
    }

    void RefreshPanel()
    {
        // Switches to the no-answers-left panel only from the begin state.
        if (m_nLeftAnswerCount <= 0 && m_eAnswerState == EAnswerState.AS_Begin)
        {
            UpdateAnsterState(EAnswerState.AS_No_Left_Count);
        }
    }

    void RefreshNextQuestionButton()
    {
        // The next-question button is clickable, with the Button03 texture, only while waiting; in
        // every other state it is disabled and shows Button04.
        if(m_eAnswerState == EAnswerState.AS_Waiting)
        {
            m_kButtonNextQuestion.GetComponent<BoxCollider>().enabled = true;
            
            RenderUtility.LoadUITexture(m_kTexButtonNextQuestion, "Common/Button/Button03_Tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED);
        }
        else
        {
            m_kButtonNextQuestion.GetComponent<BoxCollider>().enabled = false;
            RenderUtility.LoadUITexture(m_kTexButtonNextQuestion, "Common/Button/Button04_Tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED);
            
        }
    }

    void RefreshAnswerButton()
    {
        // Colliders follow the state on every frame: off while waiting or after a choice, and on
        // otherwise, including the begin state.
        if(m_eAnswerState == EAnswerState.AS_Waiting || m_bSelectAnswer)
        {
            foreach (GameObject kButton in m_kButtonAnswer)
            {
                kButton.GetComponent<BoxCollider>().enabled = false;
            }
        }
        else
        {
            foreach (GameObject kButton in m_kButtonAnswer)
            {
                kButton.GetComponent<BoxCollider>().enabled = true;
            }
        }
    }

    void Update()
    {

        // The countdown runs first, so when a timeout switches to waiting, the same frame disables
        // the answer buttons and enables next-question.
        RefreshCountDown();

        RefreshNextQuestionButton();

        RefreshAnswerButton();
    }

    void InitLableRule()
    {
        // Shows the activity row's tip text; a missing row leaves the label unchanged.
        CSVActivity.Item kItem = CSVActivity.Instance().GetItem(m_nActivityID);
        if (kItem != null)
        {
            m_kLabRule.text = kItem.strTip;
        }
    }

    bool IsAnswerOpen()
    {
        // Open when the server hour lies in [start, end), and minutes play no part. A range such
        // as 22 to 2 matches no hour.
        int nStartHour = m_nStartTime;
        int nEndHour = m_nEndTime;
        int nHour;
        int nMinute;

        System.DateTime kDateTime = UT_TimeSystem.ServerTimeToDate();
        nHour = kDateTime.Hour;
        nMinute = UT_TimeSystem.ServerTimeToDate().Minute;

        if (nHour >= nStartHour && nHour < nEndHour)
        {
            return true;
        }

        return false;
    }

    public EAnswerState GetAnswerState()
    {
        return m_eAnswerState;
    }
}
