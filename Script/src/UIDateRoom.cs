/*
 * Shows a date room with a blue seat, a red seat, a row of spectator slots and the layout, fight
 * and invite buttons. Server data arrives through SetData, which stores it, activates the panel
 * and calls RefreshUI. RefreshUI asks SYSDate for the local side, then fills each seat or shows
 * its invite placeholder. It reuses or creates avatar icons, lays out spectators and tints the
 * buttons. It also copies the local player's seat state into m_eMyState, which OnFight and
 * OnBuzhen check before sending a ready request or opening the layout scene. Start wires the
 * buttons, and OnEnable and OnDisable switch the parent panel's title.
 */
using System.Collections.Generic;
using UnityEngine;
using sanguoprotocol;

/// <summary>
/// 约会房间，名称，服务器，状态。
/// </summary>
public class UIDateRoom : UIScriptBase
{
    /// <summary>
    /// Parent panel; its title is turned off while this room is enabled and back on when it is
    /// disabled.
    /// </summary>
    public UIDate m_kPanelBase;
    /// <summary>
    /// The per-seat lists here and below are indexed by RefreshUI with 0 for the blue seat and 1
    /// for the red seat, so each needs at least two entries.
    /// </summary>
    public List<UILabel> m_kListName;
    public List<UILabel> m_kListServer;
    public List<UILabel> m_kListZhanli;
    //状态标记，显示邀请、等待。
    public List<GameObject> m_kListNoticeObj;
    public List<GameObject> m_kListPlayerObj;
    public List<GameObject> m_kListInviteObj;
    public List<GameObject> m_kListInviteBtn;
    //玩家状态，邀请、等待
    public List<UILabel> m_kListPlayerState;
    //玩家等待时要显示邀请的文字
    public List<GameObject> m_kListInviteInfoObj;
    //布阵按钮
    public GameObject m_kBtnBuzhen;
    //战斗按钮
    public GameObject m_kBtnFight;
    /// <summary>
    /// Spectator slots; their count caps how many viewers are drawn, while the count label still
    /// shows the full viewer total.
    /// </summary>
    public List<GameObject> m_kListViewObj = new List<GameObject>();

    /// <summary>
    /// Indexed with the same i as m_kListViewObj, so it must be at least as long as that list.
    /// </summary>
    public List<UILabel> m_kListViewName = new List<UILabel>();
    public UILabel m_kLabViewCount;
    public UILabel m_kLabRoomId;
    //按钮背景
    public List<UITexture> m_kListTexButtonBg;
    //按钮背景
    public List<UILabel> m_kListLabButtonBg;
   //战斗按特效
    public GameObject m_kFxFight;
    //玩家自身对象容器
    public GameObject m_kObjView;

    //蓝色玩家模型,红色玩家的模型
    private SelfAvatar m_kBlueAvatar;
    /// <summary>
    /// Avatar data of the seated players, copied from the room on each refresh and passed to the
    /// seat icons.
    /// </summary>
    private SelfAvatar m_kRedAvatar;
    //围观玩家的icon
    private List<SelfAvatar> m_kListViewAvatar = new List<SelfAvatar>();
    //玩家icon
    private UIPlayerAvatarIcon m_kAvatarBlue;
    private UIPlayerAvatarIcon m_kAvatarRed;
    /// <summary>
    /// Grown by RefreshUI to one icon per spectator slot and never shrunk, so icons are reused
    /// across refreshes.
    /// </summary>
    private List<UIPlayerAvatarIcon> m_kListViewHead = new List<UIPlayerAvatarIcon>();
    /// <summary>
    /// 当前的状态信息
    /// </summary>
    private SCDateInfo m_kDate;
    /// <summary>
    /// 自身在当前房间的阵营。
    /// </summary>
    private EDateRoomSide m_eSide = EDateRoomSide.ES_View;
    /// <summary>
    /// 我在当前房间的状态。
    /// </summary>
    private EDatePlayerState m_eMyState = EDatePlayerState.ED_STATE_NONE;
    // Use this for initialization
    void Start()
    {     
        // Plain assignment replaces any click handler already on these buttons rather than adding
        // to it.
        UIEventListener.Get(m_kBtnBuzhen).onClick = OnBuzhen;
        UIEventListener.Get(m_kBtnFight).onClick = OnFight;
        //按钮初始化
        for (int i = 0; i < m_kListInviteBtn.Count;++i)
        {
            // Every invite button shares one handler, which does not look at which button was
            // clicked.
            UIEventListener.Get(m_kListInviteBtn[i]).onClick = OnInvite;
        }
    }

    private void OnFight(GameObject kGo)
    {
        // Fight is allowed only from NONE, so both WAIT and READY are refused with the same
        // notice.
        if (m_eMyState != EDatePlayerState.ED_STATE_NONE)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Date_Notice17);
            return;
        }
        //游戏开始，进入战斗
        Singleton<SYSDate>.Instance().OnReqRoom(EDateOP.ED_READY, 0, -1);
    }

    void OnEnable()
    {
        m_kPanelBase.ChangeTitle(false);
    }
    void OnDisable()
    {
        m_kPanelBase.ChangeTitle(true);
    }
    void OnBuzhen(GameObject kGo)
    {
        // Unlike OnFight, only READY blocks the layout scene; a player in WAIT can still change
        // their layout.
        if (m_eMyState == EDatePlayerState.ED_STATE_READY)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Date_Notice17);
            return;
        }
        //进入布阵
        Singleton<SYSBuzhen>.Instance().EnterBuzhenScene(EBattleType.EBT_Date, 0, false, false, true, 0);
    }
    /// <summary>
    /// 设置当前数据
    /// </summary>
    /// <param name="kDate">赋值意味着界面需要刷新，服务器发回的数据。</param>
    public void SetData(SCDateInfo kDate)
    {
        // A null packet is ignored and the previous room data stays in place.
        if (kDate == null)
        {
            return;
        }    
        m_kDate = kDate;
        // The packet is stored even without a room, but the panel is then neither shown nor
        // refreshed.
        if (m_kDate.kRoom == null)
        {
            return;
        }
        // Activating first runs OnEnable if the panel was hidden, so the title switch happens
        // before the seats are filled.
        gameObject.SetActive(true);
        RefreshUI();
    }

    private void RefreshUI()
    {
        //自身阵营
        m_eSide = Singleton<SYSDate>.Instance().GetMySide();
        // A seat counts as taken only when the player object exists and iPlayerId > 0; for
        // example, an id of 0 falls to the invite placeholder below.
        if (m_kDate.kRoom.kBlue != null && m_kDate.kRoom.kBlue.iPlayerId > 0)
        {
            //玩家存在
            m_kListPlayerObj[0].SetActive(true);
            m_kBlueAvatar = m_kDate.kRoom.kBlue.avatarInfo;
            //icon
            if (m_kAvatarBlue==null)
            {
                // The icon is created once under the seat object and kept; later refreshes only
                // call SetData on it. The red seat mirrors this position at x = -320.
                m_kAvatarBlue=Singleton<UIManager>.Instance().GetPlayerAvatarIcon(m_kListPlayerObj[0]);
                m_kAvatarBlue.gameObject.transform.localPosition=new Vector3(320, 125, -1);
                //质心要设置到icon中间
                m_kAvatarBlue.gameObject.transform.localScale = new Vector3(1.3f, 1.3f, 1);
                m_kAvatarBlue.gameObject.SetActive(true);
            }
            m_kAvatarBlue.SetData(m_kBlueAvatar);
            //邀请按钮
            m_kListInviteObj[0].SetActive(false);
            m_kListName[0].text = m_kDate.kRoom.kBlue.strName;
            m_kListServer[0].text = ConstString.UI_Loading_ServerName + ":" + SYSInfoSystem.Instance().GetAllRegionServerName(m_kDate.kRoom.kBlue.iServerId);
            m_kListZhanli[0].text = string.Format(ConstString.UI_CupCountry_Notice78, m_kDate.kRoom.kBlue.iZhanli);
            // A state outside these three values leaves the notice object as it was from the
            // previous refresh.
            switch (m_kDate.kRoom.kBlue.iState)
            {
                case (int)EDatePlayerState.ED_STATE_WAIT:
                    m_kListNoticeObj[0].SetActive(true);
                    m_kListPlayerState[0].text = ConstString.UI_Date_Notice14;
                    break;
                case (int)EDatePlayerState.ED_STATE_READY:
                    m_kListNoticeObj[0].SetActive(true);
                    m_kListPlayerState[0].text = ConstString.UI_Date_Notice15;
                    break;
                case (int)EDatePlayerState.ED_STATE_NONE:
                    m_kListNoticeObj[0].SetActive(false);
                    break;
            }
            // m_eMyState is written only when the local side's seat is occupied; otherwise the
            // last value stands.
            if (m_eSide == EDateRoomSide.ES_Blue)
            {
                //刷新自身状态
                m_eMyState =(EDatePlayerState) m_kDate.kRoom.kBlue.iState;
            }
        }
        else
        {
            m_kListPlayerObj[0].SetActive(false);
            m_kListInviteObj[0].SetActive(true);
            // The invite hint is shown only to seated players; spectators see the placeholder
            // without it.
            m_kListInviteInfoObj[0].SetActive(m_eSide == EDateRoomSide.ES_Red || m_eSide == EDateRoomSide.ES_Blue);
            m_kListNoticeObj[0].SetActive(false);
        }

        if (m_kDate.kRoom.kRed != null && m_kDate.kRoom.kRed.iPlayerId > 0)
        {
            m_kListPlayerObj[1].SetActive(true);
            m_kRedAvatar = m_kDate.kRoom.kRed.avatarInfo;
            if (m_kAvatarRed == null)
            {
                m_kAvatarRed = Singleton<UIManager>.Instance().GetPlayerAvatarIcon(m_kListPlayerObj[1]);
                m_kAvatarRed.gameObject.transform.localPosition = new Vector3(-320, 125, -1);
                //质心要设置到icon中间
                m_kAvatarRed.gameObject.transform.localScale = new Vector3(1.3f, 1.3f, 1);
                m_kAvatarRed.gameObject.SetActive(true);
            }
            m_kAvatarRed.SetData(m_kRedAvatar);
            m_kListInviteObj[1].SetActive(false);
            m_kListName[1].text = m_kDate.kRoom.kRed.strName;
            m_kListServer[1].text = ConstString.UI_Loading_ServerName + ":" + SYSInfoSystem.Instance().GetAllRegionServerName(m_kDate.kRoom.kRed.iServerId);
            m_kListZhanli[1].text = string.Format(ConstString.UI_CupCountry_Notice78, m_kDate.kRoom.kRed.iZhanli);
            switch (m_kDate.kRoom.kRed.iState)
            {
                case (int)EDatePlayerState.ED_STATE_WAIT:
                    m_kListNoticeObj[1].SetActive(true);
                    m_kListPlayerState[1].text = ConstString.UI_Date_Notice14;
                    break;
                case (int)EDatePlayerState.ED_STATE_READY:
                    m_kListNoticeObj[1].SetActive(true);
                    m_kListPlayerState[1].text = ConstString.UI_Date_Notice15;
                    break;
                case (int)EDatePlayerState.ED_STATE_NONE:
                    m_kListNoticeObj[1].SetActive(false);
                    break;
            }
            if (m_eSide == EDateRoomSide.ES_Red)
            {
                //刷新自身状态
                m_eMyState = (EDatePlayerState)m_kDate.kRoom.kRed.iState;
            }
        }
        else
        {
            m_kListPlayerObj[1].SetActive(false);
            m_kListInviteObj[1].SetActive(true);
            m_kListInviteInfoObj[1].SetActive(m_eSide == EDateRoomSide.ES_Red || m_eSide == EDateRoomSide.ES_Blue);
            m_kListNoticeObj[1].SetActive(false);
        }
        // With a viewer list, the label shows its full count even when there are more viewers than
        // slots.
        if (m_kDate.kRoom.kViewer != null )
        {
            m_kLabViewCount.text = string.Format(ConstString.UI_Date_Notice13,m_kDate.kRoom.kViewer.Count);
            // Tops up icons to one per slot; for example, 5 slots and 2 icons creates 3 hidden
            // icons under m_kObjView.
            if (m_kListViewHead == null || m_kListViewHead.Count< m_kListViewObj.Count)
            {
                //补充不足的头像框
                int nSum = m_kListViewObj.Count-m_kListViewHead.Count;
                for (int i = 0; i < nSum; ++i )
                {
                    UIPlayerAvatarIcon icon = Singleton<UIManager>.Instance().GetPlayerAvatarIcon(m_kObjView);
                    icon.gameObject.SetActive(false);
                    m_kListViewHead.Add(icon);
                }
            }
            // Each refresh reparents icon i into slot i at half scale. Slots past the viewer count
            // are hidden; for example, 3 viewers and 5 slots hides slots 3 and 4.
            for (int i = 0; i < m_kListViewObj.Count; i++)
            {
                //设置头像
                m_kListViewHead[i].transform.parent = m_kListViewObj[i].transform;
                m_kListViewHead[i].transform.localScale = new Vector3(0.5f, 0.5f, 1f);
                m_kListViewHead[i].transform.localPosition = Vector3.zero;
                if (i >= m_kDate.kRoom.kViewer.Count)
                {                  
                    m_kListViewObj[i].SetActive(false);
                    continue;
                }
                GlobalPlayer kPlayer = m_kDate.kRoom.kViewer[i];
                string name = kPlayer.strName;               
                m_kListViewName[i].text = name;
                m_kListViewHead[i].SetData(kPlayer.avatarInfo);
                m_kListViewHead[i].gameObject.SetActive(true);
                m_kListViewObj[i].SetActive(true);
            }           
        }
        else
        {
            // Without a viewer list, the count is cleared and all slots are hidden.
            m_kLabViewCount.text = string.Empty;
            for (int i = 0; i < m_kListViewObj.Count; i++)
            {
                m_kListViewObj[i].SetActive(false);
            }
        }
        //是否显示布阵按钮        
        m_kBtnBuzhen.SetActive(m_eSide == EDateRoomSide.ES_Red || m_eSide == EDateRoomSide.ES_Blue);
        //是否显示战斗按钮
        m_kBtnFight.SetActive(m_eSide == EDateRoomSide.ES_Red || m_eSide == EDateRoomSide.ES_Blue);
        m_kLabRoomId.text = m_kDate.kRoom.iRoomId.ToString();
        //按钮状态
        for (int i = 0; i < m_kListTexButtonBg.Count; i++)
        {
            // Any state other than NONE greys the button art to half brightness, matching the
            // check in OnFight.
            m_kListTexButtonBg[i].color = m_eMyState != EDatePlayerState.ED_STATE_NONE? new Color(0.5f, 0.5f, 0.5f): new Color(1f,1f,1f);
        }
        //按钮状态
        for (int i = 0; i < m_kListLabButtonBg.Count; i++)
        {
            // The labels get the same grey rule; the fight effect that follows is shown only while
            // the local player is in WAIT.
            m_kListLabButtonBg[i].color = m_eMyState != EDatePlayerState.ED_STATE_NONE ? new Color(0.5f, 0.5f, 0.5f) : new Color(1f, 1f, 1f);
        }
        //战斗特效
        m_kFxFight.SetActive(m_eMyState == EDatePlayerState.ED_STATE_WAIT);
    }

    void OnInvite(GameObject kGo)
    {
        // Asks SYSDate to send the room invitation; the clicked object is not used.
        Singleton<SYSDate>.Instance().OnSendLink();
    }
}
