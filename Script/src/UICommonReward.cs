/*
 * Shows a tabbed reward window and the reward rows inside it. UICommonReward turns each
 * ComRewardPanelData into a tab of a shared common window. For the selected tab it draws a general
 * reward panel or a score panel, chosen by panel type, and it can redraw whenever a named message
 * delivers a new list. UICommonRewardItem draws one reward row in one of several layouts and pools
 * its resource icons. It also tracks which rewards the player has picked in choose mode, and its
 * button runs the data's click callback either directly or after a confirm dialog. ComRewardItem
 * holds a title and a reward list, and UICommonRewardList writes a title label.
 */
using UnityEngine;
using System.Collections.Generic;

// 通用奖励界面
public class UICommonReward : MonoBehaviour
{
    public GameObject m_kObjParent = null;
    public UILabel m_kLabContent1 = null;
    public UILabel m_kLabContent2 = null;

    /// <summary>
    /// The current tab data, replaced both by SetData and by the message-driven RefreshData, and
    /// indexed by m_nPanelIndex.
    /// </summary>
    List<ComRewardPanelData> m_kListPanelData = new List<ComRewardPanelData>();

    /// <summary>
    /// Created by RefreshUI on the first refresh that reaches a valid tab and reused afterwards;
    /// other types hide it rather than destroy it.
    /// </summary>
    UICommonRewardPanel1 m_kPanelType1 = null;
    /// <summary>
    /// Created only the first time a personal or group score tab is shown.
    /// </summary>
    UICommonRewardPanel2 m_kPanelType2 = null;
    UIPlayerReturnCDKey m_kPanelCDKey = null;
    UICommoneWindow1 m_kComWindow = null;
    /// <summary>
    /// Index of the selected tab. It starts at 0, so the first tab is drawn after SetData, and only
    /// ChangePanel changes it.
    /// </summary>
    int m_nPanelIndex = 0;

    /// <summary>
    /// Decorations indexed by the nDecorateIndex passed to SetData; only the matching one is left
    /// active.
    /// </summary>
    public List<GameObject> m_kListObjDecorate = new List<GameObject>();

	void Start()
    {

	}

    /// <summary>
    /// Unsubscribes with the message name stored by SetData, so broadcasts no longer reach
    /// RefreshData once this object is destroyed.
    /// </summary>
    void OnDestroy()
    {
        if(m_kMsgName != MessageName.MN_None)
        {
            MessageHelper.RemoveListener<List<ComRewardPanelData>>(m_kMsgName, RefreshData);
        }
    }

    void OnClose()
    {
        Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_Common_Reward);
    }

    /// <summary>
    /// Message callback that swaps in the broadcast list and redraws without repositioning, keeping
    /// the selected tab index. If the new list is too short for that index, RefreshUI rebuilds the
    /// tabs and stops before drawing a panel.
    /// </summary>
    void RefreshData(List<ComRewardPanelData> kPanelData)
    {
        m_kListPanelData = kPanelData;
        RefreshUI(false);
    }

    ECommonWindowSize m_eWindowType;
    MessageName m_kMsgName = MessageName.MN_None;

    /// <summary>
    /// Stores the data and, unless msg is MN_None, subscribes so later broadcasts refresh the view.
    /// It then creates the surrounding common window, picks the decoration and offset, and draws.
    /// </summary>
    public void SetData(List<ComRewardPanelData> kPanelData, string strTitle, int nDecorateIndex, MessageName msg = MessageName.MN_None, bool bReposition = true, ECommonWindowSize eWindowType = ECommonWindowSize.EWS_Big_Three)
    {
        m_kListPanelData = kPanelData;
        m_eWindowType = eWindowType;
        m_kMsgName = msg;

        if (m_kMsgName != MessageName.MN_None)
        {
            MessageHelper.AddListener<List<ComRewardPanelData>>(m_kMsgName, RefreshData);
        }

        // The window and its tab callback ChangePanel are created only on the first call. Later
        // calls reuse that window, so strTitle and eWindowType take effect only the first time.
        if (m_kComWindow == null)
        {
            m_kComWindow = Singleton<UIManager>.Instance().AddCommonWindow1ToPanel(m_kObjParent, strTitle, ChangePanel, OnClose, m_eWindowType);
        }

        // Example: with three decorations and nDecorateIndex 1, only the second stays active; an
        // index outside the list, such as -1, hides them all.
        for (int i = 0; i < m_kListObjDecorate.Count; ++i)
        {
            m_kListObjDecorate[i].SetActive(i == nDecorateIndex);
        }

        // Only indexes 1 and 2 move the panel, setting local x to 0.1 and y to 0 and keeping the
        // current z; other indexes leave the position unchanged.
        switch (nDecorateIndex)
        {
            case 0:
                break;
            case 1:
            case 2:
                gameObject.transform.localPosition = new Vector3(0.1f, 0f, gameObject.transform.localPosition.z);
                break;
            case 3:
                break;
        }

        RefreshUI(bReposition);
    }

    /// <summary>
    /// Tab callback from the common window: stores the chosen tab index and redraws with
    /// repositioning.
    /// </summary>
    void ChangePanel(int nIndex)
    {
        m_nPanelIndex = nIndex;
        RefreshUI(true);
    }

    void RefreshUI(bool bReposition)
    {
        // Null data draws nothing, not even the tabs.
        if (m_kListPanelData == null)
        {
            return;
        }

        // List<PanelButton> 切换按钮数据
        List<CommonWindowData> kListWindowData = new List<CommonWindowData>();

        // Tab ids are list positions, matching how m_nPanelIndex indexes m_kListPanelData.
        for(int i=0; i<m_kListPanelData.Count; ++i)
        {
            CommonWindowData kData = new CommonWindowData();
            kData.nId = i;
            kData.strName = m_kListPanelData[i].strBannerName;
            kData.strContent = m_kListPanelData[i].strBannerContent;
            kData.bShowPrompt = m_kListPanelData[i].bShowPormpt;
            kData.strTexBg = m_kListPanelData[i].strTexItemBg;

            kListWindowData.Add(kData);
        }

        // Tabs are refreshed before the index check below, so an out-of-range selection still
        // updates the tab strip.
        m_kComWindow.SetCommonData(kListWindowData);

        if(m_nPanelIndex < 0 || m_nPanelIndex >= m_kListPanelData.Count)
        {
            return;
        }

        ComRewardPanelData kPanelData = m_kListPanelData[m_nPanelIndex];

        // The general panel is created before the type is examined, so it exists after any valid
        // refresh, even for types that hide it straight away.
        if(m_kPanelType1 == null)
        {
            m_kPanelType1 = Singleton<UIManager>.Instance().GetCommonRewardPanel(m_kObjParent);
            m_kPanelType1.transform.localPosition = new Vector3(0f, 0f, -1f);
        }

        // Each branch draws the panel its type needs and hides the other panels that exist. A type
        // that matches no branch leaves the panels as they were and only updates the labels.
        if(kPanelData.ePanelType == ComRewardPanelType.ECRPT_StageReward)
        {
            // Stage rewards pass the caller's bReposition; the other SetData calls below always
            // pass true.
            m_kPanelType1.SetData(kPanelData, ECommonRewardItemType.ECRIT_Small_3, bReposition);

            if (m_kPanelCDKey != null)
            {
                m_kPanelCDKey.gameObject.SetActive(false);
            }

            if (m_kPanelType2 != null)
            {
                m_kPanelType2.gameObject.SetActive(false);
            }
        }
        else if(kPanelData.ePanelType == ComRewardPanelType.ECRPT_SingleReward)
        {
            // ECRIT_Big selects the large, cell-snapped grid layout in UICommonRewardItem.
            m_kPanelType1.SetData(kPanelData, ECommonRewardItemType.ECRIT_Big, true);

            if (m_kPanelCDKey != null)
            {
                m_kPanelCDKey.gameObject.SetActive(false);
            }

            if (m_kPanelType2 != null)
            {
                m_kPanelType2.gameObject.SetActive(false);
            }
        }
        else if (kPanelData.ePanelType == ComRewardPanelType.ECRPT_SpecialReward)
        {
            // ECRIT_Empty makes UICommonRewardItem hide its background, progress bar and
            // description.
            m_kPanelType1.SetData(kPanelData, ECommonRewardItemType.ECRIT_Empty, true);

            if (m_kPanelCDKey != null)
            {
                m_kPanelCDKey.gameObject.SetActive(false);
            }

            if (m_kPanelType2 != null)
            {
                m_kPanelType2.gameObject.SetActive(false);
            }
        }
        else if(kPanelData.ePanelType == ComRewardPanelType.ECRPT_CDKeyReward)
        {
            // The CD-key panel is shown only if it already exists; this branch does not create it.
            if (m_kPanelCDKey != null)
            {
                m_kPanelCDKey.gameObject.SetActive(true);
            }
    
            if (m_kPanelType1 != null)
            {
                m_kPanelType1.gameObject.SetActive(false);
            }

            if (m_kPanelType2 != null)
            {
                m_kPanelType2.gameObject.SetActive(false);
            }
        }
        else if(kPanelData.ePanelType == ComRewardPanelType.ECRPT_Rank)
        {
            // Ranking tabs go through SetRankData with ERT_Zhanli and the small third layout.
            m_kPanelType1.SetRankData(ERankType.ERT_Zhanli, kPanelData, ECommonRewardItemType.ECRIT_Small_3);

            if (m_kPanelCDKey != null)
            {
                m_kPanelCDKey.gameObject.SetActive(false);
            }

            if (m_kPanelType2 != null)
            {
                m_kPanelType2.gameObject.SetActive(false);
            }
        }
        else if (kPanelData.ePanelType == ComRewardPanelType.ECRPT_Advertising)
        {
            // ECRIT_Advertising makes UICommonRewardItem deactivate its own row object.
            m_kPanelType1.SetData(kPanelData, ECommonRewardItemType.ECRIT_Advertising, true);

            if (m_kPanelCDKey != null)
            {
                m_kPanelCDKey.gameObject.SetActive(false);
            }

            if (m_kPanelType2 != null)
            {
                m_kPanelType2.gameObject.SetActive(false);
            }
        }
        else if (kPanelData.ePanelType == ComRewardPanelType.ECRPT_PersonalScore || kPanelData.ePanelType == ComRewardPanelType.ECRPT_GroupScore)
        {
            // The score panel shares m_kObjParent and the -1 z offset with the general panel.
            if (m_kPanelType2 == null)
            {
                m_kPanelType2 = Singleton<UIManager>.Instance().GetCommonRewardPanel2(m_kObjParent);
                m_kPanelType2.transform.localPosition = new Vector3(0f, 0f, -1f);
            }

            m_kPanelType2.SetData(kPanelData, ECommonRewardItemType.ECRIT_Small_3, true);

            if (m_kPanelType1 != null)
            {
                m_kPanelType1.gameObject.SetActive(false);
            }
        }

        // Labels change only when the tab supplies strings. With a single string, the second label
        // keeps whatever text it had before.
        if (kPanelData.kListStringParams != null && kPanelData.kListStringParams.Count > 0)
        {
            m_kLabContent1.text = kPanelData.kListStringParams[0];
        }

        if (kPanelData.kListStringParams != null && kPanelData.kListStringParams.Count > 1)
        {
            m_kLabContent2.text = kPanelData.kListStringParams[1];
        }
    }
}

////////////////////////////////////////////////////////////////////////////////////////////
// 通用奖励组件 // 进度条显示的是当前值/最大值 用以显示玩家重要数值的进度

public class UICommonRewardItem : MonoBehaviour
{
    /// <summary>
    /// Layout widgets that RefreshUI moves and resizes according to m_eItemType.
    /// </summary>
    public UILabel m_kLabDesc = null;
    public UISprite m_kSpriteBg = null;
    public UISprite m_kProgressBg = null;
    public UISprite m_kProgressValue = null;
    public GameObject m_kObjProgress = null;
    public UIGrid m_kGrid = null;

    public GameObject m_kObjFinish = null;
    public UILabel m_kLabFinish = null;

    public GameObject m_kObjNotice = null;
    public UILabel m_kLabNotice = null;

    public GameObject m_kObjBigTexture = null;

    /// <summary>
    /// Created on the first RefreshUI at that call's button position, then moved to the current
    /// layout's position on every refresh.
    /// </summary>
    UICommonButton m_kBtnReward = null;
    /// <summary>
    /// Set by SetData, which returns early when the data or its kListData is null, so RefreshUI
    /// relies on both being present.
    /// </summary>
    ComRewardData m_kData = null;

    /// <summary>
    /// Pool of icons under m_kGrid. It grows to the longest reward list seen and never shrinks;
    /// surplus icons are hidden.
    /// </summary>
    List<UIResIcon> m_kListReward = new List<UIResIcon>();
    /// <summary>
    /// Indexes into m_kData.kListData that the player has picked in choose mode. SetData clears
    /// them, and they are passed to the click callback on confirm.
    /// </summary>
    List<int> m_kListChooseIndex = new List<int>();

    public ECommonRewardItemType m_eItemType;

    /// <summary>
    /// 通用奖励组件
    /// </summary>
	void Start()
    {

	}

    /// <summary>
    /// Clears earlier picks before the null check, so even rejected data resets the selection;
    /// valid data activates the row and draws it.
    /// </summary>
    public void SetData(ComRewardData data, int nIndex, ECommonRewardItemType eType)
    {
        m_kData = data;
        m_eItemType = eType;
        m_kListChooseIndex.Clear();

        if(m_kData == null || m_kData.kListData == null)
        {
            return;
        }

        gameObject.SetActive(true);

        RefreshUI();
    }

    void RefreshUI()
    {
        Vector3 kVectorRewardBtnPos = Vector3.zero;

        // Each case sets the grid origin and arrangement, background and progress sizes,
        // description and notice positions, and the button position used further down. The three
        // Small cases differ mainly in widths and offsets.
        switch (m_eItemType)
        {
            case ECommonRewardItemType.ECRIT_Small_1:
                m_kGrid.transform.localPosition = new Vector3(-260f, -5f, -2f);
                m_kGrid.arrangement = UIGrid.Arrangement.Horizontal;
                m_kGrid.cellWidth = 75f;

                m_kSpriteBg.transform.localScale = new Vector3(643f, 135f, 1f);
                m_kProgressBg.transform.localScale = new Vector3(627f, 32f, 1f);
                m_kSpriteBg.gameObject.SetActive(true);

                kVectorRewardBtnPos = new Vector3(230f, -5f, -2f);

                m_kLabDesc.transform.localPosition = new Vector3(-273f, 55f, -9f);
                m_kLabDesc.gameObject.SetActive(true);

                m_kObjNotice.transform.localPosition = new Vector3(278f, 39f, 0f);

                m_kObjBigTexture.SetActive(false);

                m_kObjProgress.SetActive(true);
                break;
            case ECommonRewardItemType.ECRIT_Small_2:
                m_kGrid.transform.localPosition = new Vector3(-235f, -5f, -2f);
                m_kGrid.arrangement = UIGrid.Arrangement.Horizontal;
                m_kGrid.cellWidth = 70f;

                m_kSpriteBg.transform.localScale = new Vector3(570f, 135f, 1f);
                m_kProgressBg.transform.localScale = new Vector3(559f, 32f, 1f);
                m_kProgressValue.transform.localScale = new Vector3(556f, 29f, 1f);
                m_kProgressValue.transform.localPosition = new Vector3(-278f, 3.3f, -4f);

                m_kSpriteBg.gameObject.SetActive(true);

                kVectorRewardBtnPos = new Vector3(211f, -5f, -2f);

                m_kLabDesc.transform.localPosition = new Vector3(-260f, 55f, -9f);
                m_kLabDesc.gameObject.SetActive(true);

                m_kObjNotice.transform.localPosition = new Vector3(249f, 39f, 0f);

                m_kObjBigTexture.SetActive(false);

                m_kObjProgress.SetActive(true);
                break;
            case ECommonRewardItemType.ECRIT_Small_3:
                m_kGrid.transform.localPosition = new Vector3(-200f, -5f, -2f);
                m_kGrid.arrangement = UIGrid.Arrangement.Horizontal;
                m_kGrid.cellWidth = 70f;

                m_kSpriteBg.transform.localScale = new Vector3(505f, 135f, 1f);
                m_kProgressBg.transform.localScale = new Vector3(490f, 32f, 1f);
                m_kProgressValue.transform.localScale = new Vector3(489f, 29f, 1f);
                m_kProgressValue.transform.localPosition = new Vector3(-244f, 3.3f, -4f);

                m_kSpriteBg.gameObject.SetActive(true);

                kVectorRewardBtnPos = new Vector3(175f, -5f, -2f);

                m_kLabDesc.transform.localPosition = new Vector3(-220f, 55f, -9f);
                m_kLabDesc.gameObject.SetActive(true);

                m_kObjNotice.transform.localPosition = new Vector3(210f, 39f, 0f);

                m_kObjBigTexture.SetActive(false);

                m_kObjProgress.SetActive(true);
                break;
            case ECommonRewardItemType.ECRIT_Big:
                m_kGrid.transform.localPosition = new Vector3(0f, -75f, -2f);
                m_kGrid.arrangement = UIGrid.Arrangement.CellSnap;

                m_kSpriteBg.transform.localScale = new Vector3(510f, 338f, 1f);
                m_kProgressBg.transform.localScale = new Vector3(501f, 32f, 1f);
                m_kProgressValue.transform.localScale = new Vector3(497.5f, 29f, 1f);
                m_kProgressValue.transform.localPosition = new Vector3(-249f, 3.3f, -4f);

                m_kSpriteBg.gameObject.SetActive(true);

                kVectorRewardBtnPos = new Vector3(0f, -185f, -2f);

                m_kLabDesc.transform.localPosition = new Vector3(-230f, 55f, -9f);
                m_kLabDesc.gameObject.SetActive(true);

                m_kObjNotice.transform.localPosition = new Vector3(210f, 39f, 0f);

                m_kObjBigTexture.SetActive(true);

                m_kObjProgress.SetActive(true);
                break;
            case ECommonRewardItemType.ECRIT_Empty:
                m_kGrid.transform.localPosition = new Vector3(0f, -75f, -2f);
                m_kGrid.arrangement = UIGrid.Arrangement.CellSnap;

                m_kSpriteBg.gameObject.SetActive(false);
                m_kObjProgress.gameObject.SetActive(false);

                kVectorRewardBtnPos = new Vector3(0f, -165f, -2f);
                m_kLabDesc.gameObject.SetActive(false);
                m_kObjBigTexture.SetActive(false);
                break;
            case ECommonRewardItemType.ECRIT_Advertising:
                // Advertising rows hide the whole row, undoing the activation done in SetData, but
                // the rest of RefreshUI still runs on the hidden objects.
                gameObject.SetActive( false );
                m_kObjBigTexture.SetActive(false);
                break;

        }

        int nCount = 0, i = 0;
        UIResIcon kIcon = null;

        // 数据不够显示的部分
        if (m_kListReward.Count < m_kData.kListData.Count)
        {
            // Example: 2 pooled icons and 5 rewards create 3 new icons, each parented to the grid.
            nCount = m_kData.kListData.Count - m_kListReward.Count;

            for (i = 0; i < nCount; ++i )
            {
                kIcon = SYSInfoSystem.Instance().GetResIcon();
                kIcon.transform.parent = m_kGrid.gameObject.transform;
                kIcon.transform.localPosition = new Vector3(0f, 0f, -5f);
                // This 0.7 scale is overwritten by the 0.65 loop below on every refresh.
                kIcon.transform.localScale = new Vector3(0.7f, 0.7f, 1f);

                m_kListReward.Add(kIcon);
            }
        }

        // 显示奖励
        for (i = 0; i < m_kListReward.Count; ++i)
        {
            if(i < m_kData.kListData.Count)
            {
                m_kListReward[i].SetResData(m_kData.kListData[i]);
                m_kListReward[i].SetTip(1, ETipPosititon.ETC_Zero);
            }
            else
            {
                // Surplus icons are hidden rather than destroyed, so a later longer list can reuse
                // them.
                m_kListReward[i].gameObject.SetActive(false);
            }
        }

        // 设置label
        m_kLabDesc.text = m_kData.strTitle;

        // When picks are limited, the limit is formatted into a suffix on the title.
        if(m_kData.nMaxChooseCount > 0)
        {
            m_kLabDesc.text += string.Format(ConstString.UI_ActivityNotice12, m_kData.nMaxChooseCount);
        }

        float fScale = 0.65f;
        // Resets every pooled icon to enabled, unselected and without a click handler; choose mode
        // below then sets selection state and handlers for the visible ones.
        for (int x = 0; x < m_kListReward.Count; ++x)
        {
            m_kListReward[x].transform.localScale = new Vector3(fScale, fScale, 1f);
            m_kListReward[x].SetEnable(true);
            m_kListReward[x].SetSelect(false);
            m_kListReward[x].SetClickFunc(null, 0);
        }

        // Asks the grid to lay the icons out again after their visibility changed.
        m_kGrid.repositionNow = true;

        if(m_kBtnReward == null)
        {
            m_kBtnReward = Singleton<UIManager>.Instance().GetCommonButton(gameObject, kVectorRewardBtnPos);
            m_kBtnReward.SetStaticData(EButtonBgType.EBBT_NormalYellow, OnGetReward, string.Empty, string.Empty, string.Empty);
        }

        m_kBtnReward.transform.localPosition = kVectorRewardBtnPos;

        // A non-default ePriceType marks the reward as paid. The same test picks the finish text,
        // the button text and the path taken in OnGetReward.
        if(m_kData.ePriceType != default(ERewardType))
        {
            m_kBtnReward.SetButtonState(m_kData.nPriceNum, m_kData.ePriceType);
        }

        // Enable and Disable both show the button and let SetActivityRewardType style it. Finish
        // hides the button and shows the finished marker at the button's position, labelled bought
        // or received depending on whether the reward has a price.
        switch (m_kData.eState)
        {
            case EActivityrRewardState.EABT_Enable:
                m_kBtnReward.gameObject.SetActive(true);
                m_kObjFinish.gameObject.SetActive(false);
                m_kBtnReward.SetActivityRewardType(m_kData.eState);
                break;
            case EActivityrRewardState.EABT_Disable:
                m_kBtnReward.gameObject.SetActive(true);
                m_kObjFinish.gameObject.SetActive(false);
                m_kBtnReward.SetActivityRewardType(m_kData.eState);
                break;
            case EActivityrRewardState.EABT_Finish:
                m_kBtnReward.gameObject.SetActive(false);
                m_kObjFinish.transform.localPosition = kVectorRewardBtnPos;
                m_kObjFinish.gameObject.SetActive(true);

                if(m_kData.ePriceType != default(ERewardType))
                {
                    m_kLabFinish.text = ConstString.GiftPackageBought;
                }
                else
                {
                    m_kLabFinish.text = ConstString.Received;
                }
                
                break;
        }

        // The notice is hidden by default and turned back on only for circulation rewards.
        m_kObjNotice.gameObject.SetActive(false);

        switch (m_kData.eCanChoose)
        {
            case EGetRewardType.ERT_Choose:
                // Example: with 1 of 3 picked the button shows the formatted 1/3 count; with 3 of
                // 3 picked it shows the can-receive text.
                if (m_kListChooseIndex.Count < m_kData.nMaxChooseCount)
                {
                    string strRewardCount = string.Format(ConstString.UI_Activity_Text03, m_kListChooseIndex.Count, m_kData.nMaxChooseCount);
                    m_kBtnReward.SetButtonContent(strRewardCount);
                }
                else
                {
                    m_kBtnReward.SetButtonContent(ConstString.UI_BattleRecordCanReceive);
                }

                for (int x = 0; x < m_kListReward.Count; ++x )
                {
                    if(x >= m_kData.kListData.Count)
                    {
                        continue;
                    }

                    // Icons are enabled and selected only when picked. They get the SelectReward
                    // handler only while the reward is claimable.
                    m_kListReward[x].SetEnable(m_kListChooseIndex.Contains(x));
                    m_kListReward[x].SetSelect(m_kListChooseIndex.Contains(x));

                    if(m_kData.eState == EActivityrRewardState.EABT_Enable)
                    {
                        m_kListReward[x].SetClickFunc(SelectReward, x);
                    }
                    else
                    {
                        m_kListReward[x].SetClickFunc(null, x);
                    }
                }
                
                break;
            case EGetRewardType.ERT_Circulation:
                m_kObjNotice.gameObject.SetActive(true);
                m_kLabNotice.text = ConstString.UI_ComReward01;

                if(m_kData.ePriceType != default(ERewardType))
                {
                    m_kBtnReward.SetButtonContent(ConstString.UT_Gift_Notice03);
                }
                else
                {
                    m_kBtnReward.SetButtonContent(ConstString.GiftPackageReceive);
                }
               
                break;
            case EGetRewardType.ERT_Single:
                m_kObjNotice.gameObject.SetActive(false);

                if (m_kData.ePriceType != default(ERewardType))
                {
                    m_kBtnReward.SetButtonContent(ConstString.UT_Gift_Notice03);
                }
                else
                {
                    m_kBtnReward.SetButtonContent(ConstString.GiftPackageReceive);
                }
                break;
        }

        // The button prompt is bound only while the reward can be claimed.
        UIPromptManager.BindPromptForButton(m_kBtnReward.gameObject, m_kData.eState == EActivityrRewardState.EABT_Enable, false);

        // Example: nMyValue 30 and nNeedValue 120 give a fillAmount of 0.25. A non-positive need
        // hides the bar, overriding the layout's earlier setting, and also avoids dividing by
        // zero.
        if(m_kData.nNeedValue > 0)
        {
            m_kObjProgress.gameObject.SetActive(true);
            m_kProgressValue.fillAmount = m_kData.nMyValue / (float)m_kData.nNeedValue;
        }
        else
        {
            m_kObjProgress.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Updates the picks for the clicked icon, then shows its tip and redraws. With nMaxChooseCount
    /// 1, a click replaces the pick; below the limit, a click toggles the icon. At the limit, for
    /// example 3 of 3 picked, a new icon only raises a notice and a picked icon is removed, and
    /// both cases redraw and return without a tip.
    /// </summary>
    void SelectReward(int nIndex)
    {
        if(m_kData.nMaxChooseCount == 1)
        {
            m_kListChooseIndex.Clear();
            m_kListChooseIndex.Add(nIndex);
        }
        else
        {
            if(m_kListChooseIndex.Count < m_kData.nMaxChooseCount)
            {
                if(!m_kListChooseIndex.Contains(nIndex))
                {
                    m_kListChooseIndex.Add(nIndex);
                }
                else
                {
                    m_kListChooseIndex.Remove(nIndex);
                }
            }
            else
            {
                if (!m_kListChooseIndex.Contains(nIndex))
                {
                    string strNotice = ConstString.UI_ActivityNotice13;
                    SYSInfoSystem.Instance().AddUIMessageNotice(strNotice);
                }
                else
                {
                    m_kListChooseIndex.Remove(nIndex);
                }

                RefreshUI();

                return;
            }
        }
        

        GameObject obj = Singleton<UIManager>.Instance().ShowTip();
        UITip kTip = obj.GetComponent<UITip>();
        // The tip is anchored 0.35 world units above this row.
        Vector2 kInfoPos = new Vector2(base.gameObject.transform.position.x, base.gameObject.transform.position.y + 0.35f);

        if(nIndex < 0 || nIndex >= m_kData.kListData.Count)
        {
            return;
        }

        kTip.SetCommonTip(m_kData.kListData[nIndex]);
        kTip.SetCommonTipPos(kInfoPos);

        RefreshUI();
    }

    void OnGetReward()
    {
        // With this SYSInfoSystem flag set, the stored state is forced to Enable, so the Disable
        // and Finish checks below never stop the claim.
        if(SYSInfoSystem.Instance().bBuyWithoutCheckOfClient)
        {
            m_kData.eState = EActivityrRewardState.EABT_Enable;
        }

        // Disabled rewards explain the refusal: a priced reward names the missing currency from
        // ePriceType, and a free one shows a fixed notice.
        if (m_kData.eState == EActivityrRewardState.EABT_Disable)
        {
            if (m_kData.ePriceType != default(ERewardType))
            {
                SYSInfoSystem.Instance().AddUIMessageNotice(string.Format(ConstString.UI_ResourceNotEnough, SYSInfoSystem.Instance().GetResourceName(m_kData.ePriceType)));
            }
            else
            {
                SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_CardShop_AutoFill);
            }

            return;
        }
        else if(m_kData.eState == EActivityrRewardState.EABT_Finish)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.AlreadyRewarded);
            return;
        }

        switch (m_kData.eCanChoose)
        {
            case EGetRewardType.ERT_Choose:
                // Choose mode requires the picks to reach nMaxChooseCount before the confirm
                // dialog opens.
                if (m_kListChooseIndex.Count < m_kData.nMaxChooseCount)
                {
                    string strNotice = ConstString.UI_ActivityNotice02;
                    SYSInfoSystem.Instance().AddUIMessageNotice(strNotice);
                    return;
                }

                GameObject kConfirmWindow = Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.UI_ActivityNotice01);
                kConfirmWindow.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += OnSelectRewardConfirm;
                kConfirmWindow.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += OnCloseAskUI;
                break;
            default:
                // Free rewards with parameters call the callback at once. Example: kListIntParams
                // {7, 3, 9} passes 7, 3 and a list holding 9, while {7} passes 7, 0 and a list
                // holding 0.
                if(m_kData.nPriceNum == 0 && m_kData.kListIntParams != null)
                {
                    int nParam1 = m_kData.kListIntParams.Count <= 1 ? 0 : m_kData.kListIntParams[1];
                    int nParam2 = m_kData.kListIntParams.Count <= 2 ? 0 : m_kData.kListIntParams[2];

                    List<int> temp = new List<int>();
                    temp.Add(nParam2);

                    m_kData.m_kEventClickButton(m_kData.kListIntParams[0], nParam1, temp);
                }
                else
                {
                    // Priced rewards, and free rewards without parameters, go through a confirm
                    // dialog that shows the currency name and price; OnConfirmGetReward then makes
                    // the claim.
                    GameObject kPayConfirmWindow = Singleton<UIManager>.Instance().ShowConfirmAskUI(string.Format(ConstString.UT_Gift_Notice02, SYSInfoSystem.Instance().GetResourceName(m_kData.ePriceType), m_kData.nPriceNum));
                    kPayConfirmWindow.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += OnConfirmGetReward;
                    kPayConfirmWindow.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += OnCloseAskUI;
                }
                
                break;
        }
    }

    void OnConfirmGetReward()
    {
        // Needs at least two int params. It passes the first two with the current picks, which
        // stay empty outside choose mode because only SelectReward adds to them.
        if(m_kData.kListIntParams != null && m_kData.kListIntParams.Count > 1)
        {
            m_kData.m_kEventClickButton(m_kData.kListIntParams[0], m_kData.kListIntParams[1], m_kListChooseIndex);
        }
    }

    void OnSelectRewardConfirm()
	{
		OnChooseReward();
	}

    /// <summary>
    /// Cancel only closes the confirm window and leaves the picks as they are.
    /// </summary>
    void OnCloseAskUI()
    {
        Singleton<UIManager>.Instance().OnCloseConfirmAskUI();
    }

    /// <summary>
    /// Makes the same call as OnConfirmGetReward, reached from the choose-mode confirm dialog.
    /// </summary>
    void OnChooseReward()
    {
        if (m_kData.kListIntParams != null && m_kData.kListIntParams.Count > 1)
        {
            m_kData.m_kEventClickButton(m_kData.kListIntParams[0], m_kData.kListIntParams[1], m_kListChooseIndex);
        }
    }
}

#region CommonRewardList
////////////////////////////////////////////////////////////////////////////////////

/// <summary>
/// 奖励预览
/// </summary>
public class ComRewardItem
{
    public string m_strTitle;                                // 描述
    public List<ResData> m_kListData = new List<ResData>();    // 奖励数据
}

/// <summary>
/// 通用奖励展示组件
/// </summary>
public class UICommonRewardList : MonoBehaviour
{
    public UILabel m_kLabTitle = null;

    // 奖励列表
    List<ComRewardItem> m_klistIcon = new List<ComRewardItem>();

    public void SetData(string strTitle, List<ComRewardItem> kList)
    {
        m_kLabTitle.text = strTitle;

        RefreshUI();
    }

    void RefreshUI()
    {
        
    }
}

public class UICommonRewardListItem : UIDragBaseItem
{
    public UILabel m_kLabTitle = null;

    List<UIResIcon> m_klistIcon = new List<UIResIcon>();

    void RefreshUI()
    {
    }
}

#endregion
