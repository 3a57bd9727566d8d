/*
 * Runs the guild management panel. On each enable it shows the rename and dissolve buttons only to
 * a member whose title is 2, and it sets a prompt on the audit button when applicants exist. The
 * description editor checks text through the guild system before sending it and keeping it in
 * m_kCurLabDesc. Dissolving needs two confirmation boxes, the second shown half a second after the
 * first is confirmed; confirming the second sends the request and loads the previous scene. Update
 * watches the dissolve counter and, on change, posts a notice, clears guild chat and closes the
 * guild info screen.
 */
using sanguoprotocol;

using ProtoBuf;
using UnityEngine;

/// <summary>
/// 军团系统管理
/// </summary>
public class UIGuildManager : MonoBehaviour  
{
    public GameObject   m_kPanelAudit;          // 审核界面
    public GameObject   m_kPanelDesc;           // 描述界面

    public GameObject   m_kBtnDesc;             // 二级面板 军团描述
    public GameObject   m_kBtnAudit;            // 二级面板 审核
    public GameObject   m_kBtnDissolve;         // 二级面板 解散军团
    public GameObject   m_kBtnChangeName;       // 二级面板 修改名称
    public GameObject   m_kClose;               // 关闭

    public GameObject   m_kDescConfirm;         // 描述确认
    public GameObject   m_kDescCancel;          // 描述取消

    public UILabel      m_kLabDesc;             // 描述标签
    public UIGuildChangeName   m_kPanelChangeName;    // 修改名字面板

    /// <summary>
    /// Copied into the description label each time the description panel opens; replaced only after
    /// an accepted edit.
    /// </summary>
    public string       m_kCurLabDesc;          // 当前宣言

    /// <summary>
    /// Captured at construction; Update compares it with the live counter each frame, so each
    /// dissolve result is handled once.
    /// </summary>
    private int         m_nSGuildDissFlag       = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildDissolve);

    public UIGuildManager()
    {
        
    }

    void Start()
    {
        UIEventListener.Get(m_kBtnDesc).onClick     += OpenUI;      // 二级面板 军团宣言
        UIEventListener.Get(m_kBtnAudit).onClick    += OpenUI;      // 二级面板 审核
        UIEventListener.Get(m_kBtnDissolve).onClick += OpenUI;      // 二级面板 解散军团
        UIEventListener.Get(m_kBtnChangeName).onClick += OpenUI;    // 二级面板 修改名字
        UIEventListener.Get(m_kDescConfirm).onClick += OnFinishDesc;  // 描述确认
        UIEventListener.Get(m_kDescCancel).onClick  += OnFinishDesc;  // 描述取消

        m_kPanelChangeName.gameObject.SetActive(false);
    }

    void OnEnable()
    {
        // OnEnable runs every time the panel is activated, so permissions and the audit prompt are
        // re-read on each open, not only the first.
        SetUIByPower();
        RefreshUI();
    }

    void RefreshUI()
    {
        SCReqGuildApplicants kInfo = Singleton<SYSGuild>.Instance().OnGetApplyList();
        if(kInfo == null || kInfo.applicants == null || kInfo.applicants.Count == 0)
        {
            // Missing applicant data or an empty list clears the prompt on the audit button;
            // otherwise the prompt is set.
            UIPromptManager.BindPromptForButton(m_kBtnAudit, false, false);
        }
        else if(kInfo != null || kInfo.applicants != null || kInfo.applicants.Count > 0)
        {
            UIPromptManager.BindPromptForButton(m_kBtnAudit, true, false);
        }
    }

    void Update()
    {
        // 解散公会返回
        int nTempFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildDissolve);
        if (nTempFlag != m_nSGuildDissFlag)
        {
            DissolveGuildSuccess();
            m_nSGuildDissFlag = nTempFlag;
        }
    }

    private void OpenUI(GameObject kGo)
    {
        if(kGo == m_kBtnDesc)
        {
            m_kLabDesc.text = m_kCurLabDesc;
            m_kPanelDesc.SetActive(true);
        }
        // 审核
        else if(kGo == m_kBtnAudit)
        {
            m_kPanelAudit.SetActive(true);
        }
        // 解散
        else if(kGo == m_kBtnDissolve)
        {
            GameObject kGo1 = Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.UI_Guild_DisConfirm01);
            kGo1.transform.localPosition = kGo1.transform.localPosition + new Vector3(0, 0, -1);
            kGo1.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += OnDisGuildConfirm;
            kGo1.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += OnCloseAskUI;
        }
        else if(kGo == m_kBtnChangeName)
        {
            m_kPanelChangeName.SetData(EChangeNameType.ECNT_GuildName);
        }
    }

    /// <summary>
    /// 根据权限显示
    /// </summary>
    private void SetUIByPower()
    {
        SCGuildMemberInfo kSCInfo = Singleton<SYSGuild>.Instance().GetMemberInfo();
        // With no member data, button visibility is left as it was.
        if (kSCInfo == null || kSCInfo.member_self == null)
        {
            return;
        }

        // Only title 2 sees rename and dissolve; every other title has both hidden.
        if (kSCInfo.member_self.title != 2)
        {
            m_kBtnChangeName.SetActive(false);
            m_kBtnDissolve.SetActive(false);
        }
        else
        {
            m_kBtnChangeName.SetActive(true);
            m_kBtnDissolve.SetActive(true);
        }
    }

    /// <summary>
    /// 首次确认
    /// </summary>
    private void OnDisGuildConfirm()
    {
        // Invoke finds the method by its name string, so renaming DoubleCheckDisGuild breaks the
        // second confirmation without a compile error.
        Invoke("DoubleCheckDisGuild", 0.5f);
    }

    private void DoubleCheckDisGuild()
    {
        // The first box is closed before the second one is shown.
        Singleton<UIManager>.Instance().OnCloseConfirmAskUI();
        GameObject kGo = Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.UI_Guild_DisConfirm02);
        // 二次确认
        kGo.transform.localPosition = kGo.transform.localPosition + new Vector3(0, 0, -1);
        kGo.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += OnDissolveGuild;
        kGo.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += OnCloseAskUI;
    }

    /// <summary>
    /// 解散军团
    /// </summary>
    private void OnDissolveGuild()
    {
        // The previous scene is loaded right after the request is sent, without waiting for the
        // dissolve result.
        Singleton<SYSGuild>.Instance().OnReqDissolveGuild();
        AudioPlayer.Instance().Stop(AUDIO_TYPE.AT_Guild);
        ELevel eLevel       = SYSInfoSystem.Instance().GetLastScene();
        Game.Instance().LoadScene(eLevel, false, false, 0);
    }

    private void OnCloseAskUI()
    {
        Singleton<UIManager>.Instance().OnCloseConfirmAskUI();
    }

    private void DissolveGuildSuccess()
    {
        SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Guild_DissolveSuccess);
        Singleton<SYSChat>.Instance().ClearGuildChat();
        Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_Guild_Info);
    }

    /// <summary>
    /// 处理军团宣言
    /// </summary>
    /// <param name="kGo"></param>
    private void OnFinishDesc(GameObject kGo)
    {
        if (kGo == m_kDescConfirm)
        {
            // An empty string from the content check (mode 1) accepts the text; anything else is
            // shown as a notice and the panel stays open.
            string strTips  = Singleton<SYSGuild>.Instance().OnCheckContent(m_kLabDesc.text, 1);
            if (strTips == string.Empty)
            {
                Singleton<SYSGuild>.Instance().OnReqModifDesc(m_kLabDesc.text);
                m_kCurLabDesc   = m_kLabDesc.text;
                m_kPanelDesc.SetActive(false);
            }
            else
            {
                SYSInfoSystem.Instance().AddUIMessageNotice(strTips);
            }
        }
        else if (kGo == m_kDescCancel)
        {
            // Cancel closes the panel without restoring the label; the next open copies
            // m_kCurLabDesc back in.
            m_kPanelDesc.SetActive(false);
        }
    }
}
