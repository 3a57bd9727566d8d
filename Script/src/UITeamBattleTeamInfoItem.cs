/*
 * Draws one member row of the team-battle room panel and handles its three buttons. The parent
 * UITeamBattleTeamInfo calls SetData after it has stored the room leader and the local player's
 * role, and the row reads both back to show the leader icon and choose its buttons.
 * Transfer-leader and remove-member each go through a confirm dialog before a request is sent
 * through SYSGuildTeamBattleSystem. Viewing info either opens the local character UI directly or
 * asks the parent to fetch another player's details.
 */
using UnityEngine;
using sanguoprotocol;

public class UITeamBattleTeamInfoItem : MonoBehaviour
{
    public UITeamBattleTeamInfo m_kPanelInfo;

    public GameObject m_kLeaderIcon;

    public UILabel m_kLabName;

    public UILabel m_kLabZhanli;

    public GameObject m_kBtnDeliver;

    public GameObject m_kBtnPick;

    public GameObject m_kBtnCheckInfo;

    private EMemberState eState;
	
	private GlobalWarRoomMemberInfo m_kData;

	void Start()
    {
        // All three buttons share one handler, which tells them apart by the clicked object.
        UIEventListener.Get(m_kBtnDeliver).onClick += OnOpreation;

        UIEventListener.Get(m_kBtnPick).onClick += OnOpreation;

        UIEventListener.Get(m_kBtnCheckInfo).onClick += OnOpreation;
    }
	
	public void SetData(GlobalWarRoomMemberInfo data)
	{
		if (data == null) return;

        m_kData = data;

        m_kLeaderIcon.SetActive(m_kPanelInfo.GetMasterID() == data.player_id);
		
		eState = m_kPanelInfo.GetMasterState();

        // A normal member gets only the info button. The leader also gets Deliver and Pick, except
        // on the leader's own row. Any role outside these two cases leaves the buttons as they
        // were.
        switch (eState)
		{
            case EMemberState.EMS_Normal:
				m_kBtnDeliver.SetActive(false);
				m_kBtnPick.SetActive(false);
                m_kBtnCheckInfo.SetActive(true);
				break;
				
            case EMemberState.EMS_Master:
				if (data.player_id == PlayerData.Instance().GetPlayerID())
				{
					m_kBtnDeliver.SetActive(false);
					m_kBtnPick.SetActive(false);
                    m_kBtnCheckInfo.SetActive(true);
				}
				else
				{
					m_kBtnDeliver.SetActive(true);
					m_kBtnPick.SetActive(true);
                    m_kBtnCheckInfo.SetActive(true);
				}
				break;
			}
		
		// The local player's row gets a distinct NGUI color tag on name and fighting value; other
		// rows use white.
		if(data.player_id == PlayerData.Instance().GetPlayerID())
		{
			m_kLabName.text = "[fedc6f]" + data.name;	
			
			m_kLabZhanli.text = "[fedc6f]" + data.fighting;
		}
		else
		{
			m_kLabName.text = "[FFFFFF]" + data.name;

            m_kLabZhanli.text = "[FFFFFF]" + data.fighting;
		}
		
		gameObject.SetActive(true);
	}
	
	void OnOpreation(GameObject kGo)
    {
        // Each branch needs m_kData, which is set only once SetData has received a non-null
        // member.
        if (kGo == m_kBtnDeliver)
        {
            if (m_kData == null) return;

            GameObject kConfirm = Singleton<UIManager>.Instance().ShowConfirmAskUI(string.Format(ConstString.UI_TeamBattle_Notice11, m_kData.name));

            kConfirm.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += OnDeliverConfirm;

            kConfirm.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += OnCloseAskUI;
        }
        else if (kGo == m_kBtnPick)
        {
            if (m_kData == null) return;

            GameObject kConfirm = Singleton<UIManager>.Instance().ShowConfirmAskUI(string.Format(ConstString.UI_TeamBattle_Notice10, m_kData.name));

            kConfirm.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += OnPickConfirm;

            kConfirm.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += OnCloseAskUI;
        }
        else if (kGo == m_kBtnCheckInfo)
        {
            if (m_kData == null) return;

            int nPlayerID = (int)m_kData.player_id;

            // The local player's own info opens directly. Anyone else's needs a detail request
            // through the parent panel first.
            if (nPlayerID == PlayerData.Instance().GetPlayerID())
            {
                Singleton<UIManager>.Instance().ShowUI
                   (FULLSCREENUI.UI_CHAR_INFO, false, m_kPanelInfo.m_kBasePanel.gameObject, (int)PlayerData.Instance().GetPlayerID());
            }
            else
            {
                OnReqPlayerDetailedInfo((uint)nPlayerID);
            }
        }
	}

    public void OnReqPlayerDetailedInfo(uint nId)
    {
        m_kPanelInfo.OnReqDetail(nId);
    }

    /// <summary>
    /// Uses the member from the latest SetData at the moment of confirming.
    /// </summary>
    void OnDeliverConfirm()
    {
        Singleton<SYSGuildTeamBattleSystem>.Instance().OnReqDeliverMaster((int)m_kData.player_id);
    }

    void OnPickConfirm()
    {
        Singleton<SYSGuildTeamBattleSystem>.Instance().OnReqPickMember((int)m_kData.player_id);
    }

    void OnCloseAskUI()
    {
        Singleton<UIManager>.Instance().OnCloseConfirmAskUI();
    }
}
