/*
 * Drives the school screen: a teacher panel with a level, an upgrade button and a countdown, plus
 * a grid of training-field items, all read from the SYSSchool singleton's school info and field
 * dictionary. Start registers listeners for school-info updates and finished trainings, wires the
 * buttons and does a first RefreshUI, and OnDestroy removes the same listeners. RefreshUI rebuilds
 * the teacher panel and the field items whenever the school-info message arrives. Update polls the
 * upgrade end time each frame to show the countdown and end the upgrade once. It also feeds queued
 * training results one at a time into the finish panel.
 */
using System.Collections.Generic;
using UnityEngine;
using sanguoprotocol;

public class UISchool : UIScriptBase {
    #region Ohter

    /// <summary>
    /// Number of field items kept in the grid. RefreshSchool tops the list up to this count and
    /// binds item i to field key i, so fields with keys at or above this count are not shown.
    /// </summary>
    private const int Max_School_Count = 2;
    public GameObject m_kAnchor;
    public UIGrid m_kGird;
    public UISchoolItem m_kItem;
    public UITexture m_kTexTeacher;
    public UILabel m_kLabLevel;
    public UILabel m_kLabLevelTime;
    public UILabel m_kLabTeacherName;
    public UISchoolFinish m_kPanelFinish;
    public GameObject m_kBtnHelp;
    public GameObject m_kBtnView;
    public GameObject m_kPanelView;
    public GameObject m_kBtnInfo;
    public GameObject m_kPanelUpgrade;
    public GameObject m_kFxUpgrade;
    public UILabel m_kLabUpTitle;
    public UILabel m_kLabUpCurDesc;
    public GameObject m_kBtnUpConfirm;

    public GameObject m_kObjUpgrade;
    /// <summary>
    /// Created by RefreshTeacher the first time it runs, so it stays null until RefreshUI has found
    /// school info.
    /// </summary>
    UICommonButton m_kBtnUpgrade;

    private int m_nFieldIndex;
    private List<UISchoolItem> m_kListItem = new List<UISchoolItem>();
    private Dictionary<int, sanguoprotocol.SchoolFieldInfo> m_kDicSchoolField =
        new Dictionary<int, sanguoprotocol.SchoolFieldInfo>();

    private UITitle m_kTitle;
    private UIAnchorLeft m_kAnchorPanelLeft;
    void Start()
    {
        // OnDestroy removes both listeners with the same delegates. The generic overload must
        // match the three int arguments of the finish message.
        MessageHelper.AddListener(MessageName.MN_RecSchoolInfo, RefreshUI);
        MessageHelper.AddListener<int, int, int>(MessageName.MN_RecSchoolFinish, AddFinishTrainData);
        m_kBtnInfo.transform.localPosition = new Vector3(-387f, -150f, -5f);
        m_kBtnHelp.transform.localPosition = new Vector3(-190f, 220, -5f);
        UIEventListener.Get(m_kBtnInfo).onClick = OnInfo;
        UIEventListener.Get(m_kBtnHelp).onClick = OnHelp;
        UIEventListener.Get(m_kBtnView).onClick = OnView;
        // The title and left anchor are created only while their fields are still null, then
        // configured below.
        if (m_kTitle == null)
        {
            m_kTitle = Singleton<UIManager>.Instance().AddTitleToPanel(m_kAnchor, false,
                ERewardType.RT_Money, ERewardType.RT_Junling, ERewardType.RT_CardSoul);
        }
        m_kTitle.SetTitleType(ERewardType.RG_NORMAL, ERewardType.RG_NORMAL, ERewardType.RG_NORMAL, 8,false, false);
        if (m_kAnchorPanelLeft == null)
        {
            m_kAnchorPanelLeft = Singleton<UIManager>.Instance().AddAnchorLeftToPanel(m_kAnchor);
        }
        m_kAnchorPanelLeft.SetTitleName("_Word/icon_Title_School_Tex", true);
        m_kPanelFinish.gameObject.SetActive(false);
        // Initial fill. If school info is not loaded yet, RefreshUI returns early and the screen
        // waits for MN_RecSchoolInfo.
        RefreshUI();
    }

    void OnDestroy()
    {
        MessageHelper.RemoveListener(MessageName.MN_RecSchoolInfo, RefreshUI);
        MessageHelper.RemoveListener<int, int, int>(MessageName.MN_RecSchoolFinish, AddFinishTrainData);
    }

    /// <summary>
    /// First-in, first-out queue of finished trainings. A message can arrive while the finish panel
    /// is already open, so results wait here until Update can show them.
    /// </summary>
    private List<SParamData3> m_kListFinishData = new List<SParamData3>();
    /// <summary>
    /// Handler for MN_RecSchoolFinish. It only queues the card guid, skill index and field index
    /// and leaves display to Update.
    /// </summary>
    void AddFinishTrainData(int nGuid, int nSkillIndex, int nFieldIndex)
    {
        SParamData3 kData = new SParamData3();
        kData.m_iParam1 = nGuid;
        kData.m_iParam2 = nSkillIndex;
        kData.m_iParam3 = nFieldIndex;
        m_kListFinishData.Add(kData);
    }
    void Update()
    {
        // Re-reads school info every frame, so the countdown follows the latest data even between
        // RefreshUI calls.
        m_kData = Singleton<SYSSchool>.Instance().GetSchoolInfo();
        if (m_kData != null && (int)m_kData.iUpgradeEndTime > 0)
        {
            // Seconds left, from two values cast to int. For example, an end time of 1000 and a
            // server time of 940 give 60, which is shown as a formatted countdown.
            int nLeftTime = (int)m_kData.iUpgradeEndTime- (int)Singleton<UT_TimeSystem>.Instance().GetServerTime();
            if (nLeftTime <= 0)
            {
                // m_bTeacherUpgradeFinish limits the end request and the upgrade panel to one
                // firing while the end time stays in the past. OnReqUpradeTeacher clears it for
                // the next upgrade.
                if (!m_bTeacherUpgradeFinish)
                {
                    Singleton<SYSSchool>.Instance().OnReqSchoolOp(ESchoolOp.ESO_Upgrade_End);
                    m_kLabLevelTime.text = string.Format(ConstString.UI_CupCountry_Notice78, Singleton<SYSBuduiSystem>.Instance().GetAllTroopSchoolSkillZhanli());
                    m_bTeacherUpgradeFinish = true;
                    OnShowUpgradeUI();
                }
            }
            else
            {
                m_kLabLevelTime.text = string.Format(ConstString.UI_School_Notice02, UT_TimeSystem.GetFormatTime((ulong)nLeftTime));
            }
        }
        else
        {
            // With no running upgrade, this clears, every frame, the label text that
            // RefreshTeacher set.
            m_kLabLevelTime.text = string.Empty;
        }
        // Only one result is shown at a time. The next entry is taken once the finish panel has
        // been hidden by its own buttons.
        if (m_kListFinishData.Count > 0 && 
            !m_kPanelFinish.gameObject.activeSelf)
        {
            m_kPanelFinish.SetData(m_kListFinishData[0].m_iParam1,
                m_kListFinishData[0].m_iParam2, m_kListFinishData[0].m_iParam3);
            m_kListFinishData.RemoveAt(0);
        }
    }

    private void OnTitleReturn()
    {
        Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_School);
    }

    #endregion

    #region RefreshUI

    SchoolInfo m_kData;
    void RefreshUI()
    {
        // Returns without touching the panels when no school info exists, which also leaves
        // m_kBtnUpgrade and m_kItemUpgrade unset.
        m_kData = Singleton<SYSSchool>.Instance().GetSchoolInfo();
        if (m_kData == null)
        {
            SYSInfoSystem.Instance().ShowDebugInfo("School null");
            return;
        }
        RefreshTeacher();
        RefreshSchool();
    }

    private CSVSchoolUpgrade.Item m_kItemUpgrade;
    private bool m_bTeacherUpgradeFinish = false;
    /// <summary>
    /// Chooses among three button states. An upgrade in progress offers finishing at once with its
    /// cost. The maximum level shows a disabled button without a price. Otherwise an enabled
    /// upgrade button shows the resource cost.
    /// </summary>
    void RefreshTeacher()
    {
        Vector3 vPos;
        if (m_kBtnUpgrade == null)
        {
            vPos = new Vector3(-330f, -230f, -5f);
            m_kBtnUpgrade = Singleton<UIManager>.Instance().GetCommonButton(m_kObjUpgrade, vPos);
            m_kBtnUpgrade.gameObject.transform.localScale = new Vector3(1.2f,1.2f,1.0f);
        }
        // The item fetched with false supplies the teacher texture and the info tip text. The one
        // fetched with true supplies the upgrade cost.
        m_kItemUpgrade = Singleton<SYSSchool>.Instance().GetSchoolUpgradeItem(false);
        if (m_kData.iUpgradeEndTime > 0)
        {
            m_kBtnUpgrade.SetStaticData(EButtonBgType.EBBT_NormalYellow, OnUpgradeTeacherAtOnce, ConstString.UI_School_Notice01, string.Empty, string.Empty, false);
            m_kBtnUpgrade.SetButtonState(Singleton<SYSSchool>.Instance().GetFinishAtOnceCost((int)m_kData.iUpgradeEndTime));
        }
        else if (m_kData.iLevel >= Singleton<SYSSchool>.Instance().GetMaxSchoolLevel())
        {
            m_kBtnUpgrade.SetStaticData(EButtonBgType.EBBT_NormalYellow, OnUpgradeTeacher, ConstString.UI_RES_PRODUCE_Upgrade, string.Empty, ConstString.UI_School_Notice34, false);
            m_kBtnUpgrade.SetActivityRewardType(EActivityrRewardState.EABT_Disable);
            m_kBtnUpgrade.HidePrice();
        }
        else
        {
            m_kBtnUpgrade.SetStaticData(EButtonBgType.EBBT_NormalYellow, OnUpgradeTeacher, ConstString.UI_RES_PRODUCE_Upgrade, string.Empty, string.Empty, false);
            CSVSchoolUpgrade.Item kItem = Singleton<SYSSchool>.Instance().GetSchoolUpgradeItem(true);
            if (kItem != null)
            {
                m_kBtnUpgrade.SetButtonState(kItem.strResCost);
            }
            m_kBtnUpgrade.SetActivityRewardType(EActivityrRewardState.EABT_Enable);
        }
        m_kLabLevel.text = string.Empty;
        // While upgrading, this shows the raw end-time value, and Update replaces it with a
        // formatted countdown on a later frame.
        string szDesc = m_kData.iUpgradeEndTime <= 0
            ? string.Empty
            : m_kData.iUpgradeEndTime.ToString();
        m_kLabLevelTime.transform.localPosition = new Vector3(-328f, -278f, -9f);
        m_kLabLevelTime.text = szDesc;
        m_kLabTeacherName.transform.localPosition = new Vector3(-310f, -153f, -9f);
        m_kLabTeacherName.text = string.Format(ConstString.UI_School_Notice18,(int)m_kData.iLevel);
        RenderUtility.LoadUITexture(m_kTexTeacher, m_kItemUpgrade.strTex,RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED,"Common/Bg/Transparent");
    }

    /// <summary>
    /// The template item is hidden and cloned under the grid. Clones are created only until the
    /// list holds Max_School_Count items, so repeated refreshes reuse them. A clone without a
    /// UISchoolItem component is not added to the list.
    /// </summary>
    void RefreshSchool()
    {
        m_kItem.gameObject.SetActive(false);
        if (m_kListItem.Count < Max_School_Count)
        {
            for (int i = 0, max = (Max_School_Count - m_kListItem.Count); i < max; ++i)
            {
                GameObject kObj = NGUITools.AddChild(m_kGird.gameObject, m_kItem.gameObject);
                if (kObj == null)
                {
                    continue;
                }
                kObj.transform.localScale = new Vector3(1f, 1f, 1f);
                UISchoolItem kUI = kObj.GetComponent<UISchoolItem>();
                if (kUI == null)
                {
                    continue;
                }
                m_kListItem.Add(kUI);
            }
        }
        m_kDicSchoolField = Singleton<SYSSchool>.Instance().GetSchoolFiledDic();

        // Item i shows the field with key i, or receives null when the dictionary has no such key.
        // For example, with only key 0 present, item 1 gets null and index 1.
        for (int i = 0; i < m_kListItem.Count; ++i)
        {
            SchoolFieldInfo kField = null;
            if (m_kDicSchoolField.ContainsKey(i))
            {
                kField = m_kDicSchoolField[i];
            }
            m_kListItem[i].SetData(kField, i);
        }
    }

    #endregion

    #region Button

    /// <summary>
    /// Checks in order that teacher data is loaded, that a cost entry exists, that the player can
    /// pay (CheckResource returns a non-empty message otherwise) and that the level is below the
    /// maximum. Only then does it ask for confirmation, which sends the request through
    /// OnReqUpradeTeacher.
    /// </summary>
    void OnUpgradeTeacher()
    {
        if (m_kItemUpgrade == null)
        {
            return;
        }
        CSVSchoolUpgrade.Item kItem = Singleton<SYSSchool>.Instance().GetSchoolUpgradeItem(true);
        if (kItem == null)
        {
            return;
        }
        string szInfo = SYSInfoSystem.Instance().CheckResource(kItem.strResCost);
        if (!string.IsNullOrEmpty(szInfo))
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(szInfo);
            return;
        }
        int nCurLevel = Singleton<SYSSchool>.Instance().GetSchoolLevel();
        if (nCurLevel >= Singleton<SYSSchool>.Instance().GetMaxSchoolLevel())
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_School_Notice08);
            return;
        }
        Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.UI_School_Notice07, OnReqUpradeTeacher, null);
    }
    void OnUpgradeTeacherAtOnce()
    {
        if (m_kData == null)
        {
            return;
        }
        // The finish-at-once cost depends on the current upgrade end time. The same cost string is
        // then parsed into a type, a count and up to three parameters to build the resource name
        // in the confirmation text.
        string szInfo = SYSInfoSystem.Instance().CheckResource(Singleton<SYSSchool>.Instance().GetFinishAtOnceCost((int)m_kData.iUpgradeEndTime));
        if (!string.IsNullOrEmpty(szInfo))
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(szInfo);
            return;
        }
        string szResHave = Singleton<SYSSchool>.Instance().GetFinishAtOnceCost((int)m_kData.iUpgradeEndTime);
        ResData kResData = SYSInfoSystem.Instance().FillResData(szResHave);
        // Missing parameters default to 0. For example, a cost string with one parameter sets
        // nPram and leaves nPram2 and nPram3 at zero.
        int nPram = 0;
        if (kResData.kParam.Count > 0)
        {
            nPram = kResData.kParam[0];
        }
        int nPram2 = 0;
        if (kResData.kParam.Count > 1)
        {
            nPram2 = kResData.kParam[1];
        }
        int nPram3 = 0;
        if (kResData.kParam.Count > 2)
        {
            nPram3 = kResData.kParam[2];
        }
        string szName = SYSInfoSystem.Instance().GetResourceName(kResData.eType, nPram, nPram2,
            nPram3);
        Singleton<UIManager>.Instance().ShowConfirmAskUI(string.Format(ConstString.UI_School_Notice33, kResData.nCount, szName),
            OnReqUpgradeTeacherAtOnce, null);
    }

    #region Button advice
    /// <summary>
    /// Sends the instant finish and opens the upgrade panel at once, without waiting for a reply.
    /// </summary>
    void OnReqUpgradeTeacherAtOnce()
    {
        Singleton<SYSSchool>.Instance().OnReqSchoolOp(ESchoolOp.ESO_UpgradeEndAtOnce);
        OnShowUpgradeUI();
    }
    void OnReqUpradeTeacher()
    {
        Singleton<SYSSchool>.Instance().OnReqSchoolOp(ESchoolOp.ESO_Upgrade);
        // Re-arms the one-time end handling in Update for the new upgrade.
        m_bTeacherUpgradeFinish = false;
    }

    #endregion
    /// <summary>
    /// Collects card guids from the cached school info's fields, skipping INVALID_GUID and repeats.
    /// It then appends the card guids from SYSSchool's field dictionary, skipping only INVALID_GUID
    /// there.
    /// </summary>
    public List<int> GetSelectedGuid()
    {
        List<int> kList = new List<int>();
        if (m_kData != null
            && m_kData.kFields != null)
        {
            for (int i = 0, max = m_kData.kFields.Count; i < max; ++i)
            {
                int nGuid = m_kData.kFields[i].iCardId;
                if (!kList.Contains(nGuid)
                    && nGuid != SYSCardSystem.INVALID_GUID)
                {
                    kList.Add(nGuid);
                }
            }
        }
        Dictionary<int, SchoolFieldInfo> kDic = Singleton<SYSSchool>.Instance().GetSchoolFiledDic();
        foreach (var kPair in kDic)
        {
            if (kPair.Value.iCardId != SYSCardSystem.INVALID_GUID)
            {
                kList.Add(kPair.Value.iCardId);
            }
        }
        return kList;
    }
    void OnHelp(GameObject kGo)
    {
        GameObject kBoard = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_HELP, false, 1033);
        kBoard.transform.localPosition = gameObject.transform.localScale - new Vector3(0,0,1);
    }

    void OnView(GameObject kGo)
    {
        m_kPanelView.gameObject.SetActive(true);
    }

    void OnInfo(GameObject kGo)
    {
        if (m_kItemUpgrade == null)
        {
            return;
        }
        GameObject kTip = Singleton<UIManager>.Instance().ShowTip();
        if (kTip == null)
        {
            return;
        }
        // The tip takes this panel's layer only when the panel is on the top layer.
        if (gameObject.layer == (int)EUILayerType.Top)
        {
            NGUITools.SetLayer(kTip, gameObject.layer);
        }
        kTip.transform.localPosition = new Vector3(0f, 0f, -8f);
        UITip kScript = kTip.GetComponent<UITip>();
        if (kScript == null)
        {
            return;
        }
        TipTextData kData = new TipTextData();
        kData.eType = ETipType.ETT_Text;
        kData.strContent = m_kItemUpgrade.strDesc;
        kData.strTitle = ConstString.UI_School_Notice05;
        kScript.SetCommonText(kData);
    }
    #endregion

    #region Upgrade
    /// <summary>
    /// Turning the effect object off and on again restarts it each time the panel opens. The panel
    /// describes level iLevel + 1 from CSVSchoolUpgrade, so at level 3 it shows item 4. If that
    /// item is missing, the panel still opens with its previous text and handler.
    /// </summary>
    void OnShowUpgradeUI()
    {
        m_kPanelUpgrade.gameObject.SetActive(true);
        m_kFxUpgrade.gameObject.SetActive(false);
        m_kFxUpgrade.gameObject.SetActive(true);
        if (m_kData == null)
        {
            return;
        }
        int nLevel = (int)m_kData.iLevel + 1;
        CSVSchoolUpgrade.Item kItem = CSVSchoolUpgrade.Instance().GetItem(nLevel);
        if (kItem == null)
        {
            return;
        }
        m_kLabUpCurDesc.text = kItem.strDesc;
        m_kLabUpTitle.text = string.Format(ConstString.UI_School_Notice42, nLevel);
        UIEventListener.Get(m_kBtnUpConfirm).onClick = OnCloseUpUI;
    }

    void OnCloseUpUI(GameObject kGo)
    {
        m_kPanelUpgrade.gameObject.SetActive(false);
    }
    #endregion

}
