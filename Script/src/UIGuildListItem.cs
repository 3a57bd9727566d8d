/*
 * Renders one guild row. SetParam fills the labels and lazily creates the guild banner.
 * SetBtnState records the apply state and restyles the button. A click on the button then sends an
 * apply or cancel-apply request for the stored guild id, according to that state. UIGuildList
 * calls SetParam before SetBtnState on each refresh.
 */
using UnityEngine;

using sanguoprotocol;

/// <summary>
/// 军团列表项
/// 状态 0 可申请 1 已申请 2 满员
/// </summary>
public class UIGuildListItem : MonoBehaviour 
{
    public UILabel      m_LabName               = null; // 名字
    public UILabel      m_LabRank               = null; // 排名
    public UILabel      m_LabNotice             = null; // 宣言
    public UILabel      m_LabLevel              = null; // 等级
    public UILabel      m_LabLeader             = null; // 军长
    public UILabel      m_LabMemberNum          = null; // 成员数量

    public GameObject   m_kApply                = null; // 申请按钮
    public UITexture    m_kBtnTex               = null;
    public UILabel      m_LabApply              = null; // 申请字样

    /// <summary>
    /// Created on the first SetParam call and reused when the row shows later guilds.
    /// </summary>
    private UIGuildIcon m_kGuildIcon            = null; // 军团旗帜

    /// <summary>
    /// Set in SetParam and used by OnApplyGuild as the request target.
    /// </summary>
    private uint        nGuildId;                       // 军团ID

    private enum EState
    {
        ES_Free     = 0,
        ES_Applyed  = 1,
        ES_Full     = 2,
    }
    /// <summary>
    /// Chosen by SetBtnState and read on click; ES_Full makes clicks do nothing.
    /// </summary>
    private EState      nFlagApply              = EState.ES_Free;   // 申请标记

    void Start()
    {
        UIEventListener.Get(m_kApply).onClick   += OnApplyGuild;
    }

    public void SetParam(GuildDetailInfo kInfo)
    {
        m_LabName.text      = "[FFCC33]" + ConstString.UI_Guild_Name    + ": [-]" + kInfo.name;
        m_LabRank.text      = "[FFCC33]" + ConstString.UI_Guild_Rank    + ": [-]" + kInfo.ranking;

        // A null or empty description falls back to a default notice text.
        if(!string.IsNullOrEmpty(kInfo.desc))
        {
            m_LabNotice.text    = "[FFCC33]" + ConstString.UI_Guild_Desc    + ": [-]" + kInfo.desc;
        }
        else
        {
            m_LabNotice.text    = "[FFCC33]" + ConstString.UI_Guild_Desc    + ": [-]" + ConstString.UI_Guild_DefaultNotice02;
        }

        m_LabLevel.text     = "[FFCC33]" + ConstString.UI_Guild_Level   + ": [-]" + kInfo.level;
        m_LabLeader.text    = "[FFCC33]" + ConstString.UI_Guild_Leader  + ": [-]" + kInfo.master_name;
        CSVGuildLevel.Item Item = CSVGuildLevel.Instance().GetItem((int)kInfo.level);
        // Without a table row for the level, the member label, guild id and banner keep their
        // previous values.
        if(Item == null)
        {
            return;
        }
        m_LabMemberNum.text = "[FFCC33]" + ConstString.UI_Guild_Member  + ": [-]" + kInfo.mem_count + "/" + Item.nMemCount;

        nGuildId            = kInfo.id;

        if(m_kGuildIcon == null)
        {
            // The banner comes from the guild system, is parented to this row, and is placed at a
            // fixed local offset at 0.8 scale.
            GameObject kGuildIcon   = Singleton<SYSGuild>.Instance().GetGuildIcon();
            kGuildIcon.transform.parent = gameObject.transform;
            kGuildIcon.transform.localPosition = new Vector3(-380, 8, -5);
            kGuildIcon.transform.localScale = new Vector3(0.8f, 0.8f, 1);
            m_kGuildIcon        = kGuildIcon.GetComponent<UIGuildIcon>();
        }

        // The first two labels feed the banner; fewer than two use 1, 1.
        if(kInfo.labels != null && kInfo.labels.Count >= 2)
        {
            m_kGuildIcon.SetData(kInfo.labels[0], kInfo.labels[1], true);
        }
        else
        {
            m_kGuildIcon.SetData(1, 1, true);
        }
    }

    /// <summary>
    /// 处理按钮状态
    /// </summary>
    /// <param name="nType"></param>
    public void SetBtnState(int nType)
    {
        // Values other than 0, 1 or 2 are stored as the enum but leave the button's look
        // unchanged.
        nFlagApply      = (EState)nType;

        switch (nType)
        {
            case 0:
                m_LabApply.text = ConstString.UI_Guild_Apply;
                m_kBtnTex.color = new Color(1, 1, 1, 1);
                m_LabApply.color = new Color(1, 1, 1, 1);
                break;
            case 1:
                m_LabApply.text = ConstString.UI_Guild_CancelApply;
                m_kBtnTex.color = new Color(1, 1, 1, 1);
                m_LabApply.color = new Color(1, 1, 1, 1);
                break;
            case 2:
                m_LabApply.text = ConstString.UI_Guild_MemberFull;
                // The full state greys both the button texture and its label.
                m_kBtnTex.color = new Color(0.7f, 0.7f, 0.7f, 0.8f);
                m_LabApply.color = new Color(0.7f, 0.7f, 0.7f, 1);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 设置按钮是否隐藏
    /// </summary>
    /// <param name="bFlag"></param>
    public void HideBtn(bool bFlag)
    {
        // The argument goes straight to SetActive, so true shows the apply button and false hides
        // it.
        m_kApply.SetActive(bFlag);
    }
                                                        
    /// <summary>
    /// 申请
    /// </summary>
    /// <param name="kGo"></param>
    private void OnApplyGuild(GameObject kGo)
    {
        switch (nFlagApply)
        {
            case EState.ES_Free:
                Singleton<SYSGuild>.Instance().ReqApplyGuildMsg(nGuildId);
                break;
            case EState.ES_Applyed:
                Singleton<SYSGuild>.Instance().ReqCancelApplyGuildMsg(nGuildId);
                break;
            case EState.ES_Full:
                break;
            default:
                break;
        }
    }
}
