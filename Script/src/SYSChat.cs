/*
 * Keeps the client's chat state: one record per chat type, private channels created on demand,
 * each holding a capped message list, and two short feeds for the main and kungfu screens.
 * Incoming server messages arrive through OnChatMsgUpdate and pass DealWithMsg. That method drops
 * empty and duplicate messages, rebuilds notice-table messages into text, stores them and tells
 * listeners through MessageHelper broadcasts. Outgoing text is meant to pass CheckCondition, then
 * SendMsg, which filters sensitive words, applies the shared send cooldown and resource cost, and
 * packs a protocol message with packChatMsg. Init must run before messages are handled, because
 * the per-type records are made there, and Update must keep being called for the cooldown to count
 * down.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class SYSChat : Singleton<SYSChat>
{
    // 每次进入游戏可以获取群英榜消息次数（因为消息是集中读取的，可以等所有消息读取完毕再回消息）
    private const int nMaxCupcountryMsgCount = 1;

    public bool m_readyToSend = false;
    // 音频消息
    private sanguoprotocol.ChatMsg m_audioMsgExtra = null;
    // 改变频道选择
    private int channelSelectChangeFlag = 0;

    private sanguoSerializer m_kSerializer = new sanguoSerializer();
    private List<long> needEnterRoomIDLst = new List<long>();
    // 聊天记录
    private List<ChatRecords> listChatRecords = new List<ChatRecords>();

    // 聊天字数限制
    private const int MaxWordNum = 100;

    // 最大频道数量
    private int channelMax = 16;

    // 主界面消息数量限制
    private const int MaxNewMsgCount = 10;

    // 主界面信息
    private List<ChatMessage> m_kMainChatMsg = new List<ChatMessage>();

    // 武学界面消息
    private List<ChatMessage> m_kKungfuChatMsg = new List<ChatMessage>();

    /// <summary>
    /// Server time of the last send on any cooldown channel. The value 0 means no cooldown is
    /// running, which both Update and SetLastWorldChatTime rely on.
    /// </summary>
    private ulong m_nLastWorldChatTime = 0;                // 最后一次发送世界频道消息时间
    /// <summary>
    /// Recomputed only by Update from the time above, so it does not change while Update is not
    /// being called. CheckCondition and SendMsg read it.
    /// </summary>
    private int m_nCurChatCD = 0;                    // 当前聊天CD时间，单位 秒
    /// <summary>
    /// Cap on each record's list: CheckMsgCount and the private-chat branch of DealWithMsg drop the
    /// oldest message once a list holds 30.
    /// </summary>
    private const int Max_ChatMsg = 30;                // 每个频道最大消息数量
    /// <summary>
    /// Length of the cooldown in seconds, counted from m_nLastWorldChatTime.
    /// </summary>
    private const int Max_ChatCD = 21;                // 聊天CD时间
    /// <summary>
    /// Codes the server sends as the first intparam of the chat-banned event, starting at 1 for
    /// ChatCD; OnEventWorldChatBanned maps each one to a notice.
    /// </summary>
    private enum ErrorState
    {
        ChatCD = 1,
        LevelLimit,
        WorldChatUsedOut,
        FriendOffLine,
        NotFriend,
        ServerBusy,
    }
    private bool bWelcomeFlag = false;              //标志欢迎消息是否创建过
    #region 基础流程
    /// <summary>
    /// Registers the ban event handler and builds one shared record per chat type, from 0 up to
    /// CMT_TeamFight. Each record has channelID 0, so it is never taken for a private channel. A
    /// second call adds a second set of records.
    /// </summary>
    public void Init()
    {
        MessageDispatcher.Instance().RegeditEventFunc((int)EGameEvent.GE_WorldChatBanned, OnEventWorldChatBanned);
        // 初始化聊天记录
        for (int i = 0; i < (int)EChatMsgType.CMT_TeamFight + 1; i++)
        {
            ChatRecords NewChatRecord = new ChatRecords();
            NewChatRecord.beRead = true;
            NewChatRecord.channelID = 0;    // 0代表非私聊频道
            NewChatRecord.channelType = i;
            //按照默认方式排序
            NewChatRecord.nSort = GetMsgTypeSortParam((EChatMsgType)i);
            NewChatRecord.msgList = new List<ChatMessage>();
            string title = string.Empty;
            string color = string.Empty;
            // Only the title is kept here; the colour is thrown away and recomputed each time
            // FormatMsg runs.
            GetChatTitleAndColor((EChatMsgType)i, out title, out color, null);
            NewChatRecord.channelName = title;
            listChatRecords.Add(NewChatRecord);
        }

        // List.Sort is not stable, so records that share a key (every type given 100) may end in
        // any order among themselves.
        listChatRecords.Sort((ChatRecords data1, ChatRecords data2) =>
        {
            return data1.nSort.CompareTo(data2.nSort);
        });

        channelSelectChangeFlag++;
    }

    // 每帧更新
    public void Update()
    {
        // 更新世界频道发送CD
        if (m_nLastWorldChatTime > 0)
        {
            // Remaining time is 21 minus the elapsed time. Example: a last send at 1000 and server
            // time 1005 give 16; at 1021 or later it reaches 0 or less and the timer is cleared.
            m_nCurChatCD = Max_ChatCD - (int)(Singleton<UT_TimeSystem>.Instance().GetServerTime() - m_nLastWorldChatTime);
            if (m_nCurChatCD <= 0)
            {
                m_nLastWorldChatTime = 0;
                m_nCurChatCD = 0;
            }
        }
    }
    #endregion
    // 返回世界聊天CD时间
    public int GetChatCD()
    {
        return m_nCurChatCD;
    }

    public void SetLastWorldChatTime(ulong time)
    {
        // Starts the cooldown from the given server time, and passing 0 stops it at once. A
        // nonzero time only reaches m_nCurChatCD on the next Update.
        m_nLastWorldChatTime = time;
        if (time == 0)
        {
            m_nCurChatCD = 0;
        }
    }
    /// <summary>
    /// 创建聊天欢迎内容
    /// </summary>
    public void CreateWelcomeMsg()
    {
        if (bWelcomeFlag)
        {
            //保证欢迎消息只创建一次
            return;
        }
        // Builds a local system message that is not sent to the server. DealWithMsg gets bFakeMsg
        // true, so the content stays as written instead of being looked up as a notice template.
        ChatMessage kMsg = new ChatMessage();
        kMsg.m_extraInfo = new sanguoprotocol.ChatMsg();
        kMsg.m_extraInfo.iChatType = (int)EChatMsgType.CMT_System;
        kMsg.m_extraInfo.iChatTime = (long)Singleton<UT_TimeSystem>.Instance().GetServerTime();

        // Uses the device's local hour, while the timestamp above is server time. Hours 6-12 pick
        // notice 09, 13-19 notice 10, and 0-5 or 20-23 notice 11; for example, 19:30 gives hour 19
        // and notice 10.
        int hour = System.DateTime.Now.Hour;
        string sContent = string.Empty;
        if (hour <= 12 && hour >= 6)
        {
            sContent = ConstString.UI_ChatNotice09;
        }
        else if (hour <= 19 && hour > 12)
        {
            sContent = ConstString.UI_ChatNotice10;
        }
        else
        {
            sContent = ConstString.UI_ChatNotice11;
        }

        kMsg.m_extraInfo.strContent = sContent;

        // As a system message, this id is still passed to IsSystemMsg and IsSystemNotice inside
        // DealWithMsg. The notice table row with this id therefore decides whether the message is
        // stored and shown on screen.
        kMsg.m_extraInfo.iSrcID = 10000;
        DealWithMsg(kMsg, true);

        // Set only after DealWithMsg returns, so the guard above holds for the rest of the
        // session, even when the message was not stored.
        bWelcomeFlag = true;
    }
    // 消息更新
    public void OnChatMsgUpdate()
    {
        // 获取数据
        sanguoprotocol.ChatMsg kChat = PlayerData.Instance().GetDataObject<sanguoprotocol.ChatMsg>(DataTypeIndex.DTI_ChatMsg);
        // Reads the latest chat message the network layer placed in PlayerData; nothing happens if
        // none is there.
        if (kChat == null)
        {
            return;
        }
        ChatMessage kMsg = new ChatMessage(kChat);
        // Server messages go through with bFakeMsg false, so system ones are rebuilt from the
        // notice table.
        DealWithMsg(kMsg, false);
    }

    // 聊天判断条件
    public string CheckCondition(int nType)
    {
        // Returns empty when the channel may be used, otherwise the notice text to show. Inside a
        // case the checks run in order and each failing one overwrites sCheck, so the last failing
        // check wins; for World, an active cooldown message replaces the power message.
        string sCheck = string.Empty;
        // 检测消息类型
        switch ((EChatMsgType)nType)
        {
            case EChatMsgType.CMT_System:
                sCheck = ConstString.UI_ChatNotice01;
                break;
            case EChatMsgType.CMT_World:
                {
                    string strZhanli = "";
                    int nZhanli = 0;
                    // The threshold comes from the Chat/ZhanliLimit config key, with 4900 when the
                    // key is missing; int.Parse throws if the value is not a number.
                    if (!Singleton<UT_IniConfigSystem>.Instance().Get("Chat", "ZhanliLimit", out strZhanli))
                    {
                        nZhanli = 4900;
                    }
                    else
                    {
                        nZhanli = int.Parse(strZhanli);
                    }

                    // 限制世界聊天战力
                    if (PlayerData.Instance().GetReservedInt32Value(0) < nZhanli)
                    {
                        sCheck = ConstString.Chat_DisableWorld;
                    }
                    // 限制世界聊天CD时间
                    if (GetChatCD() > 0)
                    {
                        sCheck = ConstString.UI_SystemNotice07;
                    }
                }
                break;
            // Global world uses the same config key, default and order of checks as World.
            case EChatMsgType.CMT_Global_World:
                {
                    string strZhanli = "";
                    int nZhanli = 0;
                    if (!Singleton<UT_IniConfigSystem>.Instance().Get("Chat", "ZhanliLimit", out strZhanli))
                    {
                        nZhanli = 4900;
                    }
                    else
                    {
                        nZhanli = int.Parse(strZhanli);
                    }

                    // 限制世界聊天战力
                    if (PlayerData.Instance().GetReservedInt32Value(0) < nZhanli)
                    {
                        sCheck = ConstString.Chat_DisableWorld;
                    }
                    // 限制世界聊天CD时间
                    if (GetChatCD() > 0)
                    {
                        sCheck = ConstString.UI_SystemNotice07;
                    }
                }
                break;
            // Private chat has no client-side condition; refusals such as offline or not-friend
            // come back from the server through the event handled in OnEventWorldChatBanned.
            case EChatMsgType.CMT_Friend:
                break;
            case EChatMsgType.CMT_Group:
                {
                    // Both guild checks always run; when the system is closed and no guild is
                    // joined, the not-joined text is the one returned.
                    if (!SYSInfoSystem.Instance().IsOpened((int)EOpenSysID.Guild, false)) //系统未开启
                    {
                        sCheck = ConstString.UI_Guild_Limit;
                    }

                    sanguoprotocol.SCGuildBaseInfo kMyGuild = Singleton<SYSGuild>.Instance().OnGetGuildBaseInfo();
                    if (kMyGuild.guild_info.id == 0) //没加入帮派
                    {
                        sCheck = ConstString.UI_Guild_NotJoin;
                    }
                }
                break;
            case EChatMsgType.CMT_Team:
                {
                    sanguoprotocol.SCNotifyGlobalRoomInfo kTeamInfo = Singleton<SYSGuildTeamBattleSystem>.Instance().GetTeamInfo();
                    // Having no team info is treated the same as a room id of 0.
                    if (kTeamInfo == null || kTeamInfo.room_id == 0)
                    {
                        sCheck = ConstString.UI_ChatNotice08;
                        break;
                    }
                }
                break;
            case EChatMsgType.CMT_TeamFight:
                {
                    // The team-fight channel needs the player to have a general team; a null team
                    // blocks it.
                    sanguoprotocol.OneTeam kOneTeam = Singleton<SYSBuzhen>.Instance().GetGeneralTeamMyTeam();
                    if (kOneTeam == null)
                    {
                        sCheck = ConstString.UI_ChatNotice08;
                        break;
                    }
                }
                break;
            case EChatMsgType.CMT_Kungfu:
                {
                    // Kungfu chat is only blocked by the shared cooldown.
                    if (GetChatCD() > 0)
                    {
                        sCheck = ConstString.UI_SystemNotice07;
                        break;
                    }
                }
                break;
            case EChatMsgType.CMT_Kungfu_System:
                sCheck = ConstString.UI_ChatNotice01;
                break;

            case EChatMsgType.CMT_Country:
                {
                    // For the country channels the order is open state, then cooldown, then power,
                    // so a player below the threshold always gets the power text. The threshold
                    // comes from CupCountry/ZhanliLimit, is 20700 by default, and is formatted
                    // into that text.
                    CupCountryData kCupCountryData = Singleton<SYSCupCountrySystem>.Instance().GetCupCountryData();
                    if (kCupCountryData == null)
                    {
                        sCheck = ConstString.UI_CupCountry_NotOpen;
                    }

                    if (GetChatCD() > 0)
                    {
                        sCheck = ConstString.UI_SystemNotice07;
                    }

                    string strZhanli = "";
                    int nZhanli = 0;
                    if (!Singleton<UT_IniConfigSystem>.Instance().Get("CupCountry", "ZhanliLimit", out strZhanli))
                    {
                        nZhanli = 20700;
                    }
                    else
                    {
                        nZhanli = int.Parse(strZhanli);
                    }

                    // 限制世界聊天战力
                    if (PlayerData.Instance().GetReservedInt32Value(0) < nZhanli)
                    {
                        sCheck = string.Format(ConstString.UI_ChatDisable_CupCountry, nZhanli);
                        break;
                    }
                }
                break;
            case EChatMsgType.CMT_AllCountry:
                {
                    // All-country repeats the country checks exactly; its resource cost is checked
                    // later in SendMsg, not here.
                    CupCountryData kCupCountryData = Singleton<SYSCupCountrySystem>.Instance().GetCupCountryData();
                    if (kCupCountryData == null)
                    {
                        sCheck = ConstString.UI_CupCountry_NotOpen;
                    }

                    if (GetChatCD() > 0)
                    {
                        sCheck = ConstString.UI_SystemNotice07;
                    }

                    string strZhanli = "";
                    int nZhanli = 0;
                    if (!Singleton<UT_IniConfigSystem>.Instance().Get("CupCountry", "ZhanliLimit", out strZhanli))
                    {
                        nZhanli = 20700;
                    }
                    else
                    {
                        nZhanli = int.Parse(strZhanli);
                    }

                    // 限制世界聊天战力
                    if (PlayerData.Instance().GetReservedInt32Value(0) < nZhanli)
                    {
                        sCheck = string.Format(ConstString.UI_ChatDisable_CupCountry, nZhanli);
                        break;
                    }
                }
                break;
            // Date and any unlisted type have no check and always pass.
            case EChatMsgType.CMT_Date:
                break;
            default:
                break;
        }

        return sCheck;
    }

    /// <summary>
    /// 发送消息
    /// </summary>
    /// <param name="type"></param>
    /// <param name="targetID"></param>
    /// <param name="str"></param>
    public void SendMsg(int type, string targetName, int targetID, string str, int nTargetServerId, List<sanguoprotocol.ChatItem> items = null, string strItemName = "", List<int> paramlist = null, int nRecordID = 0, sanguoprotocol.SelfAvatar selfAvatar = null)
    {
        // 如果发送的内容中包含已经解析过的item名称需要把其剔除用来做敏感词判断
        string strSend = str;
        // The item name is removed wherever it appears, the rest is filtered, and the name is put
        // back at the front. For str "[Sword] hi" and item "[Sword]" the filter sees " hi" and the
        // result is "[Sword] hi"; a name from the middle of the text also ends up first.
        if(strItemName != string.Empty)
        {
            strSend = strSend.Replace(strItemName, string.Empty);
        }

        // 判断是否包含敏感词
        if (Singleton<SYSSensitiveWord>.Instance().CheckSensitiveWord(strSend))
        {
            // FilterSensitiveWord edits strSend in place through ref.
            Singleton<SYSSensitiveWord>.Instance().FilterSensitiveWord(ref strSend);
        }
        strSend = strItemName + strSend;

        // The cooldown types share one timer, so a world message also blocks country, kungfu, date
        // and global sends for 21 seconds. The timer starts here, before packing and before the
        // cost check, so a send that stops at either later step has still started it.
        if (GheckMsgCDByType((EChatMsgType)type))
        {
            if (m_nCurChatCD > 0)
            {
                SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.Chat_CD);
                return;
            }

            SetLastWorldChatTime(Singleton<UT_TimeSystem>.Instance().GetServerTime());
        }

        // A caller-supplied avatar is sent as given; otherwise the player's current one is
        // fetched.
        if (selfAvatar == null)
        {
            selfAvatar = Singleton<SYSPlayerAvatarIconSystem>.Instance().GetSelfAvatarData();
        }

        sanguoprotocol.ChatMsg msg = packChatMsg(type, targetName, targetID, items, strSend, paramlist, nRecordID, selfAvatar);
        // packChatMsg returns null when no card can be shown as the head; the send then stops
        // without a notice.
        if (msg == null)
        {
            return;
        }

        if (type == (int)EChatMsgType.CMT_Kungfu)
        {
            msg.iServerID = SYSServerSystem.Instance().GetRealServerID();
        }

        // The cost from GetMsgCostFlyerByType is checked against the player's resources; a
        // non-empty error is shown and stops the send.
        if (type == (int)EChatMsgType.CMT_AllCountry || type == (int)EChatMsgType.CMT_Global_World)
        {
            // 检查消耗的元气
            int nFlyer = GetMsgCostFlyerByType((EChatMsgType)type);
            string sError = SYSInfoSystem.Instance().CheckResource(nFlyer, ERewardType.RG_NORMAL, (int)EToolGetWay.Eight);
            if (!string.IsNullOrEmpty(sError))
            {
                SYSInfoSystem.Instance().AddUIMessageNotice(sError);
                return;
            }
        }

        // When the player is in a date room the params are replaced, dropping any paramlist passed
        // in. Slot 1 holds the room id, which GetDateRoomMsg and GetChatTitleAndColor read back.
        if (type == (int)EChatMsgType.CMT_Date)
        {
            int nRoomID = Singleton<SYSDate>.Instance().GetMyRoomId();
            if (nRoomID > 0)
            {
                msg.iParams = new List<int>();
                msg.iParams.Add(7500);
                msg.iParams.Add(nRoomID);
            }
        }

        // The same replacement applies for team fight: the params become a single entry holding
        // the team type, and only when that type is above 0.
        if (type == (int)EChatMsgType.CMT_TeamFight)
        {
            int nTeamID = Singleton<SYSBuzhen>.Instance().GetGeneralTeamMyTeamType();
            if (nTeamID > 0)
            {
                msg.iParams = new List<int>();
                msg.iParams.Add(nTeamID);
            }
        }

        // Only private messages carry the target server; for other types the argument is not used.
        if (type == (int)EChatMsgType.CMT_Friend)
        {
            msg.iTargetServer = nTargetServerId;
        }
        // Nothing is added to the local records here; stored messages come in through
        // OnChatMsgUpdate.
        Game.Instance().GetNetMsgSender().Send(msg,ProtocolType.CHAT_MSG);
    }

    public void SendBattleRecord(EChatMsgType eChannelType, int nRecordID, string strRecordName)
    {
        // The channel condition is checked first and any failure text is shown. The channel type
        // is also passed as the target id, and the success notice appears right after sending,
        // without waiting for a reply.
        string sCheck = CheckCondition((int)eChannelType);
        if (sCheck != string.Empty)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(sCheck);
            return;
        }

        SendMsg((int)eChannelType, string.Empty, (int)eChannelType, string.Format(ConstString.UI_QuickChat01, strRecordName), SYSServerSystem.Instance().GetRealServerID(), null, string.Empty, null, nRecordID);
        SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.Lan("UI_BattleRecord_Center_ShareSuccess"));
    }

    ///////////////////////聊天协议数据包装
    private sanguoprotocol.ChatMsg packChatMsg(int type, string targetName, int targetID, List<sanguoprotocol.ChatItem> kItemlist, string str, List<int> paramlist, int nRecordID, sanguoprotocol.SelfAvatar selfAvatar = null)
    {
        // Sender name, id, power, merit and server are filled from the player's own data; the
        // target, content, items, params and record id come from the caller.
        sanguoprotocol.ChatMsg msg = new sanguoprotocol.ChatMsg();
        msg.iChatType = type;
        msg.iSrcID = (int)PlayerData.Instance().GetPlayerID();
        msg.iTargetID = targetID;
        msg.strSrcName = PlayerData.Instance().GetPlayerName();
        msg.strTargetName = targetName;
        msg.strContent = str;
        msg.items = kItemlist;
        msg.iParams = paramlist;
        msg.iZhanliLevel = PlayerData.Instance().GetReservedInt32Value(0);
        msg.iZhangong = Singleton<SYSCupCountrySystem>.Instance().GetMySelfZhangong();
        msg.iServerID = SYSServerSystem.Instance().GetRealServerID();
        msg.iRecordID = nRecordID;

        // The head card is the chosen show card, or the strongest card in the troops when none is
        // chosen. A value of 0 or less means neither exists, and the whole message is abandoned.
        int nShowCardID = PlayerData.Instance().GetShowCardID();
        if (nShowCardID == 0)
        {
            nShowCardID = SYSBuduiSystem.GetMaxZhanliGuiIDInTroops();
        }

        if (nShowCardID <= 0)
        {
            return null;
        }

        Card kCard = Singleton<SYSCardSystem>.Instance().FindOneCard(nShowCardID);
        // The card's table id is sent, not the id held in nShowCardID.
        msg.iHeadCardID = kCard.GetCsvId();

        msg.avatarInfo = selfAvatar;

        return msg;
    }
    #region 聊天记录相关
    /// <summary>
    /// 聊天记录信息
    /// </summary>
    public bool GetMsgState()
    {
        // Returns false as soon as one private channel (nonzero channelID) is unread. The fixed
        // per-type records are skipped, and DealWithMsg marks them read on every store anyway. An
        // empty list gives true.
        for (int i = 0; i < listChatRecords.Count; ++i)
        {
            // 是否存在未读消息
            if (listChatRecords[i].channelID == 0)
            {
                continue;
            }

            if (listChatRecords[i].beRead != true)
            {
                return false;
            }
        }

        return true;
    }
    /// <summary>
    /// 事件-禁止世界聊天
    /// </summary>
    private void OnEventWorldChatBanned()
    {
        // A ban end time in int64param takes precedence; the error codes in intparam are only
        // looked at when that list is absent or empty.
        sanguoprotocol.GameEvent gameEvent = PlayerData.Instance().GetGameEvent();
        if (gameEvent == null)
        {
            return;
        }

        if(gameEvent.int64param != null && gameEvent.int64param.Count != 0)
        {
            // Appending seven zeros multiplies the seconds by 10,000,000, turning them into the
            // 100-nanosecond ticks TimeSpan takes. Example: 90 becomes 900000000 ticks, which is
            // 90 seconds after the local 1970 start.
            string timespanStr = gameEvent.int64param[0].ToString();
            System.DateTime startTime = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));  // 当地时区
            long val = long.Parse(timespanStr+"0000000");
            System.TimeSpan toNow = new System.TimeSpan(val);
            System.DateTime endTime = startTime.Add(toNow);

            SYSInfoSystem.Instance().AddUIMessageNotice(string.Format(ConstString.Chat_Banned, endTime));
            return;
        }

        if (gameEvent.intparam == null)
        {
            return;
        }

        if (gameEvent.intparam.Count < 1)
        {
            return;
        }


        // Codes outside 1 to 6 show nothing.
        if (gameEvent.intparam[0] == (int)ErrorState.ChatCD)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.Chat_CD);
        }
        else if (gameEvent.intparam[0] == (int)ErrorState.LevelLimit)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.Chat_DisableWorld);
        }
        else if (gameEvent.intparam[0] == (int)ErrorState.WorldChatUsedOut)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.Chat_WorldUsedOut);
        }
        else if (gameEvent.intparam[0] == (int)ErrorState.FriendOffLine)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.Chat_FriendOffline);
        }
        else if (gameEvent.intparam[0] == (int)ErrorState.NotFriend)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.Chat_NotFriend);

        }
        else if (gameEvent.intparam[0] == (int)ErrorState.ServerBusy)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.Chat_ServerBusy);
        }
    }

    /// <summary>
    /// 创建私聊频道
    /// </summary>
    /// <param name="nChannelId"></param>
    /// <param name="strChannelName"></param>
    private void CreateChannel(int nChannelId, string strChannelName, ChatMessage kMsg)
    {
        // 0 marks the fixed per-type records, so it never becomes a private channel.
        if (nChannelId == 0)
        {
            return;
        }

        // The cap counts every record, including the fixed ones made in Init, not only private
        // channels; when it is reached the message is dropped.
        if (listChatRecords.Count >= channelMax)
        {
            // 聊天频道满了
            return;
        }

        // Matches on channel id alone, whatever the record's type.
        foreach (ChatRecords chat in listChatRecords)
        {
            if (chat.channelID == nChannelId)
            {
                // 服务器推送新频道时本地已经存在该频道不再创建

                return;
            }
        }

        ChatRecords NewChatRecord = new ChatRecords();
        NewChatRecord.msgList = new List<ChatMessage>();
        NewChatRecord.msgList.Add(kMsg);
        NewChatRecord.channelType = (int)EChatMsgType.CMT_Friend;
        NewChatRecord.channelID = nChannelId;
        NewChatRecord.channelName = strChannelName;
        // Starts unread so GetMsgState reports it, even when the first message is the player's
        // own.
        NewChatRecord.beRead = false;

        sanguoprotocol.FriendAesst kFriends = PlayerData.Instance().GetDataObject<sanguoprotocol.FriendAesst>(DataTypeIndex.DTI_FriendAsset);
        // The record is only added when friend data exists; without it, the channel and its first
        // message are dropped.
        if (kFriends == null || kFriends.kFriendAesst == null)
        {
            return;
        }

        // Attaches the friend entry whose player id matches; when none matches, the record is
        // still added with kFriendData left unset.
        for (int i = 0; i < kFriends.kFriendAesst.Count; i++)
        {
            if (kFriends.kFriendAesst[i].iPlayerID == nChannelId)
            {
                NewChatRecord.kFriendData = kFriends.kFriendAesst[i];
                break;
            }
        }

        // Added at the end, after the sorted fixed records, so private channels follow them in
        // creation order.
        listChatRecords.Add(NewChatRecord);
        // 更新列表
        PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_ChatNewChannel);
    }

    /// <summary>
    /// 退出工会后清空工会聊天记录
    /// </summary>
    public void ClearGuildChat()
    {
        // Empties only the first guild record; the main screen feed keeps its guild lines, unlike
        // with ClearChatByChannel.
        foreach (ChatRecords kRecord in listChatRecords)
        {
            if (kRecord.channelType == (int)EChatMsgType.CMT_Group)
            {
                kRecord.msgList.Clear();
                break;
            }
        }
    }

    /// <summary>
    /// 将配置表格的轮番通告拼接为聊天信息提示
    /// </summary>
    /// <param name="kChat"></param>
    /// <returns></returns>
    private string GetSystemNoticeMsg(sanguoprotocol.ChatMsg kChat, bool bFakeMsg = false)
    {
        // Local messages keep their text. Server ones carry the notice table id in iSrcID and
        // '|'-separated parameters in strContent, which fill the template.
        if (bFakeMsg)
        {
            return kChat.strContent;
        }

        int nCSVID      = kChat.iSrcID;
        string sParam   = kChat.strContent != null ? kChat.strContent : string.Empty;
        string sMsg     = string.Empty;

        CSVNotice.Item kItem = CSVNotice.Instance().GetItem(nCSVID);
        // An unknown id logs an error and gives empty text, which then keeps the message out of
        // the feeds, since they reject empty content.
        if (kItem == null)
        {
            Debug.LogError("[CSVNotice] can not find [CSVNotice.Item] id:" + nCSVID);
            return sMsg;
        }

        // Example for the default case: content "A|B" gives {0}=A and {1}=B in the template.
        string[] sParams = sParam.Split('|');
        switch (nCSVID)
        {
            case (int)EBroadcastType.EB_RUNE_UPGRADE: // 广播需要处理符文名称
                {
                    // Expects three parameters: a player name, a rune table id parsed as int, and
                    // the inscribed rune name.
                    string sPlayerName              = sParams[0];
                    string sRuneName                = Singleton<SYSRuneSystem>.Instance().GetRuneNameByCsvID(int.Parse(sParams[1]));
                    string sPlayerInscribeRuneName  = sParams[2];

                    sMsg = StringHelper.SafeStringFormat(kItem.strNotice, sPlayerName, sRuneName, sPlayerInscribeRuneName);
                }
                break;
            case (int)EBroadcastType.EB_Kungfu_JinJie: // 广播需要处理服务器名称
                {
                    // Here the text comes from the message fields, not the split content: the
                    // server name from iServerID, the sender name, and the kungfu chest title
                    // keyed by iParams[0]. Without params the result stays empty.
                    if (kChat.iParams != null && kChat.iParams.Count > 0)
                    {
                        string sServerName  = SYSInfoSystem.Instance().GetAllRegionServerName(kChat.iServerID);
                        string sPlayerName  = kChat.strSrcName;
                        string sKungfuChest = CSVKungfuChest.Instance().m_kItems[kChat.iParams[0]].strTitle;

                        sMsg = StringHelper.SafeStringFormat(kItem.strNotice, sServerName, sPlayerName, sKungfuChest);
                    }
                }
                break;
            case (int)EBroadcastType.EB_DATE_SEND_LINK:  // 约会广播内容不需要参数
                // The template is used as it is, and any parameters in the content are ignored.
                sMsg = kItem.strNotice;
                break;
            default: // 系统通用格式
                sMsg = StringHelper.SafeStringFormat(kItem.strNotice, sParams);
                break;
        }

        return sMsg;
    }

    private bool IsSystemMsg(int nEBType)
    {
        // A value of 1 in column 1 of the show settings means the notice is stored in the system
        // channel; a missing row gives false, so the message is not stored.
        CSVNotice.Item kItem = CSVNotice.Instance().GetItem(nEBType);
        if (kItem == null)
        {
            Debug.LogError("[CSVNotice] can not find [CSVNotice.Item] id:" + nEBType);
            return false;
        }

        if (kItem.nArrShowParam[1] == 1)
        {
            return true;
        }

        return false;
    }

    private bool IsSystemNotice(int nEBType)
    {
        // A value of 1 in column 0 means the text is also shown as a screen broadcast.
        CSVNotice.Item kItem = CSVNotice.Instance().GetItem(nEBType);
        if (kItem == null)
        {
            Debug.LogError("[CSVNotice] can not find [CSVNotice.Item] id:" + nEBType);
            return false;
        }

        if (kItem.nArrShowParam[0] == 1)
        {
            return true;
        }

        return false;
    }

    private bool IsInCSVNotice(int nEBType)
    {
        // The same lookup without logging; for country messages a missing row just leaves the text
        // as sent.
        CSVNotice.Item kItem = CSVNotice.Instance().GetItem(nEBType);
        if (kItem == null)
        {
            return false;
        }

        return true;
    }

    private void CheckMsgCount(EChatMsgType eType)
    {
        // Frees one slot in the first record of the type that is at the cap, so the add that
        // follows keeps it at 30; other records of the same type are not trimmed.
        foreach (ChatRecords kRecord in listChatRecords)
        {
            if (kRecord.channelType == (int)eType && kRecord.msgList != null &&
                kRecord.msgList.Count >= Max_ChatMsg)
            {
                kRecord.msgList.RemoveAt(0);
                break;
            }
        }
    }

    /// <summary>
    /// 消息分类
    /// </summary>
    /// <param name="kChat"></param>
    private void DealWithMsg(ChatMessage kChat, bool bFakeMsg)
    {
        // Empty text is dropped, except for system and country messages, whose text may be built
        // from the notice table below.
        if (kChat.m_extraInfo.strContent == string.Empty && kChat.m_extraInfo.iChatType != (int)EChatMsgType.CMT_System && kChat.m_extraInfo.iChatType != (int)EChatMsgType.CMT_Country)
        {
            return;
        }

        // A duplicate is a message of the same type with equal iChatTime and iSrcID; see
        // HasRepetitiveMsg.
        if (HasRepetitiveMsg((EChatMsgType)(kChat.m_extraInfo.iChatType), kChat))
        {
            return;
        }

        if (kChat.m_extraInfo.iChatType == (int)EChatMsgType.CMT_Friend)
        {
            bool bHaveBeenRead = true;
            string sName = string.Empty;
            UInt32 nID = PlayerData.Instance().GetPlayerID();
            int nTargetID = 0;
            // The channel is keyed by the other player: the target when the player sent the
            // message, the sender otherwise. In an existing channel, only messages from the other
            // player mark it unread.
            if (nID == kChat.m_extraInfo.iSrcID)
            {
                nTargetID = kChat.m_extraInfo.iTargetID;
                sName = kChat.m_extraInfo.strTargetName;
            }
            else
            {
                nTargetID = kChat.m_extraInfo.iSrcID;
                sName = kChat.m_extraInfo.strSrcName;
                bHaveBeenRead = false;
            }

            foreach (ChatRecords chat in listChatRecords)
            {
                if (chat.channelType == (int)EChatMsgType.CMT_Friend && chat.channelID == nTargetID)
                {
                    if (chat.msgList.Count >= Max_ChatMsg)
                    {
                        // Drops the oldest message so the private list stays at 30.
                        chat.msgList.RemoveAt(0);
                    }
                    chat.msgList.Add(kChat);
                    chat.beRead = bHaveBeenRead;

                    // 更新主界面消息
                    SetNewMainUIMsg(kChat.m_extraInfo);

                    // Returning right after this skips the broadcast at the end of the method, so
                    // listeners are told only once.
                    MessageHelper.Broadcast(MessageName.MN_GetNewChatMsg, kChat.m_extraInfo.iChatType);

                    return;
                }
            }
            // A new channel gets its first message through CreateChannel, without the main feed
            // update done in the loop above.
            CreateChannel(nTargetID, sName, kChat);
        }
        else
        {
            // 直接存储消息
            int nChatType   = kChat.m_extraInfo.iChatType;
            // For notice messages, iSrcID holds the notice table id used by the lookups below.
            int nType       = kChat.m_extraInfo.iSrcID;
            bool bStore     = true;
            bool bKungfu    = false;
            switch (nChatType)
            {
                // 系统消息
                case (int)EChatMsgType.CMT_System:
                    {
                        // 消息本身修改为轮番公告的
                        kChat.m_extraInfo.strContent = GetSystemNoticeMsg(kChat.m_extraInfo, bFakeMsg);

                        // 世界上需要显示的内容
                        bStore = IsSystemMsg(nType);

                        // 需要屏幕广播的内容
                        if (IsSystemNotice(nType))
                        {
                            // The broadcast uses the rebuilt text, so the content must be replaced
                            // before this point.
                            Singleton<UIManager>.Instance().ShowNoticeUI(kChat.m_extraInfo.strContent, (int)EChatMsgType.CMT_System);
                        }
                    }
                    break;
                // 国战频道
                case (int)EChatMsgType.CMT_Country:
                    {
                        // Only normal notices that have a notice table row are rewritten; player
                        // messages and other notice types keep their own text.
                        if (kChat.m_extraInfo.iParams != null && kChat.m_extraInfo.iParams.Count >= 1)
                        {
                            if (kChat.m_extraInfo.iParams[(int)SERVERCHATMSGPARAM.PARAM_NOTICETYPE] == (int)ServerChatNoticeType.SCNT_NORMAL)
                            {
                                if (IsInCSVNotice(nType))
                                {
                                    // 文武百官封官消息 需要屏幕广播的内容
                                    if (kChat.m_extraInfo.iOfficer == (int)ECCOfficer.Human || kChat.m_extraInfo.iOfficer == (int)ECCOfficer.ChengXiang)
                                    {
                                        // The screen broadcast needs a faction up to Qun and
                                        // content with at least three '|'-separated parts, used as
                                        // the first three template arguments.
                                        if (kChat.m_extraInfo.iFaction <= (int)ECCFaction.Qun)
                                        {
                                            CSVNotice.Item kCSVItem = CSVNotice.Instance().GetItem(nType);
                                            string[] arrMsg = kChat.m_extraInfo.strContent.Split('|');
                                            if (arrMsg != null && arrMsg.Length >= 3)
                                            {
                                                Singleton<UIManager>.Instance().ShowNoticeUI(string.Format(kCSVItem.strNotice, arrMsg[0], arrMsg[1], arrMsg[2]), (int)EChatMsgType.CMT_World);
                                            }
                                        }
                                    }

                                    // 改变发送者
                                    if (nType == (int)EBroadcastType.EB_CC_ShanZeiAppear || nType == (int)EBroadcastType.EB_CC_PlayerEnter)
                                    {
                                        kChat.m_extraInfo.strSrcName = ConstString.UI_Chat_Title01;
                                    }

                                    // 消息本身为系统公告
                                    kChat.m_extraInfo.strContent = GetSystemNoticeMsg(kChat.m_extraInfo);
                                }
                            }
                        }
                    }
                    break;
                // 武学频道
                case (int)EChatMsgType.CMT_Kungfu_System:
                    // Kungfu system messages are rebuilt from the notice table and, like player
                    // kungfu messages, go to the kungfu feed instead of the main one.
                    bKungfu = true;
                    kChat.m_extraInfo.strContent = GetSystemNoticeMsg(kChat.m_extraInfo);
                    break;
                case (int)EChatMsgType.CMT_Kungfu:
                    bKungfu = true;
                    break;
                // 约会
                case (int)EChatMsgType.CMT_Date:
                    {
                        // Date messages are broadcast to listeners and still stored in the date
                        // record below, where GetDateRoomMsg finds them by room.
                        MessageHelper.Broadcast(MessageName.MN_GetNewDateMsg, kChat.m_extraInfo.strContent);
                    }
                    break;
                // 全球世界频道
                case (int)EChatMsgType.CMT_Global_World:
                    {
                        // Requires at least two params; slot 0 is compared with the player's id to
                        // show an extra notice to that player.
                        if (kChat.m_extraInfo.iParams != null && kChat.m_extraInfo.iParams.Count > 1)
                        {
                            kChat.m_extraInfo.strContent = GetSystemNoticeMsg(kChat.m_extraInfo);

                            if (kChat.m_extraInfo.iParams[0] == PlayerData.Instance().GetPlayerID())
                                {
                                    SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Date_Notice10);
                                }
                            }
                    }
                    break;
            }

            // 消息存储
            if (bStore)
            {
                // Each record whose type matches gets the message and is marked read, and the
                // dirty flag prompts chat views to refresh.
                CheckMsgCount((EChatMsgType)nChatType);
                foreach (ChatRecords chat in listChatRecords)
                {
                    if (chat.channelType == nChatType && chat.msgList != null)
                    {
                        chat.msgList.Add(kChat);
                        chat.beRead = true;
                    }
                }

                PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_ChatMsg);
            }

            // The feeds reject empty text, a zero sender id or an empty sender name, so not every
            // stored message shows up there.
            if (bKungfu)
            {
                SetNewKungfuUIMsg(kChat.m_extraInfo);
            }
            else
            {
                SetNewMainUIMsg(kChat.m_extraInfo);
            }
        }

        // Sent for every non-private message that reaches here, whether it was stored or not.
        MessageHelper.Broadcast(MessageName.MN_GetNewChatMsg, kChat.m_extraInfo.iChatType);
    }

    // 返回当前频道消息
    public List<ChatMessage> GetMsgList(ChatRecords kRecord)
    {
        // Matches on both type and channel id and hands back the record's own list, so a caller's
        // changes alter the stored history; returns null when nothing matches.
        foreach (ChatRecords chat in listChatRecords)
        {
            if (kRecord.channelType == chat.channelType && kRecord.channelID == chat.channelID)
            {
                return chat.msgList;
            }
        }

        return null;
    }

    public int GetMaxWordNum()
    {
        return MaxWordNum;
    }

    // 获取聊天记录
    public List<ChatRecords> GetChatRecords(List<EChatMsgType> kList = null, int nChannelID = 0)
    {
        // With a filter, returns only records of those types whose channel id equals nChannelID,
        // in list order; the default 0 selects the fixed records. Without a filter, the internal
        // list itself is returned.
        if (kList != null)
        {
            List<ChatRecords> kRecords = new List<ChatRecords>();
            for (int i = 0; i < listChatRecords.Count; i++)
            {
                if (kList.Contains((EChatMsgType)(listChatRecords[i].channelType)) && listChatRecords[i].channelID == nChannelID)
                {
                    kRecords.Add(listChatRecords[i]);
                }
            }

            return kRecords;
        }

        return listChatRecords;
    }

    public int GetMaxChannleCount()
    {
        return channelMax;
    }

    public string AddChatRecords(ChatRecords kRecord)
    {
        // Returns empty both when the record was added and when a private record with the same
        // channel id already exists; the limit text is returned only when the list is full. The
        // duplicate check only applies when the new record is a private one.
        string sError = string.Empty;
        foreach (ChatRecords kTempRecord in listChatRecords)
        {
            if (kTempRecord.channelID == kRecord.channelID && kRecord.channelType == (int)EChatMsgType.CMT_Friend)
            {
                return sError;
            }
        }

        if (listChatRecords.Count >= channelMax)
        {
            // 聊天频道满了
            sError = ConstString.Chat_ChannelNumLimit;
            return sError;
        }

        listChatRecords.Add(kRecord);
        return sError;
    }

    // **********************************   约会相关
    // 根据约会室ID获得历史消息
    public List<string> GetDateRoomMsg(int nRoomId)
    {
        // Collects the text of date messages whose params slot 1 equals the room id, oldest first;
        // messages with fewer than two params are skipped.
        List<string> kRoom = new List<string>();
        for (int i = 0; i < listChatRecords.Count; i++)
        {
            if (listChatRecords[i].channelType == (int)EChatMsgType.CMT_Date && listChatRecords[i].msgList != null)
            {
                for (int j = 0; j < listChatRecords[i].msgList.Count; j++)
                {
                    if (listChatRecords[i].msgList[j].m_extraInfo != null && listChatRecords[i].msgList[j].m_extraInfo != null
                        && listChatRecords[i].msgList[j].m_extraInfo.iParams != null && listChatRecords[i].msgList[j].m_extraInfo.iParams.Count > 1)
                    {
                        int nRoom = listChatRecords[i].msgList[j].m_extraInfo.iParams[1];

                        if (nRoom == nRoomId)
                        {
                            kRoom.Add(listChatRecords[i].msgList[j].m_extraInfo.strContent);
                        }
                    }
                }
            }
        }

        return kRoom;
    }

    public void DeletChatRecord(ChatRecords kRecord)
    {
        // Removes the given record object only when it is private and some record shares its
        // channel id. Returning at once stops the foreach from going on over the changed list.
        foreach (ChatRecords kTempRecord in listChatRecords)
        {
            if (kTempRecord.channelID == kRecord.channelID && kRecord.channelType == (int)EChatMsgType.CMT_Friend)
            {
                listChatRecords.Remove(kRecord);
                return;
            }
        }
    }
    #endregion

    // 获取主界面聊天消息
    public List<ChatMessage> GetMainChatMsg()
    {
        // The live list, holding at most 10 entries, oldest first.
        return m_kMainChatMsg;
    }

    // 获取武学界面聊天消息
    public List<ChatMessage> GetKungfuChatMsg()
    {
        return m_kKungfuChatMsg;
    }

    public int GetMaxNewMsgCount()
    {
        return MaxNewMsgCount;
    }

    /// <summary>
    /// 主界面专用消息
    /// </summary>
    /// <param name="kChat"></param>
    public void SetNewMainUIMsg(sanguoprotocol.ChatMsg kChat)
    {
        // Wraps the same protocol object that the channel record holds, so later edits to it show
        // in both places. Keeps at most 10 entries, dropping the oldest first.
        if (kChat.strContent == string.Empty || kChat.iSrcID == 0 || kChat.strSrcName == string.Empty)
        {
            return;
        }

        ChatMessage kMsg = new ChatMessage();
        kMsg.m_extraInfo = kChat;

        if (m_kMainChatMsg.Count >= MaxNewMsgCount)
        {
            m_kMainChatMsg.RemoveAt(0);
        }

        m_kMainChatMsg.Add(kMsg);

        // Broadcasts with the system type, whatever the message's own type.
        MessageHelper.Broadcast(MessageName.MN_GetNewChatMsg, (int)EChatMsgType.CMT_System);
    }

    /// <summary>
    /// 武学界面专用消息
    /// </summary>
    /// <param name="kChat"></param>
    public void SetNewKungfuUIMsg(sanguoprotocol.ChatMsg kChat)
    {
        // Same rules as the main feed, applied to the kungfu list.
        if (kChat.strContent == string.Empty || kChat.iSrcID == 0 || kChat.strSrcName == string.Empty)
        {
            return;
        }

        ChatMessage kMsg = new ChatMessage();
        kMsg.m_extraInfo = kChat;

        if (m_kKungfuChatMsg.Count >= MaxNewMsgCount)
        {
            m_kKungfuChatMsg.RemoveAt(0);
        }

        m_kKungfuChatMsg.Add(kMsg);

        MessageHelper.Broadcast(MessageName.MN_GetNewChatMsg, (int)EChatMsgType.CMT_System);
    }

    /// <summary>
    /// 统一消息输出格式
    /// </summary>
    /// <returns></returns>
    public string FormatMsg(sanguoprotocol.ChatMsg kChat)
    {
        // Private lines use the sent or received template with the other player's name. All others
        // use one template filled with colour tag, channel title, sender name and text, with the
        // sender left blank for system messages.
        string strResult = string.Empty;

        switch (kChat.iChatType)
        {
            case (int)EChatMsgType.CMT_Friend:
                {
                    if (kChat.iSrcID == PlayerData.Instance().GetPlayerID()) // 私聊我自己的发言
                    {
                        strResult = string.Format(ConstString.UI_ChatNotice06, kChat.strTargetName, kChat.strContent);
                    }
                    else
                    {
                        strResult = string.Format(ConstString.UI_ChatNotice05, kChat.strSrcName, kChat.strContent);
                    }
                }
                break;
            default:
                {
                    string strColor = string.Empty;
                    string strTitle = string.Empty;
                    // Passing the message lets country, all-country and date titles include
                    // officer, faction or room details.
                    GetChatTitleAndColor((EChatMsgType)(kChat.iChatType), out strTitle, out strColor, kChat);

                    string strParam = kChat.strSrcName;
                    if (kChat.iChatType == (int)EChatMsgType.CMT_System)
                    {
                            strParam = string.Empty;
                    }

                    strResult = string.Format(ConstString.UI_CupCountry_Notice28, strColor, strTitle, strParam, kChat.strContent);
                }
                break;
        }

        return strResult;
    }

    public string GetWarriornameInMsg(string msg, Card kCard)
    {
        string strName = string.Empty;
        // Returns the card name in square brackets when the message contains it written that way,
        // otherwise empty.
        string strInner = "[" + kCard.Name() + "]";
        if (msg.IndexOf(strInner) > -1)
        {
            strName = "[" + kCard.Name() + "]";
        }
        return strName;
    }

    public string GetFaceNameInMsg(string msg)
    {
        string strName = string.Empty;
        // Returns the first face code, in the table's enumeration order, found anywhere in the
        // message, so only one face per message is found. Empty codes are skipped, because every
        // string contains the empty string.
        foreach (System.Collections.Generic.KeyValuePair<int, CSVChatFace.Item> pair in CSVChatFace.Instance().m_kItems)
        {
            CSVChatFace.Item Face = pair.Value;
            if (Face == null)
            {
                continue;
            }
            
            if (msg.IndexOf(Face.StrIndex) > -1 && Face.StrIndex != string.Empty)
            {
                strName = Face.StrIndex;
                break;
            }
        }

        return strName;
    }

    public string GetFacePath(string faceIndex)
    {
        string sPath = string.Empty;
        // Exact match on the face code; empty when no row matches.
        foreach (System.Collections.Generic.KeyValuePair<int, CSVChatFace.Item> pair in CSVChatFace.Instance().m_kItems)
        {
            CSVChatFace.Item Face = pair.Value;
            if (Face == null)
            {
                continue;
            }

            if (faceIndex == Face.StrIndex)
            {
                sPath = Face.strPath;
                break;
            }
        }

        return sPath;
    }

    public int GetFaceOffset(string faceIndex)
    {
        // Returns 0 when no row matches, which makes GetFacePosByLabel remove the face code
        // without leaving any space.
        int nOffset = 0;
        foreach (System.Collections.Generic.KeyValuePair<int, CSVChatFace.Item> pair in CSVChatFace.Instance().m_kItems)
        {
            CSVChatFace.Item Face = pair.Value;
            if (Face == null)
            {
                continue;
            }

            if (faceIndex == Face.StrIndex)
            {
                nOffset = Face.iOffset;
                break;
            }
        }

        return nOffset;
    }

    public int GetFaceId(string faceIndex)
    {
        // Returns 0 when no row matches.
        int nId = 0;
        foreach (System.Collections.Generic.KeyValuePair<int, CSVChatFace.Item> pair in CSVChatFace.Instance().m_kItems)
        {
            CSVChatFace.Item Face = pair.Value;
            if (Face == null)
            {
                continue;
            }

            if (faceIndex == Face.StrIndex)
            {
                nId = Face.id;
                break;
            }
        }

        return nId;
    }

    // 表情位置: x为表情前的文字宽度, y为所在行(从1起), z为表情id; 表情名换成iOffset个空格给图标留位
    public void GetFacePosByLabel(string msg, UILabel kLabel, out Vector3 vPos, out string strFormated)
    {
        vPos = Vector3.zero;
        strFormated = msg;
        string strFace = GetFaceNameInMsg(msg);
        // Only the first face code is handled; a message without one comes back unchanged with a
        // zero position.
        int nIndex = strFace == string.Empty ? -1 : msg.IndexOf(strFace);
        if (nIndex < 0)
        {
            return;
        }

        // Example: "hi#01 you" with code "#01" and offset 3 becomes "hi" followed by three spaces
        // and then " you".
        strFormated = msg.Substring(0, nIndex) + new string(' ', GetFaceOffset(strFace)) + msg.Substring(nIndex + strFace.Length);
        // Only the text before the face is wrapped, at the label width divided by its x scale. The
        // number of wrapped lines gives y and the printed width of the last one gives x; text that
        // wraps into two lines gives y 2 and the width of the second line as x.
        string strWrap = kLabel.font.WrapText(msg.Substring(0, nIndex), kLabel.lineWidth / kLabel.transform.localScale.x, 0, true);
        string[] astrLines = strWrap.Split('\n');
        Vector2 vSize = kLabel.font.CalculatePrintedSize(astrLines[astrLines.Length - 1], true);
        vPos = new Vector3(vSize.x, astrLines.Length, GetFaceId(strFace));
    }

    #region 聊天协议通讯方法
    public void OnReqDeleteMsg(int nChannelID)
    {
        // Asks the server to delete the records of one channel; local records are not changed
        // here.
        sanguoprotocol.GameEvent gameEvent = new sanguoprotocol.GameEvent();
        gameEvent.eventtype = (int)EGameEvent.GE_DELETE_RECORD_CHAT_MSG;
        gameEvent.intparam = new List<int>();
        gameEvent.intparam.Add(nChannelID);

        Game.Instance().GetNetMsgSender().Send(gameEvent, ProtocolType.CS_CHAT_EVENT);
    }
    #endregion

    // 聊天记录中是否已经有该条消息
    public bool HasRepetitiveMsg(EChatMsgType eType, ChatMessage kMsg)
    {
        if (kMsg == null || kMsg.m_extraInfo == null)
        {
            return false;
        }

        // Private messages are never treated as duplicates.
        if (eType == EChatMsgType.CMT_Friend)
        {
            // 私聊目前禁掉
            return false;
        }

        // The type value is also used as an index into listChatRecords, and the record at that
        // index must have a list before any scan runs.
        if (listChatRecords == null || (int)eType < 0 || (int)eType >= listChatRecords.Count)
        {
            return false;
        }

        if (listChatRecords[(int)eType].msgList == null)
        {
            return false;
        }

        foreach (ChatRecords chat in listChatRecords)
        {
            if (chat.channelType == (int)eType)
            {
                for (int i = 0; i < chat.msgList.Count; ++i)
                {
                    sanguoprotocol.ChatMsg kMsgData = chat.msgList[i].m_extraInfo;
                    if (kMsgData == null)
                    {
                        continue;
                    }

                    // Same time and same sender count as a repeat. For system notices iSrcID is
                    // the notice id, so the same notice arriving twice with the same iChatTime is
                    // kept once.
                    if (kMsgData.iChatTime == kMsg.m_extraInfo.iChatTime && kMsgData.iSrcID == kMsg.m_extraInfo.iSrcID)
                    {
                        return true;
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// 获得聊天标题和展示颜色
    /// </summary>
    /// <param name="eType">聊天的类型</param>
    /// <param name="strTitle">输出参数：标题文本</param>
    /// <param name="strColor">输出参数：颜色文本</param>
    /// <returns></returns>
    public string GetChatTitleAndColor(EChatMsgType eType, out string strTitle, out string strColor, sanguoprotocol.ChatMsg kChatData = null)
    {
        // The colour is a tag in square brackets, such as "[FFFF00]", placed before the text.
        // Types that are not listed leave both outputs empty, and the title is also returned.
        strTitle = string.Empty;
        strColor = string.Empty;

        switch (eType)
        {

            case EChatMsgType.CMT_System:
                {
                    strColor = "[FFFF00]";
                    strTitle = ConstString.UI_Chat_Title01;
                }
                break;
            case EChatMsgType.CMT_World:
                {
                    strColor = "[73ff72]";
                    strTitle = ConstString.UI_Chat_World;
                }
                break;
            case EChatMsgType.CMT_Global_World:
                {
                    strColor = "[73ff72]";
                    strTitle = ConstString.UI_Date_Notice06;
                }
                break;
            case EChatMsgType.CMT_Group:
                {
                    strColor = "[66c5fc]";
                    strTitle = ConstString.UI_Chat_Guild;
                }
                break;
            case EChatMsgType.CMT_Team:
                {
                    strColor = "[f64848]";
                    strTitle = ConstString.UI_ChatChannel_Team;
                }
                break;
            case EChatMsgType.CMT_Kungfu_System:
                {
                    strColor = "[FFFF00]";
                    strTitle = ConstString.UI_Kungfu_System;
                }
                break;
            case EChatMsgType.CMT_Kungfu:
                {
                    strColor = "[73ff72]";
                    strTitle = ConstString.UI_Kungfu;
                }
                break;
            case EChatMsgType.CMT_Country:
                {
                    strColor = "[FF9900]";
                    // An officer rank above 0 puts the officer name into the title for factions up
                    // to Qun; higher faction values get one fixed title.
                    if (kChatData != null && kChatData.iOfficer > 0)
                    {
                        int nOtherOfficer = kChatData.iOfficer;
                        string strOfficeName = UTF8String.GetCupCountryOfficerName((ECCOfficer)nOtherOfficer);
                        if (kChatData.iFaction <= (int)ECCFaction.Qun)
                        {
                            strTitle = string.Format(ConstString.UI_CupCountry_Notice115, ConstString.UI_Cupcuntry, strOfficeName);
                        }
                        else
                        {
                            strTitle = ConstString.UI_CupCountry_Notice107;
                        }
                    }
                    else
                    {
                        strTitle = ConstString.UI_Cupcuntry;
                    }
                }
                break;
            case EChatMsgType.CMT_AllCountry:
                {
                    if (kChatData != null)
                    {
                        // The message's faction picks both the colour row and the country name;
                        // without a row the colour stays empty while the title still carries the
                        // name.
                        int nOtherOfficer = kChatData.iFaction;
                        CSVCupCountryFaction.Item kItem = CSVCupCountryFaction.Instance().GetItem(nOtherOfficer);
                        if (kItem != null)
                        {
                            // Each color component is written in hex padded to two digits. For
                            // example, (255, 0, 128) gives "[ff0080]".
                            strColor = "[" + Convert.ToString(kItem.nTextColor[0], 16).PadLeft(2, '0') + Convert.ToString(kItem.nTextColor[1], 16).PadLeft(2, '0') + Convert.ToString(kItem.nTextColor[2], 16).PadLeft(2, '0') + "]";
                        }
                        strTitle = string.Format(ConstString.UI_CupCountry_Notice115, ConstString.UI_CupCountry_Notice27, UTF8String.GetCountryName(nOtherOfficer));
                    }
                    else
                    {
                        strTitle = ConstString.UI_CupCountry_Notice27;
                    }
                }
                break;
            case EChatMsgType.CMT_Date:
                {
                    strColor = "[73ff72]";
                    string sRoom = string.Empty;
                    // Params slot 1 is the room id, added to the title when present.
                    if (kChatData != null && kChatData.iParams != null && kChatData.iParams.Count > 1)
                    {
                        sRoom = string.Format(ConstString.UI_Inherit_Notice12, kChatData.iParams[1]);
                    }

                    strTitle = ConstString.UI_Date_Notice07 + sRoom;
                }
                break;
            case EChatMsgType.CMT_TeamFight:
                {
                    strColor = "[f64848]";
                    strTitle = ConstString.UI_ChatChannel_TeamFight;
                }
                break;
        }

        return strTitle;
    }

    /// <summary>
    /// 获得阵营名称
    /// </summary>
    /// <param name="nNationType"></param>
    /// <returns></returns>
    public string GetChatCountryText(int nNationType)
    {
        // Wraps the faction name in brackets and colours it by faction; any value not listed stays
        // white.
        string str = string.Empty;

        // 颜色

        ENormalColor ecolor = ENormalColor.ENC_White;

        switch (nNationType)
        {
            // 魏
            case (int)ECCFaction.Wei:
                ecolor = ENormalColor.ENC_Nation_Wei;
                break;
            //    蜀
            case (int)ECCFaction.Shu:
                ecolor = ENormalColor.ENC_Nation_Shu;
                break;
            //    吴
            case (int)ECCFaction.Wu:
                ecolor = ENormalColor.ENC_Nation_Wu;
                break;
            //    群
            case (int)ECCFaction.Qun:
                ecolor = ENormalColor.ENC_Nation_Qun;
                break;
            case 99:
                ecolor = ENormalColor.ENC_CC_Nation_Zei;
                break;
        }

        StringHelper.GetNormalColor(ecolor, "[" + UTF8String.GetCountryName(nNationType) + "]", out str);

        return str;
    }
    /// <summary>
    /// 检测是否需要聊天CD
    /// </summary>
    /// <param name="eType"></param>
    /// <returns></returns>
    public bool GheckMsgCDByType(EChatMsgType eType)
    {
        // These six types share the single cooldown timer used in SendMsg.
        switch (eType)
        {
            case EChatMsgType.CMT_World:
            case EChatMsgType.CMT_Country:
            case EChatMsgType.CMT_Kungfu:
            case EChatMsgType.CMT_AllCountry:
            case EChatMsgType.CMT_Date:
            case EChatMsgType.CMT_Global_World:
                return true;
            default:
                return false;
        }
    }
    /// <summary>
    /// 获取消息需要扣除的元气
    /// </summary>
    /// <param name="eType"></param>
    /// <returns></returns>
    public int GetMsgCostFlyerByType(EChatMsgType eType)
    {
        // All-country costs 1, and global world reads Chat/GlobalCost, falling back to 10 when the
        // key is missing. Every other type costs 0, and SendMsg only checks cost for the two
        // listed here.
        int nFlyer = 0;
        switch (eType)
        {
            case EChatMsgType.CMT_AllCountry:
                {
                    nFlyer = 1;
                }
                break;
            case EChatMsgType.CMT_Global_World:
                {
                    string strCost = "";
                    if (!Singleton<UT_IniConfigSystem>.Instance().Get("Chat", "GlobalCost", out strCost))
                    {
                        nFlyer = MaxNewMsgCount;
                    }
                    else
                    {
                        nFlyer = int.Parse(strCost);
                    }
                }
                break;
        }
        return nFlyer;
    }

    private int GetMsgTypeSortParam(EChatMsgType eType)
    {
        // Lower values sort first in Init; unlisted types get 100 and sort after all listed ones.
        int nParam = 0;
        switch (eType)
        {
            case EChatMsgType.CMT_System:
                {
                    nParam = 0;
                }
                break;
            case EChatMsgType.CMT_Global_World:
                {
                    nParam = 1;
                }
                break;
            case EChatMsgType.CMT_AllCountry:
                {
                    nParam = 2;
                }
                break;
            case EChatMsgType.CMT_Country:
                {
                    nParam = 3;
                }
                break;
            case EChatMsgType.CMT_World:
                {
                    nParam = 4;
                }
                break;
            case EChatMsgType.CMT_Group:
                {
                    nParam = 5;
                }
                break;
            case EChatMsgType.CMT_Date:
                {
                    nParam = 6;
                }
                break;
            case EChatMsgType.CMT_Team:
                {
                    nParam = 7;
                }
                break;
            default:
                {
                    nParam = MaxWordNum;
                }
                break;
        }

        return nParam;
    }

    /// <summary>
    /// 清空本地聊天记录
    /// </summary>
    public void ClearChatByChannel(EChatMsgType eType, int nParam1 = 0)
    {
        // Clears the lists of records with this type and channel id (0 for fixed records) and
        // removes every line of the type from the main feed; the kungfu feed is left as it is.
        if (listChatRecords != null)
        {
            foreach (ChatRecords kRecord in listChatRecords)
            {
                if (kRecord.channelType == (int)eType && kRecord.channelID == nParam1)
                {
                    kRecord.msgList.Clear();
                }
            }
        }

        if (m_kMainChatMsg != null && m_kMainChatMsg.Count > 0)
        {
            // Walks backwards so that RemoveAt does not shift entries that have not been checked
            // yet.
            for (int i = m_kMainChatMsg.Count - 1; i >= 0; --i)
            {
                if (m_kMainChatMsg[i].m_extraInfo.iChatType == (int)eType)
                {
                    m_kMainChatMsg.RemoveAt(i);
                }
            }
        }

        // Listeners receive the cleared type so views can refresh.
        MessageHelper.Broadcast(MessageName.MN_GetNewChatMsg, (int)eType);
    }
}
