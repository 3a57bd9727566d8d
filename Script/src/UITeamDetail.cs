/*
 * Shows one team's details for a given round: its summary, up to three member entries and the
 * team's leave message. Fill stores the round and team id. Update re-runs Fill with them whenever
 * SYSTeamBattleSystem's Notice data version changes.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class UITeamDetail : MonoBehaviour 
{
    private int m_nTeamid = -1;

    private int m_nRound = -1;

    private int m_nVersion = -1;

    public GameObject m_kBtnLeaveMsg;

    public UITeamAbstract m_kTeamAbstrace;

    public UIPVPMemberAbstract[] m_kMembers;

    public GameObject m_kLabelItem;

    public UILabel m_kInput;

    public GameObject m_kPanelWords;

    private Vector3 StartPoint;

    public UILabel m_kWord;

	void Awake () 
    {
        StartPoint = m_kLabelItem.transform.localPosition;
        
        // Reading the version here means Update refreshes only on changes made after this
        // component wakes.
        m_nVersion = GetDataVersion();
	}
	
	void Start () 
    {
        m_kBtnLeaveMsg.gameObject.SetActive(false);

        m_kWord.gameObject.SetActive(false);
	}
	
	void Update () 
    {
        if (m_nVersion != GetDataVersion())
        {
            m_nVersion = GetDataVersion();

            Refresh();
        }
	}

    void Refresh()
    {
        Fill(m_nRound, m_nTeamid);
    }

    int GetDataVersion()
    {
        return Singleton<SYSTeamBattleSystem>.Instance().GetDataVersion(SYSTeamBattleSystem.DataVersion.Notice);
    }

    public void AddWords(string message)
    {
        m_kWord.text = String.Format(ConstString.UI_TopTeam_DeclarationFormat, message);
    }

    public void Fill(int round, int teamid)
    {
        m_nTeamid = teamid;

        m_nRound = round;

        m_kTeamAbstrace.FillTeam(round, teamid);

        List<int> members = Singleton<SYSTeamBattleSystem>.Instance().GetTeamMembers(teamid);

        if (members != null)
        {
            // At most three members are shown. Extra ids are ignored, and slots beyond a short
            // list keep their earlier content.
            for (int i = 0; i < 3 && i < members.Count; i++)
            {
                m_kMembers[i].Fill(round, members[i]);
            }
        }

        string message = Singleton<SYSTeamBattleSystem>.Instance().GetLeaveMessage();

        // A null message leaves the previous declaration text in place.
        if (message != null)
        {
            m_kWord.text = String.Format(ConstString.UI_TopTeam_DeclarationFormat, message);
        }
    }
}
