/*
 * Drives the world cup team screen. Start wires the button clicks and two message listeners,
 * builds twelve team rows from a template, attaches a currency title and then calls RefreshUI.
 * RefreshUI also runs each time MN_WorldCup_TeamInfo fires. It reloads the team info, the player's
 * own team and the member ID list from SYSCompetitor, then picks which panel to show. Update
 * recomputes the countdown every frame from the cached team info. Creating and leaving a team are
 * allowed only during the build team stage, and both end in requests to SYSCompetitor.
 */
using System;
using System.Collections.Generic;
using sanguoprotocol;
using UnityEngine;

public class UIWorldCupCreateTeam : MonoBehaviour
{
    /// <summary>
    /// Number of team rows built once in InitUI. Any teams in teamList beyond this count are never
    /// displayed.
    /// </summary>
    private const int MAX_TEAM_COUNT = 12;

    public UILabel m_kLabTime;

    public UIWorldCupCreateTeamItem m_kItem;

    public GameObject m_kBtnCreate;

    public UIGrid m_kGrid;

    public GameObject m_kPanelList;

    public GameObject m_kPanelMember;

    public GameObject m_kPanelCreateTeam;

    public GameObject m_kBtnCreateConfirm;

    public GameObject m_kBtnCreateCancel;

    public UIInput m_kInputTeamName;

    public GameObject m_kAnchor;

    public UILabel m_kLabMemberName;

    public UILabel m_kLabMemberRank;

    public UILabel m_kLabMemberState;

    public UILabel m_kLabMyTeamName;

    public GameObject m_kBtnQuit;

    public List<UIWorldCupCreateTeamMemberItem> m_kMemberList;

    public UILabel m_kLabNoTeam;

    /// <summary>
    /// Row components cloned from m_kItem, one per slot, and reused by every RefreshUI.
    /// </summary>
    private List<UIWorldCupCreateTeamItem> m_kListTeam = new List<UIWorldCupCreateTeamItem>();

    /// <summary>
    /// Snapshot refreshed by RefreshUI. Update does nothing while it is null.
    /// </summary>
    private CompetitorTeamInfo m_kCompetitorTeamInfo = null;

    private CompetitorTeam m_kMyTeam = null;

    private List<int> m_kMemberIDList = new List<int>();

    private UITitle m_kAnchorPanelTitle;

    private void Start()
    {
        MessageHelper.AddListener(MessageName.MN_WorldCup_TeamInfo, RefreshUI);
        // A team name error reopens the create panel, going through the same stage check as the
        // Create button.
        MessageHelper.AddListener<GameObject>(MessageName.MN_WorldCup_TeamNameError, OnShowCreateTeam);

        UIEventListener.Get(m_kBtnCreate).onClick = OnShowCreateTeam;
        UIEventListener.Get(m_kBtnQuit).onClick = OnQuitTeam;
        UIEventListener.Get(m_kBtnCreateConfirm).onClick = OnCreateTeamConfirm;
        UIEventListener.Get(m_kBtnCreateCancel).onClick = OnHideCreateTeam;

        this.InitUI();
    }

    private void OnDestroy()
    {
        // Mirrors the registrations in Start so that messages no longer reach this destroyed
        // component.
        MessageHelper.RemoveListener(MessageName.MN_WorldCup_TeamInfo, RefreshUI);
        MessageHelper.RemoveListener<GameObject>(MessageName.MN_WorldCup_TeamNameError, OnShowCreateTeam);
    }

    private void InitUI()
    {
        // The template is hidden so it never shows as an extra row. The clones start inactive too,
        // and each one appears only when SetData gives it a team.
        m_kItem.gameObject.SetActive(false);
        for (int i = 0; i < MAX_TEAM_COUNT; i++)
        {
            GameObject go = NGUITools.AddChild(m_kGrid.gameObject, m_kItem.gameObject);
            UIWorldCupCreateTeamItem item = go.GetComponent<UIWorldCupCreateTeamItem>();
            m_kListTeam.Add(item);
        }
        // Lays the new rows out on the next grid update.
        m_kGrid.repositionNow = true;

        // 添加Title
        if (m_kAnchorPanelTitle == null)
        {
            m_kAnchorPanelTitle = Singleton<UIManager>.Instance().AddTitleToPanel(m_kAnchor, false, ERewardType.RT_Money, ERewardType.RT_Junling, ERewardType.RT_CardSoul);
            m_kAnchorPanelTitle.SetTitleType(ERewardType.RT_Money, ERewardType.RT_Junling, ERewardType.RT_CardSoul);
        }

        this.RefreshUI();
    }

    private void Update()
    {
        if (m_kCompetitorTeamInfo == null)
            return;

        // The subtraction is unsigned. Once the server time passes endTime, the result wraps to a
        // huge value instead of going negative.
        ulong curTime = m_kCompetitorTeamInfo.endTime - Singleton<UT_TimeSystem>.Instance().GetServerTime();
        // For example, endTime 1000 and server time 400 give 600, which is shown as remaining
        // time. A server time of 1200 wraps far above the bound, so the notice text is shown
        // instead.
        if (curTime > 0 && curTime < 30758400ul)
        {
            m_kLabTime.text = string.Format(ConstString.UI_CupCountry_RemainingTime, UT_TimeSystem.GetFormatTime(curTime));
        }
        else
        {
            m_kLabTime.text = ConstString.UI_WorldCup_Notice17;
        }
    }

    private void RefreshUI()
    {
        m_kCompetitorTeamInfo = Singleton<SYSCompetitor>.Instance().GetCompetitorTeamInfo();
        m_kMyTeam = Singleton<SYSCompetitor>.Instance().GetMyCompetitorTeam();
        m_kMemberIDList = Singleton<SYSCompetitor>.Instance().GetCompetitorMemberId();

        // If the player's ID is in the member list and they have no team, the team list and the
        // Create button show. If they have a team, the member panel and the Create button show. If
        // the ID is not in the list, only the team list shows.
        if (m_kMemberIDList.Contains((int)PlayerData.Instance().GetPlayerID()))
        {
            m_kPanelList.SetActive(m_kMyTeam == null);
            m_kPanelMember.SetActive(m_kMyTeam != null);
            m_kBtnCreate.SetActive(true);
        }
        else
        {
            m_kPanelList.SetActive(true);
            m_kPanelMember.SetActive(false);
            m_kBtnCreate.SetActive(false);
        }

        // The three member columns are built by appending text below, so they are cleared first.
        m_kLabMemberName.text = string.Empty;
        m_kLabMemberRank.text = string.Empty;
        m_kLabMemberState.text = string.Empty;

        if (m_kPanelList.activeSelf == true)
        {
            //添加队伍信息
            if (m_kCompetitorTeamInfo == null || m_kCompetitorTeamInfo.teamList == null || m_kCompetitorTeamInfo.teamList.Count == 0)
            {
                m_kLabNoTeam.gameObject.SetActive(true);
            }
            for (int i = 0; i < m_kListTeam.Count; i++)
            {
                // Rows past the end of teamList get null, which hides them.
                if (m_kCompetitorTeamInfo == null || m_kCompetitorTeamInfo.teamList == null || i >= m_kCompetitorTeamInfo.teamList.Count)
                {
                    m_kListTeam[i].SetData(null);
                }
                else
                {
                    m_kListTeam[i].SetData(m_kCompetitorTeamInfo.teamList[i]);
                    m_kLabNoTeam.gameObject.SetActive(false);
                }
            }
            m_kGrid.repositionNow = true;

            List<WorldCupMember> memberList = Singleton<SYSCompetitor>.Instance().GetCompetitorMember();
            // Builds three parallel multi-line columns, with member i on line i of each. For
            // example, members A and B give names "A\nB". Only the first entry is written without
            // a leading newline.
            for (int i = 0; i < memberList.Count; i++)
            {
                if (m_kLabMemberName.text != string.Empty)
                {
                    m_kLabMemberName.text += "\n" + memberList[i].name;
                    m_kLabMemberRank.text += "\n" + memberList[i].rank;
                    m_kLabMemberState.text += "\n" + memberList[i].state;
                }
                else
                {
                    m_kLabMemberName.text += memberList[i].name;
                    m_kLabMemberRank.text += memberList[i].rank;
                    m_kLabMemberState.text += memberList[i].state;
                }
            }
        }
        else if (m_kPanelMember.activeSelf == true && m_kMyTeam != null)
        {
            //添加我的队伍信息

            m_kLabMyTeamName.text = m_kMyTeam.teamName;
            // Slots past the end of the team's members get null and show their empty state.
            for (int i = 0; i < m_kMemberList.Count; i++)
            {
                if (i < m_kMyTeam.members.Count)
                {
                    m_kMemberList[i].SetData(m_kMyTeam.members[i]);
                }
                else
                {
                    m_kMemberList[i].SetData(null);
                }
            }
        }
    }

    private void OnShowCreateTeam(GameObject go)
    {
        // Opening the create panel is refused outside the build team stage.
        if (Singleton<SYSCompetitor>.Instance().CheckCompetitorState(ECompetitorStage.ECOMP_STAGE_BUILD_TEAM) == false)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_WorldCup_Notice17);
            return;
        }

        m_kPanelCreateTeam.SetActive(true);
    }

    private void OnHideCreateTeam(GameObject go)
    {
        m_kPanelCreateTeam.SetActive(false);
    }

    private void OnCreateTeamConfirm(GameObject go)
    {
        // Any non-empty result is treated as an error message. It is shown as a notice, and no
        // request is sent.
        string errorStr = Singleton<SYSCompetitor>.Instance().OnCheckTeamName(m_kInputTeamName.text);
        if (errorStr != string.Empty)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(errorStr);
            return;
        }

        Singleton<SYSCompetitor>.Instance().OnReqCompetitorCreateTeam(m_kInputTeamName.text);
        // The panel closes as soon as the request is sent. A later name error message reopens it
        // through OnShowCreateTeam.
        OnHideCreateTeam(null);
    }

    private void OnQuitTeam(GameObject go)
    {
        if (Singleton<SYSCompetitor>.Instance().CheckCompetitorState(ECompetitorStage.ECOMP_STAGE_BUILD_TEAM) == false)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_WorldCup_Notice17);
            return;
        }

        // The confirm handler sends the leave request, and the cancel handler closes the dialog.
        GameObject go1 = Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.UI_WorldCup_Notice21);
        go1.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += OnConfrim;
        go1.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += OnCancel;
    }

    private void OnTitleReturn()
    {
        Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_WorldCup_Team);
    }

    private void OnConfrim()
    {
        Singleton<SYSCompetitor>.Instance().OnReqCompetitorLeaveTeam();
    }

    private void OnCancel()
    {
        Singleton<UIManager>.Instance().OnCloseConfirmAskUI();
    }
}
