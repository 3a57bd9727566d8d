/*
 * Shows one team row with up to three member slots, and lets the player ask to join that team by
 * clicking the row. SetData fills or hides the row and keeps the team for OnConfrim. OnConfrim
 * runs only after OnClick has passed the build stage check and the player has confirmed the
 * dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using sanguoprotocol;
using UnityEngine;

public class UIWorldCupCreateTeamItem : MonoBehaviour
{
    /// <summary>
    /// Slot count, which is also the full-team threshold checked in OnConfrim.
    /// </summary>
    private const int MAX_MEMBER_COUNT = 3;

    public UILabel m_kLabTeamName;

    public List<UILabel> m_kListPlayerName;

    public List<UILabel> m_kListZhanli;

    public List<GameObject> m_kListAddBtn = new List<GameObject>();

    private CompetitorTeam m_kData = null;

    public void SetData(CompetitorTeam data)
    {
        m_kData = data;

        // A null team hides the whole row. The parent list uses this for unused rows.
        if (m_kData == null)
        {
            this.gameObject.SetActive(false);
            return;
        }

        m_kLabTeamName.text = m_kData.teamName;

        for (int i = 0; i < MAX_MEMBER_COUNT; i++)
        {
            // A slot counts as filled only when a member exists at that index with a positive
            // playerID. Otherwise the slot shows its add button. The bracketed hex is an NGUI
            // colour tag for the value that follows.
            if (i < m_kData.members.Count && m_kData.members[i].playerID > 0)
            {
                m_kListPlayerName[i].text = ConstString.UI_CupTeam_TeamMembers + "[fed655] " + m_kData.members[i].playerName;
                m_kListZhanli[i].text = ConstString.PowerWithColon + "[fed655] " + m_kData.members[i].zhanli.ToString();
                m_kListAddBtn[i].gameObject.SetActive(false);
            }
            else
            {
                m_kListPlayerName[i].text = string.Empty;
                m_kListZhanli[i].text = string.Empty;
                m_kListAddBtn[i].gameObject.SetActive(true);
            }
        }
        this.gameObject.SetActive(true);
    }

    private void OnClick()
    {
        if (Singleton<SYSCompetitor>.Instance().CheckCompetitorState(ECompetitorStage.ECOMP_STAGE_BUILD_TEAM) == false)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_WorldCup_Notice17);
            return;
        }

        GameObject go1 = Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.UI_WorldCup_Notice20);
        go1.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += OnConfrim;
        go1.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += OnCancel;
    }

    private void OnConfrim()
    {
        List<int> member = Singleton<SYSCompetitor>.Instance().GetCompetitorMemberId();

        // Joining needs the player's ID in the member ID list and fewer than three filled slots.
        // For example, playerIDs 101, 0 and 205 give a count of 2, so the join request is sent.
        if (member.Contains((int)PlayerData.Instance().GetPlayerID()) && m_kData.members.Count(m => m.playerID > 0) < MAX_MEMBER_COUNT)
        {
            Singleton<SYSCompetitor>.Instance().OnReqCompetitorJoinTeam(m_kData.teamID);
        }
        else
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_WorldCup_Notice19);
        }
    }

    private void OnCancel()
    {
        Singleton<UIManager>.Instance().OnCloseConfirmAskUI();
    }
}
