/*
 * Client-side guild logic kept in one singleton. Init registers two kinds of handler with
 * MessageDispatcher. Message handlers decode a server reply from a MemoryStream, cache it in a
 * field and raise a PlayerData dirty flag, so the UI knows to read the cached value through a
 * getter. Event handlers read PlayerData's current GameEvent, check its type, and turn the error
 * code in intparam[0] into a notice string. Request methods build a protocol object, send it
 * through the game's net sender, and usually call SYSMsgWaitSystem.DisableScreenWaitForMsg for the
 * expected reply id. Other helpers validate names and text, format news lines, build icon paths
 * and colors, and switch between the guild scenes and the previous scene.
 */
using UnityEngine;
using sanguoprotocol;
using System.Collections.Generic;

/*
 * SYSGuild
 * 公会系统
 */
public class SYSGuild : Singleton<SYSGuild>
{
    private const int NO_Guild_Flag = -2;
    private const int Contribute_nType = 1;

    #region 协议相关
    //请求创建公会
    private int Create_Need_CardSoul;
    /// <summary>
    /// Together with Create_Need_CardSoul, holds the creation costs that Init reads from
    /// CSVGuildCreateCost rows 1 (card soul) and 2 (diamond). Both stay 0 when Init returns early
    /// because neither row exists.
    /// </summary>
    private int Create_Need_Diamond;
    /// <summary>
    /// Each cached reply field below is null until its first reply arrives. Each reply replaces the
    /// field with a newly decoded object, and getters return that same reference rather than a
    /// copy.
    /// </summary>
    SCCreateGuild GuildCreate = null;
    /// <summary>
    /// Unlike the other caches, allGuildList builds up across several SC_GUILD_LIST replies. Only
    /// ClearGuildList resets it.
    /// </summary>
    SCGuildList allGuildList = null;
    SCGuildBaseInfo GuildInfo = null;
    SCModifyGuildNotice GuildNotice = null;
    SCDonateToGuild DonateGuild = null;
    SCReqGuildNews GuildNews = null;
    SCReqGuildApplicants GuildApplyList = null;
    SCGetGuildTech GuildTech = null;
    SCGuildActivityInfo GuildActivity = null;
    SCReqGuildMemberList GuildMemberList = null;
    SCVisitGuildMember GuildVisit = null;
    SCViceMasterTitleChange GuildMasterChange = null;
    SCGuildMemberInfo GuildMemberInfo = null;
    /// <summary>
    /// The cache that SC_GUILD_BASE_INFO fills. The icon-label and rename replies patch it in
    /// place, and GetMyGuildName and GetGuildIconLabels read it.
    /// </summary>
    SCGuildBaseInfo GuildBaseInfo = null;
    /// <summary>
    /// GetGuildInfoUpdateFlag reads this field, so that getter needs an SC_GET_GUILD_MSG_FLAG reply
    /// to have arrived first.
    /// </summary>
    SCGetGuildMsgFlag GuildMsgUpdateFlag = null;
    SCGetGuildMsg GuildMsg = null;
    SCGetGuildMemberMsg GuildMemberMsg = null;
    #endregion

    #region 公会Event相关
    /// <summary>
    /// Text kept for getters: the notice from the last notice-change reply, the combined news text
    /// built by OnRecGuildNews, and the name from the last create reply.
    /// </summary>
    private string strNewNotice;
    private string strNewNews;
    private string strCreateGuildName;
    /// <summary>
    /// Lengths are compared with string.Length, which counts UTF-16 code units. GetNameLimit and
    /// OnCheckContent use the name, notice, news and message limits, and both price getters return
    /// Guild_ChangeName_Price.
    /// </summary>
    private const int Guild_Name_LimitChar        = 8;
    private const int Guild_Notice_LimitChar      = 50;
    private const int Guild_News_LimitChar        = 30;
    private const int Guild_Msg_LimitChar         = 100;
    private const int Guild_ChangeName            = 50;
    private const int Guild_ChangeName_Price      = 50;
    private const int TopTeam_Declation_LimitChar = 20;
    #endregion

    /// <summary>
    /// Public full-screen UI id for the guild scene, set by default to UI_Guild_Scene.
    /// </summary>
    public FULLSCREENUI m_eGuildUI = FULLSCREENUI.UI_Guild_Scene;


    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        //消息协议
        MessageDispatcher.Instance().RegeditEventFunc(MessageDispatcher.GameEvent_Type.GET_GUILD_DONATION, new MessageDispatcher.GameEventFunc(OnRecContributeEvent));
        // Event callbacks take no arguments. Each one pulls PlayerData's current GameEvent and
        // returns unless the event type is the one it handles.
        MessageDispatcher.Instance().RegeditEventFunc(MessageDispatcher.GameEvent_Type.GET_GUILD_VISIT,    new MessageDispatcher.GameEventFunc(OnRecVisit));
        MessageDispatcher.Instance().RegeditEventFunc(MessageDispatcher.GameEvent_Type.GET_GUILD_EXILE,    new MessageDispatcher.GameEventFunc(OnRecExile));
        MessageDispatcher.Instance().RegeditEventFunc(MessageDispatcher.GameEvent_Type.GET_GUILD_PROMOTE,  new MessageDispatcher.GameEventFunc(OnRecPromote));
        MessageDispatcher.Instance().RegeditEventFunc(MessageDispatcher.GameEvent_Type.GET_GUILD_CORNUCOPIA,new MessageDispatcher.GameEventFunc(OnRecCornucopia));
        MessageDispatcher.Instance().RegeditEventFunc(MessageDispatcher.GameEvent_Type.GET_GUILD_CORNUCOPIA_REWARD, new MessageDispatcher.GameEventFunc(OnRecCornucopiaReward));
        MessageDispatcher.Instance().RegeditEventFunc(MessageDispatcher.GameEvent_Type.GET_GUILD_APPLY_MSG,     new MessageDispatcher.GameEventFunc(OnRecApplyMsg));
        MessageDispatcher.Instance().RegeditEventFunc(MessageDispatcher.GameEvent_Type.GET_GUILD_APPLY_REFUSE_ALL, new MessageDispatcher.GameEventFunc(OnRecApplyRefuseAll));
        // APPLY_IS_FULL goes to the same callback as REFUSE_ALL. That callback acts only when the
        // current event type is GET_GUILD_APPLY_REFUSE_ALL.
        MessageDispatcher.Instance().RegeditEventFunc(MessageDispatcher.GameEvent_Type.GET_GUILD_APPLY_IS_FULL, new MessageDispatcher.GameEventFunc(OnRecApplyRefuseAll));

        MessageDispatcher.Instance().RegeditEventFunc(MessageDispatcher.GameEvent_Type.GET_GUILD_RATIFY_MSG,    new MessageDispatcher.GameEventFunc(OnRecRatifyMsg));

        //回调协议
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_GUILD_BASE_INFO,          new MessageDispatcher.GameMsgFunc(OnRecGuildBaseInof));
        // Message callbacks get the protocol id and a stream holding the serialized body. Several
        // are keyed by CS_ ids, so they run only when a reply is dispatched under that id.
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_GUILD_LIST,               new MessageDispatcher.GameMsgFunc(OnRecGuildList));
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_CREATE_GUILD,             new MessageDispatcher.GameMsgFunc(OnRecCreateGuildMsg));
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_MODIFY_GUILD_NOTICE,      new MessageDispatcher.GameMsgFunc(OnRecGuildNotice));
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_DONATE_TO_GUILD,          new MessageDispatcher.GameMsgFunc(OnRecContributeMsg));
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_REQ_GUILD_NEWS,           new MessageDispatcher.GameMsgFunc(OnRecGuildNews));
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.CS_REQ_DISMISS_GUILD,        new MessageDispatcher.GameMsgFunc(OnRecDissolveMsg));
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.CS_REQ_MODIFY_GUILD_DESC,    new MessageDispatcher.GameMsgFunc(OnRecModifDesc));
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.CS_REQ_GUILD_APPLICANTS,     new MessageDispatcher.GameMsgFunc(OnRecApplyList));
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.CS_REQ_GET_GUILD_TECH,        new MessageDispatcher.GameMsgFunc(OnRecTechList));
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.CS_REQ_GUILD_ACTIVITY_INFO,   new MessageDispatcher.GameMsgFunc(OnRecGuildActivity));
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_GUILD_MEMBER_LIST,        new MessageDispatcher.GameMsgFunc(OnRecGuildMember));
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_VISIT_GUILD_MEMBER,       new MessageDispatcher.GameMsgFunc(OnRecVisitMsg));
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_VICE_MASTER_TITLE_CHANGE, new MessageDispatcher.GameMsgFunc(OnRecPromoteMsg));
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.CS_REQ_QUIT_GUILD,           new MessageDispatcher.GameMsgFunc(OnRecQuitGuild));
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_APPLY_GUILD,              new MessageDispatcher.GameMsgFunc(OnRecApplyChangeMsg));
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_GUILD_MEMBER_INFO,        new MessageDispatcher.GameMsgFunc(OnRecMemberInfo));

        // Replies for the message-update flags, the guild message and the member messages.
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_GET_GUILD_MSG_FLAG,       new MessageDispatcher.GameMsgFunc(OnRecGuildInfoUpdate));
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_GET_GUILD_MSG,            new MessageDispatcher.GameMsgFunc(OnRecGuildMsg));
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_GET_GUILD_MEMBER_MSG,     new MessageDispatcher.GameMsgFunc(OnRecMemberMsg));

        // The label (icon) reply and the rename reply do not replace GuildBaseInfo. They patch
        // fields inside it.
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_MODIFY_GUILD_LABELS,     new MessageDispatcher.GameMsgFunc(OnRecGuildIcon));
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_MODIFY_GUILD_NAME,       new MessageDispatcher.GameMsgFunc(OnRecChangeGuildName));

        // Rows 1 and 2 are the same nType values that CheckCreateCondition treats as card soul and
        // diamond.
        CSVGuildCreateCost.Item pCardSoulItem = CSVGuildCreateCost.Instance().GetItem(1);
        CSVGuildCreateCost.Item pDiamondItem = CSVGuildCreateCost.Instance().GetItem(2);
        // Returns only when both rows are missing, which leaves both cost fields at 0.
        if (pCardSoulItem == null && pDiamondItem == null)
            return;

        Create_Need_CardSoul = pCardSoulItem.nCostCount;
        Create_Need_Diamond = pDiamondItem.nCostCount;
    }

    #region 公会基本信息
    /// <summary>
    /// Sends an empty GameEvent body, then calls the wait system for SC_GUILD_BASE_INFO with 0.1f
    /// and 5.0f.
    /// </summary>
    public void OnReqGuildBaseInfo()
    {
        sanguoprotocol.GameEvent ge = new sanguoprotocol.GameEvent();
        Game.Instance().GetNetMsgSender().Send(ge, ProtocolType.CS_REQ_GUILD_BASE_INIFO);
        Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)ProtocolType.SC_GUILD_BASE_INFO, 0.1f, 5.0f);
    }

    /// <summary>
    /// Replaces the whole cache, so labels or a name patched in earlier are overwritten by the
    /// server's copy. It then raises DTI_GuildInfo for listeners.
    /// </summary>
    public void OnRecGuildBaseInof(int iMsgType, System.IO.MemoryStream kStream)
    {
        GuildBaseInfo = NetReciever.m_kSerializer.Deserialize(kStream, typeof(SCGuildBaseInfo)) as SCGuildBaseInfo;
        PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_GuildInfo);
    }

    /// <summary>
    /// Returns null before the first base-info reply.
    /// </summary>
    public SCGuildBaseInfo OnGetGuildBaseInfo()
    {
        return GuildBaseInfo;
    }
    #endregion

    #region 公会消息
    /// <summary>
    /// Requests the news list. The reply goes to OnRecGuildNews under SC_REQ_GUILD_NEWS.
    /// </summary>
    public void OnReqGuildNews()
    {
        sanguoprotocol.GameEvent ge = new sanguoprotocol.GameEvent();
        Game.Instance().GetNetMsgSender().Send(ge, ProtocolType.CS_REQ_GUILD_NEWS);
        Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)ProtocolType.SC_REQ_GUILD_NEWS, 0.1f, 5.0f);
    }

    /// <summary>
    /// Rebuilds strNewNews from the whole reply, one line per entry, and raises DTI_GuildNews.
    /// </summary>
    public void OnRecGuildNews(int iMsgType, System.IO.MemoryStream kStream)
    {
        GuildNews = NetReciever.m_kSerializer.Deserialize(kStream, typeof(SCReqGuildNews)) as SCReqGuildNews;

        // On a null or empty reply it returns before touching strNewNews or the dirty flag, so the
        // previous news text stays visible.
        if (GuildNews == null || GuildNews.news == null || GuildNews.news.Count == 0)
            return;

        
        // Reset so that each reply builds the text from scratch instead of adding to the last one.
        strNewNews = string.Empty;

        for (int i = 0; i < GuildNews.news.Count; ++i)
        {
            // Entries whose op_type is numerically above SET_GUILD_LABELS are put in front of the
            // text, and the rest go at the end. Example: with entries A (low), B (high), C (low)
            // in that order, the text goes "A\n", then "B\nA\n", then "B\nA\nC\n".
            if (GuildNews.news[i].op_type > (uint)global::GuildNews.E_GUILD_NEWS.SET_GUILD_LABELS)
            {
                // Each piece ends with "\n" even when OnFromatNews returns an empty string, so
                // unhandled types still produce a blank line.
                strNewNews = OnFromatNews(GuildNews.news[i]) + "\n" + strNewNews;
            }
            else
            {
                strNewNews = strNewNews + OnFromatNews(GuildNews.news[i]) + "\n";
            }
        }       

        // Raised only after a non-empty list has been formatted.
        PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_GuildNews);
    }

    public string OnGetNewNews()
    {
        return strNewNews;
    }

    /// <summary>
    /// Returns one display line for a news entry, or an empty string for SET_GUILD_LABELS, for a
    /// SET_LEVEL level with no table row, for a WIN_FIGHT stage not listed, and for any op_type not
    /// listed. Most cases start with a colored date prefix.
    /// </summary>
    public string OnFromatNews(GuildNewsInfo kInfo)
    {
        string strResult = string.Empty;

        // The resource name is looked up for every entry by casting char_uid to ERewardType, but
        // only the DONATE case uses it.
        string strResouce = SYSInfoSystem.Instance().GetResourceName((ERewardType)(int)kInfo.char_uid);

        // Converts op_time with UT_TimeSystem.CTimeToDate. Month and day are joined without zero
        // padding and wrapped in the "[FFCC33]" color tag closed by "[-]".
        System.DateTime dt = UT_TimeSystem.CTimeToDate(kInfo.op_time);
        string strDate = "[FFCC33][" + dt.Year + "/" + dt.Month + "/" + dt.Day + "][-]";

        switch (kInfo.op_type)
        {
            // Donation line: the donor's name in its own color tag, then news_data, the resource
            // name and news_data1, in that order as the format arguments.
            case (uint)global::GuildNews.E_GUILD_NEWS.DONATE: //捐赠
               {
                   strResult = strDate +
                               string.Format(ConstString.UI_Guild_News_Donation,
                                             "[DB6200]" + kInfo.op_name + "[-]",
                                              kInfo.news_data.ToString(),                                                                                           
                                              strResouce,
                                              kInfo.news_data1.ToString());
               }
               break;
            case (uint)global::GuildNews.E_GUILD_NEWS.SET_LEVEL:
               {
                    // news_data is the level. Member count and tech level come from the
                    // CSVGuildLevel row for that level, and a missing row leaves the result empty.
                    int nLv = (int)kInfo.news_data;

                    CSVGuildLevel.Item pItem = CSVGuildLevel.Instance().GetItem(nLv);

                    if (pItem == null)
                        break;

                    int nPerson = pItem.nMemCount;
                    int nTech = pItem.nTechLevel;

                    strResult = strDate +
                           string.Format(ConstString.UI_Guild_News_Format02,
                                       nLv,
                                       nPerson,
                                       nTech);
               }       
               break;
            case (uint)global::GuildNews.E_GUILD_NEWS.SET_TECH: //科技
               {
                   // The tech type number is put into the format string as is, with no lookup.
                   int nTechType = (int)kInfo.news_data;

                   strResult = strDate +
                           string.Format(ConstString.UI_Guild_News_Format03, nTechType);
               }
               break;
            // Creation line made from the date prefix and char_name.
            case (uint)global::GuildNews.E_GUILD_NEWS.CREATE_GUILD: //创建
               {
                   string strName = kInfo.char_name;

                   strResult = strDate +
                           string.Format(ConstString.UI_Guild_News_Format04, strName);
               }
               break;
            case (uint)global::GuildNews.E_GUILD_NEWS.SET_GUILD_LABELS:
                break;
            // Guild-war result. char_uid is read as a rank value and news_data1 as the war stage.
            // Unlike the other cases, these strings get no date prefix.
            case (uint)global::GuildNews.E_GUILD_NEWS.WIN_FIGHT:  //军团战胜利
                {
                    int nRankValue = (int)kInfo.char_uid;
                    int nStageVal  = (int)kInfo.news_data;
                    guild_war_stage nStage = (guild_war_stage)kInfo.news_data1;
                    switch (nStage)
                    {
                        case guild_war_stage.STAGE_BID:
                            {
                                strResult = ConstString.UI_GuildWar_NewsInfo01;
                            }
                            break;

                        case guild_war_stage.STAGE_ROUND_DEPLOY:
                            {
                                // A rank value of 0 picks a different fixed string from any
                                // nonzero value.
                                if( nRankValue == 0 )
                                {
                                    strResult = ConstString.UI_GuildWar_NewsInfo03;
                                }
                                else
                                {
                                    string strRoundMsg = string.Empty;
                                    // The round text comes from SYSGuildBattleSystem, using the
                                    // current server time as a date and news_data as the value.
                                    Singleton<SYSGuildBattleSystem>.Instance().GetTextInfo(EGWTextType.EGWTT_Round, UT_TimeSystem.CTimeToDate(Singleton<UT_TimeSystem>.Instance().GetServerTime()), (int)kInfo.news_data, out strRoundMsg);
                                    strResult = string.Format(ConstString.UI_GuildWar_NewsInfo02, strRoundMsg);
                                }
                            }
                            break;
                        case guild_war_stage.STAGE_ROUND_BATTLE:
                            {
                                if( nRankValue == 0 )
                                {
                                    strResult = ConstString.UI_GuildWar_NewsInfo04;
                                }
                                else
                                {
                                    strResult = ConstString.UI_GuildWar_NewsInfo05;
                                }
                            }
                            break;
                        // Stages not listed in this inner switch leave the result empty.
                        case guild_war_stage.STAGE_IDLE:
                            {
                                strResult = ConstString.UI_GuildWar_NewsInfo06;
                            }
                            break;

                    }
                }
                break;
            case (uint)global::GuildNews.E_GUILD_NEWS.WIN_ADD_RES:  //公会战获得矿石
                {
                    // news_data is the place and news_data1 the amount, both cast to int for the
                    // format.
                    int iPlace = (int)kInfo.news_data;
                    int iRes = (int)kInfo.news_data1;
                    strResult = strDate + string.Format(ConstString.UI_GuildWar_NewsInfo07, iPlace, iRes);
                }
                break;
            case (uint)global::GuildNews.E_GUILD_NEWS.WIN_ADD_FIGHT : //公会战获得水晶
                {
                    // Same layout as the case above: place, then amount, each with its own format
                    // string.
                    int iPlace = (int)kInfo.news_data;
                    int iCystal = (int)kInfo.news_data1;
                    strResult = strDate + string.Format(ConstString.UI_GuildWar_NewsInfo08, iPlace, iCystal);
                }
                break;
            case (uint)global::GuildNews.E_GUILD_NEWS.WIN_ADD_POINT: //公会战获得威名
                {
                    // Only the place value is shown.
                    int iPlace = (int)kInfo.news_data;
                    strResult = strDate + string.Format(ConstString.UI_GuildWar_NewsInfo09, iPlace);
                }
                break;

            // Joins the actor's name (op_name) and the target's name (char_name) under a date
            // prefix.
            case (uint)global::GuildNews.E_GUILD_NEWS.GUILD_INIT_YOUTU://初始化游图资格
                {
                    string opName = kInfo.op_name;
                    string charName = kInfo.char_name;
                    strResult = strDate + string.Format(ConstString.UI_GuildNews01, opName, charName);
                }
                break;
        }

        return strResult;
    }
    #endregion


    #region 成员信息
    /// <summary>
    /// Asks for the player's own member info. The reply fills GuildMemberInfo, which GetDonateNum
    /// reads.
    /// </summary>
    public void OnReqMemberInfo()
    {
        sanguoprotocol.GameEvent ge = new sanguoprotocol.GameEvent();
        Game.Instance().GetNetMsgSender().Send(ge, ProtocolType.SC_GUILD_MEMBER_INFO);
        Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)ProtocolType.SC_GUILD_MEMBER_INFO, 0.1f, 5.0f);
    }

    /// <summary>
    /// Replaces the cache and raises DTI_GuildMemberInfo.
    /// </summary>
    public void OnRecMemberInfo(int iMsgType, System.IO.MemoryStream kStream)
    {
        GuildMemberInfo = NetReciever.m_kSerializer.Deserialize(kStream, typeof(SCGuildMemberInfo)) as SCGuildMemberInfo;
        PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_GuildMemberInfo);
    }

    public SCGuildMemberInfo GetMemberInfo()
    {
        return GuildMemberInfo;
    }
    #endregion


    #region 工会列表
    /// <summary>
    /// Clears first, because replies are appended to allGuildList instead of replacing it.
    /// </summary>
    public void ReqAllGuildList()
    {
        //收到返回信息前清空当前收到的信息
        ClearGuildList();

        // Empty body. The wait call below is keyed to SC_GUILD_LIST.
        sanguoprotocol.GameEvent ge = new sanguoprotocol.GameEvent(); //由于这个界面有搜索功能，所以这个消息会请求很多次
        Game.Instance().GetNetMsgSender().Send(ge, ProtocolType.CS_REQ_GUILD_LIST);
        Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)ProtocolType.SC_GUILD_LIST, 0.1f, 5.0f);
    }

    /// <summary>
    /// Installs a new object with empty lists, so OnRecGuildList can Add without null checks. UI
    /// code still holding the old reference keeps the old data.
    /// </summary>
    private void ClearGuildList()
    {
        allGuildList = new SCGuildList();
        allGuildList.applied_guilds = new System.Collections.Generic.List<uint>();
        allGuildList.guild_infos = new System.Collections.Generic.List<GuildDetailInfo>();
    }

    /// <summary>
    /// Appends every applied guild id and every guild entry from the reply to allGuildList, with no
    /// duplicate check. Example: a 3-guild reply followed by a 2-guild reply leaves 5 entries.
    /// </summary>
    public void OnRecGuildList(int iMsgType, System.IO.MemoryStream kStream)
    {
        SCGuildList glist = NetReciever.m_kSerializer.Deserialize(kStream, typeof(SCGuildList)) as SCGuildList;
        // A reply missing either list adds nothing for that list.
        if (glist.applied_guilds != null)
        {
            for (int i = 0; i < glist.applied_guilds.Count; i++)
            {
                allGuildList.applied_guilds.Add(glist.applied_guilds[i]);
            }
        }
        if (glist.guild_infos != null)
        {
            for (int i = 0; i < glist.guild_infos.Count; i++)
            {
                allGuildList.guild_infos.Add(glist.guild_infos[i]);
            }
        }

        // Raised after every reply, so listeners may see a partial list while more replies are
        // still arriving.
        PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_GuildList);
    }
    public SCGuildList GetGuildList()
    {
        return allGuildList;
    }
    #endregion

    #region 工会申请
    /// <summary>
    /// Same request type as the cancel below, told apart by op_type: 0 here and 1 there.
    /// </summary>
    public void ReqApplyGuildMsg(uint nGuildId)
    {
        //收到返回信息前清空列表
        ClearGuildList();

        CSReqApplyGuild req = new CSReqApplyGuild();
        req.guild_id = nGuildId;
        req.op_type = 0;
        // The reply is handled by OnRecApplyChangeMsg, which asks for the full list again.
        Game.Instance().GetNetMsgSender().Send(req, ProtocolType.CS_REQ_APPLY_GUILD);
        Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)ProtocolType.SC_APPLY_GUILD, 0.1f, 3.0f);
    }

    public void ReqCancelApplyGuildMsg(uint nGuildId)
    {
        //收到返回信息前清空列表
        ClearGuildList();

        // op_type 1 marks a cancellation of an earlier application to nGuildId.
        CSReqApplyGuild req = new CSReqApplyGuild();
        req.guild_id = nGuildId;
        req.op_type = 1;
        Game.Instance().GetNetMsgSender().Send(req, ProtocolType.CS_REQ_APPLY_GUILD);
        Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)ProtocolType.SC_APPLY_GUILD, 0.1f, 3.0f);
    }

    /// <summary>
    /// Shows the applied notice and raises DTI_GuildApplyResult. It then requests the list again,
    /// and that request clears allGuildList a second time before the new replies come in.
    /// </summary>
    public void OnRecApplyChangeMsg (int iMsgType, System.IO.MemoryStream kStream)
    {
        SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Guild_DoApply);
        PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_GuildApplyResult);

        ReqAllGuildList();
    }
    #endregion


    #region 公会创建
    /// <summary>
    /// nPayType goes into pay_id. CheckCreateCondition uses the same numbers: 1 for card soul and 2
    /// for diamond.
    /// </summary>
    public void OnReqCreateGuild(string strName, int nPayType)
    {
        CSReqCreateGuild req = new CSReqCreateGuild();
        req.guild_name = strName;
        req.pay_id = (uint)nPayType;
        Game.Instance().GetNetMsgSender().Send(req, ProtocolType.CS_REQ_CREATE_GUILD);
        Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)ProtocolType.SC_CREATE_GUILD, 0.1f, 3.0f);
    }

    /// <summary>
    /// Keeps the whole reply and copies the new guild's name into strCreateGuildName for
    /// GetCreateGuildName.
    /// </summary>
    public void OnRecCreateGuildMsg(int iMsgType, System.IO.MemoryStream kStream)
    {
        GuildCreate = NetReciever.m_kSerializer.Deserialize(kStream, typeof(SCCreateGuild)) as SCCreateGuild;
        strCreateGuildName = GuildCreate.guild_info.name;

        PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_GuildCreate);
    }

    public string GetCreateGuildName()
    {
        return strCreateGuildName;
    }

    public int GetCreateGuildCardSoul()
    {
        return Create_Need_CardSoul;
    }

    public int GetCreateGuildDiamond()
    {
        return Create_Need_Diamond;
    }


    /// <summary>
    /// Returns an empty string when the player can afford the creation cost, a not-enough message
    /// when they cannot, and "error" when the cost row is missing. Example: with 80 card soul and a
    /// cost of 100, nType 1 gives CardSoulNotEnough. An nType other than 1 or 2 that has a row
    /// returns an empty string.
    /// </summary>
    public string CheckCreateCondition(int nType)
    {
        string strResult = string.Empty;
        int nCardSoul = SYSInfoSystem.Instance().GetCardSoul();
        int nDiamond = SYSInfoSystem.Instance().GetMoney();

        CSVGuildCreateCost.Item pItem = CSVGuildCreateCost.Instance().GetItem(nType);
        if (pItem == null)
            return "error";
        switch (nType)
        {
            case 1:
                {
                    strResult = (nCardSoul < pItem.nCostCount ? ConstString.CardSoulNotEnough : string.Empty);
                }
                break;
            case 2:
                {
                    strResult = (nDiamond < pItem.nCostCount ? ConstString.MoneyNotEnough : string.Empty);
                }
                break;
        }

        return strResult;
    }

    /// <summary>
    /// Checks run in order (bad characters, then length, then sensitive words), and the first
    /// failure's message is returned. An empty string means the name passed.
    /// </summary>
    public string OnCheckName(string strName)
    {
        // The default pattern rejects any whitespace, double quote, single quote, ?, |, *, /, [ or
        // ]. The Korean pattern drops whitespace and the brackets from that set.
        System.Text.RegularExpressions.Regex rx = new System.Text.RegularExpressions.Regex("[\\s\\\"\\'?|*/\\[\\]]+");

        switch (Singleton<SdkInterface>.Instance().Data.Language)
        {
            case RegionLanguage.Korean:
                rx = new System.Text.RegularExpressions.Regex("[\\\"\\'?|*/]+");
                break;
            default:
                break;
        }

        // Only the pattern test uses the trimmed name. The length and sensitive-word checks below
        // use the untrimmed string, so leading or trailing spaces count toward the length.
        System.Text.RegularExpressions.Match match = rx.Match(strName.Trim());
        if (match.Success)
        {
            return ConstString.UI_Guild_Msg_InvalidName;
        }

        int nLeastLen;
        int nMaxLen;

        // Thai, English and Vietnamese allow 2 to 15 characters, and every other language 2 to 8.
        // Example: a 9-character name fails with the default limits but passes for English.
        switch (Singleton<SdkInterface>.Instance().Data.Language)
        {
            case RegionLanguage.Thailand:
            case RegionLanguage.English:
            case RegionLanguage.Vietnam:
                nLeastLen = 2;
                nMaxLen = 15;
                break;
            default:
                nLeastLen = 2;
                nMaxLen = 8;
                break;
        }

        if (strName.Length < nLeastLen || strName.Length > nMaxLen)
        {
            return string.Format(ConstString.UI_Guild_Msg_FormatName, nLeastLen, nMaxLen);
        }

        if (Singleton<SYSSensitiveWord>.Instance().CheckSensitiveWord(strName))
        {
            return ConstString.UI_Guild_Msg_SensitiveName;
        }

        return string.Empty;
    }

    /// <summary>
    /// Returns 2 as the minimum for all four content types. The maximum is the matching constant:
    /// notice 50, description 30 (the news limit), message 100, name 8. Any other type returns 0.
    /// </summary>
    public int GetNameLimit(EGuildContentType eType, bool bMin)
    {
        int nResult = 0;

        switch (eType)
        {
            case EGuildContentType.EGCT_Notice :
                if (bMin == true)
                {
                    nResult = 2;
                }
                else
                {
                    nResult = Guild_Notice_LimitChar;
                }
                break;
            case EGuildContentType.EGCT_Desc:
                if (bMin == true)
                {
                    nResult = 2;
                }
                else
                {
                    nResult = Guild_News_LimitChar;
                }
                break;
            case EGuildContentType.EGCT_Msg :
                if (bMin == true)
                {
                    nResult = 2;
                }
                else
                {
                    nResult = Guild_Msg_LimitChar;
                }
                break;
            case EGuildContentType.EGCT_Name:
                if (bMin == true)
                {
                    nResult = 2;
                }
                else
                {
                    nResult = Guild_Name_LimitChar;
                }
                break;
        }

        return nResult;
    }

    /// <summary>
    /// eType is matched against EditMessageBox constants or the EGCT_Msg value. Any other value
    /// leaves nMaxLen at 0, so every non-empty text then fails the length check.
    /// </summary>
    public string OnCheckContent(string strName, int eType)
    {
        int nMaxLen = 0;

        switch (eType)
        {
            case EditMessageBox.EDIT_DESC_TYPE_NOTICE:
                nMaxLen = Guild_Notice_LimitChar;
                break;
            case EditMessageBox.EDIT_DESC_TYPE_TITLE:
                nMaxLen = Guild_News_LimitChar;
                // In Korean, the title uses the notice limit of 50 instead of 30.
                if (Singleton<SdkInterface>.Instance().Data.Language == RegionLanguage.Korean)
                {
                    nMaxLen = Guild_Notice_LimitChar;
                }
                break;
            case (int)EGuildContentType.EGCT_Msg:
                {
                    nMaxLen = Guild_Msg_LimitChar;
                }
                break;
        }
        
        // Same character rules as names, except that the Korean pattern here still rejects
        // brackets and only allows whitespace.
        System.Text.RegularExpressions.Regex rx = new System.Text.RegularExpressions.Regex("[\\s\\\"\\'?|*/\\[\\]]+");

        switch (Singleton<SdkInterface>.Instance().Data.Language)
        {
            case RegionLanguage.Korean:
                rx = new System.Text.RegularExpressions.Regex("[\\\"\\'?|*/\\[\\]]+");
                break;
            default:
                break;
        }
        System.Text.RegularExpressions.Match match = rx.Match(strName.Trim());
        if (match.Success)
        {
            return ConstString.UI_Guild_Content_Err01;
        }

        // Content needs at least 1 character. Example: a 51-character notice returns Err02
        // formatted with 50.
        if (strName.Length < 1 || strName.Length > nMaxLen)
        {
            return string.Format(ConstString.UI_Guild_Content_Err02, nMaxLen);
        }

        if (Singleton<SYSSensitiveWord>.Instance().CheckSensitiveWord(strName))
        {
            return ConstString.UI_Guild_Content_Err03;
        }

        return string.Empty;
    }


    /// <summary>
    /// Stores the new notice text, raises DTI_GuildNotice, and shows the modify-done notice.
    /// </summary>
    public void OnRecGuildNotice(int iMsgType, System.IO.MemoryStream kStream)
    {
        GuildNotice = NetReciever.m_kSerializer.Deserialize(kStream, typeof(SCModifyGuildNotice)) as SCModifyGuildNotice;
        strNewNotice = GuildNotice.new_notice;

        PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_GuildNotice);
        SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Guild_NoticeModifDone);
    }

    public string OnGetNewNtoice()
    {
        return strNewNotice;
    }

    /// <summary>
    /// Sends the new notice text. The reply handled above shows the success notice.
    /// </summary>
    public void OnReqModifiedNotice(string strText)
    {
        CSReqModifyGuildNotice req = new CSReqModifyGuildNotice();
        req.new_notice = strText;
        Game.Instance().GetNetMsgSender().Send(req, ProtocolType.CS_REQ_MODIFY_GUILD_NOTICE);
        Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)ProtocolType.SC_MODIFY_GUILD_NOTICE, 0.1f, 1.5f);
    }
     #endregion

    #region 捐献
    /// <summary>
    /// nType counts from 0, while table rows count from 1. Row nType+1 gives the amount: type 0 is
    /// checked against card soul, and types 1 and 2 against diamonds. Example: nType 2 reads row 3.
    /// A missing row returns "error".
    /// </summary>
    public string CheckContributeCondition(int nType)
    {
        string strResult = string.Empty;
        int nCardSoul = SYSInfoSystem.Instance().GetCardSoul();
        int nDiamond  = SYSInfoSystem.Instance().GetMoney();

        CSVGuildDonation.Item pItem = CSVGuildDonation.Instance().GetItem(nType + 1);
        if (pItem == null)
            return "error";
        switch (nType)
        {
            case 0:
                {
                    strResult = (nCardSoul < pItem.nDonationCount ? ConstString.CardSoulNotEnough : string.Empty);
                }
                break;
            case 1:
                {
                    strResult = (nDiamond < pItem.nDonationCount ? ConstString.MoneyNotEnough : string.Empty);
                }
                break;
            case 2:
                {
                    strResult = (nDiamond < pItem.nDonationCount ? ConstString.MoneyNotEnough : string.Empty);
                }
                break;

        }        

        return strResult;
    }

    /// <summary>
    /// nType is sent as donate_id unchanged, whereas CheckContributeCondition reads row nType+1 for
    /// the same nType.
    /// </summary>
    public void OnReqContribute(int nType)
    {
        CSReqDonateToGuild req = new CSReqDonateToGuild();
        req.donate_id = (uint)nType;
        Game.Instance().GetNetMsgSender().Send(req, ProtocolType.CS_REQ_DONATE_TO_GUILD);
        Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)ProtocolType.SC_DONATE_TO_GUILD, 0.1f, 3.0f);
    }

    /// <summary>
    /// Only the daily and hourly donation limit codes produce a notice. Other codes are ignored
    /// here.
    /// </summary>
    private void OnRecContributeEvent()
    {
        sanguoprotocol.GameEvent ge = PlayerData.Instance().GetGameEvent();
        if (ge.eventtype != MessageDispatcher.GameEvent_Type.GET_GUILD_DONATION)
            return;

        switch (ge.intparam[0])
        {
            case (int)GuildServerError.GUILD_ERR_DONATION_DAY_LIMIT:
                SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Guild_CannotDonation);
                break;
            case (int)GuildServerError.GUILD_ERR_DONATION_HOUR_LIMIT:
                SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Guild_HasDonation);
                break;

        }

    }

    /// <summary>
    /// Stores the donation result for GetDonateResult and raises DTI_GuildDonation.
    /// </summary>
    private void OnRecContributeMsg(int iMsgType, System.IO.MemoryStream kStream)
    {
        DonateGuild = NetReciever.m_kSerializer.Deserialize(kStream, typeof(SCDonateToGuild)) as SCDonateToGuild;
        PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_GuildDonation);
    }

    public SCDonateToGuild GetDonateResult()
    {
        return DonateGuild;
    }

    /// <summary>
    /// Reads the contribution from the cached member info, so OnRecMemberInfo must have run first.
    /// </summary>
    public int GetDonateNum()
    {
        return (int)GuildMemberInfo.member_self.cur_contribution;
    }
    #endregion

    #region 解散
    /// <summary>
    /// Empty body. The result reaches OnRecDissolveMsg, which only raises a dirty flag.
    /// </summary>
    public void OnReqDissolveGuild()
    {
        sanguoprotocol.GameEvent req = new sanguoprotocol.GameEvent();
        Game.Instance().GetNetMsgSender().Send(req, ProtocolType.CS_REQ_DISMISS_GUILD);
        Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)ProtocolType.CS_REQ_MODIFY_GUILD_DESC, 0.1f, 3.0f);
    }

    /// <summary>
    /// The reply body is not read.
    /// </summary>
    private void OnRecDissolveMsg(int iMsgType, System.IO.MemoryStream kStream)
    {
        PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_GuildDissolve);
    }
    #endregion

    #region 公会简介
    /// <summary>
    /// The new description is sent. The reply handler only shows a notice and updates no cache.
    /// </summary>
    public void OnReqModifDesc(string strText)
    {
        CSReqModifyGuildDesc req = new CSReqModifyGuildDesc();
        req.new_desc = strText;
        Game.Instance().GetNetMsgSender().Send(req, ProtocolType.CS_REQ_MODIFY_GUILD_DESC);
        Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)ProtocolType.CS_REQ_MODIFY_GUILD_DESC, 0.1f, 3.0f);
    }

    public void OnRecModifDesc(int iMsgType, System.IO.MemoryStream kStream)
    {
        SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Guild_DescModifDone);
    }
    #endregion

    #region 请求列表
    /// <summary>
    /// Requests pending applicants. The reply fills GuildApplyList through OnRecApplyList.
    /// </summary>
    public void OnReqApplyList()
    {
        sanguoprotocol.GameEvent req = new sanguoprotocol.GameEvent();
        Game.Instance().GetNetMsgSender().Send(req, ProtocolType.CS_REQ_GUILD_APPLICANTS);
        Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)ProtocolType.CS_REQ_GUILD_APPLICANTS, 0.1f, 3.0f);
    }

    /// <summary>
    /// Replaces the applicant cache and raises DTI_GuildApplyList.
    /// </summary>
    public void OnRecApplyList(int iMsgType, System.IO.MemoryStream kStream)
    {
        GuildApplyList = NetReciever.m_kSerializer.Deserialize(kStream, typeof (SCReqGuildApplicants)) as SCReqGuildApplicants;
        PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_GuildApplyList);
    }

    public SCReqGuildApplicants OnGetApplyList()
    {
        return GuildApplyList;
    }

    /// <summary>
    /// Turns the server's apply error code into a notice. The first two codes share one message,
    /// and unlisted codes show nothing.
    /// </summary>
    public void OnRecApplyMsg()
    {
        sanguoprotocol.GameEvent ge = PlayerData.Instance().GetGameEvent();
        if (ge.eventtype != MessageDispatcher.GameEvent_Type.GET_GUILD_APPLY_MSG)
            return;

        int errCode = ge.intparam[0];
        switch (errCode)
        {
            case (int)GuildServerError.GUILD_ERR_APPLICANT_LEVEL_TOO_LOW:
            {
                SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_GuildApplyMsg01);
            } 
            break;
            case (int)GuildServerError.GUILD_ERR_NOT_ALLOW_TO_JOIN:
            {
                SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_GuildApplyMsg01);
            } 
            break;
            case (int)GuildServerError.GUILD_ERR_IS_TOO_LOW:
            {
                SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_GuildApplyMsg02);
            } 
            break;
            case (int)GuildServerError.GUILD_ERR_GUILD_IS_FULL:
            {
                SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Guild_GuildIsFull);
            }
            break;
            case (int)GuildServerError.GUILD_ERR_HAD_APPLIED: //已经申请过工会
            {
                SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Guild_ApplyAlready);
            }
            break;
            case (int)GuildServerError.GUILD_ERR_LIMIT_GUILD_NAME ://名字已存在
            {
                SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Guild_Exist_Name);
            }
            break;
            case (int)GuildServerError.GUILD_ERR_LIMIT_APPLY_GUILD_COUNT :
            {
                SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Guild_Applyed_Max);
            }
            break;
            case (int)GuildServerError.GUILD_ERR_ALREADY_IN_GUILD :
            {
                SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Guild_HasGuild);
            }
            break;
        }
    }
    #endregion

    #region 批量拒绝申请
    /// <summary>
    /// Empty body. Success is reported through the GET_GUILD_APPLY_REFUSE_ALL event instead of a
    /// decoded reply.
    /// </summary>
    public void OnReqRefuseAll()
    {
        sanguoprotocol.GameEvent req = new sanguoprotocol.GameEvent();
        Game.Instance().GetNetMsgSender().Send(req, ProtocolType.CS_REQ_REFUSE_ALL_APPLICANT);
        Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)ProtocolType.CS_REQ_GUILD_APPLICANTS, 0.1f, 3.0f);
    }

    /// <summary>
    /// Shows a success notice and raises DTI_GuildRefuseAll so the applicant list can be refreshed.
    /// </summary>
    public void OnRecApplyRefuseAll()
    {
        sanguoprotocol.GameEvent ge = PlayerData.Instance().GetGameEvent();
        if (ge.eventtype != MessageDispatcher.GameEvent_Type.GET_GUILD_APPLY_REFUSE_ALL)
            return;

        SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Guild_DoSuccess);
        PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_GuildRefuseAll);
    }
    #endregion

    #region 通过请求
    /// <summary>
    /// No wait screen here. The outcome arrives as a GET_GUILD_RATIFY_MSG event handled below.
    /// </summary>
    public void OnRatifyPlayer(uint playerId)
    {
        CSReqPassGuildApplicant req = new CSReqPassGuildApplicant();
        req.applicant_uid = playerId;
        Game.Instance().GetNetMsgSender().Send(req, ProtocolType.CS_REQ_PASS_GUILD_APPLICANT);
    }

    /// <summary>
    /// Each listed code shows one notice, and unlisted codes are ignored.
    /// </summary>
    public void OnRecRatifyMsg()
    {
        sanguoprotocol.GameEvent ge = PlayerData.Instance().GetGameEvent();
        if (ge.eventtype != MessageDispatcher.GameEvent_Type.GET_GUILD_RATIFY_MSG)
            return;
        
        int errCode = ge.intparam[0];

        switch (errCode)
        {
            case (int)GuildServerError.GUILD_ERR_APPLICANT_CAN_NOT_DISAGREE : //取消申请
                {
                    SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Guild_Cancel_Applied);
                }
                break;
            case (int)GuildServerError.GUILD_ERR_APPLICANT_CAN_NOT_AGREE : //对方已加入其他公会
                {
                    SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Guild_PassedOther);
                }
                break;
            // Closes the guild list UI, if it is open, before the notice is shown.
            case (int)GuildServerError.GUILD_ERR_YOU_HAS_BEEN_IN_OTHER_GUILD: //你已经在其他工会
                {
                    if (Singleton<UIManager>.Instance().IsUIOpen(FULLSCREENUI.UI_Guild_List,true))
                    {
                        Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_Guild_List);
                    }
                    SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_GuildApplied);  
                }
                break;
            case (int)GuildServerError.GUILD_ERR_APPLICANT_HAS_JOIN : //被请求者已经通过了其他人的请求
                {
                    SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Guild_PassedAlready);
                }
                break;
            case (int)GuildServerError.GUILD_ERR_ADD_MEMBER_ERR: //该工会人数已满
                {
                    SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Guild_MemberMax);
                }
                break;
            case (int)GuildServerError.GUILD_SERV_ERR_IN_OTHER_GUILD_NOW:
                {
                    SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Guild_Apply_Success);
                }
                break;
        }            
    }
    #endregion
    
    #region 当前科技信息
    /// <summary>
    /// Requests tech data. The reply fills GuildTech for GetTechList.
    /// </summary>
    public void OnReqTechList()
    {
        sanguoprotocol.GameEvent req = new sanguoprotocol.GameEvent();
        Game.Instance().GetNetMsgSender().Send(req, ProtocolType.CS_REQ_GET_GUILD_TECH);
        Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)ProtocolType.CS_REQ_GET_GUILD_TECH, 0.1f, 3.0f);
    }

    /// <summary>
    /// Replaces the tech cache and raises DTI_GuildTech.
    /// </summary>
    public void OnRecTechList(int iMsgType, System.IO.MemoryStream kStream)
    {
        GuildTech = NetReciever.m_kSerializer.Deserialize(kStream, typeof (SCGetGuildTech)) as SCGetGuildTech;
        PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_GuildTech);
    }

    public SCGetGuildTech GetTechList()
    {
        return GuildTech;
    }
    #endregion

    #region 公会活动信息
    /// <summary>
    /// Requests activity data. The reply fills GuildActivity for GetGuildActivity.
    /// </summary>
    public void OnReqGuildActivity()
    {
        sanguoprotocol.GameEvent req = new sanguoprotocol.GameEvent();
        Game.Instance().GetNetMsgSender().Send(req, ProtocolType.CS_REQ_GUILD_ACTIVITY_INFO);
        Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)ProtocolType.CS_REQ_GUILD_ACTIVITY_INFO, 0.1f, 3.0f);
    }

    /// <summary>
    /// Replaces the activity cache and raises DTI_GuildActivity.
    /// </summary>
    public void OnRecGuildActivity(int iMsgType, System.IO.MemoryStream kStream)
    {
        GuildActivity = NetReciever.m_kSerializer.Deserialize(kStream, typeof(SCGuildActivityInfo)) as SCGuildActivityInfo;
        PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_GuildActivity);
    }

    public SCGuildActivityInfo GetGuildActivity()
    {
        return GuildActivity;
    }
    #endregion

    #region 成员列表
    /// <summary>
    /// Requests the member list. The reply fills GuildMemberList for GetGuildMember.
    /// </summary>
    public void OnReqGuildMember()
    {
        sanguoprotocol.GameEvent req = new sanguoprotocol.GameEvent();
        Game.Instance().GetNetMsgSender().Send(req, ProtocolType.CS_REQ_GUILD_MEMBER_LIST);
        Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)ProtocolType.SC_GUILD_MEMBER_LIST, 0.1f, 3.0f);
    }

    /// <summary>
    /// Replaces the member list cache and raises DTI_GuildMember.
    /// </summary>
    public void OnRecGuildMember(int iMsgType, System.IO.MemoryStream kStream)
    {
        GuildMemberList = NetReciever.m_kSerializer.Deserialize(kStream, typeof(SCReqGuildMemberList)) as SCReqGuildMemberList;
        PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_GuildMember);
    }

    public SCReqGuildMemberList GetGuildMember()
    {
        return GuildMemberList;
    }

    /// <summary>
    /// Maps a GuildPosition value to its title string. Any other value gives an empty string.
    /// </summary>
    public string GetPostName(int nType)
    {
        string strPost = string.Empty;
        switch (nType)
        {
            case (int)GuildPosition.LEADER:
                {
                    strPost = ConstString.UI_GuildPostName03;
                }
                break;
            case (int)GuildPosition.VICE_LEADER:
                {
                    strPost = ConstString.UI_GuildPostName02;
                }
                break;
            case (int)GuildPosition.MEMBER:
                {
                    strPost = ConstString.UI_GuildPostName01;
                }
                break;
        }

        return strPost;
    }
    #endregion

    #region 访问成员
    /// <summary>
    /// The id is cast to uint for visiting_uid. This wait call uses 0.5f and 1.0f, unlike the
    /// others.
    /// </summary>
    public void OnReqVisit(int nId)
    {
        CSReqVisitGuildMember req = new CSReqVisitGuildMember();
        req.visiting_uid = (uint)nId;
        Game.Instance().GetNetMsgSender().Send(req, ProtocolType.CS_REQ_VISIT_GUILD_MEMBER);
        Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)ProtocolType.SC_VISIT_GUILD_MEMBER, 0.5f, 1.0f);
    }

    /// <summary>
    /// Returns when intparam is empty. The being-visited case also needs at least one string
    /// parameter, the visitor's name, before it formats its notice.
    /// </summary>
    public void OnRecVisit()
    {
        sanguoprotocol.GameEvent ge = PlayerData.Instance().GetGameEvent();
        if (ge.eventtype != MessageDispatcher.GameEvent_Type.GET_GUILD_VISIT)
            return;
        if (ge.intparam.Count < 1)
            return;
        
        int errCode = ge.intparam[0];
        switch (errCode)
        {
            case (int)GuildServerError.GUILD_ERR_VISIT_COUNT_LIMIT : //访问达到上限
                {
                    SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_GuildVisitErr01);
                }
                break;
            case (int)GuildServerError.GUILD_ERR_ALREADY_DONATION : //已经捐赠过
                {
                    SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_GuildVisitErr02);
                }
                break;
            case (int)GuildServerError.GUILD_ERR_ALREADY_VISITED : //今日已经访问过对方
                {
                    SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_GuildVisitErr03);
                }
                break;
            case (int)GuildServerError.GUILD_ERR_VISITED : //被访问
                {
                    if (ge.strparam.Count < 1) return;

                    SYSInfoSystem.Instance().AddUIMessageNotice(string.Format(ConstString.UI_Guild_BeVisit, ge.strparam[0]));
                }
                break;
            case (int)GuildServerError.GUILD_ERR_VISIT_IS_YOU_SELF :
                {
                    SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_GuildVisitErr04);
                }
                break;
        }
    }

    /// <summary>
    /// Replaces the visit cache and raises DTI_GuildVisit.
    /// </summary>
    public void OnRecVisitMsg(int iMsgType, System.IO.MemoryStream kStream)
    {
        GuildVisit = NetReciever.m_kSerializer.Deserialize(kStream, typeof(SCVisitGuildMember)) as SCVisitGuildMember;
        PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_GuildVisit);
    }

    public SCVisitGuildMember GetVisit()
    {
        return GuildVisit;
    }
    #endregion

    #region 驱逐
    /// <summary>
    /// No wait screen. The result arrives as a GET_GUILD_EXILE event.
    /// </summary>
    public void OnReqExile(int nId)
    {
        CSReqKickoffGuildMember req = new CSReqKickoffGuildMember();
        req.member_uid = (uint)nId;
        Game.Instance().GetNetMsgSender().Send(req, ProtocolType.CS_REQ_KICKOFF_GUILD_MEMBER);
    }

    /// <summary>
    /// Needs at least one int parameter. CAN_NOT_KICK also needs a name string, and it refreshes
    /// members through DTI_GuildMemberChange.
    /// </summary>
    public void OnRecExile()
    {
        sanguoprotocol.GameEvent ge = PlayerData.Instance().GetGameEvent();
        if (ge.eventtype != MessageDispatcher.GameEvent_Type.GET_GUILD_EXILE)
            return;

        if (ge.intparam.Count < 1)
            return;

        int errCode = ge.intparam[0];

        switch (errCode)
        {
            case (int)GuildServerError.GUILD_ERR_KICKOFF_NO_RIGHT : //权限不够，不能驱逐成员
                {
                    SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_GuildExileErr01);
                }
                break;
            case (int)GuildServerError.GUILD_ERR_NO_THIS_MEMBER :  //成员不存在，可能已经不是工会成员
                {
                    SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_GuildExileErr02);
                }
                break;
            case (int)GuildServerError.GUILD_ERR_CAN_NOT_KICK:
                {
                    if (ge.strparam.Count < 1) return;
                    SYSInfoSystem.Instance().AddUIMessageNotice(string.Format(ConstString.UI_GuildExileErr04, ge.strparam[0]));  
                    PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_GuildMemberChange);             
                }
                break;
            // This case shows a notice and, when the player is in either guild scene, stops the
            // guild audio and loads the scene saved by EnterGuildScene.
            case (int)GuildServerError.GUILD_ERR_KICKED_TOO_FREQUENT :
                {
                    SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_GuildBeKick);
					ELevel eCurLvl = Game.Instance().GetCurScene();
					if( eCurLvl == ELevel.LVL_Guild_Day || eCurLvl == ELevel.LVL_Guild_Night )
					{
						AudioPlayer.Instance().Stop (AUDIO_TYPE.AT_Guild);
						Game.Instance().LoadScene(SYSInfoSystem.Instance().GetLastScene(), false, false, 0);
					}
                }
                break;
        }
    }
    #endregion

    #region 任免
    /// <summary>
    /// Both values are cast to uint. The result comes back either as SC_VICE_MASTER_TITLE_CHANGE on
    /// success or as a GET_GUILD_PROMOTE event.
    /// </summary>
    public void OnReqPromote(int nType, int nId)
    {
        CSReqViceMasterTitleChange req = new CSReqViceMasterTitleChange();
        req.op_type = (uint)nType;
        req.op_uid = (uint)nId;
        Game.Instance().GetNetMsgSender().Send(req, ProtocolType.CS_REQ_VICE_MASTER_TITLE_CHANGE);
        Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)ProtocolType.SC_VICE_MASTER_TITLE_CHANGE, 0.1f, 3.0f);
    }

    /// <summary>
    /// Unlike the other event handlers, this one has a default branch, so any code not listed
    /// (including a success code, if one is sent) shows the generic failure notice.
    /// </summary>
    public void OnRecPromote()
    {
        sanguoprotocol.GameEvent ge = PlayerData.Instance().GetGameEvent();
        if (ge.eventtype != MessageDispatcher.GameEvent_Type.GET_GUILD_PROMOTE)
            return;

        if (ge.intparam.Count < 1)
            return;

        int errCode = ge.intparam[0];
        switch (errCode)
        {
            case (int)GuildServerError.GUILD_ERR_KICKOFF_NO_RIGHT :
                {
                    SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_GuildExileErr01);
                }
                break;
            case (int)GuildServerError.GUILD_ERR_NO_THIS_MEMBER : //指派的目标玩家已经不在工会
                {
                    SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_GuildExileErr02);
                }
                break;
            case (int)GuildServerError.GUILD_ERR_YOU_ARE_NOT_LEADER :  //不是会长，没有权限
                {
                    SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_GuildExileErr03);
                }
                break;
            case (int)GuildServerError.GUILD_ERR_NUM_LESS_TWO : //人数少于两人
                {
                    SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Guild_PromoteErr01);
                }
                break;
            case (int)GuildServerError.GUILD_ERR_POSITION_TOP : //任命副会长，但已经到达上限
                {
                    SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Guild_PromoteErr02);
                }
                break;
            case (int)GuildServerError.GUILD_ERR_SELF_IS_VICE_LEADER : //任命自己为会长，但自己是副会长
                {
                    SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_GuildExileErr05);
                }
                break;
            case (int)GuildServerError.GUILD_ERR_TARGET_IS_VICE_LEADER :  //任命副会长，但目标已经是副会长
                {
                    SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_GuildExileErr06);
                }
                break;
            default:
                {
                    SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Guild_DoFail);
                }
                break;
        }
    }

    /// <summary>
    /// Success path for promotion. It shows a notice and raises DTI_GuildMemberChange, and the
    /// reply body is not read.
    /// </summary>
    public void OnRecPromoteMsg(int iMsgType, System.IO.MemoryStream kStream)
    {
        SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Guild_DoSuccess);
        PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_GuildMemberChange);
    }
    #endregion

    #region 使用聚宝令
    /// <summary>
    /// Both cornucopia requests send empty bodies without a wait screen. Their results come back as
    /// events.
    /// </summary>
    public void OnReqUseOrder()
    {
        sanguoprotocol.GameEvent req = new sanguoprotocol.GameEvent();
        Game.Instance().GetNetMsgSender().Send(req, ProtocolType.CS_REQ_INVEST_JUNLING_JUBAOPEN);
    }

    public void OnReqReward()
    {
        sanguoprotocol.GameEvent req = new sanguoprotocol.GameEvent();
        Game.Instance().GetNetMsgSender().Send(req, ProtocolType.CS_REQ_GAIN_REWARD_JUBAOPEN);
    }

    /// <summary>
    /// Only the success code raises DTI_GuildCornucopia, and other codes show at most a notice.
    /// </summary>
    public void OnRecCornucopia()
    {
        sanguoprotocol.GameEvent ge = PlayerData.Instance().GetGameEvent();
        if (ge.eventtype != MessageDispatcher.GameEvent_Type.GET_GUILD_CORNUCOPIA)
            return;

        if (ge.intparam.Count < 1)
            return;

        int errCode = ge.intparam[0];
        switch (errCode)
        {
            case (int)GuildServerError.GUILD_ERR_SUCCESS :
                {
                    SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Guild_CornucopiaNotice01);
                    PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_GuildCornucopia);
                }
                break;
            case (int)GuildServerError.GUILD_ERR_NEED_JUBAOLING:
                {
                    SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Guild_CornucopiaNotice02);
                }
                break;
        }
    }

    /// <summary>
    /// On success it needs three int parameters. When intparam[2] is nonzero, both [1] and [2] are
    /// shown. Example: [success, 100, 0] shows Notice05 with 100.
    /// </summary>
    public void OnRecCornucopiaReward()
    {
        sanguoprotocol.GameEvent ge = PlayerData.Instance().GetGameEvent();
        if (ge.eventtype != MessageDispatcher.GameEvent_Type.GET_GUILD_CORNUCOPIA_REWARD)
            return;

        if (ge.intparam.Count < 1)
            return;

        int errCode = ge.intparam[0];
        switch (errCode)
        {
            case (int)GuildServerError.GUILD_ERR_SUCCESS:
                {
                    if (ge.intparam.Count < 3) return;
                    if (ge.intparam[2] != 0)
                    {
                        SYSInfoSystem.Instance().AddUIMessageNotice(string.Format(ConstString.UI_Guild_CornucopiaNotice03, ge.intparam[1], ge.intparam[2]));
                    }
                    else
                    {
                        SYSInfoSystem.Instance().AddUIMessageNotice(string.Format(ConstString.UI_Guild_CornucopiaNotice05, ge.intparam[1]));
                    }
                }
                break;
            case (int)GuildServerError.GUILD_ERR_QUGUT_JUBAOLING_ERR:
                {
                    SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Guild_CornucopiaNotice04);
                }
                break;
        }
    }
    #endregion

    #region 退出公会
    /// <summary>
    /// Asks to leave the guild. The reply is handled by OnRecQuitGuild.
    /// </summary>
    public void OnReqQuitGuild()
    {
        sanguoprotocol.GameEvent req = new sanguoprotocol.GameEvent();
        Game.Instance().GetNetMsgSender().Send(req, ProtocolType.CS_REQ_QUIT_GUILD);
        Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)ProtocolType.CS_REQ_QUIT_GUILD, 0.1f, 3.0f);
    }

    /// <summary>
    /// After the notice it stops the guild audio and loads the scene that EnterGuildScene recorded.
    /// </summary>
    public void OnRecQuitGuild(int iMsgType, System.IO.MemoryStream kStream)
    {
        PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_GuildQuit);
        SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Guild_Quit);
		AudioPlayer.Instance().Stop (AUDIO_TYPE.AT_Guild);
		ELevel eNextLevel = SYSInfoSystem.Instance().GetLastScene();
		Game.Instance().LoadScene(eNextLevel, false, false, 0);
	}
	#endregion

	#region 进入公会场景
	/// <summary>
	/// Chooses the day or night guild scene from the device's local hour: hours 6 to 18 inclusive
	/// give day. Example: 18:59 is hour 18, so day, while 19:00 and 5:59 are night. Passing
	/// dontsave true keeps the scene recorded earlier, which is where quitting returns to.
	/// </summary>
	public void EnterGuildScene(bool dontsave = false)
	{
		int nHour = System.DateTime.Now.Hour;
		if( dontsave == false ) 
		{
			SYSInfoSystem.Instance().SetLastScene(Game.Instance().GetCurScene());
		}
		// The scene music is stopped before the guild scene is loaded, and looping guild audio
		// starts after the load call.
		AudioPlayer.Instance().Stop (AUDIO_TYPE.AT_SCENE_BGM);
        if (nHour <= 18 && nHour >= 6)
        {
            Game.Instance().LoadScene(ELevel.LVL_Guild_Day, true, false, 0);
            AudioPlayer.Instance().Play (AUDIO_TYPE.AT_Guild, "UIAudio/Guild/day", true, 1f, null);
        }
        else 
        {
            Game.Instance().LoadScene(ELevel.LVL_Guild_Night, true, false, 0);
            AudioPlayer.Instance().Play (AUDIO_TYPE.AT_Guild, "UIAudio/Guild/night", true, 1f, null);
        }
    }
    #endregion

    #region 公会信息推送
    /// <summary>
    /// Sends an empty request with no wait screen. The reply fills GuildMsgUpdateFlag.
    /// </summary>
    public void OnReqGuildInfoUpdate()
    {
        sanguoprotocol.GameEvent ge = new sanguoprotocol.GameEvent();
        Game.Instance().GetNetMsgSender().Send(ge, ProtocolType.CS_REQ_GET_GUILD_MSG_FLAG);
    }

    private void OnRecGuildInfoUpdate(int iMsgType, System.IO.MemoryStream kStream)
    {
        GuildMsgUpdateFlag = NetReciever.m_kSerializer.Deserialize(kStream, typeof(SCGetGuildMsgFlag)) as SCGetGuildMsgFlag;
        PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_GuildMsgUpdateFlag);
    }

    /// <summary>
    /// True when either the guild flag or the member message flag equals 1.
    /// </summary>
    public bool GetGuildInfoUpdateFlag()
    {
        if (GuildMsgUpdateFlag.guild_msg_flag == 1
            || GuildMsgUpdateFlag.member_msg_flag == 1)
            return true;

        return false;
    }

    public void OnReqGetGuildMsg()
    {
        sanguoprotocol.GameEvent ge = new sanguoprotocol.GameEvent();
        Game.Instance().GetNetMsgSender().Send(ge, ProtocolType.CS_REQ_GET_GUILD_MSG);   
    }

    /// <summary>
    /// Raises the same DTI_GuildMsgUpdateFlag as the flag reply does, not a separate message flag.
    /// </summary>
    private void OnRecGuildMsg(int iMsgType, System.IO.MemoryStream kStream)
    {
        GuildMsg = NetReciever.m_kSerializer.Deserialize(kStream, typeof(SCGetGuildMsg)) as SCGetGuildMsg;
        PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_GuildMsgUpdateFlag);
    }

    public SCGetGuildMsg GetGuildMsg()
    {
        return GuildMsg;
    }

    /// <summary>
    /// Sends the new guild message with no wait screen and no reply handler of its own.
    /// </summary>
    public void OnReqModifyGuildMsg(string msg)
    {
        CSReqModifyGuildMsg Req = new CSReqModifyGuildMsg();
        Req.new_msg = msg;
        Game.Instance().GetNetMsgSender().Send(Req, ProtocolType.CS_REQ_MODIFY_GUILD_MSG);
    }

    /// <summary>
    /// Sends the same protocol as OnReqMemberMsg below, and both replies reach OnRecMemberMsg.
    /// </summary>
    public void OnReqGetPersenalMsg()
    {
        sanguoprotocol.GameEvent ge = new sanguoprotocol.GameEvent();
        Game.Instance().GetNetMsgSender().Send(ge, ProtocolType.CS_REQ_GET_GUILD_MEMBER_MSG);
    }

    public void OnReqMemberMsg()
    {
        sanguoprotocol.GameEvent ge = new sanguoprotocol.GameEvent();
        Game.Instance().GetNetMsgSender().Send(ge, ProtocolType.CS_REQ_GET_GUILD_MEMBER_MSG);
    }

    /// <summary>
    /// Replaces the member message cache and raises DTI_GuildMemberMsg.
    /// </summary>
    private void OnRecMemberMsg(int iMsgType, System.IO.MemoryStream kStream)
    {
        GuildMemberMsg = NetReciever.m_kSerializer.Deserialize(kStream, typeof(SCGetGuildMemberMsg)) as SCGetGuildMemberMsg;
        PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_GuildMemberMsg);
    }

    public SCGetGuildMemberMsg GetMemberMsg()
    {
        return GuildMemberMsg;
    }

    /// <summary>
    /// Copies the four values from a member message entry into a visit-back request.
    /// </summary>
    public void OnReqVisitByMsg(uint nTime, uint nType, uint nId, uint nCharId)
    {
        CSReqGuildVisitBack req = new CSReqGuildVisitBack();
        req.op_time = nTime;
        req.op_type = nType;
        req.op_uid = nId;
        req.char_uid = nCharId;
        Game.Instance().GetNetMsgSender().Send(req, ProtocolType.CS_REQ_GUILD_VISIT_BACK);
    }

    #endregion

    #region 公会图标
    /// <summary>
    /// Loads the icon prefab resource. Returns null when loading fails or when the object has no
    /// UIGuildIcon component.
    /// </summary>
    public GameObject GetGuildIcon()
    {
        GameObject go = ResourceMgr.LoadUIResources("UI/UI_Guild_Icon");

        if (go == null)
            return null;

        UIGuildIcon comp = go.GetComponent<UIGuildIcon>();

        if (comp == null)
            return null;

        return go;
    }

    /// <summary>
    /// Label order is fixed: icon type first, border type second. GetGuildIconLabels reads them
    /// back in the same order.
    /// </summary>
    public void OnReqSetGuildIcon(uint nIconType, uint nBroderType)
    {
        CSReqModifyGuildLabels req = new CSReqModifyGuildLabels();
        req.new_labels = new List<uint>();
        req.new_labels.Add(nIconType);
        req.new_labels.Add(nBroderType);
        Game.Instance().GetNetMsgSender().Send(req, ProtocolType.CS_REQ_MODIFY_GUILD_LABELS);
    }

    /// <summary>
    /// Ignored when the reply or the cached base info is missing. Otherwise it replaces the cached
    /// labels with a new list copied from the reply.
    /// </summary>
    private void OnRecGuildIcon(int iMsgType, System.IO.MemoryStream kStream)
    {
        SCModifyGuildLabels ret = NetReciever.m_kSerializer.Deserialize(kStream, typeof(SCModifyGuildLabels)) as SCModifyGuildLabels;

        if (ret == null || ret.new_labels == null || GuildBaseInfo == null || GuildBaseInfo.guild_info == null)
            return;

        GuildBaseInfo.guild_info.labels = new System.Collections.Generic.List<uint>();
        for (int i = 0; i < ret.new_labels.Count; ++i)
        {
            GuildBaseInfo.guild_info.labels.Add(ret.new_labels[i]);
        }

        PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_GuildInfo);
    }

    /// <summary>
    /// Returns a new list, so callers cannot change the cache. The list is empty unless the cache
    /// holds at least two labels.
    /// </summary>
    public List<uint> GetGuildIconLabels()
    {
        List<uint> listLablse = new System.Collections.Generic.List<uint>();

        if (GuildBaseInfo == null || GuildBaseInfo.guild_info == null || GuildBaseInfo.guild_info.labels == null 
            || GuildBaseInfo.guild_info.labels.Count < 2)
            return listLablse;

        for (int i = 0; i < GuildBaseInfo.guild_info.labels.Count; ++i)
        {
            listLablse.Add(GuildBaseInfo.guild_info.labels[i]);
        }

        return listLablse;
    }

    /// <summary>
    /// Pads numbers below 10 to two digits. Example: 7 gives "UI/Guild/icon_Guild07_Tex" and 12
    /// gives "UI/Guild/icon_Guild12_Tex".
    /// </summary>
    public string GetGuildIconTexture(uint nType)
    {
        string strType = string.Empty;
        if( nType < 10 )
            strType = "0" + nType;
        else 
            strType = nType.ToString();
        string strPath = "UI/Guild/icon_Guild" + strType + "_Tex";
        return strPath;
    }

    /// <summary>
    /// Types 1 to 8 map to fixed RGB values divided by 255 into the 0 to 1 range; for example, type
    /// 1 gives about (0.416, 0.565, 0.886). Every other type gives white.
    /// </summary>
    public Color GetGuildIconBgColor(uint nType)
    {
        Color col = new Color();

        switch (nType)
        {
            case 1:
                {
                    col = new Color(106 / 255.0f, 144 / 255.0f, 226 / 255.0f);
                }
                break;
            case 2:
                {
                    col = new Color(0 / 255.0f, 0 / 255.0f, 0 / 255.0f);
                }
                break;
            case 3:
                {
                    col = new Color(101 / 255.0f, 48 / 255.0f, 144 / 255.0f);
                }
                break;
            case 4:
                {
                    col = new Color(236 / 255.0f, 0 / 255.0f, 130 / 255.0f);
                }
                break;
            case 5:
                {
                    col = new Color(0 / 255.0f, 80 / 255.0f, 180 / 255.0f);
                }
                break;
            case 6:
                {
                    col = new Color(0 / 255.0f, 100 / 255.0f, 0 / 255.0f);
                }
                break;
            case 7:
                {
                    col = new Color(200 / 255.0f, 70 / 255.0f, 0 / 255.0f);
                }
                break;
            case 8:
                {
                    col = new Color(237 / 255.0f, 25 / 255.0f, 41 / 255.0f);
                }
                break;
            default:
                {
                    col = new Color(255 / 255.0f, 255 / 255.0f, 255 / 255.0f);
                }
                break;
        }

        return col;
    }
    #endregion

    #region 公会名称
    /// <summary>
    /// Returns the constant 50, the same value GetChangeNamePrice returns.
    /// </summary>
    public int GetGuildNamePrice()
    {
        return Guild_ChangeName_Price;
    }

    /// <summary>
    /// Sends the new name, and the wait call is keyed to SC_MODIFY_GUILD_NAME.
    /// </summary>
    public void OnReqChangeGuildName(string strName)
    {
        CSReqModifyGuildName req = new CSReqModifyGuildName();
        req.new_name = strName;
        Game.Instance().GetNetMsgSender().Send(req, ProtocolType.CS_REQ_MODIFY_GUILD_NAME);
        Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)ProtocolType.SC_MODIFY_GUILD_NAME, 0.1f, 5.0f);
    }

    /// <summary>
    /// Writes the new name into the cached base info. It returns without changes when the reply or
    /// the cache is missing.
    /// </summary>
    public void OnRecChangeGuildName(int iMsgType, System.IO.MemoryStream kStream)
    {
        SCModifyGuildName ret = NetReciever.m_kSerializer.Deserialize(kStream, typeof(SCModifyGuildName)) as SCModifyGuildName;

        if (ret == null || ret.guild_name == null)
            return;

        string strName = ret.guild_name;

        if (GuildBaseInfo == null || GuildBaseInfo.guild_info == null)
            return;

        GuildBaseInfo.guild_info.name = strName;
        PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_GuildInfo);
    }

    public int GetChangeNamePrice()
    {
        return Guild_ChangeName_Price;
    }

    /// <summary>
    /// Falls back to ConstString.UI_RankTitle07 when there is no cached name or the name is empty.
    /// </summary>
    public string GetMyGuildName()
    {
        string strName = string.Empty;

        if (GuildBaseInfo != null && GuildBaseInfo.guild_info != null)
        {
            strName = GuildBaseInfo.guild_info.name;
        }

        if (string.IsNullOrEmpty(strName))
            strName = ConstString.UI_RankTitle07;

        return strName;
    }
    #endregion

    /// <summary>
    /// Reads the member cap for a level from CSVGuildLevel. Example: a level with no row returns 1.
    /// </summary>
    public int GetMaxMemberCount(int nLevel)
    {
        CSVGuildLevel.Item pItem = CSVGuildLevel.Instance().GetItem(nLevel);
        if (pItem == null)
            return 1;

        return pItem.nMemCount;
    }
}
