/*
 * Drives the returning-player window, which has three tabs: daily quests, seven-day quests, and
 * the caller bound to this player. Start builds the tab buttons and a pool of quest rows, collects
 * the caller login reward slots, opens the daily tab and loads the background. Refresh re-applies
 * the tab's panel visibility, fills either the caller view or the pooled rows from
 * SYSPlayerReturn, and updates the tab prompts. Every frame, Update refreshes the countdown and
 * the background, calls Refresh when the DTI_PlayerReturn dirty flag changes, and shows a notice
 * once when the caller-binding expiry time is reached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIPlayerReturn : MonoBehaviour
{
    public GameObject m_kCloneItem;
    public GameObject m_kCloneParent;

    public GameObject m_kButtonClose;

    public GameObject m_kSelfPanel;
    public GameObject m_kCallerPanel;
    public SpringPanel m_kCallerSpring;
    public GameObject m_kSetCallerPanel;
    public SpringPanel m_kSetCallerSpring;

    public GameObject m_kCheckBtnCloneItem;
    public GameObject m_kCheckBtnParent;

    public UITexture m_kBackground;
    private bool m_bBgLoaded = false;

    public UILabel m_kTitle;
    public UILabel m_kCallerName;
    public UILabel m_kCallerRewardDesc;
    public UILabel m_kReturnLeftTime;
    public UILabel m_kDailyQuestLeftTime;
    public GameObject m_kCallerHead;
    private UIPlayerAvatarIcon m_kHeadIcon;

    public UILabel m_kInputCallerID;
    public GameObject m_kSetCallerConfirm;
    
    // 资源消耗 回归玩家
    public UnityEngine.GameObject[] m_kCostRewardBox = new UnityEngine.GameObject[4];
    public UISlider m_kCostSliderBar;
    public UILabel m_kCostMoney;
    public UILabel m_kCostRewardDesc;

    /// <summary>
    /// Member values match the tab button indices 0, 1 and 2, which OnReturnTypeClick relies on
    /// when it casts an index to this type.
    /// </summary>
    enum EReturnUIType : int
    {
        ERT_DAILY,
        ERT_7DAYS,
        ERT_CALLER,
    }

    /// <summary>
    /// Last seen DTI_PlayerReturn dirty flag; Update calls Refresh only when the live flag differs
    /// from it.
    /// </summary>
    private int m_previousDirty;
    private EReturnUIType m_currentUIType;
    private GameObject[] m_kCheckButtons = new GameObject[3];

    /// <summary>
    /// Indices into nCallerLoginRewardMail whose entries are non-zero, in ascending order.
    /// </summary>
    private List<int> m_loginRewardList = new List<int>();

    /// <summary>
    /// Row pool created once in Start and reused for both the daily and the seven-day tab.
    /// </summary>
    private List<UIPlayerReturnItem> m_cloneList = new List<UIPlayerReturnItem>();

    void Start()
    {
        // Taken before the first Refresh, so Update only reacts to later changes.
        m_previousDirty = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_PlayerReturn);

        string[] buttonNames = new string[] {
         ConstString.UI_PLAYER_RETURN_DAILY,
         ConstString.UI_PLAYER_RETURN_7DAY,
         ConstString.UI_PLAYER_RETURN_CALLER 
        };

        m_kTitle.text = ConstString.UI_PLAYER_RETURN_TITLE;
        
        UIEventListener.Get(m_kButtonClose).onClick += OnClickClose;
        
        // Button i acts as tab i when clicked, so buttonNames must stay in EReturnUIType order.
        for(int i = 0;i < m_kCheckButtons.Length; i++)
        {
            m_kCheckButtons[i] = NGUITools.AddChild(m_kCheckBtnParent, m_kCheckBtnCloneItem);
            UIEventListener.Get(m_kCheckButtons[i]).onClick += OnReturnTypeClick;
            m_kCheckButtons[i].GetComponentInChildren<UILabel>().text = buttonNames[i];
        }
        // The template is hidden after cloning so it does not show as an extra button.
        m_kCheckBtnCloneItem.SetActive(false);

        List<sanguoprotocol.PlayerReturnItem> dailyItems = Singleton<SYSPlayerReturn>.Instance().GetReturnItems(true);
        List<sanguoprotocol.PlayerReturnItem> weeklyItems = Singleton<SYSPlayerReturn>.Instance().GetReturnItems(false);
        // The pool is sized to the longer of the two quest lists. For example, 5 daily and 7
        // weekly items give 7 rows, so either tab fits without creating rows later.
        int maxIndex = Mathf.Max(dailyItems.Count, weeklyItems.Count);
        for (int i = 0; i < maxIndex; i++)
        {
            GameObject cloneObj = NGUITools.AddChild(m_kCloneParent, m_kCloneItem);
            m_cloneList.Add(cloneObj.GetComponent<UIPlayerReturnItem>());

            UIEventListener.Get(cloneObj).onClick += OnClickGetReward;
        }

        m_kCloneItem.SetActive(false);
        

        UIEventListener.Get(m_kSetCallerConfirm).onClick += OnSendBind;
        
        sanguoprotocol.PlayerReturnMsg returnMsg = Singleton<SYSPlayerReturn>.Instance().GetReturnInfo();
        CSVPlayerReturnType.Item typeData = CSVPlayerReturnType.Instance().GetItem(returnMsg.returnType);
        
        m_loginRewardList.Clear();
        // When the return type has no config row, the method returns here: no tab is selected,
        // Refresh is not called and the background is not loaded.
        if (null == typeData)
        {
            return;
        }

        // For example, mail entries {5, 0, 7} give the list {0, 2}.
        for (int i = 0; i < typeData.nCallerLoginRewardMail.Length; ++i)
        {
            if (0 != typeData.nCallerLoginRewardMail[i])
            {
                m_loginRewardList.Add(i);
            }
        }

        SelectType(EReturnUIType.ERT_DAILY);
        Refresh();

        RenderUtility.LoadUITexture(
                    m_kBackground,
                    "UI/Activity/PlayerReturn",
                    RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED,
                    "Common/Bg/Transparent"
                    );
    }

    void Update()
    {
        RefreshMisc();
        // Only a changed flag triggers the full Refresh, while the countdown above is updated
        // every frame.
        int flag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_PlayerReturn);
        if (flag != m_previousDirty)
        {
            m_previousDirty = flag;
            Refresh();
        }

        // A positive expiry means a binding window is pending. It is reset to 0 before the notice,
        // so the dialog shows only once.
        if (Singleton<SYSPlayerReturn>.Instance().m_setCallerExpireTime > 0 &&
            Singleton<UT_TimeSystem>.Instance().GetServerTime() >= Singleton<SYSPlayerReturn>.Instance().m_setCallerExpireTime)
        {
            Singleton<SYSPlayerReturn>.Instance().m_setCallerExpireTime = 0;
            Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.UI_PLAYER_RETURN_ERROR_2);
        }
    }

    private void SelectType(EReturnUIType ut)
    {
        for (int i = 0; i < m_kCheckButtons.Length; i++)
        {
            // The selected button shows Tex_Banner and every other button shows Tex_Banner1.
            m_kCheckButtons[i].transform.FindChild("Tex_Banner").gameObject.SetActive(i == (int)ut);
            m_kCheckButtons[i].transform.FindChild("Tex_Banner1").gameObject.SetActive(i != (int)ut);
        }

        m_currentUIType = ut;

        // The caller tab hides the quest panel and shows one of two sub-panels: the caller view if
        // callerPlayerID is above 0, otherwise the input for binding a caller.
        m_kSelfPanel.SetActive(m_currentUIType != EReturnUIType.ERT_CALLER);

        m_kCallerPanel.SetActive(false);
        m_kSetCallerPanel.SetActive(false);

        if (m_currentUIType == EReturnUIType.ERT_CALLER)
        {
            sanguoprotocol.PlayerReturnMsg returnMsg = Singleton<SYSPlayerReturn>.Instance().GetReturnInfo();
            if (returnMsg.callerPlayerID > 0)
            {
                m_kCallerPanel.SetActive(true);
                // Each time a sub-panel is shown, its spring is restarted toward y = 0.
                m_kCallerSpring.target.y = 0;
                m_kCallerSpring.enabled = true;
            }
            else
            {
                m_kSetCallerPanel.SetActive(true);

                m_kSetCallerSpring.target.y = 0;
                m_kSetCallerSpring.enabled = true;
            }
        }
    }
    
    private void RefreshCallerLoginReward()
    {
        sanguoprotocol.PlayerReturnMsg returnMsg = Singleton<SYSPlayerReturn>.Instance().GetReturnInfo();

        // Box i shows reward index m_loginRewardList[i], and the last entry is flagged. For
        // example, list {0, 2} fills boxes 0 and 1, flags box 1, and hides boxes 2 and 3. Entries
        // beyond the box count are not shown.
        for (int i = 0; i < m_kCostRewardBox.Length && i < m_loginRewardList.Count; i++)
        {
            UIPlayerReturnLoginRewardItem rewardItem = m_kCostRewardBox[i].GetComponent<UIPlayerReturnLoginRewardItem>();
            rewardItem.SetData(m_loginRewardList[i], returnMsg.loginDays, i == m_loginRewardList.Count - 1);
            rewardItem.SetActive(true);
        }

        for (int i = m_loginRewardList.Count; i < m_kCostRewardBox.Length; i++)
        {
            UIPlayerReturnLoginRewardItem rewardItem = m_kCostRewardBox[i].GetComponent<UIPlayerReturnLoginRewardItem>();
            rewardItem.SetActive(false);
        }
    }

    private void RefreshCallerInfo()
    {
        sanguoprotocol.PlayerReturnMsg returnMsg = Singleton<SYSPlayerReturn>.Instance().GetReturnInfo();
        CSVPlayerReturnType.Item typeData = CSVPlayerReturnType.Instance().GetItem(returnMsg.returnType);
        // Caller details are written only when a caller is bound and the return type has config;
        // otherwise the labels keep their previous text.
        if (returnMsg.callerPlayerID > 0 && null != typeData)
        {
            m_kCallerName.text = returnMsg.callerName + ConstString.UI_PLAYRE_RETURN_CALLER;
            // 显示头像
            ShowPlayerAvatarIcon(returnMsg);

            m_kCostRewardDesc.text = ConstString.UI_PLAYER_RETURN_REWARD_DESC;
            // Shows progress within the current recharge step: with a step of 100 and costMoney
            // 250, the remainder of 50 gives a slider value of 0.5 and the label 50/100.
            // Multiplying by 1.0f forces float division. nRechargeStep must be non-zero, since the
            // integer modulo throws on zero.
            m_kCostSliderBar.sliderValue = (returnMsg.costMoney % typeData.nRechargeStep) / (1.0f * typeData.nRechargeStep);
            m_kCostMoney.text = string.Format(ConstString.UI_PLAYER_RETURN_COST_MONEY,
                returnMsg.costMoney % typeData.nRechargeStep,
                typeData.nRechargeStep);
            RefreshCallerLoginReward();
        }
    }
    
    private void RefreshMisc()
    {
        sanguoprotocol.PlayerReturnMsg returnMsg = Singleton<SYSPlayerReturn>.Instance().GetReturnInfo();

        int leftSeconds = 0;
        // Stays at 0 once server time reaches closeDate, so the countdown never goes negative.
        if (Singleton<UT_TimeSystem>.Instance().GetServerTime() < returnMsg.closeDate)
        {
            leftSeconds = (int)(returnMsg.closeDate - Singleton<UT_TimeSystem>.Instance().GetServerTime());
        }
        m_kReturnLeftTime.text = string.Format(ConstString.UI_PLAYER_RETURN_LEFT_DAYS, Singleton<UT_TimeSystem>.Instance().FormatCountdown(leftSeconds, true));
        // 日常任务刷新时间表示一个大时间段
        m_kDailyQuestLeftTime.text = ConstString.UI_PLAYER_RETURN_DAILY_REFRESH_TIME;

        // Runs once, after the background texture reports it has loaded; m_bBgLoaded stops it from
        // repeating.
        if (!m_bBgLoaded && m_kBackground.m_bLoaded)
        {
            m_kBackground.MakePixelPerfect();
            m_kBackground.gameObject.SetActive(true);
            m_bBgLoaded = true;
        }
    }

    private void Refresh()
    {
        // Re-running SelectType lets panel visibility follow server changes. For example, the
        // caller tab switches from the bind input to the caller view once callerPlayerID becomes
        // positive.
        SelectType(m_currentUIType);

        RefreshMisc();

        if (m_currentUIType == EReturnUIType.ERT_CALLER)
        {
            RefreshCallerInfo();
        }
        else
        {
            // Passing true asks for daily items and false for seven-day ones. Rows past the list
            // length are hidden, and items past the pool size are not shown.
            List<sanguoprotocol.PlayerReturnItem> filteredItems = Singleton<SYSPlayerReturn>.Instance().GetReturnItems(m_currentUIType == EReturnUIType.ERT_DAILY);
            int activeCount = Mathf.Min(m_cloneList.Count, filteredItems.Count);

            for (int i = 0; i < activeCount; i++)
            {
                m_cloneList[i].SetActive(true);
                m_cloneList[i].SetData(filteredItems[i]);
            }
            for (int i = activeCount; i < m_cloneList.Count; ++i)
            {
                m_cloneList[i].SetActive(false);
            }

            // The grid is told to re-lay out because rows were just shown or hidden.
            m_kCloneParent.GetComponent<UIGrid>().repositionNow = true;
        }

        if (0 < m_kCheckButtons.Length && 1 < m_kCheckButtons.Length && 2 < m_kCheckButtons.Length)
        {
            // The two quest tabs get a prompt when IsHaveRewardToGet is true for their list, and
            // the caller tab gets one while the caller id is 0.
            UIPromptManager.BindPrompt(
                    m_kCheckButtons[0],
                    Singleton<SYSPlayerReturn>.Instance().IsHaveRewardToGet(true),
                    false,
                    0.0f,0.0f,1.0f
                    );
            UIPromptManager.BindPrompt(
                    m_kCheckButtons[1],
                    Singleton<SYSPlayerReturn>.Instance().IsHaveRewardToGet(false),
                    false,
                    0.0f,0.0f,1.0f
                    );
            UIPromptManager.BindPrompt(
                    m_kCheckButtons[2],
                    Singleton<SYSPlayerReturn>.Instance().GetCallerID() == 0,
                    false,
                    0.0f,0.0f,1.0f
                    );
        }
    }

    void OnReturnTypeClick(GameObject go)
    {
        for (int i = 0; i < m_kCheckButtons.Length; i++)
        {
            if (go == m_kCheckButtons[i])
            {
                // The button's index doubles as the enum value.
                SelectType((EReturnUIType)i);
                Refresh();
            }
        }
    }

    void OnSendBind(GameObject go)
    {
        // Empty, non-numeric, out-of-range and non-positive input all end in the same notice.
        // Convert.ToInt32 throws for non-numeric and out-of-range text, and the catch turns that
        // into the notice. For example, "abc" and "0" show the notice, while "12345" sends the
        // bind request.
        if (m_kInputCallerID.text.Length <= 0)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_PLAYER_RETURN_ERROR_1);
            return;
        }

        try
        {
            int callerID = Convert.ToInt32(m_kInputCallerID.text);
            if (callerID > 0)
            {
                Singleton<SYSPlayerReturn>.Instance().SendBindCaller(callerID);
            }
            else
            {
                SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_PLAYER_RETURN_ERROR_1);
            }
        }
        catch (Exception)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_PLAYER_RETURN_ERROR_1);
        }
    }

    void OnClickClose(GameObject go)
    {
        Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_PLAYER_RETURN);
    }

    void OnClickGetReward(GameObject go)
    {
        UIPlayerReturnItem item = go.GetComponent<UIPlayerReturnItem>();
        if (item != null)
        {
            Debug.LogError(item);
        }
    }

    private void ShowPlayerAvatarIcon(sanguoprotocol.PlayerReturnMsg returnMsg)
    {
        // The head icon is created and positioned on first use and reused on later refreshes.
        if (null == m_kHeadIcon)
        {
            m_kHeadIcon = Singleton<UIManager>.Instance().GetPlayerAvatarIcon(m_kCallerHead);
            m_kHeadIcon.gameObject.transform.localPosition = new Vector3(-110f, 124f, -3f);
            m_kHeadIcon.gameObject.transform.localScale = new Vector3(0.7f, 0.7f, 1.0f);
            m_kHeadIcon.gameObject.SetActive(true);
        }

        sanguoprotocol.SelfAvatar defaultAvatar = new sanguoprotocol.SelfAvatar();
        // An avatar from the message that fails validation is replaced by a default built from
        // callerShowCard with the AAT_CALLER avatar type.
        if (!Singleton<SYSPlayerAvatarIconSystem>.Instance().ValidSelfAvatar(returnMsg.avatarInfo))
        {
            defaultAvatar = Singleton<SYSPlayerAvatarIconSystem>.Instance().GetDefultAvatar(returnMsg.callerShowCard,(int)AVATAR_AVATAR_TYPE.AAT_CALLER);
        }
        else
        {
            defaultAvatar = returnMsg.avatarInfo;
        }

        m_kHeadIcon.SetData(defaultAvatar);
    }
}
