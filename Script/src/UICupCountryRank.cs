/*
 * Shows cup-country rankings in four tabs: the main board plus the attack, defence and ZengYi
 * boards chosen by ECupCountryTopType. Start wires the tab and close buttons, listens for
 * MN_CC_TopDataUpdate and requests the first board. ChangeType only sets the type and requests
 * another board; the redraw happens when the update message calls RefreshUI. RefreshUI makes
 * twenty rows from a template on first use, fills them from GetToplist, slides a SpringPanel to
 * the chosen tab and highlights its title. The enum value minus m_nOffset serves throughout as the
 * tab index.
 */
using UnityEngine;
using System.Collections.Generic;
using sanguoprotocol;

public class UICupCountryRank : MonoBehaviour
{
    /// <summary>
    /// Number of row objects cloned; board entries beyond this count are not shown.
    /// </summary>
    private const int MAX_ITEM_COUNT = 20;
    public UICupCountryRankItem m_kItem = null;
    public UIGrid m_kGrid = null;
    public UILabel m_kLabCurRank = null;
    public UILabel m_kLabJunJie = null;
    public UILabel m_kLabZhanGong = null;
    public GameObject m_kBtnClose = null;
    public UILabel m_kLabDefaut = null;
    public UITexture m_kTexReward = null;
    public SpringPanel m_kSpring = null; 
    public List<GameObject> m_kListBtnTitle = new List<GameObject>();
    public List<UILabel> m_kLabTitle = new List<UILabel>();
    public List<UILabel> m_kLabTitleText = new List<UILabel>();
    public List<UICupCountryRankItem> m_kListItem = new List<UICupCountryRankItem>();
    
	/// <summary>
	/// Subtracted from enum values to get a zero-based tab index for the title lists and the spring
	/// position.
	/// </summary>
	private int m_nOffset = 1000;
    private ECupCountryTopType m_eType = ECupCountryTopType.TOP_T_CUPCOUNTRY;
    /// <summary>
    /// Last board read from the system; GetMyRank searches it.
    /// </summary>
    SCTopList m_kDataTopList = new SCTopList();

    void Start () 
    {
        for (int i = 0; i < m_kListBtnTitle.Count; i++)//添加单击监听
        {
            // Assigning with = replaces any earlier handler, so each tab button has exactly one
            // click handler.
            UIEventListener.Get(m_kListBtnTitle[i]).onClick = this.ChangeType;
        }
        //关闭
        UIEventListener.Get(m_kBtnClose).onClick = this.OnClose;

        //事件
        MessageHelper.AddListener(MessageName.MN_CC_TopDataUpdate, this.UpdateDataTop);

        //请求数据
        Singleton<SYSCupCountrySystem>.Instance().ReqToplist(m_eType);
    }
	
    void OnDestroy()
    {
        MessageHelper.RemoveListener(MessageName.MN_CC_TopDataUpdate, this.UpdateDataTop);
    }

    /// <summary>
    /// 更新显示数据
    /// </summary>
    void UpdateDataTop()
    {
        RefreshUI();
    }

    /// <summary>
    /// 改变令一个页面的显示
    /// </summary>
    /// <param name="kGo"></param>
    void ChangeType(GameObject kGo)
    {
        // Builds the rows on first use; RefreshUI calls this too, and once rows exist it does
        // nothing.
        CheckList();
        // Index 1001 - 1000 = 1, so buttons 1 to 3 map to attack, defence and ZengYi; button 0 or
        // any other object falls through to the main board.
        if (kGo == m_kListBtnTitle[1001 - m_nOffset]) 
        {
            m_eType = ECupCountryTopType.TOP_T_CC_ATTACK;
        }
        else if (kGo == m_kListBtnTitle[1002 - m_nOffset]) 
        {
            m_eType = ECupCountryTopType.TOP_T_CC_DEFENCE;
        }
        else if (kGo == m_kListBtnTitle[1003 - m_nOffset]) 
        {
            m_eType = ECupCountryTopType.TOP_T_CC_ZENGYI;
        }
        else 
        {
            m_eType = ECupCountryTopType.TOP_T_CUPCOUNTRY;
        }
        // m_eType is set before the reply arrives, so RefreshUI draws the reply under the newly
        // chosen tab.
        Singleton<SYSCupCountrySystem>.Instance().ReqToplist(m_eType);
    }

    /// <summary>
    /// 检测跟新视角
    /// </summary>
    void CheckList()
    {
        // Clones only while the list is empty, so the rows are made once; the template itself is
        // hidden and never added to the list.
        if (m_kListItem.Count == 0 || m_kListItem == null)
        {
            m_kItem.gameObject.SetActive(false);
            for (int i = 0; i < MAX_ITEM_COUNT; ++i)
            {
                GameObject kGo = NGUITools.AddChild(m_kGrid.gameObject, m_kItem.gameObject);
                UICupCountryRankItem kItem = kGo.GetComponent<UICupCountryRankItem>();
                m_kListItem.Add(kItem);
            }
        }
    }

    /// <summary>
    /// 全部隐藏
    /// </summary>
    void HideList()
    {
        // Needs at least MAX_ITEM_COUNT rows, that is, CheckList must have run.
        for (int i = 0; i < MAX_ITEM_COUNT; ++i)
        {
            m_kListItem[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 更新UI
    /// </summary>
    void RefreshUI()
    {
        CheckList();
        m_kLabTitleText[0].text = ConstString.UI_CupTeam_MyRank;
        m_kLabTitleText[1].text = ConstString.UI_Arena_RankName;
        // Each tab is 200 units wide: a type whose value is the offset plus 2 gives index 2 and
        // target x of -400.
        m_kSpring.target.x = ((int)m_eType - m_nOffset) * -200;//设置弹簧控件的坐标
        m_kSpring.enabled = true;
        // Hidden here and shown again below only when the board is empty.
        m_kLabDefaut.gameObject.SetActive(false);
        // Each board sets its own score heading and reward picture; the fourth heading is the
        // faction column in every case.
        switch (m_eType)
        {
            case ECupCountryTopType.TOP_T_CUPCOUNTRY:
                {
                    m_kLabTitleText[2].text = ConstString.UI_Cupcountry_zhangong;
                    m_kLabTitleText[3].text = ConstString.UI_Cupcountry_Faction;
                        RenderUtility.LoadUITexture(m_kTexReward, "ZhanGong_Tex");
                    m_kTexReward.MakePixelPerfect();
                }
                break;
            case ECupCountryTopType.TOP_T_CC_ATTACK:
                {
                    m_kLabTitleText[2].text = ConstString.UI_CupCountry_Harassing15;
                    m_kLabTitleText[3].text = ConstString.UI_Cupcountry_Faction;
                        RenderUtility.LoadUITexture(m_kTexReward, "GongCheng_Tex");
                    m_kTexReward.MakePixelPerfect();
                }
                break;
            case ECupCountryTopType.TOP_T_CC_DEFENCE:
                {
                    m_kLabTitleText[2].text = ConstString.UI_CupCountry_Harassing18;
                    m_kLabTitleText[3].text = ConstString.UI_Cupcountry_Faction;
                        RenderUtility.LoadUITexture(m_kTexReward, "ShouCheng_Tex");
                    m_kTexReward.MakePixelPerfect();
                }
                break;
            case ECupCountryTopType.TOP_T_CC_ZENGYI:
                {
                    m_kLabTitleText[2].text = ConstString.UI_CupCountry_Harassing16;
                    m_kLabTitleText[3].text = ConstString.UI_Cupcountry_Faction;
                        RenderUtility.LoadUITexture(m_kTexReward, "ZengBing_Tex");
                    m_kTexReward.MakePixelPerfect();
                }
                break;
        }
        // Null or empty items are replaced by an empty list so the loops below and GetMyRank can
        // read Count.
        m_kDataTopList = Singleton<SYSCupCountrySystem>.Instance().GetToplist();
        if (m_kDataTopList.topItems == null || m_kDataTopList.topItems.Count == 0)
        {
            m_kDataTopList.topItems = new List<SCTopItem>();
            m_kLabDefaut.gameObject.SetActive(true);
        }
        // Rows with data are filled and activated by SetData, and the rest are hidden, so a
        // shorter board leaves no stale rows.
        for (int i = 0; i < m_kListItem.Count; i++)
        {
            if (i < m_kDataTopList.topItems.Count)
            {
                m_kListItem[i].SetData(m_kDataTopList.topItems[i]);
            }
            else
            {
                m_kListItem[i].gameObject.SetActive(false);
            }
        }
        // Asks the grid to lay out the active rows again on its next update.
        m_kGrid.repositionNow = true;

        for (int i = 0; i < m_kLabTitle.Count; i++) 
        {
            // The selected tab title is raised 10 units, enlarged from 24 to 28 and tinted gold;
            // all other titles are reset to white at 24.
            if (i == ((int)m_eType - m_nOffset))
            {
                m_kLabTitle[i].transform.localPosition = new Vector3(0, 10, m_kLabTitle[i].transform.localPosition.z);
                m_kLabTitle[i].transform.localScale = new Vector3(28, 28, 1);
                m_kLabTitle[i].color = new Color(1, 0.8627451f, 0, 1);
            }
            else 
            {
                m_kLabTitle[i].transform.localPosition = new Vector3(0, 0, m_kLabTitle[i].transform.localPosition.z);
                m_kLabTitle[i].transform.localScale = new Vector3(24, 24, 1);
                m_kLabTitle[i].color = new Color(1, 1, 1, 1);
            }
        }
        // Shows the player's rank on this board, or UI_CupCountry_Harassing10 when they are not
        // listed.
        m_kLabCurRank.text = ConstString.UI_Arena_MyRank + GetMyRank();
        switch (m_eType)
        {
            // The main board shows GetMyJunJie and GetMySelfZhangong; the other boards show
            // selfScore from the reply and blank the second label.
            case ECupCountryTopType.TOP_T_CUPCOUNTRY:
                {
                    m_kLabJunJie.text = ConstString.UI_CupCountry_Harassing11 + ": " + Singleton<SYSCupCountrySystem>.Instance().GetMyJunJie();
                    m_kLabZhanGong.text = ConstString.UI_Cupcountry_zhangong + ": " + Singleton<SYSCupCountrySystem>.Instance().GetMySelfZhangong();
                }
                break;
            case ECupCountryTopType.TOP_T_CC_ATTACK:
                {
                    m_kLabJunJie.text = ConstString.UI_CupCountry_Harassing15 + ": " + m_kDataTopList.selfScore;
                    m_kLabZhanGong.text = string.Empty;
                }
                break;
            case ECupCountryTopType.TOP_T_CC_DEFENCE:
                {
                    m_kLabJunJie.text = ConstString.UI_CupCountry_Harassing18 + ": " + m_kDataTopList.selfScore;
                    m_kLabZhanGong.text = string.Empty;
                }
                break;
            case ECupCountryTopType.TOP_T_CC_ZENGYI:
                {
                    m_kLabJunJie.text = ConstString.UI_CupCountry_Harassing16 + ": " + m_kDataTopList.selfScore;
                    m_kLabZhanGong.text = string.Empty;
                }
                break;
        }
    }

    /// <summary>
    /// Scans every entry for the local player ID; if it appears more than once, the rank of the
    /// last match wins.
    /// </summary>
    string GetMyRank()
    {
        string strInfo = ConstString.UI_CupCountry_Harassing10;
        for (int i = 0; i < m_kDataTopList.topItems.Count; i++)
        {
            if (m_kDataTopList.topItems[i].playerID == PlayerData.Instance().GetPlayerID())
            {
                strInfo = m_kDataTopList.topItems[i].rank.ToString();
            }
        }
        return strInfo;
    }

    /// <summary>
    /// 关闭
    /// </summary>
    /// <param name="kGo"></param>
    void OnClose(GameObject kGo)
    {
        // Closes through UIManager by its FULLSCREENUI id.
        Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_CupCountry_Rank);
    }
}
