/*
 * Shows the guild's level, member and tech limits, an experience bar and the player's donation
 * options, and lets the player donate. Data arrives asynchronously: OnEnable requests base and
 * member info, and Update watches three dirty counters, rebuilding level and exp, the donate
 * buttons or the post-donation state when each one moves. After a donation, RefreshDonation sets a
 * target level and exp plus a per-frame step, and Update walks the shown exp toward it, with
 * SetExp rolling into the next level when the bar overflows. A new donation is accepted only while
 * that animation is idle.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIGuildContrible : MonoBehaviour {

    public UILabel m_kCurMember;
    public UILabel m_kCurTechlv;
    public UILabel m_kNextMember;
    public UILabel m_kNextTechlv;
    public UISprite m_kExp;
    public UILabel m_kCurExpNum;
    public UILabel m_kMaxExpNum;
    public UILabel m_kCurContributeNum;
    public UILabel[] m_kArrContribute;
    public GameObject[] m_kArrBtnContribute;
    public GameObject m_kClose;
    public UILabel m_kLabCurLevel;
    public UILabel m_kLabNextLevel;

    /// <summary>
    /// Animation state: m_nCurExp is what the bar shows, m_nTargetExp and m_nTargetLv hold the
    /// server result, and m_nMaxExp is the exp needed at the displayed level, taken from
    /// CSVGuildLevel.
    /// </summary>
    float m_nCurExp;
    int m_nCurLevel;
    int m_nMaxExp;
    float m_nTargetExp;
    int m_nTargetLv;

    /// <summary>
    /// ftmpExp holds the exp reached inside the new level when a donation crosses a level boundary;
    /// fSpeed is the exp added per Update call.
    /// </summary>
    float ftmpExp;
    float fSpeed;

    /// <summary>
    /// Each counter snapshots a PlayerData dirty flag at construction; Update compares it every
    /// frame and refreshes the matching part when the value has moved.
    /// </summary>
    int m_nSGuildInfoFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildInfo);
    int m_nSMemberInfoFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildMemberInfo);
    int m_nSDonationFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildDonation);

    //0目前不让捐，1让捐
    enum EDonatFlag
    {
        EDF_No = 0,
        EDF_Yes = 1,
    }
    /// <summary>
    /// Set by InitContribute from last_donate_time and checked first in OnContribute.
    /// </summary>
    bool fDonationFlag = false;

    /// <summary>
    /// Index 0–2 of the pressed donate button, kept so the confirm callback knows which donation to
    /// send.
    /// </summary>
    int m_nConType = -1;

    void OnEnable()
    {
        Singleton<SYSGuild>.Instance().OnReqGuildBaseInfo();
        Singleton<SYSGuild>.Instance().OnReqMemberInfo();
    }

	void Start () {
        for (int i = 0; i < m_kArrBtnContribute.Length; i++)
        {
            UIEventListener.Get(m_kArrBtnContribute[i]).onClick += OnContribute;
        }
        UIEventListener.Get(m_kClose).onClick += OnClose;
        // The option texts come from static CSV data, so they are filled once here rather than on
        // a dirty flag.
        OnGetContributeInfo();
	}
	
	void Update () {

        int nNewDirty = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildInfo);
        if (nNewDirty != m_nSGuildInfoFlag)
        {
            InitUI();
            m_nSGuildInfoFlag = nNewDirty;
        }

        int nMemberNew = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildMemberInfo);
        if (nMemberNew != m_nSMemberInfoFlag)
        {
            InitContribute();
            m_nSMemberInfoFlag = nMemberNew;
        }

        int nDonationDirty = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildDonation);
        if (nDonationDirty != m_nSDonationFlag)
        {
            RefreshDonation();
            m_nSDonationFlag = nDonationDirty;
        }

        // While the shown exp differs from the target, it advances by fSpeed each frame; going
        // from 100 to 280 with fSpeed 2 takes 90 frames.
        if (m_nCurExp != m_nTargetExp)
        {
            m_nCurExp+=fSpeed;
            SetExp(m_nCurExp);

            // The value snaps to the target only once the level has caught up, so during a
            // level-crossing animation it keeps growing until the overflow branch in SetExp starts
            // the next level.
            if (m_nCurExp >= m_nTargetExp && m_nCurLevel == m_nTargetLv)
            {
                m_nCurExp = m_nTargetExp;
            }
        }
	}

    void InitUI()
    {
        sanguoprotocol.SCGuildBaseInfo info = Singleton<SYSGuild>.Instance().OnGetGuildBaseInfo();
        if (info == null || info.guild_info == null || info.guild_info.id <= 0)
        {
            Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_Guild_Info);
            return;
        }

        m_nCurLevel = (int)info.guild_info.level;
        m_nCurExp = (int)info.guild_info.exp;
        m_nCurLevel = (int)info.guild_info.level;

        SetLevel(m_nCurLevel);
        SetExp(m_nCurExp);
        // A target equal to the current value marks the animation as idle, which OnContribute
        // requires before it accepts a donation.
        m_nTargetExp = m_nCurExp;
        m_nTargetLv = m_nCurLevel;
    }

    void SetExp(float nCurExp)
    {
        m_kCurExpNum.text = ConstString.UI_Guild_CurExp + ": " + (int)nCurExp;

        // Overflow means a level-up: the bar restarts at 0 in the next level, the target becomes
        // the leftover exp saved in ftmpExp, and the recursive call redraws the empty bar against
        // the new level's m_nMaxExp.
        if (nCurExp > m_nMaxExp)
        {
            m_nCurExp = 0;
            m_nTargetExp = ftmpExp;
            m_kExp.transform.localScale = new Vector3(0, m_kExp.transform.localScale.y, m_kExp.transform.localScale.z);
            m_nCurLevel ++;
            SetLevel(m_nCurLevel);
            SetExp(m_nCurExp) ;
        }
        else
        {
            float nFactor = 0;
            // A zero max (the top level, shown as Max by SetLevel) draws a full bar instead of
            // dividing by zero.
            if (m_nMaxExp == 0)
            {
                nFactor = 1;
            }
            else
            {
                nFactor = nCurExp / m_nMaxExp;
            }
            // Full width is 485 units; for example, 250 of 500 exp gives an x scale of 242.5.
            m_kExp.transform.localScale = new Vector3(485*nFactor,m_kExp.transform.localScale.y, m_kExp.transform.localScale.z);
        }
    }

    void SetLevel(int nlevel)
    {
        CSVGuildLevel.Item item = CSVGuildLevel.Instance().GetItem(nlevel);
        // An unknown level leaves every label and m_nMaxExp unchanged.
        if (item == null)
        {
            return;
        }
        m_kLabCurLevel.text = ConstString.UI_Guild_Title03+":Lv " + nlevel;
        m_kCurMember.text = "[fedc6f]"+ConstString.UI_Guild_LimitMember+": [-]" + item.nMemCount;
        m_kCurTechlv.text = "[fedc6f]" + ConstString.UI_Guild_LimitTech + ": [-]" + item.nTechLevel;
        m_nMaxExp = item.nExp;
        // A non-positive nExp marks the top level: the max label shows Max, moves left, and the
        // current-exp number is hidden.
        if (m_nMaxExp <= 0)
        {
            m_kMaxExpNum.text = "Max";
            m_kMaxExpNum.transform.localPosition = new Vector3(-97, 13, -36);
            m_kCurExpNum.gameObject.SetActive(false);
        }
        else
        {
            m_kMaxExpNum.text = "/" + m_nMaxExp;
            m_kMaxExpNum.transform.localPosition = new Vector3(-85, 13, -36);
            m_kCurExpNum.gameObject.SetActive(true);
        }

        // If there is no row for the next level, the guild is at the top, so every next-level
        // label shows the top-level text.
        CSVGuildLevel.Item nextItem = CSVGuildLevel.Instance().GetItem(nlevel + 1);

        string nextStr = string.Empty;
        if (nextItem == null)
        {
            m_kNextMember.text = "[fedc6f]"+ConstString.UI_Guild_LevelTop;
            m_kNextTechlv.text = "[fedc6f]" + ConstString.UI_Guild_LevelTop;
            nextStr = ConstString.UI_Guild_LevelTop;
        }
        else
        {
            m_kNextMember.text = "[fedc6f]" + ConstString.UI_Guild_LimitMember + ": [-]" + nextItem.nMemCount;
            m_kNextTechlv.text = "[fedc6f]" + ConstString.UI_Guild_LimitTech + ": [-]" + nextItem.nTechLevel;
            nextStr = ConstString.UI_Guild_Title04 + ":Lv " + (nlevel + 1);
        }
        m_kLabNextLevel.text = nextStr;
    }

    void InitContribute()
    {
        sanguoprotocol.SCGuildMemberInfo info = Singleton<SYSGuild>.Instance().GetMemberInfo();
        m_kCurContributeNum.text = ConstString.UI_Guild_TotalContribute + ": " + info.member_self.total_contribution;

        // A zero last_donate_time greys out every donate button and blocks donating; any other
        // value allows it.
        if (info.member_self.last_donate_time == 0)
        {
            for (int i = 0; i < m_kArrBtnContribute.Length; i++)
            {
                m_kArrBtnContribute[i].GetComponentInChildren<UITexture>().color = new Color(0.7f, 0.7f, 0.7f, 0.5f);
                m_kArrBtnContribute[i].GetComponentInChildren<UILabel>().color = new Color(0.7f, 0.7f, 0.7f, 1.0f);
                fDonationFlag = false;
            }
        }
        else
        {
            fDonationFlag = true;
        }
    }

    void RefreshDonation()
    {
        sanguoprotocol.SCDonateToGuild res = Singleton<SYSGuild>.Instance().GetDonateResult();
        sanguoprotocol.SCGuildMemberInfo info = Singleton<SYSGuild>.Instance().GetMemberInfo();
        m_kCurContributeNum.text = ConstString.UI_Guild_TotalContribute + ": " + info.member_self.total_contribution;

        if (res.guild_level == m_nCurLevel)
        {
            m_nTargetLv = (int)res.guild_level;
            m_nTargetExp = (int)res.guild_exp;

            // Same level: the step is one ninetieth of the remaining gap, so the bar fills over 90
            // Update calls.
            fSpeed = (m_nTargetExp - m_nCurExp) / 90.0f;
        }
        else
        {
            m_nTargetLv = (int)res.guild_level;
            m_nTargetExp = (int)res.guild_exp;

            ftmpExp = (int)res.guild_exp;

            // Level changed: the animation must cover the rest of this level plus the exp in the
            // new one; going from 400/500 to 50 in the next level gives fSpeed = (500 - 400 + 50)
            // / 90 ≈ 1.67.
            fSpeed = (m_nMaxExp - m_nCurExp + ftmpExp) / 90.0f;
        }
    }

    void OnClose(GameObject kGo)
    {
        gameObject.SetActive(false);
    }


    void OnGetContributeInfo()
    {
        foreach (KeyValuePair<int, CSVGuildDonation.Item> kain in CSVGuildDonation.Instance().m_kItems)
        {
            CSVGuildDonation.Item item = kain.Value;
            // CSV ids 1–3 map to label slots 0–2; the loop stops at the first entry with a higher
            // id.
            if (item.id > 3) return;
            string name = SYSInfoSystem.Instance().GetResourceName((ERewardType)item.nDonationType, -1, 0, 0);
            int nCostnum = item.nDonationCount;
            int nGetValue = item.nDonationValue;
            int nGetExp = item.nDonationExp;

            m_kArrContribute[item.id-1].text = string.Format(ConstString.UI_Guild_CostDonation, nCostnum, name)
                + "\n" + string.Format(ConstString.UI_Guild_GetDonation, nGetExp, nGetValue);
            
        }
    }

    void OnContribute(GameObject kGo)
    {
        if (!fDonationFlag)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Guild_HasDonationErr01);
            return;
        }

        // Button order in m_kArrBtnContribute defines the donation kind; an object outside the
        // first three slots is ignored.
        if (kGo == m_kArrBtnContribute[0])
        {
            m_nConType = 0;
        }
        else if (kGo == m_kArrBtnContribute[1])
        {
            m_nConType = 1;
        }
        else if (kGo == m_kArrBtnContribute[2])
        {
            m_nConType = 2;
        }
        else return;

        // A press during the exp animation is dropped without a notice.
        if (m_nCurExp != m_nTargetExp) return;

        string strErr = Singleton<SYSGuild>.Instance().CheckContributeCondition(m_nConType);
        if (strErr != string.Empty)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(strErr);
            return;
        }

        GameObject kMsgBox = Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.UI_Guild_ConfirmDonation);
        // The ask box is moved one unit forward on z so it draws above this panel.
        kMsgBox.transform.localPosition += new Vector3(0.0f, 0.0f, -1.0f);
        kMsgBox.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += OnContributeConfirm;
        kMsgBox.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += OnCloseAskUI;
       
    }

    void OnContributeConfirm()
    {
        // Sends the 1-based kind that matches the CSV ids read in OnGetContributeInfo, then hides
        // the panel without waiting for the reply.
        Singleton<SYSGuild>.Instance().OnReqContribute(m_nConType+1);
        gameObject.SetActive(false);
    }

    void OnCloseAskUI()
    {
        Singleton<UIManager>.Instance().OnCloseConfirmAskUI();
    }

}
