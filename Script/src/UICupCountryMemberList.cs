/*
 * Shows the player's moving team: a member list with the player first and the others sorted by
 * troops, the team buff, a departure countdown, and buttons to pick a buff, change siege gear,
 * kick a member or go now. SetData builds the rows lazily on its first call, using the team cap
 * from config, and then fills them. On the first show it also requests the target city's buff. The
 * server's buff reply, teammate updates and kicks all arrive as messages that call SetData again.
 * The countdown in Update closes the panel once departure time passes, and a go-now broadcast for
 * this team closes it too.
 */
using UnityEngine;
using sanguoprotocol;
using System;
using System.Collections.Generic;

public class UICupCountryMemberList : MonoBehaviour {

    public GameObject m_kBtnClose;
    public GameObject m_kBtnSelectBuff;
    public UILabel m_kLabMemberCount;
    public UILabel m_kLabRestTime;
    public UICupCountryMemberListItem m_kItem;
    public UIGrid m_kGrid;

    public GameObject m_kPanelSelectQiXie;
    public GameObject m_kPanelSelectBuff;

    public GameObject m_kObjSelectBuffCancel;
    public UITexture m_kTexBuffBg;
    public UITexture m_kTexBuffIcon;
    public GameObject m_kBtnGoNow;
    /// <summary>
    /// Last team passed to SetData; the message handlers and the countdown read it.
    /// </summary>
    private CCMoveTeam m_kTeamInfo = null;
    /// <summary>
    /// Team capacity taken from config row 1; it sets how many member rows exist.
    /// </summary>
    private int m_nMaxMemberCount = 0;

    // qixie
    public List<UICupCountrySelectQiXie> m_kQiXieList = new List<UICupCountrySelectQiXie>();
    private List<UICupCountryMemberListItem> m_kMemberList = new List<UICupCountryMemberListItem>();
    public List<UICupCountrySelectBuff> m_kListBuffItem = new List<UICupCountrySelectBuff>();
    private const int Buff_Count = 3;

    /// <summary>
    /// Target city the buff was last requested for; when it changes, the request flag and bonus are
    /// reset.
    /// </summary>
    private int m_nCityId = 0; // 获得不到当前城池，临时借用服务器下发的队伍所有城
    private bool m_bReqBuffFlag = false;
    /// <summary>
    /// Troop bonus from the city buff reply (its third int), added to every row's bonus.
    /// </summary>
    private int m_nBuffParam = 0;

    /// <summary>
    /// Listeners are added in Awake and removed in OnDestroy, so they keep firing while the panel
    /// is hidden.
    /// </summary>
    void Awake()
    {
        MessageHelper.AddListener<GameEvent>(MessageName.MN_CC_CityBuff, RefreshBuff);
        MessageHelper.AddListener<int>(MessageName.MN_CC_TEAMGONOW, CloseUI);
        MessageHelper.AddListener<CCPlayer>(MessageName.MN_CC_FightTeamUpdate, OnUpdateTeammateInfo);
        MessageHelper.AddListener<int,int>(MessageName.MN_CC_KICKMEMBER, OnUpdatePickMemberTeamInfo);
    }

	// Use this for initialization
	void Start () 
    {
	}

    void InitUI()
    {
        // init TM

        CSVCupCountryConf.Item item = CSVCupCountryConf.Instance().GetItem(1);
        if (item == null)
        {
            return;
        }

        m_nMaxMemberCount = item.nTeamCap;

        m_kItem.gameObject.SetActive(false);
        // Clones one row per team slot from the hidden template; a failed clone stops the loop
        // early and leaves fewer rows.
        for (int i = 0; i < m_nMaxMemberCount; i++)
        {
            GameObject go = NGUITools.AddChild(m_kGrid.gameObject, m_kItem.gameObject);
            if (go == null)
            {
                return;
            }

            UICupCountryMemberListItem kItem = go.GetComponent<UICupCountryMemberListItem>();
            if (kItem == null)
            {
                return;
            }

            m_kMemberList.Add(kItem);
        }



        // init buff
        for (int i = 0; i < Buff_Count; i++)
        {
            CSVCupCountryTeamBuff.Item kBuffItem = CSVCupCountryTeamBuff.Instance().GetItem(i + 1);
            if (kBuffItem == null)
            {
                break;
            }
            // Buff entries are filled only when the inspector list has at least three; a missing
            // config id stops the loop there.
            if (m_kListBuffItem.Count < 3)
            {
                break;
            }

            m_kListBuffItem[i].SetData(kBuffItem);
        }

        m_kBtnSelectBuff.SetActive(false);
        m_kPanelSelectBuff.SetActive(false);

        // Click handlers are attached once, because InitUI runs only while the row list is empty.
        UIEventListener.Get(m_kBtnClose).onClick += OnClose;
        UIEventListener.Get(m_kBtnSelectBuff).onClick += OnSelectBuff;
        UIEventListener.Get(m_kObjSelectBuffCancel).onClick += OnSelectBuffCancel;
        UIEventListener.Get(m_kBtnGoNow).onClick += OnClickGoNow;
    }

    public void SetData(CCMoveTeam data, bool bShow)
    {
        if (data == null)
        {
            return;
        }

        if (m_kMemberList == null || m_kMemberList.Count < 1)
        {
            InitUI();
        }

        m_kTeamInfo = data;

        // 1 init TM
        m_kLabMemberCount.text = m_kTeamInfo.players.Count + "/" + m_nMaxMemberCount;
        m_kBtnSelectBuff.SetActive(false);

        List<CCPlayer> kOther = new List<CCPlayer>();
        for (int i = 0; i < m_kTeamInfo.players.Count; i++)
        {
            kOther.Add(m_kTeamInfo.players[i]);
        }

        // 按战力数值排序
        SortList(kOther);

        
        // Every row shows the city bonus plus the bonus tied to the team's buff id.
        int nParam = m_nBuffParam + Singleton<SYSCupCountrySystem>.Instance().GetBingliBuffParam(m_kTeamInfo.buffID);
        // 找到自己的移动到第一个
        for (int i = 0; i < kOther.Count; i++)
        {
            if (kOther[i].playerID == PlayerData.Instance().GetPlayerID())
            {
                m_kMemberList[0].SetData(kOther[i], m_kTeamInfo.creatorID, nParam);
                for (int k = 0; k < Buff_Count; k++)
                {
                    m_kQiXieList[k].SetData(k, kOther[i]);
                }

                kOther.RemoveAt(i);
                break;
            }
        }

        // 塞数据
        for (int i = 1; i < m_kMemberList.Count; i++)
        {
            if (i - 1 >= kOther.Count)
            {
                m_kMemberList[i].gameObject.SetActive(false);
                continue;
            }

            m_kMemberList[i].SetData(kOther[i-1], m_kTeamInfo.creatorID, nParam);
        }
        m_kGrid.repositionNow = true;



        // buff
        int nBuffId = m_kTeamInfo.buffID;
        CSVCupCountryTeamBuff.Item kBuff =  CSVCupCountryTeamBuff.Instance().GetItem(nBuffId);
        // No buff yet: the background is dimmed, the icon is hidden, and only the creator sees the
        // pick-buff button.
        if (kBuff == null)
        {
            m_kTexBuffBg.color = new Color(30 / 255.0f, 56 / 255.0f, 49 / 255.0f, 150 / 255.0f);
            m_kTexBuffIcon.gameObject.SetActive(false);
            m_kBtnSelectBuff.SetActive(m_kTeamInfo.creatorID == PlayerData.Instance().GetPlayerID());
        }
        else
        {
            m_kBtnSelectBuff.SetActive(false);
            // The icon path is built from the id; buff 2 gives "UI/WorldWar/icon_buff02_tex".
            RenderUtility.LoadUITexture(m_kTexBuffIcon, "UI/WorldWar/icon_buff0" + nBuffId + "_tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED,
                "Common/Bg/Transparent");
            m_kTexBuffBg.color = new Color(kBuff.fColorR, kBuff.fColorG, kBuff.fColorB, 150 / 255.0f);
            m_kTexBuffIcon.gameObject.SetActive(true);
        }
        
        // Go-now appears only for the creator, and only when the team's buff id is 3.
        m_kBtnGoNow.SetActive(nBuffId == 3 && m_kTeamInfo.creatorID == PlayerData.Instance().GetPlayerID());
        // When the panel is already visible, the refresh ends here: bShow is ignored, and the
        // siege prompt and city buff request are skipped.
        if (this.gameObject.activeSelf)
        {
            return;
        }
        
        this.gameObject.SetActive(bShow);

        if (this.gameObject.activeSelf)
        {
            // 第一次打开时要判断器械值大于2，这时弹出选择界面
            CCPlayer player1 = Singleton<SYSCupCountrySystem>.Instance().findTeammateByPlayerID((int)PlayerData.Instance().GetPlayerID());
            if (player1 == null)
            {
                return;
            }
            if (player1.equipQixie > 2)
            {
                ShowSelectUI(true);
            }
        }

        // Also reached when called with bShow false on a hidden panel, so the buff request can go
        // out while the panel stays hidden.
        if (m_nCityId != m_kTeamInfo.tarCity)
        {
            m_bReqBuffFlag = false;
            m_nBuffParam = 0;
        }
        m_nCityId = m_kTeamInfo.tarCity;
        // 请求buff
        if (m_bReqBuffFlag == false)
        {
            Singleton<SYSCupCountrySystem>.Instance().OnReqCityBuff(m_nCityId);
            m_bReqBuffFlag = true;
        }
    }

    private void UpdateTime()
    {
        if (m_kTeamInfo == null)
        {
            return;
        }

        // Time left until goTime by the server clock; once it reaches zero, the panel closes
        // itself.
        long nRestTime = (long)(m_kTeamInfo.goTime - Singleton<UT_TimeSystem>.Instance().GetServerTime());

        if (nRestTime <= 0)
        {
            OnClose(null);
        }
        else
        {
            m_kLabRestTime.text = string.Format(ConstString.UI_CupCountryNotice08, UT_TimeSystem.GetFormatTimeByMin(m_kTeamInfo.goTime - Singleton<UT_TimeSystem>.Instance().GetServerTime()));
        }
    }

    void Update()
    {
        UpdateTime();
    }

    // player 被更新，刷新队伍信息
    void OnUpdateTeammateInfo(CCPlayer playerInfo)
    {
        // Rebuilds from the system's copy of the player's own team and keeps the current
        // visibility.
        if (Singleton<SYSCupCountrySystem>.Instance().findSelfTeam() == null)
        {
            return;
        }
        SetData(Singleton<SYSCupCountrySystem>.Instance().findSelfTeam(), gameObject.activeSelf);
    }
    void OnUpdatePickMemberTeamInfo(int nTeamID,int nPlayerID)
    {
        // If the kicked player is the local one, a notice naming the creator is shown and the
        // panel closes; otherwise it refreshes only for a kick in the player's own team.
        if (nPlayerID == PlayerData.Instance().GetPlayerID())
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(string.Format(ConstString.UI_CupCountryNotice06, m_kTeamInfo.creatorName));
            OnClose(null);
            return;
        }
        
        CCMoveTeam moveTeamInfo = Singleton<SYSCupCountrySystem>.Instance().findMoveTeamByTeamID(nTeamID);
        if (moveTeamInfo == null)
        {
            return;
        }
        CCMoveTeam selfTeam = Singleton<SYSCupCountrySystem>.Instance().findSelfTeam();
        if (selfTeam == null || selfTeam.teamId != nTeamID)
        {
            return;
        }

        SetData(moveTeamInfo, gameObject.activeSelf);

    }

    // 选择情谢界面
    public void ShowSelectUI(bool flag)
    {
        m_kPanelSelectQiXie.SetActive(flag);
    }

    // 从高到低
    void SortList(List<CCPlayer> kList)
    {
        kList.Sort(CompareZhanliFunc);
    }

    /// <summary>
    /// Orders by troops, highest first: the result is m2 minus m1 cut to int, so 500 against 800
    /// gives 300 and 800 sorts first.
    /// </summary>
    private int CompareZhanliFunc(CCPlayer m1, CCPlayer m2)
    {
        if (m1 == null && m2 != null)
        {
            return 0;
        }
        else if (m1 == null)
        {
            return -1;
        }
        else if (m2 == null)
        {
            return 1;
        }

        float fZhanli1 = m1.bingli;
        float fZhanli2 = m2.bingli;
        return (int)(fZhanli2 - fZhanli1);
    }

    void OnClose(GameObject kGo)
    {
        this.gameObject.SetActive(false);
    }

    void OnDestroy()
    {
        MessageHelper.RemoveListener<CCPlayer>(MessageName.MN_CC_FightTeamUpdate, OnUpdateTeammateInfo);
        MessageHelper.RemoveListener<int, int>(MessageName.MN_CC_KICKMEMBER, OnUpdatePickMemberTeamInfo);
        MessageHelper.RemoveListener<GameEvent>(MessageName.MN_CC_CityBuff, RefreshBuff);
        MessageHelper.RemoveListener<int>(MessageName.MN_CC_TEAMGONOW, CloseUI);
    }

    void OnSelectBuff(GameObject kGo)
    {
        m_kPanelSelectBuff.SetActive(true);
    }
    void OnClickGoNow(GameObject kGo)
    {
        GameObject kConfirmUI = Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.UI_CupCountry_Notice36);
        // Confirming sends the go-now request; cancelling closes the dialog.
        kConfirmUI.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += this._reqImmediatelyAttack;
        kConfirmUI.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += this.OnCloseAskUI;
    }
    void _reqImmediatelyAttack()
    {
        Singleton<SYSCupCountrySystem>.Instance().ReqImmediatelyAttack();
    }
    void OnCloseAskUI()
    {
        Singleton<UIManager>.Instance().OnCloseConfirmAskUI();
    }

    public void OnShowSelectBuffPanel(bool bFlag)
    {
        m_kPanelSelectBuff.SetActive(bFlag);
    }

    void OnSelectBuffCancel(GameObject kGo)
    {
        OnShowSelectBuffPanel(false);
    }

    void RefreshBuff(GameEvent kGameEvent)
    {
        // Expects at least three ints, with the city id first and the bonus third; replies for
        // other cities are ignored.
        List<int> kList = kGameEvent.intparam;
        if (kList.Count < 3)
        {
            return;
        }
        if (kList[0] != m_nCityId)
        {
            return;
        }
        m_nBuffParam = kList[2];
        // Re-fetches the team by id so the new bonus shows in every row.
        SetData(Singleton<SYSCupCountrySystem>.Instance().findMoveTeamByTeamID(m_kTeamInfo.teamId), this.gameObject.activeSelf);
    }

    //process,teamID已被开车回家
    void CloseUI(int nTeamID)
    {
        // Closes only when the broadcast names the team shown here.
        if (this.m_kTeamInfo.teamId != nTeamID)
        {
            return;
        }
        this.gameObject.SetActive(false);
    }
}
