/*
 * Draws one row of a friend list from a FriendData record and sends its button clicks back to the
 * owning UIFriendListNew. RefreshData takes the record from the base item and fills the labels and
 * avatar. It then reads the owner's button texture names and m_eType to decide which widgets show
 * and where they sit, and finally sizes the collider to the selection background. The three
 * buttons call back into the owner, which runs whatever handlers were registered there; in the
 * ally layout m_kBtnBase does the same. Positions, text and visibility stay as the last refresh
 * left them unless the current layout case sets them again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using sanguoprotocol;

//好友列表的单项
public class UIFriendItem : UIDragBaseItem
{
    public delegate void OnClickButton(int nId);

    /// <summary>
    /// RefreshData reads this owner's button texture names, m_eType and add list without a null
    /// check, so it has to be set before the first refresh; the click handlers also call back into
    /// it.
    /// </summary>
    public UIFriendListNew m_kPanelMain;           //上层界面指针
    public UISprite m_kSprSelect;                  //被选中显示的背景
    public UILabel m_kLabName;                     //玩家姓名
    public UILabel m_kLabPlayerID;                 //玩家ID
    public UILabel m_kLabZhanli;                   //玩家战力
    public UILabel m_kLabLoginTime;                //玩家登录时间
    public UILabel m_kLabCardName;                 //好友的卡牌名称
    public UILabel m_kLabGuildName;                //所在公会
    public UILabel m_kLabGuildNameStatic;           //静态公会
    public BoxCollider m_kCollider;               //碰撞盒子

    public GameObject m_kBtn1;                    //界面按钮01
    public UITexture m_kTexBtn1;
    public GameObject m_kBtn2;                    //界面按钮02
    public UITexture m_kTexBtn2;
    public GameObject m_kBtn3;                    //界面按钮03
    public UITexture m_kTexBtn3;
    public UILabel m_kLabButton3Content;

    public GameObject m_kObjHead;	            	//玩家头像
    public GameObject m_kBtnDetail;                 //查看详细按钮
    public GameObject m_kBtnBase;

    private FriendData m_kData;                       //数据
    private UIPlayerAvatarIcon m_kHeadIcon = null;  //玩家头像怪物

    /// <summary>
    /// Tint applied to every label of an offline row in the all-friend layout; online rows get
    /// white instead.
    /// </summary>
    Color colorGray = new Color(0.7f, 0.7f, 0.7f, 1f);

    private string m_strName = string.Empty;

    // Use this for initialization
    void Start()
    {
        // Each handler is assigned with = rather than +=, so each button's listener holds only
        // this one click handler.
        UIEventListener.Get(m_kBtn1).onClick = OnButtonFunc1;
        UIEventListener.Get(m_kBtn2).onClick = OnButtonFunc2;
        UIEventListener.Get(m_kBtn3).onClick = OnButtonFunc3;
        UIEventListener.Get(m_kBtnDetail).onClick = OnShowDetail;
    }

    /// <summary>
    /// Forwards to the owner's first handler. In the remote-player list it also records the player
    /// ID in the owner's add list; the add button reads that list in RefreshData, so it only hides
    /// at the row's next refresh.
    /// </summary>
    private void OnButtonFunc1(GameObject kGo)
    {
        if (null == m_kData || null == m_kPanelMain)
        {
            return;
        }

        m_kPanelMain.OnClickButton01(m_kData);

        if (m_kPanelMain.m_eType == EFriendListType.EFLT_RemotePlayer)
        {
            m_kPanelMain.AddFriendList(m_kData.iPlayerID);
        }
    }

    private void OnButtonFunc2(GameObject kGo)
    {
        if (null == m_kData || null == m_kPanelMain)
        {
            return;
        }

        m_kPanelMain.OnClickButton02(m_kData);
    }

    private void OnButtonFunc3(GameObject kGo)
    {
        if (null == m_kData || null == m_kPanelMain)
        {
            return;
        }

        m_kPanelMain.OnClickButton03(m_kData);
    }

    protected override void RefreshData()
    {
        // A null Data or one that is not a FriendData makes the method return here, leaving the
        // row exactly as it was.
        m_kData = Data as FriendData;
        if (null == m_kData)
        {
            return;
        }

        // This has to run before the switch, because the all-friend case greys m_kHeadIcon, and
        // that icon is created on the first call here.
        ShowPlayerAvatarIcon(); //显示头像
        m_kLabName.text = m_kData.strName;    //显示玩家姓名
        // This label shows the player ID, so player 1234 gives "ID: 1234".
        m_kLabGuildNameStatic.text = "ID: " + m_kData.iPlayerID;
        m_kLabZhanli.text = SYSInfoSystem.Instance().GetZhanliTitle(m_kData.iZhanli); //显示玩家战力

        // The guild name goes into m_kLabCardName through a format string and m_kLabGuildName is
        // cleared; some layout cases below overwrite both.
        m_kLabGuildName.text = string.Empty;
        string guildName = m_kData.guildName;
        if (string.IsNullOrEmpty(guildName))
            m_kLabCardName.text = string.Empty;
        else
            m_kLabCardName.text = string.Format(ConstString.UI_RankTitle03, m_kData.guildName);
        

        //显示服务器id
        Dictionary<string, string> name = SYSServerSystem.Instance().GetServerName();
        // The server-name table is keyed by the server ID as a decimal string, so iServerID 12
        // looks up "12"; if no entry exists, a fixed fallback text is shown.
        if (name.ContainsKey(m_kData.iServerID.ToString()))
            m_kLabPlayerID.text = name[m_kData.iServerID.ToString()];
        else
            m_kLabPlayerID.text = ConstString.UT_ResProduce20;
	
        //按钮01
        if (m_kPanelMain.strButtonBg01 != string.Empty)
        {
            // The owner sets these names through OnRegisterButtonFunc. An empty name hides the
            // button; any other name shows it and loads that texture, with the transparent
            // background path passed as the fallback.
            m_kBtn1.SetActive(true);
            RenderUtility.LoadUITexture(m_kTexBtn1, m_kPanelMain.strButtonBg01, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
        }
        else
        {
            m_kBtn1.SetActive(false);
        }

        //按钮02
        if (m_kPanelMain.strButtonBg02 != string.Empty)
        {
            m_kBtn2.SetActive(true);
            RenderUtility.LoadUITexture(m_kTexBtn2, m_kPanelMain.strButtonBg02, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
        }
        else
        {
            m_kBtn2.SetActive(false);
        }

        //按钮03
        if (m_kPanelMain.strButtonBg03 != string.Empty)
        {
            m_kBtn3.SetActive(true);
            RenderUtility.LoadUITexture(m_kTexBtn3, m_kPanelMain.strButtonBg03, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
        }
        else
        {
            m_kBtn3.SetActive(false);
        }

        // These defaults are reset before the switch so that a layout used on an earlier refresh
        // does not carry over. Only the ally case turns the base button back on.
        m_kLabLoginTime.transform.localPosition = new Vector3(340, 25f, -9f);
        this.m_kBtnBase.SetActive(false);

        switch (m_kPanelMain.m_eType)
        {
            case EFriendListType.EFLT_AllFriend:
                {
                    // 对象
                    this.m_kObjHead.transform.localPosition = new Vector3(-285f, -4f, 0f);
                    this.m_kLabName.transform.localPosition = new Vector3(-225f, 25f, -9f);
                    this.m_kLabCardName.transform.localPosition = new Vector3(-225f, -27f, -9f);                
                    this.m_kLabPlayerID.transform.localPosition = new Vector3(-15f, 25f, -9f);
                    this.m_kLabZhanli.transform.localPosition = new Vector3(-225f, -5f, -9f);
                    this.m_kLabGuildNameStatic.transform.localPosition = new Vector3(-15f, 5f, -9f);
                    this.m_kLabGuildNameStatic.gameObject.SetActive(true);
                    this.m_kLabGuildName.transform.localPosition = new Vector3(-15f, -27f, -9f);

                    // 最后登陆时间
                    string temp = string.Empty;
                    // An online friend gets green last-login text. An offline friend gets the time
                    // since the stored timestamp, or nothing when the stored time is 0.
                    if( m_kData.bOnLine > 0 )
                    {
                        temp = SYSInfoSystem.Instance().SetColor(ConstString.UI_Friend_LastLogin01, ETextColor.ETC_Green);
                    }
                    else
                    {
                        int iLastTime = m_kData.iLastOnlineTime;
                        if (iLastTime == 0)
                        {
                            //服务器返回0是自己
                            temp = string.Empty;
                        }
                        else
                        {
                            // The stored time is turned into a span against server time, then
                            // described as text. When nCanCallReturn is true, a call-back note is
                            // added to the end.
                            int lastOnlineTime = Singleton<UT_TimeSystem>.Instance().GetServerTimeSpan((ulong)iLastTime);
                            temp = UTF8String.GetTimeDes(lastOnlineTime) + (m_kData.nCanCallReturn ? ConstString.UI_PLAYRE_RETURN_CAN_CALLBACK : string.Empty);
                        }
                    }

                    m_kLabLoginTime.text = temp;

                    // Online rows are white and show the detail button. Offline rows are greyed
                    // and hide it. SetGray needs m_kHeadIcon, which ShowPlayerAvatarIcon creates
                    // above.
                    if (m_kData.bOnLine > 0)
                    {
                        Singleton<UIManager>.Instance().SetGray(m_kHeadIcon.gameObject, false);
                        this.m_kLabLoginTime.color = Color.white;
                        this.m_kLabName.color = Color.white;
                        this.m_kLabCardName.color = Color.white;
                        this.m_kLabPlayerID.color = Color.white;
                        this.m_kLabZhanli.color = Color.white;
                        this.m_kLabGuildName.color = Color.white;
                        this.m_kLabGuildNameStatic.color = Color.white;
                        this.m_kBtnDetail.SetActive(true);
                    }
                    else
                    {
                        Singleton<UIManager>.Instance().SetGray(m_kHeadIcon.gameObject, true);
                        this.m_kLabLoginTime.color = colorGray;
                        this.m_kLabLoginTime.color = colorGray;
                        this.m_kLabName.color = colorGray;
                        this.m_kLabCardName.color = colorGray;
                        this.m_kLabPlayerID.color = colorGray;
                        this.m_kLabZhanli.color = colorGray;
                        this.m_kLabGuildName.color = colorGray;
                        this.m_kLabGuildNameStatic.color = colorGray;
                        this.m_kBtnDetail.SetActive(false);
                    }

                    //背景大小
                    this.m_kSprSelect.transform.localScale = new Vector3(710f, 105f, 1f);

                    //按钮
                    this.m_kBtn1.transform.localPosition = new Vector3(315f, -17f, 0f);
                    this.m_kBtn2.transform.localPosition = new Vector3(245f, -17f, 0f);
                    this.m_kBtn3.transform.localPosition = new Vector3(175f, -17f, 0f);
                    // The 3 is fixed in the text, so 2 received gifts show as "2/3".
                    this.m_kLabButton3Content.text = m_kData.iReciveGiftCount + "/" + 3;
                }
                break;
            // This case changes nothing, so the row keeps the defaults set above plus whatever
            // positions and colours an earlier refresh left.
            case EFriendListType.EFLT_OnLineFriend:
                {

                }
                break;
            case EFriendListType.EFLT_RemotePlayer:
                {
                    //对象
                    this.m_kObjHead.transform.localPosition = new Vector3(-120f, -4f, 0f);
                    this.m_kLabName.transform.localPosition = new Vector3(-65f, 25f, -9f);
                    this.m_kLabCardName.transform.localPosition = new Vector3(-65f, -25f, -9f);
                    this.m_kLabPlayerID.text = string.Empty;
                    this.m_kLabZhanli.transform.localPosition = new Vector3(-65f, -5f, -9f);
                    this.m_kLabGuildName.text = string.Empty;
                    // The ID label is hidden here; the all-friend layout turns it back on when
                    // the row is reused.
                    this.m_kLabGuildNameStatic.gameObject.SetActive(false);

                    //心法
                    string strXinfa = Singleton<SYSFriendSystem>.Instance().GetRemotePlayerTitle(m_kData); //获取玩家的心法
                    this.m_kBtn1.transform.localPosition = new Vector3(150f, 0f, 0f);
                    // The add button shows only when the player is neither already a friend nor
                    // already in the owner's add list. The owner clears that list on each of its
                    // SetData calls.
                    bool bExistFriendList = Singleton<SYSFriendSystem>.Instance().IsMyFriend(m_kData.iPlayerID);//是否在好友列表中
                    List<int> list = m_kPanelMain.GetAddFriendList();
                    bool bExistAddFriendList = list.Contains(m_kData.iPlayerID);//是否在加好友列表中
                    this.m_kBtn1.SetActive(bExistFriendList == false && !bExistAddFriendList);

                    this.m_kLabLoginTime.text = string.Empty;
                    this.m_kLabLoginTime.transform.localPosition = new Vector3(195f, -30f, -9f);

                    //背景大小
                    this.m_kSprSelect.transform.localScale = new Vector3(380f, 105f, 1f);
                }
                break;
            case EFriendListType.EFLT_ReqFriend:
                {
                    //对象
                    this.m_kObjHead.transform.localPosition = new Vector3(-110f, -4f, 0f);
                    this.m_kLabName.transform.localPosition = new Vector3(-52f, 25f, -9f);
                    this.m_kLabCardName.transform.localPosition = new Vector3(-40, -31f, -9f);
                    this.m_kLabCardName.text = string.Empty;
                    this.m_kLabPlayerID.text = string.Empty;
                    this.m_kLabZhanli.transform.localPosition = new Vector3(-52f, -25f, -9f);
                    this.m_kLabGuildName.text = string.Empty;
                    this.m_kLabLoginTime.text = string.Empty;
                    this.m_kLabGuildNameStatic.gameObject.SetActive(false);

                    //背景大小
                    this.m_kSprSelect.transform.localScale = new Vector3(330f, 105f, 1f);

                    //按钮
                    m_kBtn1.transform.localPosition = new Vector3(125f, -25f, 0f);
                    m_kBtn2.transform.localPosition = new Vector3(65f, -25f, 0f);
                }
                break;
            case EFriendListType.EFLT_AllyPlayer:
                {
                    // 背景大小
                    this.m_kSprSelect.transform.localScale = new Vector3(755f, 105f, 1f);
                    // 对象
                    this.m_kObjHead.transform.localPosition = new Vector3(-300f, -4f, 0f);
                    this.m_kLabName.transform.localPosition = new Vector3(-230f, 20f, -9f);
                    this.m_kLabZhanli.transform.localPosition = new Vector3(-230f, -20f, -9f);
                    
                    this.m_kLabCardName.transform.localPosition = new Vector3(-50, 30f, -9f);
                    
                    // The card line is written only for a valid card ID. With an invalid ID the
                    // label keeps the guild text set above.
                    if (null != m_kData && m_kData.iCardID != SYSCardSystem.INVALID_GUID)
                    {
                        m_kLabCardName.text = string.Format(ConstString.UI_Store_Notice05, ConstString.UI_Title_Friend06, Singleton<SYSCardSystem>.Instance().GetCardNameByCSVId(m_kData.iCardID));
                    }

                    this.m_kLabGuildNameStatic.gameObject.SetActive(false);
                    this.m_kLabPlayerID.text = string.Empty;

                    //心法
                    CSVSkill.Item skillData = CSVSkill.Instance().GetItem(m_kData.iSkill);
                    // If no skill row matches iSkill, the method returns here. The guild-label
                    // text, base button, collider and activation below are then not updated on
                    // this refresh.
                    if (skillData == null) return;
                    m_kLabGuildName.transform.localPosition = new Vector3(-50, -10f, -9f);
                    m_kLabGuildName.lineWidth = 290;
                    m_kLabGuildName.text = string.Format(ConstString.UI_Store_Notice05, skillData.strName, skillData.strBrife);
                    RegionLanguage lan = Singleton<SdkInterface>.Instance().Data.Language;
                    // For Japanese, the skill text uses a scale of 16 and a different y offset;
                    // every other language uses a scale of 20.
                    if (lan == RegionLanguage.Japanese)//如果是日文
                    {
                        m_kLabGuildName.transform.localScale = new Vector3(16, 16, 1);
                        m_kLabGuildName.transform.localPosition = new Vector3(-50, 0f, -9f);
                    }
                    else
                        m_kLabGuildName.transform.localScale = new Vector3(20, 20, 1);

                    this.m_kLabLoginTime.text = string.Empty;

                    //添加
                    this.m_kBtnBase.SetActive(true);
                    // The base button is routed to OnButtonFunc1, so it fires the owner's first
                    // handler. Assigning with = each refresh keeps repeated refreshes from
                    // stacking handlers.
                    UIEventListener.Get(m_kBtnBase).onClick = OnButtonFunc1; //添加删除按钮点击事件
                    m_kBtnBase.transform.localPosition = new Vector3(300f, 0f, -5f);
                    m_kBtnDetail.SetActive(false);

                }
                break;
            default:
                break;
        }

        //碰撞盒子
        m_kCollider.center = m_kSprSelect.transform.localPosition;
        m_kCollider.size = m_kSprSelect.transform.localScale;
        this.gameObject.SetActive(true);
    }

    protected override void OnDragSelect(bool selected)
    {
        if (selected == true)
        {
        }
    }

    /// <summary>
    /// Player IDs of zero or below are ignored. A player on a different server than the real server
    /// ID gets a notice instead of a request. Otherwise the ID is sent as a uint in a detail
    /// request.
    /// </summary>
    private void OnShowDetail(GameObject kGo)
    {
        if (m_kData.iPlayerID <= 0)
        {
            return;
        }

        if (m_kData.iServerID != SYSServerSystem.Instance().GetRealServerID())
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_FriendNotice13);
            return;
        }

        Singleton<SYSRemotePlayerSystem>.Instance().ReqRemotePlayerDetailedInfo((uint)m_kData.iPlayerID);
    }

    /// <summary>
    /// The avatar icon is fetched once under m_kObjHead and cached, then placed at the local origin
    /// at 0.7 scale. When the record's avatarInfo fails validation, a default avatar built from
    /// iCardID is shown instead.
    /// </summary>
    private void ShowPlayerAvatarIcon()
    {
        //缓存
        if (null == m_kHeadIcon)
        {
            m_kHeadIcon = Singleton<UIManager>.Instance().GetPlayerAvatarIcon(m_kObjHead);
            m_kHeadIcon.gameObject.transform.localPosition = Vector3.zero;
            m_kHeadIcon.gameObject.transform.localScale = new Vector3(0.7f, 0.7f, 1.0f);
            m_kHeadIcon.gameObject.SetActive(true);
        }

        SelfAvatar avatar = new SelfAvatar();
        if (!Singleton<SYSPlayerAvatarIconSystem>.Instance().ValidSelfAvatar(m_kData.avatarInfo))
        {
            avatar = Singleton<SYSPlayerAvatarIconSystem>.Instance().GetDefultAvatar(m_kData.iCardID, 2);
        }
        else
        {
            avatar = m_kData.avatarInfo;
        }

        m_kHeadIcon.SetData(avatar);
    }
}
