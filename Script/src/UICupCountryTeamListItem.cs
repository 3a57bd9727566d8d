//--------------------------------------------------------------------------------------
/// @file	UICupCountryTeamListItem.cs.
/// @brief	国战筹备组队列表Item 
//--------------------------------------------------------------------------------------
using UnityEngine; 
using System; 
using sanguoprotocol; 

public class UICupCountryTeamListItem : MonoBehaviour
{
    public UILabel m_kLabName;
    public UILabel m_kLabBingli;
    public UILabel m_kLabMemberCount;
    
    public UILabel m_kLabMiniBingli;
    public UITexture m_kTexBuffIcon;
    public UITexture m_kTexBuffBg;

    public GameObject m_kBtnJoin;

    private CCMoveTeam m_kTeam;
    private int m_nMinBingli = 0;
    private int m_nTeamID = 0;
    private bool m_bCanJoin = false;
    private int m_nBuffParam = 0;

    private int m_nCurMemberCount = 1;
    private int m_nMaxMemberCount = 1;

    void Start()
    {
        // The join handler is attached when the row first starts; the rows are clones made by the
        // list panel.
        UIEventListener.Get(m_kBtnJoin).onClick += OnJoin;
    }

    public void SetData(CCMoveTeam data,int nBuffParam)
    {
    	// Null or empty teams return before any field changes, so the row keeps its earlier
    	// contents and active state.
    	if(data == null)
    	{
    		return;
    	}

    	m_kTeam = data;
    	if(m_kTeam.players == null || m_kTeam.players.Count < 1)
    	{
    		return;
    	}

        CSVCupCountryConf.Item item = CSVCupCountryConf.Instance().GetItem(1);
        if(item == null)
        {
            return;
        }

        // The shown bonus is the city buff value from the list plus this team's own buff bonus.
        m_nBuffParam = nBuffParam;
        m_nBuffParam += Singleton<SYSCupCountrySystem>.Instance().GetBingliBuffParam(m_kTeam.buffID);

        // Capacity comes from config row 1, so it is the same for every team.
        m_nMaxMemberCount = item.nTeamCap;

        m_nTeamID = m_kTeam.teamId;
        m_nCurMemberCount = m_kTeam.players.Count;
        m_kLabMemberCount.text = m_nCurMemberCount+"/"+m_nMaxMemberCount.ToString();

        m_nMinBingli = data.joinBingliMin;
        m_kLabMiniBingli.text = m_nMinBingli.ToString();

        // A team is joinable only when the player's base bingli reaches its minimum; otherwise the
        // minimum is shown in red and OnJoin refuses.
        m_bCanJoin = m_nMinBingli <= Singleton<SYSCupCountrySystem>.Instance().GetCupCountryResource(ECCRewardGroup.E_CC_RG_BASE_BINGLI);
        m_kLabMiniBingli.color = m_bCanJoin ? Color.white : Color.red;

    	int nBingli = 0;
    	for(int i=0; i<m_kTeam.players.Count; i++)
    	{
    		nBingli += m_kTeam.players[i].bingli;
    	}

    	// Integer average of member bingli, with the bonus appended in NGUI color markup when it
    	// is positive.
    	m_kLabBingli.text = (nBingli/m_kTeam.players.Count).ToString();
        if(m_nBuffParam > 0)
        {
            m_kLabBingli.text += "[73ff72]+"+m_nBuffParam;
        }

    	
    	m_kLabName.text = m_kTeam.creatorName;

    	// The join button only shows while the team has room.
    	if(m_nCurMemberCount < m_nMaxMemberCount)
    	{
    		m_kBtnJoin.SetActive(true);
    	}
    	else
    	{
    		m_kBtnJoin.SetActive(false);
    	}

        int nBuffID = m_kTeam.buffID;
        // Teams whose buff id has no table row show no icon or background.
        CSVCupCountryTeamBuff.Item iconItem = CSVCupCountryTeamBuff.Instance().GetItem(nBuffID);
        if(iconItem == null)
        {
            m_kTexBuffBg.gameObject.SetActive(false);
            m_kTexBuffIcon.gameObject.SetActive(false);
        }
        else
        {
            RenderUtility.LoadUITexture(m_kTexBuffIcon, Singleton<SYSCupCountrySystem>.Instance().GetTeamBuffTexName(nBuffID), RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
            m_kTexBuffBg.color = new Color(iconItem.fColorR,iconItem.fColorG,iconItem.fColorB);
            m_kTexBuffBg.gameObject.SetActive(true);
            m_kTexBuffIcon.gameObject.SetActive(true);
        }
        gameObject.SetActive(true);
    }
    private void OnJoin(GameObject kGo)
    {
    	// A full team or an unmet minimum raises a notice instead of a request; otherwise the team
    	// id is sent with zeros for city and minimum.
    	if(m_nCurMemberCount >= m_nMaxMemberCount)
    	{
    		SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_TeamBattle_Notice43);
    		return;
    	}

        if(!m_bCanJoin)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_CupCountry_Notice67);
            return;
        }
    
        int nIndex = Singleton<SYSCupCountrySystem>.Instance().myselfOwnQixie();

        Singleton<SYSCupCountrySystem>.Instance().ReqJoinTeam(nIndex, m_nTeamID, 0, 0);
    }       
}
