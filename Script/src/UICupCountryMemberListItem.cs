/*
 * Shows one row of the team member list: name, troops with any bonus, rank title and siege-gear
 * name from a player record. The local player's row is yellow and has a gear icon and a change
 * button instead of the gear label. The kick button appears only when the viewer created the team
 * and the row belongs to someone else, and the leader icon marks the creator. Clicks call back
 * into the owning list panel or the cup country system.
 */
using UnityEngine;
using sanguoprotocol;

public class UICupCountryMemberListItem : MonoBehaviour {

    public UICupCountryMemberList m_kPanelMemberList;
    public GameObject m_kIconLeader;
    public UITexture m_kTexIcon;
    public UILabel m_kLabName;
    public UILabel m_kLabBingli;
    public UILabel m_kLabJunJie;

    public GameObject m_kBtnQixie;
    public UILabel m_kLabBtnQiXie;
    public UILabel m_kLabQixie;

    public GameObject m_kBtnKick;
    /// <summary>
    /// Player shown in this row; OnKick reads its id.
    /// </summary>
    private CCPlayer m_kPlayerData = null;

    private bool m_bLeader = false;

    private Color yellow = new Color(254.0f / 255.0f, 220.0f / 255.0f, 111.0f / 255.0f);
    private Color white = new Color(1.0f, 1.0f, 1.0f);
	// Use this for initialization
	void Start () 
    {
        // Handlers are attached in Start, so this happens once, when the row first becomes active.
        UIEventListener.Get(m_kBtnQixie).onClick += OnChange;
        UIEventListener.Get(m_kBtnKick).onClick += OnKick;
	}

    public void SetData(CCPlayer data, int nCreateId, int nBuffParam)
    {
        if (data == null)
        {
            return;
        }
        m_kPlayerData = data;
        m_kLabName.text = m_kPlayerData.strName;
        m_kLabBingli.text = m_kPlayerData.bingli.ToString();
        if (nBuffParam > 0)
        {
            // The bonus is appended in NGUI color markup; troops 1200 with a bonus of 50 show
            // "1200" followed by a green "+50".
            m_kLabBingli.text = m_kLabBingli.text + "[73ff72]+" + nBuffParam;
        }

        m_kLabJunJie.text = Singleton<SYSCupCountrySystem>.Instance().getJunjie(m_kPlayerData.zhangong);

        string strQixieName = string.Empty;
        if (m_kPlayerData.playerID == PlayerData.Instance().GetPlayerID())
        {
            m_kLabName.color = yellow;
            m_kLabBingli.color = yellow;
            m_kLabJunJie.color = yellow;
            m_kBtnQixie.SetActive(true);
            m_kLabQixie.gameObject.SetActive(false);
           
            // Only gear values 0 to 2 have icons, named by value plus one (icon_car01 to
            // icon_car03); any other value hides the icon.
            if (m_kPlayerData.equipQixie < 3 && m_kPlayerData.equipQixie >=0)
            {
                RenderUtility.LoadUITexture(m_kTexIcon, "UI/WorldWar/icon_car0" + (m_kPlayerData.equipQixie + 1) + "_tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED,
                    "Common/Bg/Transparent");
                m_kTexIcon.gameObject.SetActive(true);
            }
            else
            {
                m_kTexIcon.gameObject.SetActive(false);
            }
        }
        else
        {
            m_kLabName.color = white;
            m_kLabBingli.color = white;
            m_kLabJunJie.color = white;
            m_kBtnQixie.SetActive(false);
            m_kLabQixie.gameObject.SetActive(true);
        }

        // One name lookup feeds both the label and the button text; each row shows only one of
        // them.
        CSVCupCountryQixie.Instance().GetName(m_kPlayerData.equipQixie, out strQixieName);
        m_kLabQixie.text = strQixieName;
        m_kLabBtnQiXie.text = strQixieName;
        if (nCreateId == PlayerData.Instance().GetPlayerID() && m_kPlayerData.playerID != PlayerData.Instance().GetPlayerID())
        {
            m_kBtnKick.SetActive(true);
        } 
        else
        {
            m_kBtnKick.SetActive(false);
        }

        m_kIconLeader.SetActive(m_kPlayerData.playerID == nCreateId);

        this.gameObject.SetActive(true);
    }

    void OnChange(GameObject kGo)
    {
        m_kPanelMemberList.ShowSelectUI(true);
    }

    void OnKick(GameObject kGo)
    {
        // Guards against kicking oneself, in addition to the button being hidden on the player's
        // own row.
        if (m_kPlayerData.playerID == PlayerData.Instance().GetPlayerID())
        {
            return;
        }

        Singleton<SYSCupCountrySystem>.Instance().OnReqKickMember(m_kPlayerData.playerID);
    }
}
