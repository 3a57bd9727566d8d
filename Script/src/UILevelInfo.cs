/*
 * A Unity panel that shows one level's details and starts either a single fight or a repeat run of
 * it. SetData stores the level list, battle type and activity id and calls RefreshUI, which fills
 * the labels, reward icons and repeat condition, and creates two common buttons whose enabled look
 * comes from CheckCondition. RefreshUI also caches m_kLevelItem and m_nRepeatTimes, which
 * CheckCondition, CheckResourceEx and the click handlers read, so it must run before any button is
 * used. Update polls PlayerData every frame and re-runs RefreshUI when the repeat count or asset
 * data change.
 */
using UnityEngine;
using System.Collections.Generic;

public class UILevelInfo : MonoBehaviour {
    public GameObject m_kParant;
    public UILabel m_kLabLevelName;
    public UILabel m_kLabEnemyZhanli;
    public UILabel m_kLabNeedZhanli;
    public UILabel m_kLabLevelDesc;
    public UILabel m_kLabDropDesc;
    public UILabel m_kLabRepeatTimes;
    public UILabel m_kLabRepeatCount;
    public UILabel m_kLabRepeatCondition;
    public UIGrid m_kGrid;
    public GameObject m_kBtnClose;
    public GameObject m_kBtnBuyRepeatCount;
    public GameObject m_kObjStar;
    public List<UISprite> m_kListStar;
    public GameObject m_kBtnChoose;
    public UISprite m_kBtnChooseSprite;
    public GameObject m_kObjFight;
    public UIDraggablePanel m_kDraggablePanel;
    public GameObject m_kObjNormalLevel;
    public GameObject m_kObjBossLevel;

    private UICommonButton m_kBtnRepeat;
    private UICommonButton m_kBtnFight;
    /// <summary>
    /// Index of the shown entry in m_kLevelData; SetData resets it to 0 and nothing here changes it
    /// afterwards.
    /// </summary>
    private int m_nIndex = 0;
    private int m_nActivityID = 0;
    /// <summary>
    /// Runs per repeat click, copied from m_nRepeatMility in RefreshUI; it multiplies the military
    /// order cost and the repeat count needed in CheckCondition.
    /// </summary>
    private int m_nRepeatTimes = 1;
    private CSVLevel.Item m_kLevelItem;
    private List<LevelInfo> m_kLevelData = new List<LevelInfo>();
    private List<UIResIcon> m_kListIcon = new List<UIResIcon>();
    private bool m_bCanRepeat = false;
    private EBattleType m_eBattleType = EBattleType.EBT_PVE;
    /// <summary>
    /// Price quoted in the last buy prompt, kept so OnAddOK checks money against the same number
    /// the player saw.
    /// </summary>
    private int m_iAddNeedMoney = 0;

    /// <summary>
    /// These initializers run when the component is created, so the first Update compares against
    /// values from that moment, not from SetData.
    /// </summary>
    private int m_iDirtyBattleCount = PlayerData.Instance().m_iRepeatBattleCount;//扫荡次数计数
    private int m_iDirtyAsset = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_Base_Assets);//资源修改状态值
    private int m_nBattleCount = PlayerData.Instance().m_iRepeatBattleCount;//刷新界面时记录的扫荡次数

    void Start() 
    {
        if(m_kBtnClose != null)
        {
            UIEventListener.Get(m_kBtnClose).onClick += OnClose;
        }

        // Unlike the close and choose buttons, the buy button is registered without a null check,
        // so it must be assigned.
        UIEventListener.Get(m_kBtnBuyRepeatCount).onClick += OnBuyRepeatCount;

        if(m_kBtnChoose!=null)
        {
            UIEventListener.Get(m_kBtnChoose).onClick += OnChoose;
        }
    }

    void Update()
    {
        // The repeat count changed since the last frame. For EBT_GongFang, a drop below the count
        // recorded at the last refresh is taken as one repeat used, so one remaining chance is
        // removed locally. Example: refreshed at 5, count falls to 4, chances go from 3 to 2;
        // RefreshUI then records 4, so the next drop to 3 removes another. An increase, such as
        // after buying, only updates the tracker.
        if (m_iDirtyBattleCount != PlayerData.Instance().m_iRepeatBattleCount)
        {
            if (m_eBattleType == EBattleType.EBT_GongFang && m_nBattleCount > PlayerData.Instance().m_iRepeatBattleCount)
            {
                m_kLevelData[m_nIndex].m_kListConsumeInfo[0].m_nConsumeTypeParam2--;
                m_kLevelData[m_nIndex].m_strLevelDesc = string.Format(ConstString.UI_LevelInfo_Notice06, m_kLevelData[m_nIndex].m_kListConsumeInfo[0].m_nConsumeTypeParam2);
                RefreshUI();
            }
            m_iDirtyBattleCount = PlayerData.Instance().m_iRepeatBattleCount;
        }

        int flag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_Base_Assets);//资源数据更新标记
        // Any change to the asset flag triggers a full refresh, so button costs and enabled states
        // follow the player's current money and military order.
        if (flag != m_iDirtyAsset)
        {
            m_iDirtyAsset = flag;
            RefreshUI();
        }
    }

    void OnChoose(GameObject kGo)
    {
        int iFlag = Singleton<SYSMagicWeapon>.Instance().GetDecomposeFlag(FULLSCREENUI.UI_TUITU);
        // Flips the flag between 0 and 1. OnRepeat sends it with the EBT_TuiTu skip request, and
        // EnterBattfield passes it to SetSelectedLevel.
        Singleton<SYSMagicWeapon>.Instance().SetDecomposeFlag(1 - iFlag, FULLSCREENUI.UI_TUITU);
        RefreshSaoDangUI();
    }

    void RefreshSaoDangUI()
    {
        if (m_kBtnChooseSprite != null)
        {
            m_kBtnChooseSprite.spriteName = Singleton<SYSMagicWeapon>.Instance().GetDecomposeFlag(FULLSCREENUI.UI_TUITU) == 1 ? "ButtonChoose_Tex" : "ButtonNot_Tex";
        }
    }

    /// <summary>
    /// 数据赋值
    /// </summary>
    /// <param name="kListData">关卡数据</param>
    /// <param name="eType">战斗类型</param>
    /// <param name="nActivityID">活动ID</param>
    /// <param name="m_nflag">未使用</param>
    public void SetData(List<LevelInfo> kListData, EBattleType eType, int nActivityID = 0,int m_nflag = 0)
    {
        // A null or empty list is ignored: the previous data stays and the panel is not activated.
        if(kListData == null || kListData.Count < 1) { return; }

        m_kLevelData = kListData;
        m_eBattleType = eType;
        m_nActivityID = nActivityID;
        m_nIndex = 0;

        RefreshUI();
        gameObject.SetActive(true);
    }

    void RefreshUI()
    {

        // The choose toggle is shown only for EBT_TuiTu; RefreshHolidayState may hide it again.
        if (m_kBtnChoose != null)
        {
            if (m_eBattleType == EBattleType.EBT_TuiTu)
            {
                m_kBtnChoose.SetActive(true);
            }
            else
            {
                m_kBtnChoose.SetActive(false);
            }
        }

        if (m_kLevelData == null ||
            m_kLevelData.Count < (m_nIndex + 1))
        {
            return;
        }
        m_nRepeatTimes = m_kLevelData[m_nIndex].m_nRepeatMility;

        if(m_kLabLevelName != null)
        {
            m_kLabLevelName.text = m_kLevelData[m_nIndex].m_strLevelName;
        }

        // A level id missing from the config ends the refresh here, so only the name label shows
        // the new level and the buttons keep their previous state.
        m_kLevelItem = CSVLevel.Instance().GetItem(m_kLevelData[m_nIndex].m_nLevelId);
        if(m_kLevelItem == null)
        {
            return;
        }
        // In EBT_TuiTu, a level whose config has isCity == 1 uses the boss layout instead of the
        // normal one.
        if (m_eBattleType == EBattleType.EBT_TuiTu && m_kLevelItem.isCity == 1)
        {
            if (m_kObjNormalLevel != null)
            {
                m_kObjNormalLevel.gameObject.SetActive(false);
            }

            if (m_kObjBossLevel != null)
            {
                m_kObjBossLevel.gameObject.SetActive(true);
            }
        }
        else
        {
            if (m_kObjNormalLevel != null)
            {
                m_kObjNormalLevel.gameObject.SetActive(true);
            }

            if (m_kObjBossLevel != null)
            {
                m_kObjBossLevel.gameObject.SetActive(false);
            }
        }

        // EBT_RichCard hides the enemy value behind a fixed placeholder instead of querying the
        // level system.
        if(m_eBattleType != EBattleType.EBT_RichCard)
        {
            m_kLabEnemyZhanli.text = ConstString.UI_Tuitu_Zhanli + " [FFFFFF]" + Singleton<SYSLevelSystem>.Instance().GetLevelNPCZhanli(m_kLevelData[m_nIndex].m_nLevelId);
        }
        else
        {
            m_kLabEnemyZhanli.text = ConstString.UI_Tuitu_Zhanli + " [FFFFFF]" + "? ? ?";
        }

        string strNeedZhanli = string.Empty;
        // A config value of 0 means no requirement, and the label is left empty.
        if (m_kLevelItem.nNeedZhanli != 0)
        {
            strNeedZhanli = ConstString.UI_Tuitu_NeedZhanli + " [FFFFFF]" + m_kLevelItem.nNeedZhanli;
        }
        m_kLabNeedZhanli.text = strNeedZhanli;

        m_kLabLevelDesc.text = m_kLevelData[m_nIndex].m_strLevelDesc;
        m_kLabDropDesc.text = m_kLevelData[m_nIndex].m_strDropDesc;

        int nCount = 0;
        if (m_kLevelData[m_nIndex].m_kListRewardItem != null)
        {
            nCount = m_kLevelData[m_nIndex].m_kListRewardItem.Count;
        }
        // The icon pool only grows. Icons beyond the current reward count are hidden, not
        // destroyed. Example: 4 icons from an earlier level and 2 rewards now, so icons 2 and 3
        // are hidden.
        if (m_kListIcon.Count < nCount)
        {
            int nCreateCount = nCount - m_kListIcon.Count;
            for (int i = 0; i < nCreateCount; i++)
            {
                UIResIcon kResIcon = SYSInfoSystem.Instance().GetResIcon();
                kResIcon.transform.parent = m_kGrid.transform;
                // Parented under the grid at z = -1 and scaled to 0.8; the grid sets the final x
                // and y when it repositions.
                kResIcon.transform.localPosition = new Vector3(0, 0, -1);
                kResIcon.transform.localScale = new Vector3(0.8f, 0.8f, 1);
                if (m_kDraggablePanel != null)
                {
                    // Lets a drag that starts on an icon scroll the surrounding panel.
                    UIDragPanelContents kContents = kResIcon.gameObject.AddComponent<UIDragPanelContents>();
                    kContents.draggablePanel = m_kDraggablePanel;
                }
                m_kListIcon.Add(kResIcon);
            }
        }

        for (int i = 0; i < m_kListIcon.Count; i++)
        {
            if (i < nCount)
            {
                m_kListIcon[i].SetResData(m_kLevelData[m_nIndex].m_kListRewardItem[i]);
                m_kListIcon[i].SetTip(1, ETipPosititon.ETC_Zero);
            }
            else
            {
                m_kListIcon[i].gameObject.SetActive(false);
            }
        }
        m_kGrid.repositionNow = true;

        //扫荡条件
        m_kObjStar.SetActive(false);
        // The star row is hidden first. Without a condition entry the method stops before the
        // repeat count label, the buttons and the holiday state are set up.
        if (m_kLevelData[m_nIndex].m_kListConditionInfo == null ||
            m_kLevelData[m_nIndex].m_kListConditionInfo.Count < 1)
        {
            return;
        }
        // Param1 of the first condition picks how the repeat requirement is shown: 1 shows param2
        // as a value, 2 shows a star row, 3 shows the challenge progress name. Any other value
        // leaves the label text unchanged.
        int iRepeatType = m_kLevelData[m_nIndex].m_kListConditionInfo[0].m_nRepeatTypeParam1;
        switch (iRepeatType)
        {
            case 1:
                m_kLabRepeatCondition.text = string.Format(ConstString.UI_LevelInfo_Notice02, m_kLevelData[m_nIndex].m_kListConditionInfo[0].m_nRepeatTypeParam2);
                break;
            case 2:
                m_kLabRepeatCondition.text = string.Format(ConstString.UI_LevelInfo_Notice01, "");
                // Places the star row 15 units right of the label's rendered width and 3 units up.
                // Example: a relative width of 4 at scale 20 gives 4 × 20 + 15 = 95.
                float fPosX = m_kLabRepeatCondition.relativeSize.x * m_kLabRepeatCondition.transform.localScale.x + 15f;
                m_kObjStar.transform.localPosition = m_kLabRepeatCondition.transform.localPosition + new Vector3(fPosX, 3, 0);
                m_kObjStar.SetActive(true);
                // Stars earned on the level named by param2 in this level's section. Example: 3
                // stars lights sprites 0–2 and dims 3–4, so m_kListStar needs at least five
                // entries.
                int iStar = PlayerData.Instance().GetLevelStar(m_kLevelItem.nSectionID, m_kLevelData[m_nIndex].m_kListConditionInfo[0].m_nRepeatTypeParam2);
                for (int i = 0; i < 5; i++)
                {
                    if(i < iStar)
                    {
                        m_kListStar[i].spriteName = "star";
                    }
                    else
                    {
                        m_kListStar[i].spriteName = "star0";
                    }
                }
                break;
            case 3:
                int iIndex = Singleton<SYSChallengeSystem>.Instance().GetChallengeMaxLevelIndex(m_kLevelData[m_nIndex].m_kListConditionInfo[0].m_nRepeatTypeParam2);
                string strMaxLevelIndex = Singleton<SYSChallengeSystem>.Instance().GetMaxLevelIndexName(iIndex);
                m_kLabRepeatCondition.text = ConstString.UI_Challenge_MaxLevelIndex + " [FFFFFF]" + strMaxLevelIndex;
                break;
        }

        m_kLabRepeatCount.text = ConstString.UI_Tuitu_Count + " [FFFFFF]" + PlayerData.Instance().m_iRepeatBattleCount.ToString() + "[-]";
        m_kBtnBuyRepeatCount.gameObject.SetActive(true);
        // Records the count shown now, so Update can tell when a repeat run has lowered it.
        m_nBattleCount = PlayerData.Instance().m_iRepeatBattleCount;
        RefreshSaoDangUI();
        //按钮
        if (m_kObjFight != null)
        {
            // Each button is created once and placed by GetButtonPos using the battle type at that
            // moment; later refreshes only update its text, cost and callback.
            if (m_kBtnRepeat == null)
            {
                Vector3 vRepeatBtnPos = GetButtonPos(0);
                m_kBtnRepeat = Singleton<UIManager>.Instance().GetCommonButton(m_kObjFight, vRepeatBtnPos);
            }
            string strRepeatText = string.Format(ConstString.UI_RepeatBtn_Times, m_nRepeatTimes);
            m_kBtnRepeat.SetStaticData(EButtonBgType.EBBT_RedAndGrey, new UICommonButton.OnClickButton(OnRepeat), strRepeatText, string.Empty, strRepeatText,false);
            // The repeat button shows the cost of all runs. Example: 6 orders per run × 10 runs =
            // 60.
            m_kBtnRepeat.SetButtonState(m_kLevelItem.nNeedMilitaryOrder * m_nRepeatTimes, ERewardType.RT_Junling, 0);

            if (m_kBtnFight == null)
            {
                Vector3 vFightBtnPos = GetButtonPos(1);
                m_kBtnFight = Singleton<UIManager>.Instance().GetCommonButton(m_kObjFight, vFightBtnPos);
            }
            m_kBtnFight.SetStaticData(EButtonBgType.EBBT_NormalGreen, new UICommonButton.OnClickButton(EnterBattfield), ConstString.UI_Tuitu_Fight, string.Empty, ConstString.UI_Tuitu_Fight, false);
            m_kBtnFight.SetButtonState(m_kLevelItem.nNeedMilitaryOrder, ERewardType.RT_Junling, 0);

            // An empty string means every check passed. A non-empty one only gives the button its
            // disabled look; the click handlers run the same check again and show the message.
            if (CheckCondition(EFightType.EFT_Repeat) != string.Empty)
            {
                m_kBtnRepeat.SetActivityRewardType(EActivityrRewardState.EABT_Disable);
            }
            else
            {
                m_kBtnRepeat.SetActivityRewardType(EActivityrRewardState.EABT_Enable);
            }

            if (CheckCondition(EFightType.EFT_Fight) != string.Empty)
            {
                m_kBtnFight.SetActivityRewardType(EActivityrRewardState.EABT_Disable);
            }
            else
            {
                m_kBtnFight.SetActivityRewardType(EActivityrRewardState.EABT_Enable);
            }
        }

        // Runs last so its visibility overrides take precedence over the settings made above.
        RefreshHolidayState();
    }

    /// <summary>
    /// 按钮显示布局类型
    /// </summary>
    /// <param name="nType">//0 扫荡 1 战斗</param>
    Vector3 GetButtonPos(int nType)
    {
        // Battle types not listed, such as EBT_PVE or EBT_Activity, get the zero vector.
        Vector3 vPos = new Vector3();
        switch (m_eBattleType)
        {
            case EBattleType.EBT_RichCard:
                if (nType == 0)
                {
                    vPos = new Vector3(-105f, -170f, -5);
                }
                else
                {
                    vPos = new Vector3(105f, -170f, -5);
                }
                break;
            case EBattleType.EBT_GongFang:
                if (nType == 0)
                {
                    vPos = new Vector3(-205f, -230f, -5);
                }
                else
                {
                    vPos = new Vector3(20f, -230f, -5);
                }
                break;
            case EBattleType.EBT_TuiTu:
            case EBattleType.EBT_Challenge:
                if (nType == 0)
                {
                    vPos = new Vector3(265, -60f, -5);
                }
                else
                {
                    vPos = new Vector3(265, -120f, -5);
                }
                break;
        }
        return vPos;
    }

    /// <summary>
    /// 假期活动的副本创建时不判断是否可扫荡
    /// </summary>
    void RefreshHolidayState()
    {
        // A holiday level shows the repeat button, repeat count and buy button and hides the
        // choose toggle, whatever the earlier steps set.
        if (IsHolidayLevel())
        {
            m_kBtnRepeat.gameObject.SetActive(true);
            m_kLabRepeatCount.gameObject.SetActive(true);
            m_kBtnChoose.gameObject.SetActive(false);
            m_kBtnBuyRepeatCount.gameObject.SetActive(true);
        }
    }

    bool IsHolidayLevel()
    {
        if (m_eBattleType == EBattleType.EBT_TuiTu)
        {
            // A level counts as a holiday level only in EBT_TuiTu, and only when the activity id
            // maps to a config entry of type EAT_LevelGroup.
            var kItem = CSVActivity.Instance().GetItem(m_nActivityID);
            if (kItem == null)
            {
                return false;
            }
            if (kItem.nType != (int)EActivityType.EAT_LevelGroup)
            {
                return false;
            }
            return true;
        }
        return false;
    }

    void OnClose(GameObject kGo)
    {
        // The panel closes itself only when it has no parent; with m_kParant set, this does
        // nothing, including when it is called from EnterBattfield or the redirect prompts.
        if(m_kParant == null)
        {
            Singleton<UIManager>.Instance().CloseLevelInfo();
            Destroy(gameObject);
        }
    }

    ///
    /// 请求购买扫荡次数
    void OnBuyRepeatCount(GameObject kGo)
    {
        // First finds a fallback price and count: the table row with the highest price, ties going
        // to the first one met. Example: prices 10, 20, 50 give the 50 row. An empty table gives
        // price 0 and count 10.
        int iMaxNeedMoney = 0;
        int iMaxBuyCount = 10;
        var kDic = CSVRepeatBattleBusiness.Instance().m_kItems;
        if (kDic == null)
        {
            return;
        }
        foreach(var kItem in kDic)
        {
            var kInfo = kItem.Value;
            if (kInfo.nNeedMoney > iMaxNeedMoney)
            {
                iMaxNeedMoney = kInfo.nNeedMoney;
                iMaxBuyCount = kInfo.nGetCount;
            }
        }
        int iNeedMoney = iMaxNeedMoney;
        int iGetCount = iMaxBuyCount;
        // The row keyed by the number of purchases made so far wins over the fallback. Past the
        // last row, the most expensive row's price is quoted again.
        CSVRepeatBattleBusiness.Item kConfigItem = CSVRepeatBattleBusiness.Instance().GetItem(PlayerData.Instance().m_iRepeatBattleBuyNum);
        if (kConfigItem != null)
        {
            iNeedMoney = kConfigItem.nNeedMoney;
            iGetCount = kConfigItem.nGetCount;
        }
        m_iAddNeedMoney = iNeedMoney;

        string strBuyAskInfo = string.Format(ConstString.RepeatBattleAddCount, iNeedMoney, iGetCount);
        Singleton<UIManager>.Instance().ShowConfirmAskUI(strBuyAskInfo, OnAddOK, OnAddCancel);
    }

    void OnAddCancel()
    {
        Singleton<UIManager>.Instance().OnCloseConfirmAskUI();
    }

    void OnAddOK()
    {
        // Money is checked against the price quoted in the prompt. When it is short, a notice is
        // shown and the prompt stays open.
        if (SYSInfoSystem.Instance().GetMoney() < m_iAddNeedMoney)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.MoneyNotEnough);
            return;
        }
        // Nothing here changes money or the repeat count; Update picks up changes to either
        // through the dirty flags.
        Singleton<SYSEventSystem>.Instance().SendGameEvent(GameEventID.GEI_UI_ADD_MONEY, 0);
    }

    void OnRepeat()
    {
        // Headroom passed to CheckResourceEx: 5 free card slots normally, 1 for EBT_Challenge.
        int nCardAddNum = 5;
        if(m_eBattleType == EBattleType.EBT_Challenge)
        {
            nCardAddNum = 1;
        }
        if(CheckResourceEx(nCardAddNum) == false)
        {
            return;
        }
        string strMsg = CheckCondition(EFightType.EFT_Repeat);
        if(strMsg != string.Empty)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(strMsg);
            return;
        }
        switch (m_eBattleType)
        {
            case EBattleType.EBT_Challenge:
                Singleton<SYSChallengeSystem>.Instance().onReqRepeatChallenge(m_kLevelData[m_nIndex].m_kListConditionInfo[0].m_nRepeatTypeParam2);
                break;
            case EBattleType.EBT_GongFang:
                Singleton<SYSEventSystem>.Instance().SendGameEvent(GameEventID.GEI_REQ_EQUIPMENT_CHALLENGE, Singleton<SYSEquipmentSystem>.Instance().m_CurModeType, m_nActivityID);
                break;
            case EBattleType.EBT_TuiTu:
                Singleton<SYSEventSystem>.Instance().SendGameEvent(GameEventID.GEI_REQ_LEVEL_SKIP, m_kLevelData[m_nIndex].m_nLevelId, Singleton<SYSMagicWeapon>.Instance().GetDecomposeFlag(FULLSCREENUI.UI_TUITU));
                break;
            case EBattleType.EBT_RichCard:
                // EBT_RichCard needs a parent carrying UIActivityLevelInfo; without one the click
                // does nothing.
                UIActivityLevelInfo kLevelInfo = m_kParant.GetComponent<UIActivityLevelInfo>();
                if (kLevelInfo == null)
                {
                    return;
                }
                // The activity found by m_nActivityID is cast directly to SYSAcivityRichCard.
                SYSAcivityRichCard kAcivity = (SYSAcivityRichCard)Singleton<SYSActivitySystem>.Instance().GetAcivity(m_nActivityID);
                kAcivity.OnReqRepeatRichCard();
                break;
        }
    }

    void EnterBattfield()
    {
        // One run's headroom for the card and weapon checks.
        if (CheckResourceEx(1) == false)
        {
            return;
        }
        string strMsg = CheckCondition(EFightType.EFT_Fight);
        if (strMsg != string.Empty)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(strMsg);
            return;
        }
        // Several battle types enter the formation scene under a different type: EBT_GongFang as
        // EBT_Activity, EBT_TuiTu as EBT_PVE.
        switch (m_eBattleType)
        {
            case EBattleType.EBT_Challenge:
                // The challenge level type from param3 is applied only when its current index is
                // 0, so an index already set is kept.
                if (Singleton<SYSChallengeSystem>.Instance().GetLevelTypeIndex(m_kLevelData[m_nIndex].m_kListConditionInfo[0].m_nRepeatTypeParam3) == 0)
                {
                    Singleton<SYSChallengeSystem>.Instance().SetLevelTypeIndex(m_kLevelData[m_nIndex].m_kListConditionInfo[0].m_nRepeatTypeParam3);
                }
                Singleton<SYSChallengeSystem>.Instance().SetChallengeIndex(m_kLevelData[m_nIndex].m_kListConditionInfo[0].m_nRepeatTypeParam2);
                Singleton<SYSBuzhen>.Instance().EnterBuzhenScene(m_eBattleType, m_kLevelData[m_nIndex].m_nLevelId);
                break;
            case EBattleType.EBT_Activity:
            case EBattleType.EBT_GongFang:
                Singleton<SYSBuzhen>.Instance().EnterBuzhenScene(EBattleType.EBT_Activity, m_kLevelData[m_nIndex].m_nLevelId);
                break;
            case EBattleType.EBT_RichCard:
                SYSAcivityRichCard kAcivity = (SYSAcivityRichCard)Singleton<SYSActivitySystem>.Instance().GetAcivity(m_nActivityID);
                // For EBT_RichCard, the order deduction request is made before entering the
                // formation scene.
                kAcivity.OnReqDeductOrder();
                Singleton<SYSBuzhen>.Instance().EnterBuzhenScene(m_eBattleType, m_kLevelData[m_nIndex].m_nLevelId, false, true);
                break;
            case EBattleType.EBT_PVE:
            case EBattleType.EBT_TuiTu:
                Singleton<SYSBuzhen>.Instance().EnterBuzhenScene(EBattleType.EBT_PVE, m_kLevelData[m_nIndex].m_nLevelId);
                break;
        }

        // Records the level and whether the choose flag is on before the panel tries to close.
        Singleton<GameGlobalData>.Instance().SetSelectedLevel(m_kLevelData[m_nIndex].m_nLevelId, Singleton<SYSMagicWeapon>.Instance().GetDecomposeFlag(FULLSCREENUI.UI_TUITU) != 0);
        OnClose(null);
    }

    /// <summary>
    /// 检查条件
    /// </summary>
    /// <returns>条件异常</returns>
    string CheckCondition(EFightType eType)
    {
        // Checks run in order and each failure overwrites strMsg, so the last failing check's
        // message is returned. Only the holiday count check returns at once. Example: in EBT_TuiTu
        // with too few military orders and a full card list, CardCopiesFull is returned.
        string strMsg = string.Empty;

        // 判断假期副本的挑战次数
        if (m_kLevelItem.nType == (int)ELevelType.ELT_Holiday)
        {
            if (eType == EFightType.EFT_Repeat)
            {
                // A holiday repeat needs as many challenges left as the runs it will spend; a
                // fight needs one.
                if (Singleton<SYSHoliday>.Instance().GetHolidayChallengeCount() < m_nRepeatTimes)
                {
                    strMsg = ConstString.UI_Kungfu_EnterCountOut_Tip;
                    return strMsg;
                }
            }
            else
            {
                if (Singleton<SYSHoliday>.Instance().GetHolidayChallengeCount() < 1)
                {
                    strMsg = ConstString.UI_Kungfu_EnterCountOut_Tip;
                    return strMsg;
                }
            }
        }

        int iRepearTimes = m_nRepeatTimes;
        // An EBT_TuiTu fight costs one run, while other battle types charge m_nRepeatTimes even
        // for a single fight.
        if (m_eBattleType == EBattleType.EBT_TuiTu && eType == EFightType.EFT_Fight)
        {
            iRepearTimes = 1;
        }
        if (SYSInfoSystem.Instance().GetMilitaryOrder() < m_kLevelItem.nNeedMilitaryOrder * iRepearTimes)
        {
            strMsg = ConstString.MilitaryOrdersNotEnough;
        }

        int iBattleCount;
        if(eType == EFightType.EFT_Repeat)
        {
            iBattleCount = PlayerData.Instance().m_iRepeatBattleCount;
            if(iBattleCount < iRepearTimes)
            {
                strMsg = string.Format(ConstString.RepeatBattleCountNotEnough, iRepearTimes);
            }
        }

        // Reserved value 0 is the number compared against the config's nNeedZhanli for fights and
        // against param2 for some repeat conditions.
        int iZhanliValue = PlayerData.Instance().GetReservedInt32Value(0);
        if (eType == EFightType.EFT_Fight &&
            iZhanliValue < m_kLevelItem.nNeedZhanli)
        {
            strMsg = ConstString.UI_EquipmentNotice09;
        }

        int iStar;
        int iChance;
        switch (m_eBattleType)
        {
            case EBattleType.EBT_PVE:
            case EBattleType.EBT_TuiTu:
                // For a star condition, stars earned on the param2 level must reach param3.
                // Example: 2 stars against 3 required fails.
                if (eType == EFightType.EFT_Repeat &&
                    m_kLevelData[m_nIndex].m_kListConditionInfo[0].m_nRepeatTypeParam1 == 2)
                {
                    iStar = PlayerData.Instance().GetLevelStar(m_kLevelItem.nSectionID, m_kLevelData[m_nIndex].m_kListConditionInfo[0].m_nRepeatTypeParam2);
                    if (iStar < m_kLevelData[m_nIndex].m_kListConditionInfo[0].m_nRepeatTypeParam3)
                    {
                        strMsg = string.Format(ConstString.UI_LevelInfo_Notice03, m_kLevelData[m_nIndex].m_kListConditionInfo[0].m_nRepeatTypeParam3);
                    }
                }

                // Cards must leave room for every run: with 10 runs the check fails once the count
                // reaches the maximum minus 10.
                if (m_eBattleType == EBattleType.EBT_TuiTu &&
                    Singleton<SYSCardSystem>.Instance().GetAllCardGuid().Count >= SYSCardSystem.MAX_CARD_COUNT - iRepearTimes)
                {
                    strMsg = ConstString.CardCopiesFull;
                }
                // Weapon room shrinks by 4 per run. Example: 10 runs set the limit at 200 − 40 =
                // 160.
                if (m_kLevelItem.nDropWeapon1 != 0 &&
                    Singleton<SYSMagicWeapon>.Instance().GetMagicWeaponList().Count >= (200 - iRepearTimes * 4))
                {
                    strMsg = string.Format(ConstString.RepeatBattleWeaponFull, 200 - iRepearTimes * 4);
                }
                break;
            case EBattleType.EBT_Challenge:
                // A negative level id marks the challenge as finished.
                if (m_kLevelData[m_nIndex].m_nLevelId < 0)
                {
                    strMsg = ConstString.UI_Challenge_YouFinished;
                }
                if (Singleton<SYSChallengeSystem>.Instance().GetChallengeCount() < 1)
                {
                    strMsg = ConstString.UI_Challenge_CountNotEnough;
                }
                if(Singleton<SYSCardSystem>.Instance().GetAllCardGuid().Count >= SYSCardSystem.MAX_CARD_COUNT)
                {
                    strMsg = ConstString.CardCopiesFull;
                }
                // A challenge repeat is refused when the best reached index for param2 is below
                // its current level.
                if (eType == EFightType.EFT_Repeat &&
                    m_kLevelData[m_nIndex].m_kListConditionInfo[0].m_nRepeatTypeParam1 == 3 &&
                    Singleton<SYSChallengeSystem>.Instance().GetChallengeMaxLevelIndex(m_kLevelData[m_nIndex].m_kListConditionInfo[0].m_nRepeatTypeParam2)
                    < Singleton<SYSChallengeSystem>.Instance().GetChallengeLevel(m_kLevelData[m_nIndex].m_kListConditionInfo[0].m_nRepeatTypeParam2))
                {
                    strMsg = ConstString.UI_Challenge_CannotRepeat;
                }
                break;
            case EBattleType.EBT_GongFang:
                // Chances left, held in the first consume entry and lowered by Update, must cover
                // the runs.
                iChance = m_kLevelData[m_nIndex].m_kListConsumeInfo[0].m_nConsumeTypeParam2;
                if (iChance < iRepearTimes)
                {
                    strMsg = ConstString.UI_WarEquipment_No_Chance;
                }
                if (eType == EFightType.EFT_Repeat &&
                    m_kLevelData[m_nIndex].m_kListConditionInfo[0].m_nRepeatTypeParam1 == 1 &&
                    iZhanliValue < m_kLevelData[m_nIndex].m_kListConditionInfo[0].m_nRepeatTypeParam2)
                {
                    strMsg = string.Format(ConstString.UI_LevelInfo_Notice04, m_kLevelData[m_nIndex].m_kListConditionInfo[0].m_nRepeatTypeParam2);
                }
                break;
            case EBattleType.EBT_RichCard:
                if (eType == EFightType.EFT_Repeat &&
                    m_kLevelData[m_nIndex].m_kListConditionInfo[0].m_nRepeatTypeParam1 == 1 &&
                    iZhanliValue < m_kLevelData[m_nIndex].m_kListConditionInfo[0].m_nRepeatTypeParam2)
                {
                    strMsg = string.Format(ConstString.UI_LevelInfo_Notice04, m_kLevelData[m_nIndex].m_kListConditionInfo[0].m_nRepeatTypeParam2);
                }
                break;
        }
        return strMsg;
    }

    bool CheckResourceEx(int nTimes)
    {
        // Only EBT_PVE, EBT_Challenge and EBT_TuiTu are checked; every other battle type passes.
        // On failure a prompt offers a jump to the card or weapon screen.
        switch (m_eBattleType)
        {
            case EBattleType.EBT_PVE:
            case EBattleType.EBT_Challenge:
            case EBattleType.EBT_TuiTu:
                if (Singleton<SYSCardSystem>.Instance().GetAllCardGuid().Count >= SYSCardSystem.MAX_CARD_COUNT - nTimes)
                {
                    Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.CardCopiesFull, OnGoCardBrowseUI);
                    return false;
                }
                if (m_eBattleType != EBattleType.EBT_Challenge &&
                    m_kLevelItem.nDropWeapon1 != 0)
                {
                    // Weapons at or over 200 − 4 × nTimes block the start. Example: nTimes 5 gives
                    // a limit of 180, and 180 weapons gives iOver 0, which blocks.
                    int iOver = Singleton<SYSMagicWeapon>.Instance().GetMagicWeaponList().Count - (200 - nTimes * 4);
                    if (iOver >= 0)
                    {
                        Singleton<UIManager>.Instance().ShowConfirmAskUI(string.Format(ConstString.WeaponFull, (200 - nTimes * 4).ToString()), OnGoWeaponUI);
                        return false;
                    }
                }
                break;
        }
        return true;
    }

    void OnGoCardBrowseUI()
    {
        // Opens the card browser, then closes this panel when it has no parent.
        Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_CARD_BROWSE, 1, 0);
        OnClose(null);
    }

    void OnGoWeaponUI()
    {
        // Opens the weapon screen, then closes this panel under the same parent rule.
        Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_Weapon, 1, 0);
        OnClose(null);
    }
}
