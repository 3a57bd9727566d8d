/*
 * Shows a paged list of candidates from the cup-country top list, ten entries per page, inside a
 * drag panel. Start wires the arrow, close and help buttons and subscribes UpdateDataTop to
 * MN_CC_TopDataUpdate, which OnDestroy removes. Each data update and each page turn ends in
 * RefreshUI, which reads the list from SYSCupCountrySystem and recomputes the page count.
 * m_nCurPage and m_nMaxPage are the shared paging state, and the arrows move only within the page
 * range computed by the last RefreshUI.
 */
using UnityEngine;
using System.Collections.Generic;
using sanguoprotocol;

public class UICupCountryVoteCandidate : MonoBehaviour
{
#region ui

	public GameObject m_kClosePanel;  
    public GameObject m_kHelp;   
    
    public GameObject m_kBtnArrowLeft;        
    public GameObject m_kBtnArrowRight;
    public UILabel m_kLabPage;
    public UT_UIDragPanel m_kUIDragPanel;
#endregion
	void Start () 
    {
        UIEventListener.Get(m_kBtnArrowLeft).onClick += OnArrowLeft;        
        UIEventListener.Get(m_kBtnArrowRight).onClick += OnArrowRight;
        UIEventListener.Get(m_kClosePanel).onClick += OnClosePanel;      
        UIEventListener.Get(m_kHelp).onClick += OnHelp;   

        MessageHelper.AddListener(MessageName.MN_CC_TopDataUpdate, UpdateDataTop);

	}
	
	
	void Update () 
    {
	
	}

    /// <summary>
    /// Current page is 1-based. m_nMaxPage starts at 1, so neither arrow changes pages until
    /// RefreshUI has counted real data.
    /// </summary>
    int m_nCurPage = 1;
    int m_nMaxPage = 1;
    public UILabel m_kLabEmpty;
    private int m_nPlayerCount;

    void OnDestroy()
    {
        MessageHelper.RemoveListener(MessageName.MN_CC_TopDataUpdate, UpdateDataTop);
    }

    void UpdateDataTop()
    {
        RefreshUI();
    }

    void OnArrowRight(GameObject kGo)
    {
        // Stops at the last page known from the previous refresh, without redrawing.
        if (m_nCurPage + 1 > m_nMaxPage)
        {
            return;
        }
        m_nCurPage++;
        RefreshUI();
    }
    void OnArrowLeft(GameObject kGo)
    {
        // On page 1 the left arrow clamps the page to 1 and returns without redrawing.
        if (m_nCurPage - 1 <= 0)
        {
            m_nCurPage = 1;
            return;
        }
        m_nCurPage--;
        RefreshUI();
    }

    void RefreshUI()
    {
        sanguoprotocol.SCTopList toplist = new sanguoprotocol.SCTopList();
        toplist = Singleton<SYSCupCountrySystem>.Instance().GetToplist();

        // With no list from the system yet, the panel keeps whatever it showed before.
        if (toplist == null)
        {
            return;
        }

        List<sanguoprotocol.SCTopItem> top100Item = toplist.topItems;
        // An empty list shows the empty-rank label and page text with unchanged page numbers, and
        // it does not call SetData, so the drag panel's earlier rows stay.
        if (top100Item == null || top100Item.Count == 0)
        {
            top100Item = new List<sanguoprotocol.SCTopItem>();
            m_kLabEmpty.gameObject.SetActive(true);
            m_kLabEmpty.text = ConstString.EmptyRank;
            m_kLabPage.text = string.Format(ConstString.UI_BattleArray_Text15, m_nCurPage,m_nMaxPage);
            return;
        }
        m_kLabEmpty.gameObject.SetActive(false);
        // Ceiling division by ten: 25 entries give 25/10+1 = 3 pages, and 30 entries give exactly
        // 3.
        m_nMaxPage = top100Item.Count % 10 == 0 ? top100Item.Count / 10 : top100Item.Count / 10 + 1;
        if (m_nMaxPage < 1)
        {
            m_nMaxPage = 1;
        }

        m_nPlayerCount = top100Item.Count;
        m_kLabPage.text = string.Format(ConstString.UI_BattleArray_Text15, m_nCurPage,m_nMaxPage);

        // Page 3 of 25 entries gives beginIndex 20 and endIndex min(30, 25) = 25, so five rows are
        // handed to the drag panel.
        int beginIndex = (m_nCurPage - 1) * 10;
        if (beginIndex < 0)
        {
            beginIndex = 0;
        }
        int endIndex = Mathf.Min(beginIndex + 10, m_nPlayerCount);
        List<object> kList = new List<object>();
        for (int i = beginIndex;i < endIndex ;i++)
        {
            kList.Add(top100Item[i]);
        }
        m_kUIDragPanel.SetData(kList, false);           
        m_kUIDragPanel.SetDefault(new Vector3(0,0,-2));
        m_kUIDragPanel.SetSpring();
    }

    void OnClosePanel(GameObject kGo)
    {
        gameObject.SetActive(false);
    }

    void OnHelp(GameObject go)
    {
        GameObject window = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_HELP, false, (int)UIHelp.E_HELP_METHOD.ENUM_CUP_COUNTRY_XUANWANG, 0);       
        if (window != null)
        {
            window.transform.localPosition += new Vector3(0, 0, -2.5f);
        }
    }
}
