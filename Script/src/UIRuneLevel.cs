/*
 * Drives the tower screen of rune floors. Start binds the buttons and the MN_RuneInfo_Refresh
 * message. InitUI then loads the player's floor record from SYSRuneLevel and row 1 of
 * CSVRuneLevelConfig, and RefreshUI fills the draggable floor list, the counters and the score
 * labels. RefreshUI also reruns on every refresh broadcast, so the labels follow the latest
 * m_kLevelInfo. InitPos runs 0.3 s after InitUI to collect the background panels and spring the
 * list to the current floor. After that, Update moves each background layer by the floor panel's x
 * offset times that layer's speed.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoBuf;
using System;


/// <summary>
/// 符文关卡
/// </summary>
public class UIRuneLevel : MonoBehaviour
{

    /// <summary>
    /// 背景
    /// </summary>
    public UITexture m_kTexBaseBg;

    /// <summary>
    /// 锚点
    /// </summary>
    public GameObject m_kAnchor;

    /// <summary>
    /// 登龙塔item
    /// </summary>
    public UIRuneLevelItem m_kItem;

    /// <summary>
    /// 拖动UI
    /// </summary>
    public UT_UIDragPanel m_kUIDragPanel;

    /// <summary>
    /// 关闭按钮
    /// </summary>
    public GameObject m_kBtnClose;

    /// <summary>
    /// 挑战按钮
    /// </summary>
    public GameObject m_kBtnFight;

    /// <summary>
    /// 排行榜按钮
    /// </summary>
    public GameObject m_kBtnRank;

    /// <summary>
    /// 符文按钮
    /// </summary>
    public GameObject m_kBtnRune;

    /// <summary>
    /// 右侧面板
    /// </summary>
    public GameObject m_kPanelRight;

    /// <summary>
    /// 重置按钮
    /// </summary>
    public GameObject m_kBtnReset;

    /// <summary>
    /// 前往最高层
    /// </summary>
    public GameObject m_kBtnGoMax;

    /// <summary>
    /// 再次挑战上一层
    /// </summary>
    public GameObject m_kBtnRepeat;

    /// <summary>
    /// 帮助按钮
    /// </summary>
    public GameObject m_kBtnHelp;

    /// <summary>
    /// 再次挑战按钮贴图
    /// </summary>
    public UITexture m_kTexRepeat;

    /// <summary>
    /// 重置次数
    /// </summary>
    public UILabel m_kLabResetCount;

    /// <summary>
    /// 分数
    /// </summary>
    public UILabel m_kLabScore;

    /// <summary>
    /// 分解开关按钮
    /// </summary>
    public GameObject m_kBtnDespose;

    /// <summary>
    /// 分解开关状态
    /// </summary>
    public UISprite m_kSpriteDes;

    /// <summary>
    /// 挑战次数
    /// </summary>
    public UILabel m_kLabChallengeCount;

    /// <summary>
    /// 塔背景
    /// </summary>
    public List<UT_UIDragPanel> m_kListDragBg = new List<UT_UIDragPanel>();

    /// <summary>
    /// 背景移动速度
    /// </summary>
    public List<float> m_kListSpeed;

    /// <summary>
    /// 锚点面板
    /// </summary>
    private UITitle m_kAnchorPanelTitle;

    /// <summary>
    /// 锚点
    /// </summary>
    private UIAnchorButtom m_kAnchorPanelButtom;

    /// <summary>
    /// 登龙塔数据
    /// </summary>
    private sanguoprotocol.RuneLevelInfo m_kLevelInfo;

    /// <summary>
    /// 登龙塔战报
    /// </summary>
    private sanguoprotocol.RuneLevelBattleInfo m_kLevelBattleInfo;

    /// <summary>
    /// 静态item
    /// </summary>
    private CSVRuneLevelConfig.Item m_kItemConfig;

    /// <summary>
    /// 背景
    /// </summary>
    private List<UIPanel> m_kListPanelBg = new List<UIPanel>();

    /// <summary>
    /// 距离屏幕左边的偏移
    /// </summary>
    private float m_fScreenOffset;

    /// <summary>
    /// 第一次打开登龙塔界面
    /// </summary>
    private bool m_bFirstOpen = true;

    //spring
    private SpringPanel m_kSpring;

    /// <summary>
    /// Use this for initialization
    /// </summary>
    void Start()
    {
        // Paired with the RemoveListener in OnDestroy, so refresh broadcasts stop reaching this
        // panel once it is destroyed.
        MessageHelper.AddListener(MessageName.MN_RuneInfo_Refresh, RefreshUI);
        UIEventListener.Get(m_kBtnClose).onClick = OnClose;
        UIEventListener.Get(m_kBtnFight).onClick = OnFight;
        UIEventListener.Get(m_kBtnRank).onClick = OnRank;
        UIEventListener.Get(m_kBtnRune).onClick = OnShowRune;
        UIEventListener.Get(m_kBtnReset).onClick = OnReset;
        UIEventListener.Get(m_kBtnGoMax).onClick = OnGoMax;
        UIEventListener.Get(m_kBtnDespose).onClick = OnDespose;
        UIEventListener.Get(m_kBtnRepeat).onClick = OnRepeat;
        UIEventListener.Get(m_kBtnHelp).onClick = OnHelp;
        // InitUI runs only after every click handler is bound, and it stops before any refresh
        // when config row 1 is missing.
        InitUI();
    }

    /// <summary>
    /// OnEnable
    /// </summary>
    void OnEnable()
    {
        // Rebinds the red-dot prompt on each activation, so the rune button reflects
        // SYSRuneSystem.HasNotice every time the panel is shown.
        BindRunePrompt();
    }

    /// <summary>
    /// 绑定符文特效
    /// </summary>
    private void BindRunePrompt()
    {
        //红点在这里注册
        UIPromptManager.BindPrompt(m_kBtnRune, Singleton<SYSRuneSystem>.Instance().HasNotice(), false, 0);
    }

    /// <summary>
    /// OnDestroy
    /// </summary>
    void OnDestroy()
    {
        MessageHelper.RemoveListener(MessageName.MN_RuneInfo_Refresh, RefreshUI);
    }

    /// <summary>
    /// onClose
    /// </summary>
    /// <param name="kGo"></param>
    void OnClose(GameObject kGo)
    {
        // Closes this screen first, then returns to the screen stored by
        // SYSRuneLevel.GetLastEnterUI, cast from its int value to FULLSCREENUI.
        Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_RuneLevel);

        FULLSCREENUI eEnter = (FULLSCREENUI)(Singleton<SYSRuneLevel>.Instance().GetLastEnterUI());

        //日常界面不重新show了，因为没有关闭
        if (eEnter == FULLSCREENUI.UI_Play_Daily)
        {
            if (!Singleton<UIManager>.Instance().IsUIOpened(FULLSCREENUI.UI_Play_Daily))
            {
                Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_Play_Daily);
            }
        }
        else
        {
            Singleton<UIManager>.Instance().ShowUI((FULLSCREENUI)(Singleton<SYSRuneLevel>.Instance().GetLastEnterUI()));
        }
    }

    /// <summary>
    /// 挑战
    /// </summary>
    /// <param name="kGo"></param>
    void OnFight(GameObject kGo)
    {
        // Checks run in this order: all floors cleared, no attempts left, rune storage over its
        // limit. The target request for iCurLevel is sent only when every check passes.
        int nCurIndex = GetCurIndex();
        //判断是否已经通关
        if (nCurIndex >= Singleton<SYSRuneLevel>.Instance().m_nMaxRuneLevelCount)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Rune_Level24);
            return;
        }


        // Remaining attempts are the config nFailCount minus failures already used. For example, 3
        // allowed with 1 failed leaves 2, and any value of 0 or less blocks the fight.
        int nChallengeTimes = m_kItemConfig.nFailCount - m_kLevelInfo.iFailCount;
        if (nChallengeTimes <= 0)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Rune_Level15);
            return;
        }

        if (Singleton<SYSRuneSystem>.Instance().IsCountOverRange())
        {
            // When the rune count is over range, accepting the dialog opens the rune screen
            // instead of fighting, and no cancel callback is given.
            Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.UI_Rune_Level16, OpenRuneUI, null);
            return;
        }

        Singleton<SYSRuneLevel>.Instance().OnReqGetRuneTarget(m_kLevelInfo.iCurLevel);
    }

    /// <summary>
    /// 排行榜
    /// </summary>
    /// <param name="kGo"></param>
    void OnRank(GameObject kGo)
    {
        // ShowUI returns the opened screen's GameObject, and its local position is then reset to
        // the origin with z -1.
        GameObject kObj = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_Ranking, false, 0, 3);
        kObj.transform.localPosition = new Vector3(0, 0, -1);
    }

    /// <summary>
    /// 符文
    /// </summary>
    /// <param name="kGo"></param>
    void OnShowRune(GameObject kGo)
    {
        GameObject kObj = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_Rune_System);
    }

    /// <summary>
    /// Update
    /// </summary>
    void Update()
    {
        // Does nothing until InitPos has filled m_kListPanelBg with one UIPanel per drag
        // background, because the loop pairs the two lists by index.
        if (m_kListDragBg.Count < 1 || m_kListPanelBg.Count < 1 || m_kListPanelBg.Count != m_kListDragBg.Count)
        {
            return;
        }

        for (int i = 0; i < m_kListDragBg.Count; i++)
        {
            float fOffsetX = 0, fSpeed = 0;
            Vector3 vecPosFore = m_kUIDragPanel.transform.localPosition;
            // The offset is measured from x 484.5, the same base that InitPos and OnGoMax use for
            // floor targets. For example, a panel at -415.5 gives an offset of -900.
            fOffsetX = vecPosFore.x - 484.5f;
            fSpeed = 1f;
            // A layer without a matching entry in m_kListSpeed moves at speed 1, in step with the
            // floor list.
            if (i < m_kListSpeed.Count)
            {
                fSpeed = m_kListSpeed[i];
            }

            //设置相对偏移
            m_kListDragBg[i].transform.localPosition = new Vector3(fOffsetX * fSpeed, m_kListDragBg[i].transform.localPosition.y, m_kListDragBg[i].transform.localPosition.z);
            // The clip x moves by the opposite amount to the layer. For example, offset -900 at
            // speed 0.5 puts the layer at -450 and the clip x at 450, so the clip window stays
            // over the same screen area.
            m_kListPanelBg[i].clipRange = new Vector4(-fOffsetX * fSpeed, 0.0f, m_kListPanelBg[i].clipRange.z, m_kListPanelBg[i].clipRange.w);
        }
    }

    /// <summary>
    /// 初始化界面
    /// </summary>
    void InitUI()
    {
        // Screen width is scaled to 640 height units and floored at 960. For example, 1136x640
        // gives 1136, halved to 568, so the offset is -568 + 350 = -218 plus the device DPI
        // offset.
        m_fScreenOffset = -(Mathf.Max(960, Screen.width * 640 / Screen.height) / 2) + 350 + SYSInfoSystem.Instance().GetSpecialDPIOffset();

        m_kLevelInfo = Singleton<SYSRuneLevel>.Instance().GetRuneLevelInfo();

        //静态数据
        m_kItemConfig = CSVRuneLevelConfig.Instance().GetItem(1);
        //异常数据 
        if (m_kItemConfig == null)
        {
            // Without config row 1, neither RefreshUI nor InitPos runs, so m_kListPanelBg stays
            // empty and Update stays idle.
            return;
        }
        SYSInfoSystem.Instance().AdjustBackgroundImage(m_kTexBaseBg.gameObject);
        RefreshUI();
        // InitPos is started through Invoke by name after 0.3 s, so renaming that method requires
        // changing this string.
        Invoke("InitPos", 0.3f);
    }

    /// <summary>
    /// 获取当前层数
    /// </summary>
    /// <returns></returns>
    public int GetCurIndex()
    {
        // Returns 0 while no level data exists, the same value a player on floor 0 gets.
        if (m_kLevelInfo == null)
        {
            return 0;
        }
        return m_kLevelInfo.iCurLevel;
    }

    /// <summary>
    /// 获取通关层数
    /// </summary>
    /// <returns></returns>
    public int GetMaxIndex()
    {
        // Returns 0 without data, whereas GetMaxLevel returns -1 in that case.
        if (m_kLevelInfo == null)
        {
            return 0;
        }
        return m_kLevelInfo.iMaxLevel;
    }

    /// <summary>
    /// 初始化位置
    /// </summary>
    private void InitPos()
    {
        // Turns on the center-on-child component with spring strength 8, so the list snaps to an
        // item after drags.
        var center = m_kUIDragPanel.GetComponent<UICenterOnChild>();
        if (center != null)
        {
            center.springStrength = 8f;
            center.enabled = true;
        }
        for (var i = 0; i < m_kListDragBg.Count; i++)
        {
            // Collects each drag background's UIPanel in the same order as m_kListDragBg, which
            // Update relies on to pair them by index.
            m_kListPanelBg.Add(m_kListDragBg[i].GetComponent<UIPanel>());
        }

        if (m_kLevelInfo == null)
        {
            return;
        }
        else
        {
            int nCur = m_kLevelInfo.iCurLevel;
            if (nCur == 0)
            {
                // Floor 0 is targeted as floor 1, so both give 484.5 - 300 = 184.5. Floor 4, for
                // example, gives -715.5.
                nCur = 1;
            }
            float fX = 484.5f - nCur * 300;

            if (m_kSpring == null)
            {
                // SpringPanel is looked up once and cached. If the drag panel has none, the list
                // does not scroll.
                m_kSpring = m_kUIDragPanel.GetComponent<SpringPanel>();
            }
            if (m_kSpring == null)
            {
                return;
            }
            // Setting target.x and enabling the spring animates the panel toward that x instead of
            // jumping there.
            m_kSpring.target.x = fX;
            m_kSpring.strength = 8f;
            m_kSpring.enabled = true;
        }
    }

    /// <summary>
    /// 刷新界面
    /// </summary>
    private void RefreshUI()
    {
        // Level info is read again on every call, because this method is also the refresh message
        // handler.
        m_kLevelInfo = Singleton<SYSRuneLevel>.Instance().GetRuneLevelInfo();

        List<int> listCardId = Singleton<SYSRuneLevel>.Instance().GetRuneLevelCardIdList();
        List<object> listData = new List<object>();
        int nIndex = 0;
        // Each card id becomes one floor entry whose m_nIndex is its position in the list.
        // UIRuneLevelItem uses that index as the floor number.
        foreach (int nCard in listCardId)
        {
            RuneItem item = new RuneItem();
            item.m_nIndex = nIndex;
            item.m_nCardCSVID = nCard;
            listData.Add(item);
            nIndex++;
        }
        //特殊处理只执行一次，要加上偏移
        if (m_bFirstOpen)
        {
            // Widens the drag panel's clip width by the absolute screen offset once. The flag
            // stops later refreshes from widening it again; for example, an offset of -218 adds
            // 218 to z.
            m_kUIDragPanel.clipRange = new Vector4(m_kUIDragPanel.clipRange.x, m_kUIDragPanel.clipRange.y, m_kUIDragPanel.clipRange.z + System.Math.Abs(m_fScreenOffset), m_kUIDragPanel.clipRange.w);
            m_bFirstOpen = false;
        }
        m_kUIDragPanel.SetData(listData);

        // The default position is 459 minus 300 per floor, so floor 2 gives -141. This base is
        // 459, not the 484.5 used by InitPos and OnGoMax.
        float fX = -m_kLevelInfo.iCurLevel * 300 + 459;
        Vector3 vecPos = new Vector3(fX, 0, 0);
        m_kUIDragPanel.SetDefault(vecPos);
        m_kUIDragPanel.SetSpring();


        // Remaining resets are the config maximum minus resets already used. For example, a
        // maximum of 2 with 1 used shows 1.
        int nResetTimes = m_kItemConfig.nMaxResetCount - m_kLevelInfo.iResetCount;
        m_kLabResetCount.text = string.Format(ConstString.UI_Rune_Level04, nResetTimes);

        int nChallengeTimes = m_kItemConfig.nFailCount - m_kLevelInfo.iFailCount;
        m_kLabChallengeCount.text = string.Format(ConstString.UI_Rune_Level14, nChallengeTimes);

        //分数
        m_kLabScore.text = ConstString.UI_Rune_Level06 + ": " + string.Format(ConstString.UI_Rune_Level05, m_kLevelInfo.iMaxLevel);
        // The repeat floor is the best floor minus nOffset plus 1. For example, best 10 with
        // offset 3 gives 8, and the hint line is added only when that value is positive and the
        // current floor is below it.
        int nIndex2 = m_kLevelInfo.iMaxLevel - m_kItemConfig.nOffset + 1;
        if (nIndex2 > 0 && m_kLevelInfo.iCurLevel < nIndex2)
        {
            m_kLabScore.text = m_kLabScore.text + "\n" + string.Format(ConstString.UI_Rune_Level07, nIndex2.ToString());
        }

        //检测再次挑战条件
        bool bBtnState = string.IsNullOrEmpty(CheckRepeatCondition());
        // The button is only greyed here, and OnRepeat runs the same check again on click to show
        // the reason.
        m_kTexRepeat.color = bBtnState ? Color.white : Color.gray;

        RefreshDesposeState();

        /// 塔的背景
        List<object> listData2 = new List<object>();
        // Each background layer gets 100 entries indexed 0 to 99, regardless of how many floors
        // there are.
        for (int i = 0; i < 100; i++)
        {
            RuneBgItem item = new RuneBgItem();
            item.m_nIndex = i;
            listData2.Add(item);
        }
        for (int i = 0; i < m_kListDragBg.Count; i++)
        {
            m_kListDragBg[i].SetData(listData2);
            // Background layers have their colliders turned off, so they follow the floor panel
            // only through Update.
            m_kListDragBg[i].SetCollider(false);
        }

        BindRunePrompt();
    }

    /// <summary>
    /// 关卡是否通过
    /// </summary>
    /// <param name="nIndex"></param>
    /// <returns></returns>
    public bool IsLevelFinished(int nIndex)
    {
        if (m_kLevelInfo == null)
        {
            return false;
        }
        // Floors at or below the highest cleared floor count as finished.
        if (nIndex <= m_kLevelInfo.iMaxLevel)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 获取最大关卡层数
    /// </summary>
    /// <returns></returns>
    public int GetMaxLevel()
    {
        if (m_kLevelInfo == null)
        {
            // -1 marks missing data, and UIRuneLevelItem requires a value of at least 0 before it
            // marks a floor as a first-clear floor.
            return -1;
        }
        return m_kLevelInfo.iMaxLevel;
    }

    /// <summary>
    /// 再次挑战
    /// </summary>
    /// <param name="kGo"></param>
    void OnRepeat(GameObject kGo)
    {
        // Uses the same check that greys the button in RefreshUI. A non-empty result is the
        // message to show.
        string strError = CheckRepeatCondition();
        if (!string.IsNullOrEmpty(strError))
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(strError);
            return;
        }

        if (Singleton<SYSRuneSystem>.Instance().IsCountOverRange())
        {
            Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.UI_Rune_Level16, OpenRuneUI, null);
            return;
        }

        // The prompt shows the same floor as the score hint, iMaxLevel - nOffset + 1. Accepting
        // calls SYSRuneLevel.OnReqRepeatRuneLevel directly, and cancelling runs the empty
        // OnCancel.
        Singleton<UIManager>.Instance().ShowConfirmAskUI(string.Format(ConstString.UI_Rune_Level07, m_kLevelInfo.iMaxLevel - m_kItemConfig.nOffset + 1), Singleton<SYSRuneLevel>.Instance().OnReqRepeatRuneLevel, OnCancel);
    }

    /// <summary>
    /// 打开符文界面
    /// </summary>
    private void OpenRuneUI()
    {
        Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_Rune_System);
    }

    /// <summary>
    /// 检测条件
    /// </summary>
    /// <returns></returns>
    private string CheckRepeatCondition()
    {
        if (m_kLevelInfo == null)
        {
            // Without data, a non-empty literal is returned, so the repeat counts as not allowed.
            return "data empty";
        }
        int nCur = m_kLevelInfo.iCurLevel;
        int nMax = m_kLevelInfo.iMaxLevel;
        int nOffset = m_kItemConfig.nOffset;

        // Repeat is allowed only when the current floor is at most best minus offset. For example,
        // best 10 with offset 3 allows floor 7 or lower, and floor 8 returns the message formatted
        // with 3.
        if (nCur > nMax - nOffset)
        {
            return string.Format(ConstString.UI_Rune_Level11, nOffset);
        }
        return string.Empty;
    }

    /// <summary>
    /// 重置
    /// </summary>
    public void OnReset(GameObject kGo)
    {
        if (m_kLevelInfo == null)
        {
            return;
        }
        //若是在关卡0次数，且有挑战机会，不给重置
        if (m_kLevelInfo.iCurLevel == 0)
        {
            int nTimes = m_kItemConfig.nFailCount - m_kLevelInfo.iFailCount;
            if (nTimes > 0)
            {
                SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Rune_Level10);
                return;
            }
        }

        // Once the used count reaches the config maximum, no further reset is offered.
        if (m_kLevelInfo.iResetCount >= m_kItemConfig.nMaxResetCount)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Rune_Level13);
            return;
        }

        int[] arrPrice = m_kItemConfig.arrResetPrice;
        int nIndex = m_kLevelInfo.iResetCount;
        int nPrice = 0;
        // The price is indexed by resets already used, and past the end of arrResetPrice the last
        // price repeats. For example, prices {50, 100} with 3 used cost 100.
        if (nIndex < arrPrice.Length)
        {
            nPrice = arrPrice[nIndex];
        }
        else
        {
            nPrice = arrPrice[arrPrice.Length - 1];
        }

        // CheckResource returns a non-empty string when money is short. The notice then shows the
        // price instead of that string.
        if (!string.IsNullOrEmpty(SYSInfoSystem.Instance().CheckResource(nPrice, ERewardType.RT_Money)))
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(string.Format(ConstString.UI_Rune_Level17, nPrice));
            return;
        }
        // The reset request is sent only when the player accepts the price prompt.
        Singleton<UIManager>.Instance().ShowConfirmAskUI(string.Format(ConstString.UI_Rune_Level03, nPrice), Singleton<SYSRuneLevel>.Instance().OnReqResetRuneLevel, OnCancel);
    }

    /// <summary>
    /// 跳转到最高层
    /// </summary>
    /// <param name="kGo"></param>
    private void OnGoMax(GameObject kGo)
    {
        if (m_kLevelInfo == null)
        {
            return;
        }

        // Unlike InitPos, floor 0 is not raised to 1 here, so floor 0 targets x 484.5.
        float fX = 484.5f - m_kLevelInfo.iCurLevel * 300;

        if (m_kSpring == null)
        {
            m_kSpring = m_kUIDragPanel.GetComponent<SpringPanel>();
        }
        if (m_kSpring == null)
        {
            return;
        }
        m_kSpring.target.x = fX;
        m_kSpring.strength = 8f;
        m_kSpring.enabled = true;
        // The notice appears only for real clicks, and a call with a null kGo scrolls silently.
        if (kGo != null)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Rune_Level09);
        }
    }

    /// <summary>
    /// 分解开关
    /// </summary>
    /// <param name="kGo"></param>
    private void OnDespose(GameObject kGo)
    {
        //set
        int nState = Singleton<SYSMagicWeapon>.Instance().GetDecomposeFlag(FULLSCREENUI.UI_RuneLevel);
        // Flips the SYSMagicWeapon flag stored for this screen. Any non-zero value counts as on
        // and becomes 0, and 0 becomes 1.
        int nToState = nState == 0 ? 1 : 0;
        Singleton<SYSMagicWeapon>.Instance().SetDecomposeFlag(nToState, FULLSCREENUI.UI_RuneLevel);

        RefreshDesposeState();
    }

    void RefreshDesposeState()
    {
        // Any non-zero flag shows the chosen sprite, and 0 shows the unchosen one.
        m_kSpriteDes.spriteName = Singleton<SYSMagicWeapon>.Instance().GetDecomposeFlag(FULLSCREENUI.UI_RuneLevel) != 0 ? "ButtonChoose_Tex" : "ButtonNot_Tex";
    }

    /// <summary>
    /// OnCancel
    /// </summary>
    void OnCancel()
    {

    }

    void OnHelp(GameObject kGo)
    {
        Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_HELP, false, 68);
    }
}
