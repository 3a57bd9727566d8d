/*
 * Drives the guild list screen. A pool of ten list rows is built once, and each refresh fills
 * those rows page by page from the cached guild list. Each frame, Update compares stored dirty
 * counters with the live ones: a changed guild-list counter triggers RefreshUI, and a changed
 * guild-create counter triggers the enter-guild confirmation. The create panel picks one of two
 * payment types, validates condition and name through the guild system, and asks for confirmation
 * before sending the create request. Paging stays within 1..m_nMaxPageNum and refills the same ten
 * rows.
 */
using System.Collections.Generic;
using System;

using sanguoprotocol;
using UnityEngine;

/// <summary>
/// 军团列表界面
/// </summary>
public class UIGuildList : MonoBehaviour 
{
    /// <summary>
    /// Rows per page and size of the row pool; RefreshUI reads exactly this many grid children by
    /// index, so InitGuildList must create at least this many.
    /// </summary>
    private const int Default_ItemNum   = 10;

    public GameObject   m_kItem;                        // 预制节点
    public GameObject   m_kGrid;                        // 列表

    public GameObject   m_kHelp;                        // 帮助按钮
    public GameObject   m_kClose1;                      // 关闭按钮
    public GameObject   m_kClose2;                      // 关闭按钮
    public GameObject   m_kGoCreateGuild;               // 去创建按钮

    public GameObject   m_kCreateGuild;                 // 创建按钮
    public GameObject   m_kCreatePanel;                 // 创建军团面板
    public UILabel      m_kNeedSoul;                    // 灵符开销
    public UILabel      m_kNeedDiamond;                 // 钻石开销
    
    public UIInput      m_kGuildName;                   // 军团名称输入框
    public GameObject   m_kUseSoul;                     // 消耗灵符
    public GameObject   m_kUseDiamond;                  // 消耗钻石
    public UISprite     spriteL;
    public UISprite     spriteR;

    public GameObject   m_kLabLoading;                  // 等获取完云端数据的初始状态
    public GameObject   m_kLabNotice;                   // 军团功能开放时间提示

    public UILabel      m_kPageNum;                     // 页码
    public GameObject   m_kLeftPage;                    // 翻页
    public GameObject   m_kRightPage;

    public SpringPanel m_kSpring;                       // 弹簧

    /// <summary>
    /// Passed unchanged to CheckCreateCondition and OnReqCreateGuild; OnChangeType sets 1 for the
    /// soul button and 2 for the diamond button.
    /// </summary>
    private int nCreateType = 1;                        // 创建军团类型(1灵符 2钻石)

    /// <summary>
    /// The three counters are captured when the component is constructed; Update acts only when a
    /// live counter differs from its stored copy and then stores the new value, so each change is
    /// handled once.
    /// </summary>
    private int m_nSGuildListFlag       = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildList);
    private int m_nGuildCreateFlag      = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildCreate);
    private int m_nGuildApplyResultFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildApplyResult);

    /// <summary>
    /// 1-based page index; it is kept across refreshes, so a newly arrived list is shown at the
    /// same page number.
    /// </summary>
    private int m_nCurPageNum = 1;
    private int m_nMaxPageNum = 1;

	public UIGuildList()
	{
	    
	}

    void Awake()
    {
        gameObject.transform.localPosition = new Vector3(0, 0, -1);
        // Awake runs before Start, so the row pool exists and the cached list is drawn before
        // Start sends the fresh request.
        InitGuildList();
    }

	// Use this for initialization
	void Start () 
    {
        m_kNeedSoul.text        = Singleton<SYSGuild>.Instance().GetCreateGuildCardSoul().ToString();
        m_kNeedDiamond.text     = Singleton<SYSGuild>.Instance().GetCreateGuildDiamond().ToString();

        UIEventListener.Get(m_kCreateGuild).onClick     += OnBtnCreate;
        UIEventListener.Get(m_kGoCreateGuild).onClick   += OnBtnCreate;
        UIEventListener.Get(m_kClose1).onClick          += OnClose;
        UIEventListener.Get(m_kClose2).onClick          += OnClose;

        UIEventListener.Get(m_kUseSoul).onClick         += OnChangeType;
        UIEventListener.Get(m_kUseDiamond).onClick      += OnChangeType;
        UIEventListener.Get(m_kHelp).onClick            += OnHelp;
        UIEventListener.Get(m_kLeftPage).onClick        += OnChangePage;
        UIEventListener.Get(m_kRightPage).onClick       += OnChangePage;

        // start
        m_kLabLoading.SetActive(true);
        // The loading label stays up until the guild-list counter changes; then Update calls
        // RefreshUI, which either hides the label or turns it into the no-guild message.
        Singleton<SYSGuild>.Instance().ReqAllGuildList();

        SCGuildBaseInfo kSCInfo = Singleton<SYSGuild>.Instance().OnGetGuildBaseInfo();
        // A guild id of 0 in the base info shows the go-create button and the opening-time notice;
        // any other id hides both.
        if(kSCInfo.guild_info.id == 0)
        {
            m_kGoCreateGuild.SetActive(true);
            m_kLabNotice.SetActive(true);
        }
        else
        {
            m_kGoCreateGuild.SetActive(false);
            m_kLabNotice.SetActive(false);
        }
    }

    void Update()
    {
        // Page text is rebuilt every frame, e.g. "2/3" for page 2 of 3.
        m_kPageNum.text = m_nCurPageNum.ToString() + "/" + m_nMaxPageNum.ToString();

        int nTempFlag1 = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildList);
        if(m_nSGuildListFlag != nTempFlag1)
        {
            RefreshUI();
            m_nSGuildListFlag = nTempFlag1;
        }

        int nTempFlag2 = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildCreate);
        if(m_nGuildCreateFlag != nTempFlag2)
        {
            OnEnterGuildConfirm();
            m_nGuildCreateFlag = nTempFlag2;
        }

        int nTempFlag3 = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_GuildApplyResult);
        if(m_nGuildApplyResultFlag != nTempFlag3)
        {
            m_nGuildApplyResultFlag = nTempFlag3;
        }
    }

    /// <summary>
    /// Set by SetType and read in RefreshUI, where it goes straight to each row's HideBtn; it takes
    /// effect on the next refresh only.
    /// </summary>
    private bool bCallType = false;
    /// <summary>
    /// 特殊处理 屏蔽按钮
    /// </summary>
    /// <param name="bType"></param>
    public void SetType(bool bType)
    {
        bCallType = bType;
    }

    /// <summary>
    /// 标题栏退出
    /// </summary>
    private void OnTitleReturn()
    {
        
    }

    private void InitGuildList()
    {
        for (int i = 0; i < Default_ItemNum; ++i)
        {
            // Clones of the template start hidden; RefreshUI activates only the rows it fills.
            GameObject kTemp = NGUITools.AddChild(m_kGrid, m_kItem);
            kTemp.SetActive(false);
        }
        m_kItem.SetActive(false);

        RefreshUI();
    }

    /// <summary>
    /// 更新军团列表
    /// </summary>
    private void RefreshUI()
    {
        // Springs the scroll panel back toward y = 0 on every refresh and page turn.
        m_kSpring.target.y = 0;
        m_kSpring.enabled = true;

        HideAllItem();

        SCGuildList kSCInfo = Singleton<SYSGuild>.Instance().GetGuildList();
        // An absent or empty list reuses the loading label for the no-guild message, leaving every
        // row hidden and the page count unchanged.
        if(kSCInfo == null || kSCInfo.guild_infos == null || kSCInfo.guild_infos.Count == 0)
        {
            m_kLabLoading.GetComponent<UILabel>().text  = ConstString.UI_Guild_NoGuild;
            m_kLabLoading.SetActive(true);
            return;
        }

        m_kLabLoading.SetActive(false);

        // Update Pages.
        int nMax = kSCInfo.guild_infos.Count;
        m_nMaxPageNum = 0;
        // Fewer than ten guilds give one page; otherwise the count is the rounded-up quotient,
        // e.g. 25 guilds give (25 + 9) / 10 = 3 pages and 20 give 2.
        if(nMax / Default_ItemNum == 0)
        {
            m_nMaxPageNum = nMax / Default_ItemNum;
            if(m_nMaxPageNum == 0)
            {
                m_nMaxPageNum = 1;
            }
        }
        else
        {
            m_nMaxPageNum = (nMax + Default_ItemNum - 1) / Default_ItemNum;
        }

        List<uint> kList = kSCInfo.applied_guilds;
        for (int i = 0; i < Default_ItemNum; ++i)
        {
            UIGuildListItem kItem = m_kGrid.transform.GetChild(i).GetComponent<UIGuildListItem>();
            if (kItem != null)
            {
                // 注册数据
                int nIndex = (m_nCurPageNum - 1) * Default_ItemNum + i;
                // Slot i on page p shows guild (p - 1) * 10 + i, e.g. page 2 slot 3 is index 13;
                // on a short last page the loop stops at the first slot past the end and the rest
                // stay hidden.
                if (nIndex >= kSCInfo.guild_infos.Count)
                {
                    break;
                }
                kItem.SetParam(kSCInfo.guild_infos[nIndex]);

                // 设置按钮状态
                if (kList != null && kList.Contains(kSCInfo.guild_infos[nIndex].id))
                {
                    kItem.SetBtnState(1);
                }
                else
                {
                    kItem.SetBtnState(0);
                }
                CSVGuildLevel.Item Item = CSVGuildLevel.Instance().GetItem((int)kSCInfo.guild_infos[nIndex].level);
                // A level with no table row ends the whole refresh here, so later slots stay
                // hidden and the grid is not repositioned.
                if(Item == null)
                {
                    return;
                }
                // Checked after the applied state, so a guild whose mem_count reaches its level's
                // nMemCount shows as full (2) even when the player has applied.
                if (kSCInfo.guild_infos[nIndex].mem_count >= Item.nMemCount)
                {
                    kItem.SetBtnState(2);
                }

                // 是否隐藏按钮
                kItem.HideBtn(bCallType);

                // 显示效果
                kItem.gameObject.SetActive(true);
            }
        }

        // 调整列表渲染队列
        m_kGrid.GetComponent<UIGrid>().repositionNow = true;
    }

    /// <summary>
    /// 隐藏全部
    /// </summary>
    public void HideAllItem()
    {
        for (int i = 0; i < m_kGrid.transform.childCount; ++i)
        {
            m_kGrid.transform.GetChild(i).gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 创建军团
    /// </summary>
    /// <param name="kGo"></param>
    private void OnBtnCreate(GameObject kGo)
    {
        // The first click on either create button only opens the panel; validation and
        // confirmation run on a click while the panel is already open.
        if (!m_kCreatePanel.activeSelf)
        {
            m_kCreatePanel.SetActive(true);
            return;
        }
        // 判断条件
        string strErrLevel = Singleton<SYSGuild>.Instance().CheckCreateCondition(nCreateType);
        // An empty result means the condition is met; any other text is shown as a notice and
        // stops creation.
        if (strErrLevel != string.Empty)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(strErrLevel);
            return;
        }

        // 判断名字
        string strErrName = Singleton<SYSGuild>.Instance().OnCheckName(m_kGuildName.text);
        // The name check follows the same convention: only an empty result leads to the
        // confirmation box.
        if (strErrName != string.Empty)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(strErrName);
        }
        else
        {
            GameObject kAskGo = Singleton<UIManager>.Instance().ShowConfirmAskUI(string.Format(ConstString.UI_Guild_Msg_CreateConfirm, m_kGuildName.text));
            // Each confirmation box is moved one unit along negative z from where UIManager placed
            // it.
            kAskGo.transform.localPosition = kAskGo.transform.localPosition + new Vector3(0, 0, -1);
            // Confirm sends the create request with the current name and payment type; cancel only
            // closes the box.
            kAskGo.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += OnCreateGuild;
            kAskGo.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += OnCloseAskUI;
        }
    }

    private void OnCreateGuild()
    {
        Singleton<SYSGuild>.Instance().OnReqCreateGuild(m_kGuildName.text, nCreateType);
        // The create panel closes right after the request is sent, without waiting for a result.
        m_kCreatePanel.SetActive(false);
    }

    private void OnCloseAskUI()
    {
        Singleton<UIManager>.Instance().OnCloseConfirmAskUI();
    }

    /// <summary>
    /// 修改创建方式
    /// </summary>
    /// <param name="kGo"></param>
    private void OnChangeType(GameObject kGo)
    {
        // Swaps the two selection sprites so the chosen side shows ChooseButton01_Atlas; a sender
        // that is neither button changes nothing.
        if (kGo == m_kUseSoul)
        {
            spriteL.spriteName = "ChooseButton01_Atlas";
            spriteR.spriteName = "ChooseButton02_Atlas";
            nCreateType = 1;
        }
        else if (kGo == m_kUseDiamond)
        {
            spriteL.spriteName = "ChooseButton02_Atlas";
            spriteR.spriteName = "ChooseButton01_Atlas";
            nCreateType = 2;
        }
    }

    /// <summary>
    /// 关闭
    /// </summary>
    /// <param name="kGo"></param>
    private void OnClose(GameObject kGo)
    {
        // m_kClose1 closes the whole list screen; m_kClose2 closes only the create panel.
        if (kGo == m_kClose1)
        {
            Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_Guild_List);
        }
        else if (kGo == m_kClose2)
        {
            m_kCreatePanel.SetActive(false);
        }
    }

    /// <summary>
    /// 打开帮助
    /// </summary>
    /// <param name="kGo"></param>
    private void OnHelp(GameObject kGo)
    {
        GameObject kUI = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_HELP, false, 40, 0, null, null);
        // The help screen is offset by this panel's own local position plus one unit along
        // negative z.
        kUI.transform.localPosition = kUI.transform.localPosition + gameObject.transform.localPosition + new Vector3(0, 0, -1);
    }

    /// <summary>
    /// Called from Update when the guild-create counter changes; confirming enters the guild scene,
    /// and cancelling closes the list screen.
    /// </summary>
    private void OnEnterGuildConfirm()
    {
        string strName  = Singleton<SYSGuild>.Instance().GetCreateGuildName();
        GameObject kAskGo = Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.UI_Guild_Msg_EnterConfirm);
        kAskGo.transform.localPosition = kAskGo.transform.localPosition + new Vector3(0, 0, -1);
        kAskGo.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += EnterGuild;
        kAskGo.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel  += OnCloseUI;
    }

    private void OnCloseUI()
    {
        Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_Guild_List);
    }

    private void EnterGuild()
    {
        Singleton<SYSGuild>.Instance().EnterGuildScene(false);
    }
                                                    
    private void OnChangePage(GameObject kGo)
    {
        // Any sender other than the left arrow is treated as the right arrow; both directions stop
        // at the bounds, e.g. with 3 pages a right click on page 3 does nothing.
        if (kGo == m_kLeftPage)
        {
            // 满足最小边界条件
            if ((m_nCurPageNum - 1) < 1)
            {
                return;
            }

            m_nCurPageNum--;
            RefreshUI();
        }
        else
        {
            // 满足最大边界条件
            if ((m_nCurPageNum + 1) > m_nMaxPageNum)
            {
                return;
            }

            m_nCurPageNum++;
            RefreshUI();
        }
    }
}
