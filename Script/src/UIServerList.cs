/*
 * Drives the server picker popup. SetData builds the pooled widgets once and then opens the server
 * tab. RefreshServerData pulls names and states from SYSServerSystem, sizes the area buttons and
 * orders the server ids. RefreshServerUI marks the chosen area, and RefreshServerList fills the
 * ten server buttons from that area's slice of kServerIdList. The account tab instead lists
 * servers that have a character, sorted by power. A server picked from either tab goes through
 * SelectServer to the login receiver, and a server-list update message rebuilds the data and jumps
 * to the last area.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIServerList : MonoBehaviour
{
	/// <summary>
	/// Ten server buttons per area. This value sets both the pool size and the area size, so area n
	/// covers list indexes (n-1)*10 to n*10-1.
	/// </summary>
	private const int Max_Server_EachArea = 10;
	public UILoginReciever m_kLogin;
    private Dictionary<string, int> m_dServerState;
    private int m_nSDKType;
    private string m_strSDKUid;
    //--------server id list way
	public GameObject m_kAreaItem;
	public UIGrid m_kAreaGrid;
	public GameObject m_kCloseCollider1;
    public GameObject m_kCloseCollider2;
    public GameObject m_kCloseCollider3;
    public GameObject m_kCloseCollider4;
	public GameObject m_kAreaBase;
	public GameObject m_kServerBase;
	public GameObject m_kServerItem;
	public GameObject m_kServerGrid;
    public UIServerItem m_kNewServerItem;
    public GameObject m_kObjNewServer;

    public GameObject m_kObjSelectTimeZone;

    public GameObject m_kBtnChangeZone01;
    public UISprite m_kSprZone01;
    public GameObject m_kBtnChangeZone02;
    public UISprite m_kSprZone02;

    public SpringPanel m_kSpring;

    //--------recent list way
    public UIGrid m_kCharDetailGrid;
    public UIDraggablePanel m_kDragPanel;
    public GameObject m_kCharDetailSample;
    public UILabel m_kLabInitingInfo;
    public GameObject m_kRecentLoginBase;
    private bool IsLoad = false;

    public string m_nSelectServerID;

    public GameObject m_kBtnTabBase;
	public GameObject m_kBtnServer;
	public GameObject m_kBtnAccount;
	public UILabel m_kLabelServer;
	public UILabel m_kLabelAccount;
	private GameObject m_kSelectedBtnTab;
    /// <summary>
    /// Ignores a second click on the active tab. The active tab button sits at x -426 and an
    /// inactive one at -428; on the first call there is no previous tab to move back.
    /// </summary>
    private void OnTabBtnSelect(GameObject go)
	{
		if (m_kSelectedBtnTab == go)
        {
            return;
        }
		
		Vector3 position = new Vector3(0, 0, 0);
		if (m_kSelectedBtnTab != null)
		{
			position = m_kSelectedBtnTab.transform.localPosition;
			m_kSelectedBtnTab.transform.localPosition = new Vector3(-428f,position.y,position.z);
		}
		
		m_kSelectedBtnTab = go;
		position = m_kSelectedBtnTab.transform.localPosition;
		m_kSelectedBtnTab.transform.localPosition = new Vector3(-426f,position.y,position.z);
		
		if (go == m_kBtnServer)
		{
			m_kLabelServer.color = Color.yellow;
			m_kLabelAccount.color = Color.white;
			m_kRecentLoginBase.SetActive(false);
			m_kServerBase.SetActive(true);
			m_kAreaBase.SetActive(true);
            // Reopens the area last shown. Before any area has been chosen, m_nAreaId is 0, which
            // RefreshServerUI treats as the last area.
            RefreshServerUI(m_nAreaId);
        }
		else
		{
			m_kLabelServer.color = Color.white;
			m_kLabelAccount.color = Color.yellow;
			m_kRecentLoginBase.SetActive(true);
			m_kServerBase.SetActive(false);
			m_kAreaBase.SetActive(false);
			RefreshLoginServerUI();
		}
    }
	
    private void OnShowServerList(GameObject go)
    {
        this.gameObject.SetActive(true);
    }

    /// <summary>
    /// Returns 0 when there is no state table. An id missing from the table also yields 0, because
    /// TryGetValue writes the default to its out argument.
    /// </summary>
    private int _GetServerState(string strServerId )
    {
        if (m_kServerState == null)
        {
            return 0;
        }

        int nState = -1;
        m_kServerState.TryGetValue(strServerId, out nState);

        return nState;
    }

    public Dictionary<string, string> m_charInfo = new Dictionary<string, string>();
    public void InitCharInfo(Dictionary<string, string> charInfo)
    {
        // Stores the caller's dictionary reference; RefreshServerList reads it to decide which
        // servers get the role flag.
        m_charInfo = charInfo;
    }
    
    private void InitUI()
    {
        // 关闭
        UIEventListener.Get(m_kCloseCollider1).onClick += OnClose;
        UIEventListener.Get(m_kCloseCollider2).onClick += OnClose;
        UIEventListener.Get(m_kCloseCollider3).onClick += OnClose;
        UIEventListener.Get(m_kCloseCollider4).onClick += OnClose;

        UIEventListener.Get(m_kBtnServer).onClick += OnTabBtnSelect;
        UIEventListener.Get(m_kBtnAccount).onClick += OnTabBtnSelect;
        m_kServerItem.SetActive(false); 
        // Creates the fixed pool of ten server buttons once; RefreshServerList reuses them for
        // every area.
        for (int col = 0; col < Max_Server_EachArea; col++)
        {
            GameObject goChild = NGUITools.AddChild(m_kServerGrid.gameObject, m_kServerItem);
            kServerList.Add(goChild.GetComponent<UIServerItem>());
        }
        RefreshServerData();

        // Paired with RemoveListener in OnDestroy.
        MessageHelper.AddListener(MessageName.MN_CC_ServerlistUpdate, OnRefreshServerUI);
    }

    private List<string> kServerIdList = new List<string>();
    private Dictionary<string, string> m_kServerList= new Dictionary<string, string> ();
    private Dictionary<string,int> m_kServerState = new Dictionary<string,int>();
    private ETimeZone m_eZoneType = (ETimeZone)Singleton<ConfigSystem>.Instance().GetInt(ConfigSystem.ConfigType.TimeZone);
	private int m_nMaxAreaCount;
	private CSVChannelName.Item m_kChannelItem;
	private string strChannelName = string.Empty;
    /// <summary>
    /// Returns true as soon as any known server has character details; SetData uses the result to
    /// show the tab buttons.
    /// </summary>
    private bool HasCreChar()
    {
        List<string> serverIdList = new List<string>();
        Dictionary<string, string> serverMax = SYSServerSystem.Instance().GetServerName();
        if (serverIdList == null)
        {
            return false;
        }
        foreach (KeyValuePair<string, string> kvs in serverMax)
        {
            serverIdList.Add(kvs.Key);
        }
        for (int i = 0; i < serverIdList.Count; ++i)
        {
            if (SYSServerSystem.Instance().GetServerCharDetailById(serverIdList[i]) != null)
            {
                return true;
            }
        }

        return false;
    }

    public void SetData()
    {
        // The button pool doubles as the first-call flag: widgets and listeners are built only
        // while it is empty.
        if(kServerList == null || kServerList.Count < 1)
        {
            InitUI();
        }
        OnShowServerList(null); 
        this.gameObject.SetActive(true);

		m_kBtnTabBase.SetActive(HasCreChar());

		// Always opens on the server tab, even when the account tab is available.
		OnTabBtnSelect(m_kBtnServer);
    }

    private void RefreshServerData()
    {
        m_kServerState = SYSServerSystem.Instance().GetServerState();
        m_kServerList = SYSServerSystem.Instance().GetServerName();
       
        var sdkType = Singleton<SdkInterface>.Instance().Data.SdkType;
        // Looks up the channel row by SDK type. If no row exists, the channel name keeps its
        // previous value, which is initially empty.
        m_kChannelItem = CSVChannelName.Instance().GetItem((int)sdkType);
        if (m_kChannelItem != null)
        {
            strChannelName = m_kChannelItem.sName;
        }
        // For this SDK type, the new-server button and the time-zone selector sit side by side at
        // x 195 and -195; otherwise only the new-server button shows, centred.
        if (Game.Instance().IsCAHsdktype())
        {
            m_kObjNewServer.gameObject.SetActive(true);
            m_kObjSelectTimeZone.gameObject.SetActive(true);
            m_kObjNewServer.transform.localPosition = new Vector3(195,-200,0);
            m_kObjSelectTimeZone.transform.localPosition = new Vector3(-195,-200,0);
            UIEventListener.Get(m_kBtnChangeZone01).onClick += OnChangeTimeZone;
            UIEventListener.Get(m_kBtnChangeZone02).onClick += OnChangeTimeZone;
        }
        else
        {
            m_kObjNewServer.gameObject.SetActive(true);
            m_kObjSelectTimeZone.gameObject.SetActive(false);
            m_kObjNewServer.transform.localPosition = new Vector3(0, -200, 0);
        }

        m_nMaxAreaCount = 0;
        // Rounds up: 23 servers give 2 + 1 = 3 areas, while 20 give exactly 2.
        if(m_kServerList.Count % Max_Server_EachArea != 0)
        {
            m_nMaxAreaCount = m_kServerList.Count / Max_Server_EachArea + 1;
        }
        else
        {
            m_nMaxAreaCount = m_kServerList.Count / Max_Server_EachArea;
        }
		m_kAreaItem.gameObject.SetActive(false);
		
		// Area buttons are destroyed and recreated on each refresh, unlike the server button pool,
		// so their count always follows the current list.
		for(int i=0;i<kAreaItemList.Count;++i)
		{
			Destroy(kAreaItemList[i].transform.gameObject);
		}
        kAreaItemList.Clear();

		// 大区
		for(int col = 0; col < m_nMaxAreaCount; col++)
		{
		    GameObject goChild = NGUITools.AddChild(m_kAreaGrid.gameObject, m_kAreaItem);
			UIServerAreaItem item = goChild.GetComponent<UIServerAreaItem>();
            kAreaItemList.Add(item);
		}

        // server id list
        kServerIdList.Clear();
        // Ids keep the dictionary's enumeration order, and that order decides both the area slices
        // and which id comes last.
        foreach (KeyValuePair<string, string> kvs in m_kServerList)
        {
            if (!kServerIdList.Contains(kvs.Key))
            {
                kServerIdList.Add(kvs.Key);
            }
        }

        string server = string.Empty;
        // Expects at least one server. The last id fills the dedicated new-server button with flag
        // 1.
        m_kServerList.TryGetValue(kServerIdList[kServerIdList.Count - 1], out server);
        int state = _GetServerState(kServerIdList[kServerIdList.Count - 1]);
        m_kNewServerItem.SetServerInfo(strChannelName, server, state, kServerIdList[kServerIdList.Count - 1],1);
    }

    void OnRefreshServerUI()
    {
        RefreshServerData();
        // Passing area 0 makes RefreshServerUI select the last area.
        RefreshServerUI(0);
    }

	private int m_nAreaId;
    public void RefreshServerUI(int nAreaID)
    {
        // The zone button sprites follow the zone read from config when this component was
        // created, not a pending choice from OnChangeTimeZone.
        switch (m_eZoneType)
        {
            case ETimeZone.ETZ_Europe:
                {
                    m_kSprZone01.spriteName = "button_2";
                    m_kSprZone02.spriteName = "button_1";
                }
                break;
            case ETimeZone.ETZ_Unit:
                {
                    m_kSprZone01.spriteName = "button_1";
                    m_kSprZone02.spriteName = "button_2";
                }
                break;
        }
		m_nAreaId = nAreaID;
		bool bResetSpring = false;
		// 0 means the last area, and only in that case is the scroll spring moved.
		if (m_nAreaId == 0)
		{
			m_nAreaId = kAreaItemList.Count;
			bResetSpring = true;
		}
		for (int i = 0; i < kAreaItemList.Count; ++i)
		{
			// Every area button is relabelled each time, using its 1-based id and the total server
			// count as the range cap.
			kAreaItemList[i].SetData(strChannelName, i + 1, kServerIdList.Count);
			if (i == m_nAreaId - 1)
			{
				kAreaItemList[i].SetSelected(true);
			}
			else
			{
				kAreaItemList[i].SetSelected(false);
			}
		}
		
		m_kAreaGrid.repositionNow = true;
		
		if (bResetSpring)
		{
			m_kSpring.target.y = 0.0f;
			if (kAreaItemList.Count > 7)
			{
				// Beyond seven areas the panel scrolls down by one cell per extra area: 9 areas
				// give a target of 2 * cellHeight + 10.
				m_kSpring.target.y = (kAreaItemList.Count - 7) * m_kAreaGrid.cellHeight + 10;// 加10是为了看到上下都有的效果
			}
			m_kSpring.enabled = true;
		}

        RefreshServerList(m_nAreaId);
    }

    void OnClose(GameObject kGo)
    {
        CloseUI();
    }

    public void CloseUI()
    {
        this.gameObject.SetActive(false);
		m_kLogin.ShowBtnServer(true);
    }

    public void SelectServer(string strServerID)
    {
        // The login receiver gets the id before the popup closes; closing also shows the login
        // server button again.
        m_kLogin.SetSelectItem(strServerID);
        OnClose(null);
    }

    private List<UIServerItem> kServerList = new List<UIServerItem>();
    private List<UIServerListItem> m_kItemServerList = new List<UIServerListItem>();
    Dictionary<string, string> m_ServerList = new Dictionary<string, string>();
    private string m_PlatServerName = string.Empty;

    private List<int> kAreaList = new List<int>();
    private List<UIServerAreaItem> kAreaItemList = new List<UIServerAreaItem>();

    /// <summary>
    /// nId is 1-based. Area 3 starts at index 20 and fills the buttons from indexes 20 to 29,
    /// hiding any buttons past the end of the list.
    /// </summary>
    public void RefreshServerList(int nId)
    {
        m_kServerBase.gameObject.SetActive(true);
        m_kRecentLoginBase.gameObject.SetActive(false);
        int nMinId = (nId - 1) * Max_Server_EachArea;
        for (int i = 0; i < Max_Server_EachArea; i++)
        {
            string kServerName = string.Empty;
            if (nMinId < kServerIdList.Count)
            {

                m_kServerList.TryGetValue(kServerIdList[nMinId], out kServerName);
                int state = _GetServerState(kServerIdList[nMinId]);
                kServerList[i].OnPress(false);
                // Flag choice: a server listed in m_charInfo shows the role flag (2). Otherwise
                // the last id in the whole list shows the new flag (1), and all others show none
                // (0).
                if (nMinId < kServerIdList.Count - 1)
                {
                    if (m_charInfo != null && m_charInfo.ContainsKey(kServerIdList[nMinId]))
                    {
                        kServerList[i].SetServerInfo(strChannelName, kServerName, state, kServerIdList[nMinId], 2);
                    }
                    else
                    {
                        kServerList[i].SetServerInfo(strChannelName, kServerName, state, kServerIdList[nMinId], 0);
                    }
                }
                else
                {
                    if (m_charInfo != null && m_charInfo.ContainsKey(kServerIdList[nMinId]))
                    {
                        kServerList[i].SetServerInfo(strChannelName, kServerName, state, kServerIdList[nMinId], 2);
                    }
                    else
                    {
                        kServerList[i].SetServerInfo(strChannelName, kServerName, state, kServerIdList[nMinId], 1);
                    }
                }
                ++nMinId;
            }
            else
            {
                kServerList[i].gameObject.SetActive(false);
            }
        }
        m_kServerGrid.GetComponent<UIGrid>().repositionNow = true;
    }

    //是否有角色的Server List
    public void RefreshLoginServerUI()
    {
        m_kServerBase.gameObject.SetActive(false);
        m_kRecentLoginBase.gameObject.SetActive(true);
        m_kLabInitingInfo.gameObject.SetActive(false);
        m_kDragPanel.gameObject.SetActive(true);
        // This local list shadows the field of the same name, so the server tab's ordering is left
        // untouched.
        List<string> kServerIdList = new List<string>();
        Dictionary<string, string> serverMax = SYSServerSystem.Instance().GetServerName();
        foreach (KeyValuePair<string, string> kvs in serverMax)
        {
            if (SYSServerSystem.Instance().GetServerCharDetailById(kvs.Key) != null)
            {
                kServerIdList.Add(kvs.Key);
            }
        }
        Debug.LogWarning("serverIdCount = " + kServerIdList.Count);
        // Sorts by descending power. Every id in this list has a detail, so the lookups inside the
        // comparison always find one.
        kServerIdList.Sort(delegate(string m1, string m2)
        {
            int zhanliMin = SYSServerSystem.Instance().GetServerCharDetailById(m1).ZhanLi;
            int zhanliMax = SYSServerSystem.Instance().GetServerCharDetailById(m2).ZhanLi;
            if (zhanliMin < zhanliMax)
            {
                return 1;
            }
            else if (zhanliMin > zhanliMax)
            {
                return -1;
            }
            return 0;

        });
        m_kCharDetailSample.SetActive(false);
        // The row pool only grows; rows beyond the current count are hidden, not destroyed.
        if (kServerIdList.Count > m_kCharList.Count)
        {
            int nNeedCreate = kServerIdList.Count - m_kCharList.Count;
            for (int create = 0; create < nNeedCreate; ++create)
            {
                GameObject goChild = NGUITools.AddChild(m_kCharDetailGrid.gameObject, m_kCharDetailSample);
                m_kCharList.Add(goChild.GetComponent<UIServerCharDetailListItem>());
            }
        }

        for (int i = 0; i < m_kCharList.Count; ++i)
        {
            if (i < kServerIdList.Count && SYSServerSystem.Instance().GetServerCharDetailById(kServerIdList[i]) != null)
            {
                m_kCharList[i].SetData(kServerIdList[i]);
            }
            else
            {
                m_kCharList[i].gameObject.SetActive(false);
            }
        }
        m_kCharDetailGrid.repositionNow = true;
    }

    /// <summary>
    /// Only records the chosen zone, and only when it differs from the configured one; nothing is
    /// saved until OnConfirmChangeZone runs.
    /// </summary>
    private void OnChangeTimeZone(GameObject kGo)
    {
        if (kGo == m_kBtnChangeZone01)
        {
            if (m_eZoneType != ETimeZone.ETZ_Europe)
            {
                eNewType = ETimeZone.ETZ_Europe;
            }
        }
        else if (kGo == m_kBtnChangeZone02)
        {
            if (m_eZoneType != ETimeZone.ETZ_Unit)
            {
                eNewType = ETimeZone.ETZ_Unit;
            }
        }
    }

    ETimeZone eNewType;
    private void OnConfirmChangeZone()
    {
        // Writes the recorded zone to config and then quits the game; m_eZoneType itself is read
        // from config only when this component is created.
        Singleton<ConfigSystem>.Instance().SetInt(ConfigSystem.ConfigType.TimeZone, (int)eNewType);
        Game.Instance().OnRequestQuitGame();
    }

    private void OnCloseAskUI()
    {
        Singleton<UIManager>.Instance().OnCloseConfirmAskUI();
    }

    //读取过往的角色
    private List<UIServerCharDetailListItem> m_kCharList = new List<UIServerCharDetailListItem>();

    void OnDestroy()
    {
        MessageHelper.RemoveListener(MessageName.MN_CC_ServerlistUpdate, OnRefreshServerUI);
    }
}
