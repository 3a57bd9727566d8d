/*
 * Shows one row of the troop-plan list for a single plan index. SetData makes sure there are five
 * portrait slots and calls RefreshUI, which loads the plan's commanders, number badge and selected
 * mark. RefreshUI also works out whether the slot is open (its power requirement is met) and
 * unlocked (its index is below the current plan count). Update polls two dirty counters and
 * refreshes the row whenever either one changes. The click handlers read the state that RefreshUI
 * writes: they show the stored notice, send a defend-plan request while defend changing is active,
 * or ask the player to confirm a plan switch or a paid unlock.
 */
using UnityEngine;
using System.Collections.Generic;
using sanguoprotocol;

public class UIBuduiPlanItem : MonoBehaviour
{
    public GameObject m_kParent;
    public UILabel m_kLabName;
    public UIGrid m_kGrid;      // 英雄集合
    public UIGrid m_kGridParent;// 这组英雄的父

    public GameObject m_kObjSelect;
    public UITexture m_kTexSelect;
    public UILabel m_kLabNotice;

    public UITexture m_kTexTenNum;
    public UITexture m_kTexNum;

    public GameObject m_kObjLine;

    public GameObject m_kObjUnLock;
    private UICommonButton m_kComBtnUnLock;
    /// <summary>
    /// Set by RefreshUI: true when the player's power meets this slot's requirement.
    /// </summary>
    bool m_bOpen = false;

    SCDataTroops m_kData = new SCDataTroops();
    List<UIPortraitByGuid> m_kListHead = new List<UIPortraitByGuid>();
    /// <summary>
    /// Zero-based plan index; it stays -1 until SetData is called.
    /// </summary>
    int m_nIndex = -1;
    string m_strOpenNotice = string.Empty;

    bool m_bHasTroopData = false;

    bool m_bUnLock = false;//当前该队列是否解锁
    int m_nUnlockDimond = 0; // 解锁所需钻石

    /// <summary>
    /// These snapshots are taken when the component is created, so Update only reacts to changes
    /// that happen after that.
    /// </summary>
    int m_nCardDirtyflag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_Troops);
    int m_nPlanDrity = SYSBuduiSystem.Instance().GetDirty();

    bool bDoDefendPlanChange = false;

    public void SetData(int nPlanIndex)
    {
        m_nIndex = nPlanIndex;

        // Portraits are only topped up to five, so a repeated SetData call reuses the existing
        // slots (count 5 gives cnt 0).
        int cnt = 5 - m_kListHead.Count;
        if (cnt > 0)
        {
            for (int i = 0; i < cnt; ++i)
            {
                UIPortraitByGuid portrait = UICardFactory.GetUIPortraitByGuid();
                portrait.transform.parent = m_kGrid.transform;
                portrait.transform.localScale = new Vector3(0.6f, 0.6f, 1);
                portrait.transform.localPosition = new Vector3(0, 0, -5);
                m_kListHead.Add(portrait);
            }
            m_kGrid.repositionNow = true;
        }

        gameObject.SetActive(true);

        RefreshUI(false);
    }

    void RefreshUI(bool bAuto)
    {
        // For example, a current plan count of 3 makes indices 0 to 2 unlocked.
        m_bUnLock = (m_nIndex < SYSBuduiSystem.Instance().GetCurPlanTroopsCount());
        m_kData = SYSBuduiSystem.Instance().GetTroopData(m_nIndex);
        // If a slot is unlocked but has no data, the method stops here and the previous display
        // stays as it was.
        if (m_bUnLock && null == m_kData)
        {
            return;
        }

        m_kLabName.text = SYSBuduiSystem.Instance().GetTroopPlanName(m_nIndex);

        // The badge shows the index plus one: index 11 gives 12, so the tens digit is 1 and the
        // ones digit is 2; index 4 gives tens 0, which is hidden.
        int nTenNum = ((m_nIndex + 1) / 10)%10;
        int nNum = ((m_nIndex + 1) / 1)%10;
        RenderUtility.LoadUITexture(m_kTexNum, "UI/Budui/icon_number0"+nNum+"_tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent"); 
        RenderUtility.LoadUITexture(m_kTexTenNum, "UI/Budui/icon_number0" + nTenNum + "_tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent"); 

        m_kTexTenNum.gameObject.SetActive((nTenNum > 0));


        int n = 0;
        if (null != m_kData)
        {
            for (int i = 0; i < m_kListHead.Count; ++i)
            {
                // Portraits are filled by slot position. Slots holding an invalid guid or no troop
                // are cleared.
                if (null == m_kData.troops || i >= m_kData.troops.Count)
                {
                    m_kListHead[i].SetGuid(SYSCardSystem.INVALID_GUID);
                    continue;
                }

                int nCardGuid = m_kData.troops[i].commandercardguid;
                if (nCardGuid == SYSCardSystem.INVALID_GUID)
                {
                    m_kListHead[i].SetGuid(nCardGuid);
                    continue;
                }
                // Only valid commander guids are counted, so a plan with all slots empty counts as
                // having no troop data.
                ++n;
                m_kListHead[i].SetGuid(nCardGuid);
            }
            m_kGrid.repositionNow = true;
        }


        m_bHasTroopData = (n > 0);

        // Only the plan currently in use gets the "on" select texture and the visible select
        // object.
        if (m_nIndex == SYSBuduiSystem.Instance().GetUsingPlan())
        {
            RenderUtility.LoadUITexture(m_kTexSelect, "UI/Budui/Icon_select_On_Tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent"); 
            m_kObjSelect.SetActive(true);

            m_kGridParent.repositionNow = true;
        }
        else
        {
            RenderUtility.LoadUITexture(m_kTexSelect, "UI/Budui/Icon_select_Off_Tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
            m_kObjSelect.SetActive(false);
        }

        m_strOpenNotice = string.Empty;
        m_nUnlockDimond = 0;

        // The first five indices are free. They only need a power level, and a limit of 0 or less
        // means the slot is always open.
        if (m_nIndex < 5)
        {
            // 免费的必须要达到指定战力等级才可以开启
            int nZhanliLevel = SYSInfoSystem.Instance().GetZhanliLevel();
            if (nZhanliLevel < SYSBuduiSystem.Instance().GetLimitZhanli(m_nIndex) && SYSBuduiSystem.Instance().GetLimitZhanli(m_nIndex) > 0)
            {
                m_bOpen = false;
                
                // The notice shows the power value from the required level's row, not the level
                // number itself.
                CSVZhanliLevel.Item item = CSVZhanliLevel.Instance().GetItem(SYSBuduiSystem.Instance().GetLimitZhanli(m_nIndex));
                if (null != item)
                {
                    int nZhanliLimit = item.nZhanliLimit;
                    m_strOpenNotice = string.Format(ConstString.UI_Budui_TroopLimit, nZhanliLimit);
                }
            }
            else
            {
                m_bOpen = true;
            }

            m_kObjUnLock.SetActive(false);        // 前五个默认解锁的，所以不用显示消费解锁的按钮
        }
        else if (m_nIndex < SYSBuduiSystem.Instance().GetAllTroopPlanMaxCount())
        {
            // 付费的必须要达到指定战力才能进行解锁
            int nMaxZhanli = SYSInfoSystem.Instance().GetMaxZhanli();
            // All paid slots read row 1. If that row is missing, m_bOpen keeps its previous value
            // and the notice stays empty.
            CSVMercenaryConf.Item item = CSVMercenaryConf.Instance().GetItem(1);
            if (null != item)
            {
                if (nMaxZhanli < item.nUnlockZhanliLimit)
                {
                    m_bOpen = false;
                    m_strOpenNotice = string.Format(ConstString.UI_Budui_TroopLimit, item.nUnlockZhanliLimit);
                }
                else
                {
                    m_bOpen = true;

                    int[] arrDimond = item.arrUnlockDimond;
                    // The cost array starts at slot 5: index 5 reads arrDimond[0], and an index
                    // past the end of the array keeps a cost of 0.
                    int nTmpIndex = m_nIndex - 5;
                    if (nTmpIndex < arrDimond.Length)
                    {
                        m_nUnlockDimond = arrDimond[nTmpIndex];
                    }

                    if (!m_bUnLock)
                        m_strOpenNotice = ConstString.UI_Budui_Plan_Tip006;
                }
            }

            // The unlock button only appears when a paid slot is open but not yet unlocked.
            m_kObjUnLock.SetActive(m_bOpen && (!m_bUnLock));  // 已经解锁了就不要显示消费解锁的按钮了
        }

        m_kTexSelect.gameObject.SetActive(m_bOpen && m_bUnLock);

        if (m_bOpen && !m_bUnLock)
        {
            // The button is created once and then reused; its cost is refreshed on every call.
            if (null == m_kComBtnUnLock)
            {
                m_kComBtnUnLock = Singleton<UIManager>.Instance().GetCommonButton(m_kObjUnLock);

                m_kComBtnUnLock.transform.localPosition = new Vector3(130, -15, -3);
                m_kComBtnUnLock.transform.localScale = new Vector3(0.9f, 0.9f, 1f);
                m_kComBtnUnLock.SetStaticData(EButtonBgType.EBBT_NormalYellow, OnUnLockPlan, ConstString.UI_Weapon_Smelt_Unlock, "", "");
            }

            m_kComBtnUnLock.SetButtonState(m_nUnlockDimond, ERewardType.RT_Money, 0);
        }


        // 如果已经开启，但却没有战斗力
        if (m_bUnLock && m_bOpen && !m_bHasTroopData)
        {
            // This replaces any notice set above, and OnClick shows it when a slot with no troops
            // is picked in defend mode.
            m_strOpenNotice = ConstString.UI_ChangeTroop01;
        }

        m_kLabNotice.text = m_strOpenNotice;

        // bAuto is true only when called from Update, so the success notice appears after data
        // changes and not on the first SetData.
        if (bAuto)
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Budui_Success);

        // The divider line is hidden on the last row.
        m_kObjLine.SetActive(m_nIndex < SYSBuduiSystem.Instance().GetAllTroopPlanMaxCount()-1);

        
    }

    void Update()
    {
        // Both counters are checked every frame. If both change in the same frame, RefreshUI runs
        // twice.
        int nCardDirty = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_Troops);
        if (m_nCardDirtyflag != nCardDirty)
        {
            m_nCardDirtyflag = nCardDirty;
            RefreshUI(true);
        }

        int nPlanDirty = SYSBuduiSystem.Instance().GetDirty();
        if (m_nPlanDrity != nPlanDirty)
        {
            m_nPlanDrity = nPlanDirty;
            RefreshUI(true);
        }
    }

    void OnClick()
    {
        if (!m_bOpen || !m_bUnLock)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(m_strOpenNotice);
            return;
        }

        // In defend changing mode, clicking assigns this plan to the battle type being changed.
        // The broadcast of false then ends the mode through UIBuduiPlan.StartChangeDefendPlan.
        if (SYSBuduiSystem.Instance().GetDefendPlanChangingFlag())
        {
            if (!m_bHasTroopData)
            {
                SYSInfoSystem.Instance().AddUIMessageNotice(m_strOpenNotice);
                return;
            }
            SYSBuduiSystem.Instance().OnReqSystemDefendPlan(SYSBuduiSystem.Instance().GetCurChangeDefendBatteType(), m_nIndex);
            MessageHelper.Broadcast(MessageName.MN_DoChangeDefendPlan, false, 0);
            return;
        }

        // A new confirm box is created on each click, and its handlers are attached to that
        // instance.
        GameObject askObj = (Singleton<UIManager>.Instance().ShowConfirmAskUI(string.Format(ConstString.UI_Budui_ChangePlan_Confirm, (m_nIndex + 1))));
        askObj.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += OnConfimChangePlan;
        askObj.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += OnCloseAskUI;
    }

    void OnConfimChangePlan()
    {
        // This only sends the request; the row updates later, when Update sees a dirty counter
        // change.
        SYSBuduiSystem.Instance().OnReqChangePlan(m_nIndex);
    }

    void OnCloseAskUI()
    {
        Singleton<UIManager>.Instance().OnCloseConfirmAskUI();
    }

	void OnUnLockPlan()
	{
        if (!m_bOpen)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(m_strOpenNotice);
            return;
        }

        if (!m_bUnLock)
        {
            // Only the next locked slot can be unlocked. For example, with a current count of 6,
            // only index 6 passes this check.
            bool bCanUnLock = m_nIndex == SYSBuduiSystem.Instance().GetCurPlanTroopsCount();
            if (!bCanUnLock)
            {
                SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Budui_Plan_Tip005);
                return;
            }

            GameObject askObj = Singleton<UIManager>.Instance().ShowConfirmAskUI(string.Format(ConstString.UI_Budui_Plan_Tip007, m_nUnlockDimond, m_nIndex+1));
            askObj.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += OnConfimUnLockPlan;
            askObj.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += OnCloseAskUI;
        }
	}

    
    void OnConfimUnLockPlan()
    {
        // No index is passed here; the confirm box is only offered for the slot whose index equals
        // the current plan count.
        SYSBuduiSystem.Instance().OnReqUnLockPlan();
    }
}
