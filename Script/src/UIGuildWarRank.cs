/*
 * Shows the kill ranking panel for a guild or global battle and animates it in and out. Awake
 * wires the close button and takes the first two clips of m_kPanelAnimation as the enter and close
 * animations. It also fills the column titles, whose last column depends on isInGuildBattle.
 * OnEnable asks for the kill list, and Update rebuilds the rows whenever the matching dirty flag
 * in PlayerData changes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIGuildWarRank : MonoBehaviour
{
	public GameObject m_kBtnClose;
    public Animation m_kPanelAnimation;
	public UIGuildWar m_kGuildWar;
	public UT_UIDragPanel m_kDragPanel;
	public CP_LabelFiller m_kTitle;
    public UILabel m_kMyRank;
    private UIPanelSwitch m_kPanelSwitch;
    private string[] m_kEnterAni = new string[2];

    /// <summary>
    /// Last seen dirty-flag value; it starts as the guild-war flag read when the component is
    /// created, and Update compares the current flag with it.
    /// </summary>
    int m_nPlayerRankFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildWarKillRank);

    void Awake()
    {
        UIEventListener.Get(m_kBtnClose).onClick += new UIEventListener.VoidDelegate(OnBtnClose);
        m_kPanelSwitch = GetComponent<UIPanelSwitch>();
        int index = 0;
        // Clip names are taken in the Animation component's enumeration order; index 0 plays on
        // enter and index 1 on close, and with fewer than two clips the unused slot stays null.
        foreach (AnimationState state in m_kPanelAnimation)
        {
            m_kEnterAni[index++] = state.name;
            if (index == m_kEnterAni.Length)
            {
                break;
            }
        }
		List<string> keyNames = new List<string>();
		if(Singleton<SYSGuildAndGlobleInterface>.Instance().isInGuildBattle) {
			keyNames.Add(ConstString.UI_Arena_RankIndex);
			keyNames.Add(ConstString.Master);
		    keyNames.Add(ConstString.UI_GuildWar_KillCount);
			keyNames.Add(ConstString.UI_Global_Gongxian);
		} else {
			keyNames.Add(ConstString.UI_Arena_RankIndex);
			keyNames.Add(ConstString.Master);
		    keyNames.Add(ConstString.UI_GuildWar_KillCount);
			keyNames.Add(ConstString.UI_Global_Rongyu);
		}
		
	    m_kTitle.Fill(keyNames);
    }

    void OnEnable()
    {
        // The request uses both sides' IDs and the current round ID; its result shows up later
        // through the dirty flag polled in Update.
        Singleton<SYSGuildAndGlobleInterface>.Instance().OnReqKillList(Singleton<SYSGuildAndGlobleInterface>.Instance().GetIDRed(),
                                                          Singleton<SYSGuildAndGlobleInterface>.Instance().GetIDBlue(), 
                Singleton<SYSGuildBattleSystem>.Instance().m_iRoundID);
    }

    void Update()
    {
        // Outside guild battle the global-war flag is watched instead; the stored value is updated
        // only after RefreshUI has run.
        int nDataFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildWarKillRank);
        if (!Singleton<SYSGuildAndGlobleInterface>.Instance().isInGuildBattle) {
            nDataFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GlobalWarKillRank);
		}
        if (nDataFlag != m_nPlayerRankFlag)
        {
            RefreshUI();
            m_nPlayerRankFlag = nDataFlag;
        }
    }

    void RefreshUI()
    {
        // With no ranking or no score list, the earlier rows stay on screen.
        T_PlayerRanking rank = Singleton<SYSGuildAndGlobleInterface>.Instance().GetKillRank();
        if (rank == null || rank.PlayerScores == null)
        {
            return;
        }
        int nMax = rank.PlayerScores.Count;
        List<object> items = new List<object>();
        int myRank = -1;
        for (int i = 0; i < nMax; ++i)
        {
            T_PlayerScore score = rank.PlayerScores[i];
            if (score.player_id == PlayerData.Instance().GetPlayerID())
            {
                myRank = (int)score.rank;
            }
            UIRankingItemFiller.UIData item = new UIRankingItemFiller.UIData();
            item.rank = (int)score.rank;
            item.color = Color.white;
            string strColor = string.Empty;
            string strColorEnd = "[-]";
            // Players in the red guild get one colour and everyone else the other. Each row holds
            // rank, name, round_win and round_contribution, and outside guild battle the name also
            // carries "@" plus the server name.
            if (score.guild_id == Singleton<SYSGuildAndGlobleInterface>.Instance().GetIDRed())
            {
                strColor = "[f03424]";
            }
            else
            {
                strColor = "[66c5fc]";
            }
            item.labels = new List<string>();
            item.labels.Add(score.rank.ToString());
            
            if(Singleton<SYSGuildAndGlobleInterface>.Instance().isInGuildBattle) {
                item.labels.Add(strColor + score.player_name + strColorEnd);
			} else {
                item.labels.Add(strColor + score.player_name + "@" + SYSServerSystem.Instance().GetServerNameByID((int)score.server_id) + strColorEnd);
			}
            item.labels.Add(strColor + score.round_win.ToString() + strColorEnd);
            item.labels.Add(strColor + score.round_contribution.ToString() + strColorEnd);
            item.bMyself = (score.player_id == PlayerData.Instance().GetPlayerID());            
            items.Add(item);
        }

        m_kDragPanel.SetData(items, false);
        // myRank stays -1 when the local player is not in the list, which shows the OutOfRank
        // text.
        if (myRank != -1)
        {
            m_kMyRank.text = "[ffa17c]" + ConstString.UI_RankingCurRank + "[-] [fedc6f]" + myRank.ToString() + "[-]";
        }
        else
        {
            m_kMyRank.text = "[ffa17c]" + ConstString.UI_RankingCurRank + "[-] [fedc6f]" + ConstString.OutOfRank + "[-]";
        }
    }

    void OnBtnClose(GameObject go)
    {
        m_kGuildWar.ShowRankView(false);
    }

    void OnClose()
    {
        StartCoroutine(close());
    }

    IEnumerator close()
    {
        m_kPanelAnimation.Play(m_kEnterAni[1]);
        m_kPanelSwitch.SetCollider(false);
        while (m_kPanelAnimation.isPlaying)
        {            
            yield return null;
        }
    }

    void OnOpen()
    {
        StartCoroutine(enter());
    }

    /// <summary>
    /// Colliders stay off while the enter clip plays and come back once it stops; close leaves them
    /// off.
    /// </summary>
    IEnumerator enter()
    {
        m_kPanelAnimation.Play(m_kEnterAni[0]);
        m_kPanelSwitch.SetCollider(false);
        while (m_kPanelAnimation.isPlaying)
        {            
            yield return null;
        }

        m_kPanelSwitch.SetCollider(true);
    }
}
