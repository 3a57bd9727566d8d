/*
 * Lists the move teams heading to one target city, five per page, and lets the player join one or
 * open a confirm panel to create a new team with a chosen minimum bingli. SetData fixes the target
 * city, asks the system for that city's buff and builds the item rows once. RefreshUI then
 * rebuilds the filtered, sorted list from the system's team dictionary each time it runs: on
 * enable, on page change, on the team-list message and after a buff message for this city. The
 * refresh label doubles as a busy flag: OnRefresh shows it and hides the rows, and the next
 * RefreshUI hides it again.
 */
using UnityEngine; 
using System; 
using System.Collections.Generic; 
using ProtoBuf; 
using ProtoBuf.Meta; 
using sanguoprotocol; 

public class UICupCountryTeamList : MonoBehaviour
{
    public GameObject m_kBtnClose;
    public GameObject m_kBtnCreat;
    public GameObject m_kBtnLeftPage;
    public GameObject m_kBtnRightPage;
    public GameObject m_kBtnRefresh;
    
    public UICupCountryTeamListItem m_kItem;
    public UIGrid m_kGrid;
    public UILabel m_kLabPage;
    public UILabel m_kLabTItle;
    public UILabel m_kLabRefresh;
    public GameObject m_kMainUI;
    public UILabel m_kLabBuff;

    public GameObject m_kPanelConfirm;
    public GameObject m_kBtnConfirm;
    public GameObject m_kBtnCancel;
    public GameObject m_kBtnAdd;
    public GameObject m_kBtnDel;
    public UILabel m_kLabConfirm;
    public UILabel m_kLabMinBingli;

    private const int Max_ItemCount_EachPage = 5;

    private int m_nCurPage = 1;
    private int m_nMaxPage = 1;
    /// <summary>
    /// Teams kept by team id; each RefreshUI writes the teams it keeps into this dictionary,
    /// replacing any entry with the same id.
    /// </summary>
    private Dictionary<int, CCMoveTeam> m_moveTeamDict = new Dictionary<int, CCMoveTeam>();
	/// <summary>
	/// Filtered and sorted teams for the current city, rebuilt on every RefreshUI and sliced by
	/// page.
	/// </summary>
	private List<CCMoveTeam> m_kTeamDataList = new List<CCMoveTeam>();
	/// <summary>
	/// Row components created by InitUI and reused across refreshes; rows past the end of the data
	/// are hidden rather than destroyed.
	/// </summary>
	private List<UICupCountryTeamListItem> m_kTeamItemList = new List<UICupCountryTeamListItem>();

    private int m_nTarCityID; 
    /// <summary>
    /// Set while the add or delete button is held down, so Update can repeat the step.
    /// </summary>
    private bool m_bPressAdd = false;
    private bool m_bPressDel = false;
    /// <summary>
    /// Time.time when the current press began; held buttons start repeating one second after it.
    /// </summary>
    private float m_nRecordTime = 0;

    private ECupCountryCityBuff m_eBuffType;
    /// <summary>
    /// City buff value from the last RefreshBuff for this city, passed to each row and shown in
    /// m_kLabBuff.
    /// </summary>
    private int m_nBuffParam = 0;
    //----------------------------------------------------------------------
    void Awake()
    {
        MessageHelper.AddListener(MessageName.MN_CC_RefreshTeamlist, RefreshUI);
        MessageHelper.AddListener<GameEvent>(MessageName.MN_CC_CityBuff, RefreshBuff); 
    }

    //----------------------------------------------------------------------
    void OnDestroy()
    {
        MessageHelper.RemoveListener(MessageName.MN_CC_RefreshTeamlist, RefreshUI);
        MessageHelper.RemoveListener<GameEvent>(MessageName.MN_CC_CityBuff, RefreshBuff);
    }

    void Update()
    {
        // Once more than one second has passed since the press, the step runs again on every frame
        // while held, because m_nRecordTime is not advanced here; e.g. pressed at 10.0, repeats
        // start after 11.0.
        if(m_nRecordTime+1 < Time.time)
        {
            if(m_bPressAdd)
            {
                OnAdd(m_kBtnAdd);
            }

            if(m_bPressDel)
            {
                OnDel(m_kBtnDel);
            }
        }
    }

    //----------------------------------------------------------------------
    public void SetData(int nCityId)
    {
        CSVCupCountryCitys.Item item = CSVCupCountryCitys.Instance().GetItem(nCityId);
        if(item == null)
        {
            return;
        }
        // The city is stored only when the table has it, so an unknown id leaves the previous city
        // and title in place.
        m_nTarCityID = nCityId;
        m_kLabTItle.text = string.Format(ConstString.UI_CupCountryNotice01 ,item.strName);
        // The buff comes back later as MN_CC_CityBuff and is handled by RefreshBuff.
        Singleton<SYSCupCountrySystem>.Instance().OnReqCityBuff(m_nTarCityID);
    	// Rows and button listeners are set up only on the first call, so repeat calls don't add
    	// duplicate handlers.
    	if(m_kTeamItemList == null || m_kTeamItemList.Count<1)
    	{
    		InitUI();
    	}
    	// If the object was inactive this runs OnEnable, which refreshes too; the explicit call
    	// covers a panel that was already active.
    	gameObject.SetActive(true);
    	RefreshUI();
    }

    //----------------------------------------------------------------------
    void OnEnable()
    {
        RefreshUI();
    }

    //----------------------------------------------------------------------
    private void InitUI()
    {
        // The template stays hidden; the rows are clones of it parented under the grid.
        m_kItem.gameObject.SetActive(false);
        for(int i = 0; i<Max_ItemCount_EachPage; i++)
        {
        	GameObject kItem = NGUITools.AddChild(m_kGrid.gameObject,m_kItem.gameObject);
        	if(kItem == null)
        	{
        		return;
        	}
        	UICupCountryTeamListItem kItemScrp = kItem.GetComponent<UICupCountryTeamListItem>();
        	if(kItemScrp == null)
        	{
        		return;
        	}
        	m_kTeamItemList.Add(kItemScrp);
        }
        UIEventListener.Get(m_kBtnLeftPage).onClick += OnChangePage;
        UIEventListener.Get(m_kBtnRightPage).onClick += OnChangePage;
        UIEventListener.Get(m_kBtnCreat).onClick += OnCreate;
        UIEventListener.Get(m_kBtnClose).onClick += OnClose;
        UIEventListener.Get(m_kBtnRefresh).onClick += OnRefresh;

        m_kPanelConfirm.SetActive(false);
        UIEventListener.Get(m_kBtnConfirm).onClick += CreateTeam;
        UIEventListener.Get(m_kBtnCancel).onClick += OnCloseAskUI;

        UIEventListener.Get(m_kBtnAdd).onPress += OnPressAdd;
        UIEventListener.Get(m_kBtnDel).onPress += OnPressDel;
    }

    //----------------------------------------------------------------------
    private void SortList(List<CCMoveTeam> kList)
	{
		// Orders teams by descending score, as computed in CompareZhanliFunc.
		kList.Sort(CompareZhanliFunc);
	}

	//----------------------------------------------------------------------
	int CompareZhanliFunc(CCMoveTeam m1, CCMoveTeam m2)
    {  
        if(null == m1 && null != m2)
        {
            return 0;
        }
        if(null == m1)
        {
            return -1;
        }
        if(null == m2)
        {
            return 1;
        }

        // The player's own base bingli, used to tell which teams' minimums they meet.
        int nResBingli = Singleton<SYSCupCountrySystem>.Instance().GetCupCountryResource(ECCRewardGroup.E_CC_RG_BASE_BINGLI);

        int nPlayerBingli = 0;
        for(int i =0; i<m1.players.Count; i++)
        {
           nPlayerBingli += m1.players[i].bingli;
        }
        // Score is the integer average of member bingli plus the team buff's bingli bonus; e.g.
        // members with 3000 and 4001 give 3500 plus the bonus.
        float m1fBingli = nPlayerBingli/m1.players.Count + Singleton<SYSCupCountrySystem>.Instance().GetBingliBuffParam(m1.buffID);
        // Teams the player can join get 100000 added, so they sort ahead of teams they can't join.
        if(m1.joinBingliMin <= nResBingli)
        {
            m1fBingli += 100000;
        }

        int nPlayerBingli2 = 0;
        for(int i =0; i<m2.players.Count; i++)
        {
           nPlayerBingli2 += m2.players[i].bingli;
        }
        float m2fBingli = nPlayerBingli2/m2.players.Count + Singleton<SYSCupCountrySystem>.Instance().GetBingliBuffParam(m2.buffID);
        if(m2.joinBingliMin <= nResBingli)
        {
            m2fBingli += 100000;
        }

        // Positive when m2 scores higher, so higher scores come first; the difference is truncated
        // to int, so scores less than 1 apart compare equal.
        return (int)(m2fBingli - m1fBingli);
    }  

    private void RefreshUI()
    {
        m_kTeamDataList.Clear();
        foreach (CCMoveTeam kTeam in Singleton<SYSCupCountrySystem>.Instance().getAllMoveTeam().Values)
        {
            // Two filters: in the shanzei team mode, any shanzei-faction team with a creator
            // heading to this city; otherwise only own-faction teams from the player's own city to
            // this city. In both, goTime must still be ahead of server time.
            if(Singleton<SYSCupCountrySystem>.Instance().IsJoinShanzeiTeam())
            {
                if(kTeam.tarCity == m_nTarCityID && kTeam.creatorID != 0 && kTeam.faction == (int)ECCFaction.E_CCFACTION_SHANZEI && kTeam.goTime - Singleton<UT_TimeSystem>.Instance().GetServerTime() > 0)
                {
                    m_moveTeamDict[kTeam.teamId] = kTeam;
                    m_kTeamDataList.Add(m_moveTeamDict[kTeam.teamId]);  
                }
            }
            else
            {
                if(kTeam.fromCity ==  Singleton<SYSCupCountrySystem>.Instance().getMyselfCityID() && kTeam.tarCity == m_nTarCityID && kTeam.faction == Singleton<SYSCupCountrySystem>.Instance().getMyselfFaction() && kTeam.goTime - Singleton<UT_TimeSystem>.Instance().GetServerTime() > 0)
                {
                    m_moveTeamDict[kTeam.teamId] = kTeam;
                    m_kTeamDataList.Add(m_moveTeamDict[kTeam.teamId]);  
                }
            }
        }

        SortList(m_kTeamDataList);

    	// The page count rounds up with a minimum of one: 0 teams give 1 page, 5 give 1, 6 give 2,
    	// 10 give 2.
    	if(m_kTeamDataList.Count%Max_ItemCount_EachPage == 0)
    	{
    		m_nMaxPage = m_kTeamDataList.Count/Max_ItemCount_EachPage;
    		if(m_nMaxPage == 0)
    		{
    			m_nMaxPage = 1;
    		}
    	}
    	else
    	{
    		m_nMaxPage = m_kTeamDataList.Count/Max_ItemCount_EachPage + 1;
    	}

        // Any refresh ends the busy state started by OnRefresh.
        m_kLabRefresh.gameObject.SetActive(false);

    	// m_nCurPage is clamped to m_nMaxPage, so if the list shrinks the last page is shown.
    	if(m_nCurPage > m_nMaxPage)
    	{
    		m_nCurPage = m_nMaxPage;
    	}
    	// Index of the first team on the current page; page 2 starts at index 5.
    	int nTeamIndex = (m_nCurPage - 1) * Max_ItemCount_EachPage;
    	for(int i = 0; i<m_kTeamItemList.Count; i++)
    	{
    		if(nTeamIndex >= m_kTeamDataList.Count)
    		{
    			m_kTeamItemList[i].gameObject.SetActive(false);
    		}
    		else
    		{
    			// The row activates itself in SetData; for a team with no players it returns early
    			// and the row keeps its earlier state.
    			m_kTeamItemList[i].SetData(m_kTeamDataList[nTeamIndex],m_nBuffParam);
    		}
    		
    		nTeamIndex++;
    	}

        // Repositioning the grid lets hidden rows leave no gaps.
        m_kGrid.repositionNow = true;
    	m_kLabPage.text = m_nCurPage+"/"+m_nMaxPage;
    }


    //----------------------------------------------------------------------
    private void OnChangePage(GameObject kGo)
    {
        // Page changes are ignored while a refresh query is pending.
        if(m_kLabRefresh.gameObject.activeSelf)
        {
            return;
        }

        if(kGo == m_kBtnLeftPage)
        {
            if(m_nCurPage <= 1)
            {
                return;
            }
            m_nCurPage -= 1;
            RefreshUI();
        }
        else if(kGo == m_kBtnRightPage)
        {
            if(m_nCurPage >= m_nMaxPage)
            {
                return;
            }
            m_nCurPage += 1;
            RefreshUI();
        }
    }

    //----------------------------------------------------------------------
    private void OnClose(GameObject kGo)
    {
        gameObject.SetActive(false);
    }

    //----------------------------------------------------------------------
    private void OnCreate(GameObject kGo)
    {
        if(m_kLabRefresh.gameObject.activeSelf)
        {
            return;
        }

        // Config row 1 supplies the wait time shown in the confirm text.
        CSVCupCountryConf.Item confItem = CSVCupCountryConf.Instance().GetItem(1);
        if(confItem == null)
        {
            return;
        }

        string str = string.Format(ConstString.UI_CupCountryNotice05,confItem.nTeamWaitTime);

        m_kPanelConfirm.SetActive(true);
        m_kLabConfirm.text = str;
        m_kLabMinBingli.text = Singleton<SYSCupCountrySystem>.Instance().GetCreateTeamMinBingli().ToString();
        // Button states match the limits OnSetMinBingli clamps to: delete is off at 0, add is off
        // at the max bingli.
        m_kBtnDel.GetComponent<UIButton>().isEnabled = Singleton<SYSCupCountrySystem>.Instance().GetCreateTeamMinBingli() > 0;
        m_kBtnAdd.GetComponent<UIButton>().isEnabled = Singleton<SYSCupCountrySystem>.Instance().GetCreateTeamMinBingli() < Singleton<SYSCupCountrySystem>.Instance().GetMaxBingli();
    }    

    /// <summary>
    /// Press starts the hold timer and release runs one step, so a short tap changes the value
    /// once.
    /// </summary>
    private void OnPressAdd(GameObject kGo,bool bPress)
    {
        if(bPress)
        {
            m_nRecordTime = Time.time;
            m_bPressAdd = true;
        }
        else
        {
            m_bPressAdd = false;
            OnAdd(kGo);
        }
    }

    private void OnPressDel(GameObject kGo,bool bPress)
    {
        if(bPress)
        {
            m_nRecordTime = Time.time;
            m_bPressDel = true;
        }
        else
        {
            m_bPressDel = false;
            OnDel(kGo);
        }
    }

    private void OnAdd(GameObject kGo)
    {
        OnSetMinBingli(kGo);
    }

    private void OnDel(GameObject kGo)
    {
        OnSetMinBingli(kGo);
    }

    /// <summary>
    /// The step is 1000, clamped to the range 0 to max bingli; e.g. from 500, delete gives -500,
    /// which is stored as 0 with delete disabled. The clamped value is written back to the system,
    /// and the label reads it back from there.
    /// </summary>
    private void OnSetMinBingli(GameObject kGo)
    {
        int bingli = Singleton<SYSCupCountrySystem>.Instance().GetCreateTeamMinBingli();
        int maxBingli = Singleton<SYSCupCountrySystem>.Instance().GetMaxBingli();
        if(kGo == m_kBtnAdd)
        {
            bingli +=1000;
        }
        else if(kGo == m_kBtnDel)
        {
            bingli -=1000;
        }

        if(bingli < 0)
        {
            bingli = 0;
        }
        else if(bingli > maxBingli)
        {
            bingli = maxBingli;
        }

        m_kBtnDel.GetComponent<UIButton>().isEnabled = bingli > 0;
        m_kBtnAdd.GetComponent<UIButton>().isEnabled = bingli < Singleton<SYSCupCountrySystem>.Instance().GetMaxBingli();

        Singleton<SYSCupCountrySystem>.Instance().SetCreateTeamMinBingli(bingli);

        m_kLabMinBingli.text = Singleton<SYSCupCountrySystem>.Instance().GetCreateTeamMinBingli().ToString();
    }

    //----------------------------------------------------------------------
    private void CreateTeam(GameObject kGo)
    {
        int nIndex = Singleton<SYSCupCountrySystem>.Instance().myselfOwnQixie();

        // Sends team id 0 with the target city and the chosen minimum; the row's join call instead
        // passes a team id and zeros.
        Singleton<SYSCupCountrySystem>.Instance().ReqJoinTeam(nIndex, 0, m_nTarCityID, Singleton<SYSCupCountrySystem>.Instance().GetCreateTeamMinBingli());
        m_kPanelConfirm.SetActive(false);
    }   

    private void OnCloseAskUI(GameObject kGo)
    {
        m_kPanelConfirm.SetActive(false);
    }

    //----------------------------------------------------------------------
    private void OnRefresh(GameObject kGo)
    {
        // No query is sent while one is pending or before the rows exist.
        if(m_kLabRefresh.gameObject.activeSelf || m_kTeamItemList == null || m_kTeamItemList.Count < 1)
        {
            return;
        }
        Singleton<SYSCupCountrySystem>.Instance().QuerySelfFactionTeamsFromCity(Singleton<SYSCupCountrySystem>.Instance().getMyselfCityID(),m_nTarCityID);
        m_kLabRefresh.gameObject.SetActive(true);

        // Rows stay hidden until the next RefreshUI repopulates them.
        for(int i =0; i<m_kTeamItemList.Count; i++)
        {
            m_kTeamItemList[i].gameObject.SetActive(false);
        }
    }
    //--------------------------------------------------------------------------
    private void RefreshBuff(GameEvent kGameEvent)
    {
        // Expected params are [city id, buff type, buff value]; shorter lists and other cities are
        // ignored.
        System.Collections.Generic.List<System.Int32> kParam = kGameEvent.intparam;
        if (kParam.Count < 3)
            return;

        if (kParam[0] != m_nTarCityID)
            return;
        m_eBuffType = (ECupCountryCityBuff)kParam[1];
        m_nBuffParam = kParam[2];

        m_kLabBuff.text = ConstString.UI_CupCountry_Harassing06 + "+" +m_nBuffParam;

        // The rows show the buff value, so the list is rebuilt to pass on the new one.
        RefreshUI();
    }
}
