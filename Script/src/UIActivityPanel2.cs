/*
 * Drives one accumulation-activity panel. SetData finds the configured activity item and the
 * running accumulation activity. RefreshData then fills the reward drag panel from the first data
 * entry and picks its selection mode, and RefreshUI sets the background, title and claim button
 * from the cycle state. Reward items call SelectReward, which edits the shared selected-index list
 * and redraws. The button either asks for confirmation on choose-reward activities or requests the
 * reward at once with that list. Update watches a player-data dirty flag and, when it moves,
 * clears the selection and redraws.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIActivityPanel2 : MonoBehaviour
{
    public UITexture    m_kTexBg;
    public GameObject   m_kBtnReward;
    public UILabel      m_kLabBtnContent;
    public UITexture    m_kTexBtnBg;
    public UILabel      m_kLabDesc;
    public UILabel      m_kLabTitle;
    public UT_UIDragPanel   m_kUIDragPanel;
    public GameObject   m_kObjType;
    public UILabel      m_kLabType;

    int m_nActivityId = 0;
    CSVActivity.Item m_kActivityItem;
    SYSActivityAccumulation m_kActivity = null;
    List<ActivityData> m_kListActivityData = new List<ActivityData>();
    int m_nRewardTimes = 0;

    /// <summary>
    /// Snapshot of the accumulation dirty counter taken when the component is built; Update
    /// compares against it to notice changes to the player's accumulation data.
    /// </summary>
    int m_iAccumulationDirtyflag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_AccumulationActivityAsset);
    /// <summary>
    /// Positions in the first entry's kListData that the player has picked; RefreshData replaces
    /// it, Update clears it when data changes, and it is passed unchanged to the reward request.
    /// </summary>
    List<int> m_nListSelectedIndex = new List<int>();

    /// <summary>
    /// Returns before touching anything when the id has no config item, so the panel stays hidden;
    /// RefreshData must run before RefreshUI because RefreshUI reads the data list it fills.
    /// </summary>
    public void SetData(int nActivityID)
    {
        m_nActivityId = nActivityID;
        m_kActivityItem = CSVActivity.Instance().GetItem(m_nActivityId);
        if (null == m_kActivityItem)
        {
            return;
        }

        m_kActivity = (SYSActivityAccumulation)Singleton<SYSActivitySystem>.Instance().GetAcivity(m_nActivityId);
        RefreshData();
        RefreshUI();
        gameObject.SetActive(true);
    }

    private void RefreshData()
    {
        m_nListSelectedIndex = new List<int>();
        // With no running activity the list is left empty, so RefreshUI stops before reading it.
        m_kListActivityData = m_kActivity == null ? new List<ActivityData>() : m_kActivity.GetAccumulationActivityDataList(m_nActivityId);
        if (m_kActivity == null || m_kListActivityData.Count < 1)
        {
            return;
        }

        // Without player data the drag panel is not filled, yet the data list is kept, so
        // RefreshUI still draws the title and button from it.
        sanguoprotocol.AccumulationActivityPlayerData kPlayerActivityData = Singleton<SYSActivitySystem>.Instance().GetAccumulationActivityPlayerDataById(m_nActivityId);
        if (null == kPlayerActivityData)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice("Too Many AccumulationActivity! id = " + m_nActivityId);
            return;
        }
        int nAmount = kPlayerActivityData.iAccumulationAmount;
        m_kLabDesc.text = string.Format(m_kActivity.GetActivityTitle(m_nActivityId), m_kActivity.ReplaceAmount(m_nActivityId, nAmount));

        List<object> kListItemData = new List<object>();
        // One wrapper per reward of the first entry; m_nIndex is the position that the item widget
        // later hands back to SelectReward.
        for (int i = 0; i < m_kListActivityData[0].kListData.Count; i++)
        {
            ActivityItemData kItemData = new ActivityItemData();
            kItemData.m_kResData = m_kListActivityData[0].kListData[i];
            kItemData.m_nIndex = i;
            kListItemData.Add(kItemData);
        }
        m_kUIDragPanel.SetData(kListItemData, false);

        UT_UIDragPanel.SelectType eSelectType = UT_UIDragPanel.SelectType.None;
        // Choose count maps to mode: 0 gives None, 1 gives Single, anything else (2 or more, or
        // negative) gives Multi; for example 3 gives Multi with maxSelect 3.
        switch (m_kListActivityData[0].nMaxChooseCount)
        {
            case 0:
                eSelectType = UT_UIDragPanel.SelectType.None;
                break;
            case 1:
                eSelectType = UT_UIDragPanel.SelectType.Single;
                break;
            default:
                eSelectType = UT_UIDragPanel.SelectType.Multi;
                break;
        }
        m_kUIDragPanel.selectType = eSelectType;
        m_kUIDragPanel.maxSelect = m_kListActivityData[0].nMaxChooseCount;
        m_kUIDragPanel.SetDefault(new Vector3(130f, -85f, -2f));
        m_kUIDragPanel.SetSpring();
    }

    void RefreshUI()
    {
        RenderUtility.LoadUITexture(m_kTexBg, "UI/Activity/" + m_kActivityItem.strGBBasePic, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");

        // The configured button text is used only when it is non-empty; otherwise the shared join
        // text stays.
        string strBtnText = ConstString.UI_HUODONG_Join;
        if (m_kActivityItem.strBtnText != string.Empty)
        {
            strBtnText = m_kActivityItem.strBtnText;
        }
        m_kLabBtnContent.text = strBtnText;

        // With no data entry only the background and default button text are set, and
        // m_nRewardTimes stays at its last value.
        if (null == m_kListActivityData || m_kListActivityData.Count < 1 || m_kListActivityData[0].kListData == null)
        {
            return;
        }

        int nAwardCount = m_kListActivityData[0].kListData.Count;
        string strChooseCount = string.Empty;
        sanguoprotocol.AccumulationActivityPlayerData kPlayerData = Singleton<SYSActivitySystem>.Instance().GetAccumulationActivityPlayerDataById(m_nActivityId);
        if (null != kPlayerData)
        {
            strChooseCount = string.Format(ConstString.UI_ActivityNotice05, kPlayerData.iRewardedTimes);
        }

        m_kLabTitle.text = m_kListActivityData[0].strDesc;
        // The choose-count hint is appended only when choosing is allowed, so a count of 0 leaves
        // the plain description.
        if (m_kListActivityData[0].nMaxChooseCount > 0)
        {
            m_kLabTitle.text += string.Format(ConstString.UI_ActivityNotice12, m_kListActivityData[0].nMaxChooseCount);
        }

        string bgButtonTex = string.Empty;
        // Cached for OnReqReward, which refuses to act when this is below 1, so the count seen by
        // the click is the one from the last redraw.
        m_nRewardTimes = m_kActivity.GetCycRewardTimes(m_nActivityId);
        EActivityrRewardState kState = m_kActivity.GetCycleState(m_nActivityId, 0);
        // Each known state sets button texture, text and prompt; a state outside these three
        // leaves the texture and text as set above.
        switch (kState)
        {
            case EActivityrRewardState.EABT_Disable:
                {
                    bgButtonTex = Singleton<UIManager>.Instance().GetButtonTex(EButtonBgType.EBBT_NormalYellow, EButtonState.EBS_Finish);
                    RenderUtility.LoadUITexture(m_kTexBtnBg, bgButtonTex, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
                    m_kLabBtnContent.text = ConstString.UI_PLAYER_RETURN_REWARD_LOCKEC;
                    UIPromptManager.BindPromptForButton(m_kBtnReward, false);
                    break;
                }
            case EActivityrRewardState.EABT_Enable:
                {
                    bgButtonTex = Singleton<UIManager>.Instance().GetButtonTex(EButtonBgType.EBBT_NormalYellow, EButtonState.EBS_Nomral);
                    RenderUtility.LoadUITexture(m_kTexBtnBg, bgButtonTex, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
                    m_kLabBtnContent.text = ConstString.UI_Rebate_ReqReward;
                    UIPromptManager.BindPrompt(m_kBtnReward, m_nRewardTimes);
                    // For choose-reward activities the label shows progress until enough are
                    // picked: with 1 of 3 chosen it is formatted with 1 and 3, and at 3 of 3 it
                    // returns to the plain claim text.
                    if (null != m_kActivity && m_kActivity.IsChooseRewardActivity(m_nActivityId, 0))
                    {
                        if (m_nListSelectedIndex.Count < m_kListActivityData[0].nMaxChooseCount)
                        {
                            m_kLabBtnContent.text = string.Format(ConstString.UI_Activity_Text01, m_nListSelectedIndex.Count, m_kListActivityData[0].nMaxChooseCount);
                        }
                        else
                        {
                            m_kLabBtnContent.text = ConstString.UI_Rebate_ReqReward;
                        }
                    }
                    break;
                }
            case EActivityrRewardState.EABT_Finish:
                {
                    bgButtonTex = Singleton<UIManager>.Instance().GetButtonTex(EButtonBgType.EBBT_NormalYellow, EButtonState.EBS_Finish);
                    RenderUtility.LoadUITexture(m_kTexBtnBg, bgButtonTex, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
                    m_kLabBtnContent.text = ConstString.UT_Gift_Notice06;
                    UIPromptManager.BindPromptForButton(m_kBtnReward, false);
                    break;
                }
        }
        
        // The reward-type row is shown only when the activity system gives a non-empty notice, and
        // hidden otherwise so a previous activity's notice does not linger.
        string strTypeNotice = Singleton<SYSActivitySystem>.Instance().GetActivityRewardNotice(m_nActivityId);
        if (!string.IsNullOrEmpty(strTypeNotice))
        {
            m_kLabType.text = strTypeNotice;
            m_kObjType.gameObject.SetActive(true);
        }
        else
        {
            m_kObjType.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Applies one pick or unpick from a reward item and redraws so the button label tracks the
    /// count. Reads the first data entry, so it relies on RefreshData having filled a non-empty
    /// list.
    /// </summary>
    public void SelectReward(int nIndex , bool bSelect)
    {
        if (!bSelect)
        {
            // Unpicking an index that is not in the list changes nothing but still redraws.
            if (m_nListSelectedIndex.Contains(nIndex))
            {
                m_nListSelectedIndex.Remove(nIndex);
            }
        }
        else
        {
            // With a limit of one, a pick replaces the previous one: {2} then picking 5 gives {5}.
            if (m_kListActivityData[0].nMaxChooseCount == 1)
            {
                m_nListSelectedIndex.Clear();
                m_nListSelectedIndex.Add(nIndex);
            }
            else
            {
                // Below the limit a pick toggles: a new index is added, an index already present
                // is removed.
                if (m_nListSelectedIndex.Count < m_kListActivityData[0].nMaxChooseCount)
                {
                    if (!m_nListSelectedIndex.Contains(nIndex))
                    {
                        m_nListSelectedIndex.Add(nIndex);
                    }
                    else
                    {
                        m_nListSelectedIndex.Remove(nIndex);
                    }
                }
                else
                {
                    // At the limit a new index is refused with a notice, while an index already
                    // present is removed; with limit 2 and {0,2}, picking 4 leaves {0,2}.
                    if (!m_nListSelectedIndex.Contains(nIndex))
                    {
                        SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_ActivityNotice13);
                    }
                    else
                    {
                        m_nListSelectedIndex.Remove(nIndex);
                    }
                    // Returns without redrawing, so in this branch the button label is not
                    // updated.
                    return;
                }
            }
        }

        RefreshUI();
    }

    void Start()
    {
        // Binds the claim button once; the handler reads whatever state the latest SetData and
        // RefreshUI left.
        UIEventListener.Get(m_kBtnReward).onClick = OnReqReward;
    }

    void OnReqReward(GameObject kGo)
    {
        // No claimable rounds according to the last RefreshUI means the click does nothing.
        if (m_nRewardTimes < 1)
        {
            return;
        }

        if (m_kActivity.IsChooseRewardActivity(m_nActivityId, 0))
        {
            // Fewer picks than the allowed count blocks the request with a notice; for example 1
            // of 2 picked is refused.
            if (m_nListSelectedIndex.Count < m_kListActivityData[0].nMaxChooseCount)
            {
                SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_ActivityNotice02);
                return;
            }

            GameObject kAskUI = Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.UI_ActivityNotice01);
            // The confirm handler sends the selection as it stands when confirmed, not as it was
            // when the dialog opened.
            kAskUI.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += this.OnSelectRewardConfirm;
            kAskUI.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += this.OnCloseAskUI;
        }
        else
        {
            // SelectReward is only reached while GetSelectFlag is true, which needs a
            // choose-reward activity, so here the list is normally empty.
            m_kActivity.OnReqAccumulationReward(m_nActivityId, 0, m_nListSelectedIndex);
        }
    }

    void OnSelectRewardConfirm()
    {
        m_kActivity.OnReqAccumulationReward(m_nActivityId, 0, m_nListSelectedIndex);
    }

    private void OnCloseAskUI()
    {
        Singleton<UIManager>.Instance().OnCloseConfirmAskUI();
    }

    void Update()
    {
        // Polled every frame; a changed counter means the accumulation data moved, for example
        // after a claim.
        int iDirty = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_AccumulationActivityAsset);
        if (m_iAccumulationDirtyflag != iDirty)
        {
            // Picks are cleared before the redraw so old indices are neither counted in the label
            // nor sent again; the drag panel itself is not rebuilt here.
            m_nListSelectedIndex.Clear();
            RefreshUI();
            m_iAccumulationDirtyflag = iDirty;
        }
    }

    /// <summary>
    /// Icon enable state for reward items: true in the Disable and Finish states and for non-choose
    /// activities when Enable; for choose-reward activities when Enable it echoes the caller's
    /// flag, and any other state gives false.
    /// </summary>
    public bool GetEnableFlag(bool flag)
    {
        EActivityrRewardState kState = m_kActivity.GetCycleState(m_nActivityId, 0);
        switch (kState)
        {
            case EActivityrRewardState.EABT_Disable:
                {
                    return true;
                }
            case EActivityrRewardState.EABT_Enable:
                {
                    if (null != m_kActivity && m_kActivity.IsChooseRewardActivity(m_nActivityId, 0))
                    {
                        return flag;
                    }
                    return true;
                }
            case EActivityrRewardState.EABT_Finish:
                {
                    return true;
                }
        }
        return false;
    }

    /// <summary>
    /// True only in the Enable state of a choose-reward activity; item widgets use it to decide
    /// whether a pick is reported to SelectReward.
    /// </summary>
    public bool GetSelectFlag()
    {
        EActivityrRewardState kState = m_kActivity.GetCycleState(m_nActivityId, 0);
        switch (kState)
        {
            case EActivityrRewardState.EABT_Disable:
                {
                    return false;
                }
            case EActivityrRewardState.EABT_Enable:
                {
                    if (null != m_kActivity && m_kActivity.IsChooseRewardActivity(m_nActivityId, 0))
                    {
                        return true;
                    }
                    return false;
                }
            case EActivityrRewardState.EABT_Finish:
                {
                    return false;
                }
        }
        return false;
    }
}
