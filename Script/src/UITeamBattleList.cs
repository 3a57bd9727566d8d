/*
 * Paged room list with two modes, invites and all preparing rooms, sharing one pool of five row
 * objects. Either SetData overload creates the pool on first use, stores its list, sets the mode
 * and the page count, and calls RefreshUI, which hides every row and fills the rows of the current
 * page. The arrow buttons move the page within 1 to the page count, and a change of the operation
 * error flag shows a notice and redraws the current page.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using sanguoprotocol;

public class UITeamBattleList : MonoBehaviour
{
    public UITeamBattle m_kPanelBase;
    
    public UITeamBattleSearch m_kPanelSearch;

    public UILabel m_kLabTitle;

    public GameObject m_kBtnClose;

    public GameObject m_kBtnHelp;

    public GameObject m_kBtnSearch;

    public GameObject m_kBtnLArrow;
    public GameObject m_kBtnRArrow;
    public UILabel m_kLabPage;

    public UITeamBattleListItem m_kItem;

    public UIGrid m_kGrid;

    public Animation m_kAni;

    List<UITeamBattleListItem> m_kItemList = new List<UITeamBattleListItem>();

    /// <summary>
    /// Rows per page and also the pool size; RefreshUI indexes exactly this many pooled rows.
    /// </summary>
    const int Max_ItemNum_EachPage = 5;

    enum EListType
    {
        ELT_Invite,
        ELT_All
    }

    /// <summary>
    /// Selects which stored list RefreshUI reads; each SetData overload sets it.
    /// </summary>
    EListType eType;

    /// <summary>
    /// 0 means no list has been shown yet; SetData raises it to at least 1, and Update redraws only
    /// when it is not 0.
    /// </summary>
    int m_nPageNum = 0;
    int m_nMaxPage = 0;

    int m_nErrorFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildTeamBattle_OpreationError);

    /// <summary>
    /// Both lists start as empty messages and are replaced by whatever SetData receives, including
    /// null.
    /// </summary>
    SCGlobalGetAllPreparingRooms m_kTeamList = new SCGlobalGetAllPreparingRooms();

    SCGlobalGetAllInviteList m_kInviteTeamList = new SCGlobalGetAllInviteList();
    
    void Update()
    {
        int nErrorFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildTeamBattle_OpreationError);
        if (m_nErrorFlag != nErrorFlag)
        {
            m_nErrorFlag = nErrorFlag;
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_TeamBattle_Notice13);
            // Before any SetData the pool may not exist yet, so no redraw is tried.
            if (m_nPageNum != 0)
            {
                RefreshUI(m_nPageNum);
            }            
        }
    }

    void Start()
    {
        UIEventListener.Get(m_kBtnClose).onClick += OnClose;

        UIEventListener.Get(m_kBtnHelp).onClick += OnHelp;
        UIEventListener.Get(m_kBtnSearch).onClick += OnSearch;
        UIEventListener.Get(m_kBtnLArrow).onClick += OnChangePage;
        UIEventListener.Get(m_kBtnRArrow).onClick += OnChangePage;

        m_kAni.Play();
    }

    public void SetData( SCGlobalGetAllInviteList kList)
    {
        // The pool is built once by cloning the template row into the grid; the template itself is
        // hidden and never filled.
        if (m_kItemList == null || m_kItemList.Count == 0)
        {
            m_kItem.gameObject.SetActive(false);

            for (int i = 0; i < Max_ItemNum_EachPage; i++)
            {
                GameObject kItemGo = NGUITools.AddChild(m_kGrid.gameObject, m_kItem.gameObject);
                UITeamBattleListItem itemScript = kItemGo.GetComponent<UITeamBattleListItem>();
                if (itemScript == null)
                {
                    return;
                }
                m_kItemList.Add(itemScript);
            }
        }
        m_kInviteTeamList = kList;
        eType = EListType.ELT_Invite;

        // The page number is kept across SetData calls and clamped once the new page count is known.
        if (m_nPageNum == 0)
        {
            m_nPageNum = 1;
        }
        
        if (m_kInviteTeamList == null || m_kInviteTeamList.room_list == null || m_kInviteTeamList.room_list.room_list == null || m_kInviteTeamList.room_list.room_list.Count < 1)
        {
            // An empty invite list gives max page 0 and is redrawn so old rows are cleared.
            m_nMaxPage = 0;
            m_nPageNum = 1;
            m_kBtnSearch.gameObject.SetActive(false);
            m_kLabTitle.text = ConstString.UI_TeamBattle_Notice15;
            this.gameObject.SetActive(true);
            RefreshUI(m_nPageNum);
        }
        else
        {
            // Ceiling division by five: 12 invites give 12 / 5 + 1 = 3 pages, 10 give exactly 2.
            m_nMaxPage = (m_kInviteTeamList.room_list.room_list.Count % Max_ItemNum_EachPage) != 0 ? m_kInviteTeamList.room_list.room_list.Count / Max_ItemNum_EachPage + 1 : m_kInviteTeamList.room_list.room_list.Count / Max_ItemNum_EachPage;
            // A page kept from an earlier, longer list is clamped, so page 4 becomes 3 when the
            // new list has 3 pages.
            if (m_nPageNum > m_nMaxPage)
            {
                m_nPageNum = m_nMaxPage;
            }
            m_kBtnSearch.gameObject.SetActive(false);
            m_kLabTitle.text = ConstString.UI_TeamBattle_Notice15;
            this.gameObject.SetActive(true);
            RefreshUI(m_nPageNum);
        }
    }
    
    public void SetData(SCGlobalGetAllPreparingRooms kList)
    {
        if (m_kItemList == null || m_kItemList.Count == 0)
        {
            m_kItem.gameObject.SetActive(false);
            
            for (int i = 0; i < Max_ItemNum_EachPage; i++)
            {
                GameObject kItemGo = NGUITools.AddChild(m_kGrid.gameObject, m_kItem.gameObject);
                UITeamBattleListItem itemScript = kItemGo.GetComponent<UITeamBattleListItem>();
                if (itemScript == null)
                {
                    return;
                }                
                m_kItemList.Add(itemScript);                
            }
        }
        m_kTeamList = kList;
        eType = EListType.ELT_All;
        if (m_nPageNum == 0)
        {
            m_nPageNum = 1;
        }
        if (m_kTeamList == null || m_kTeamList.room_list == null || m_kTeamList.room_list.room_list == null || m_kTeamList.room_list.room_list.Count < 1)
        {
            // An empty room list counts as one page, unlike the invite mode, which uses 0.
            m_nMaxPage = 1;
            m_nPageNum = 1;
            // The search button is shown only in this mode; the invite overload hides it.
            m_kBtnSearch.gameObject.SetActive(true);
            m_kLabTitle.text = ConstString.UI_TeamBattle_Notice14;
            this.gameObject.SetActive(true);
            RefreshUI(m_nPageNum);
        }
        else
        {
            m_nMaxPage = (m_kTeamList.room_list.room_list.Count % Max_ItemNum_EachPage) != 0 ? m_kTeamList.room_list.room_list.Count / Max_ItemNum_EachPage + 1 : m_kTeamList.room_list.room_list.Count / Max_ItemNum_EachPage;
            if (m_nPageNum > m_nMaxPage)
            {
                m_nPageNum = m_nMaxPage;
            }
            m_kBtnSearch.gameObject.SetActive(true);
            m_kLabTitle.text = ConstString.UI_TeamBattle_Notice14;
            this.gameObject.SetActive(true);
            RefreshUI(m_nPageNum);
        }
    }
    
    void RefreshUI(int nPageNum)
    {
        switch (eType)
        {
            case EListType.ELT_Invite:
                {
                    // All five rows are hidden first so rows left over from a longer page or the
                    // other mode do not stay visible.
                    for (int i0 = 0; i0 < Max_ItemNum_EachPage; i0++)
                    {
                        m_kItemList[i0].gameObject.SetActive(false);
                    }
                    if (m_kInviteTeamList == null || m_kInviteTeamList.room_list == null || m_kInviteTeamList.room_list.room_list == null || m_kInviteTeamList.room_list.room_list.Count < 1)
                    {
                        m_kLabPage.text = nPageNum + "/" + m_nMaxPage;
                        return;
                    }
                    // With 12 rooms on page 3, nStart is 10: rows 0 and 1 get rooms 10 and 11, and
                    // the loop stops at row 2.
                    int nStart = (nPageNum - 1) * Max_ItemNum_EachPage;
                    for (int i = 0; i < m_kItemList.Count; i++)
                    {
                        if (i + nStart < m_kInviteTeamList.room_list.room_list.Count)
                        {
                            // The row's SetData also activates it, so only filled rows become
                            // visible again.
                            m_kItemList[i].SetData(m_kInviteTeamList.room_list.room_list[i + nStart]);
                        }
                        else
                        {
                            break;
                        }
                    }
                    // Asks the grid to lay the visible rows out again on its next update.
                    m_kGrid.repositionNow = true;
                    m_kLabPage.text = nPageNum + "/" + m_nMaxPage;
                }
                break;
            case EListType.ELT_All:
                {
                    for (int i = 0; i < Max_ItemNum_EachPage; i++)
                    {
                        m_kItemList[i].gameObject.SetActive(false);
                    }
                    if (m_kTeamList == null || m_kTeamList.room_list == null || m_kTeamList.room_list.room_list == null || m_kTeamList.room_list.room_list.Count < 1)
                    {
                        m_kLabPage.text = nPageNum + "/" + m_nMaxPage;
                        return;
                    }
                    int nStart = (nPageNum - 1) * Max_ItemNum_EachPage;
                    for (int i = 0; i < m_kItemList.Count; i++)
                    {
                        if (i + nStart < m_kTeamList.room_list.room_list.Count)
                        {
                            m_kItemList[i].SetData(m_kTeamList.room_list.room_list[i + nStart]);
                        }
                        else
                        {
                            break;
                        }
                    }
                    m_kGrid.repositionNow = true;
                    m_kLabPage.text = nPageNum + "/" + m_nMaxPage;
                }
                break;
            default:
                break;
        }
    }

    void OnClose(GameObject kGo)
    {
        // Returns to the base panel through the root screen, which hides every panel including
        // this one.
        m_kPanelBase.OnShowBasePanel();
    }

    void OnHelp(GameObject kGo)
    {
        GameObject uiHelpGo = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_HELP, false, 57);
        if (uiHelpGo == null)
        {
            return;
        }
        uiHelpGo.transform.localPosition += new Vector3(0, 0, -5);
    }
    void OnSearch(GameObject kGo)
    {
        m_kPanelSearch.gameObject.SetActive(true);
    }

    /// <summary>
    /// Both arrows share this handler, told apart by the sender, and each stops at the ends of the
    /// range 1 to max page.
    /// </summary>
    void OnChangePage(GameObject kGo)
    {
        if (kGo == m_kBtnLArrow)
        {
            if (m_nPageNum <= 1)
            {
                return;
            }
            m_nPageNum--;
            RefreshUI(m_nPageNum);
        }
        else if (kGo == m_kBtnRArrow)
        {
            if (m_nPageNum >= m_nMaxPage)
            {
                return;
            }
            m_nPageNum++;
            RefreshUI(m_nPageNum);
        }
    }
}
