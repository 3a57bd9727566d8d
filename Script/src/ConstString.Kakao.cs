public static partial class ConstString
{
    #region 第二版本登陆二级弹出界面
    /// <summary>
    /// Each property in this class follows one pattern: a static getter that passes a fixed key
    /// string to Lan and returns Lan's result as is. Nothing is stored on the class, so the text
    /// comes from Lan each time the property is read. Callers need no instance and no setup call in
    /// this class before reading.
    /// </summary>
    public static string UI_LoginTalk_Content35
    {
        get
        {
            // The key literal is the property name, character for character. A rename tool changes
            // the identifier but not the string, so after a rename the key still names the old
            // entry. Any table that Lan reads must hold an entry spelled exactly like this
            // literal.
            return Lan("UI_LoginTalk_Content35");
        }
    }
    /// <summary>
    /// Contents 35 through 50 are sixteen separate properties, each tied to one hard-coded key.
    /// There is no indexed lookup, so code cannot reach "Content" plus a number by computation.
    /// Adding Content51 needs a new property here and a matching entry under the new key.
    /// </summary>
    public static string UI_LoginTalk_Content36
    {
        get
        {
            // Whatever Lan returns is passed through, including null or an empty string. This
            // getter adds no fallback and no check.
            return Lan("UI_LoginTalk_Content36");
        }
    }
    public static string UI_LoginTalk_Content37
    {
        get
        {
            return Lan("UI_LoginTalk_Content37");
        }
    }
    public static string UI_LoginTalk_Content38
    {
        get
        {
            // Key "UI_LoginTalk_Content38" sits between 37 and 39 only by position in this file.
            // Order here has no effect on lookup, since each key is independent.
            return Lan("UI_LoginTalk_Content38");
        }
    }
    public static string UI_LoginTalk_Content39
    {
        get
        {
            return Lan("UI_LoginTalk_Content39");
        }
    }
    public static string UI_LoginTalk_Content40
    {
        get
        {
            // Reading this property twice calls Lan twice. If the text is needed in a loop, a
            // caller can read it once into a local.
            return Lan("UI_LoginTalk_Content40");
        }
    }
    public static string UI_LoginTalk_Content41
    {
        get
        {
            return Lan("UI_LoginTalk_Content41");
        }
    }
    public static string UI_LoginTalk_Content42
    {
        get
        {
            // Key "UI_LoginTalk_Content42", resolved the same way as its neighbours. The #region
            // around this run only groups lines for the editor and changes nothing at run time.
            return Lan("UI_LoginTalk_Content42");
        }
    }
    public static string UI_LoginTalk_Content43
    {
        get
        {
            return Lan("UI_LoginTalk_Content43");
        }
    }
    public static string UI_LoginTalk_Content44
    {
        get
        {
            // Key "UI_LoginTalk_Content44". Keep the number in the key and in the property name
            // the same when editing this run, because nothing checks that they match.
            return Lan("UI_LoginTalk_Content44");
        }
    }
    public static string UI_LoginTalk_Content45
    {
        get
        {
            return Lan("UI_LoginTalk_Content45");
        }
    }
    public static string UI_LoginTalk_Content46
    {
        get
        {
            // Key "UI_LoginTalk_Content46". No bounds or range apply, since each number is its own
            // literal key.
            return Lan("UI_LoginTalk_Content46");
        }
    }
    public static string UI_LoginTalk_Content47
    {
        get
        {
            return Lan("UI_LoginTalk_Content47");
        }
    }
    public static string UI_LoginTalk_Content48
    {
        get
        {
            // Key "UI_LoginTalk_Content48". As with its neighbours, any null from Lan reaches the
            // caller unchanged.
            return Lan("UI_LoginTalk_Content48");
        }
    }
    public static string UI_LoginTalk_Content49
    {
        get
        {
            return Lan("UI_LoginTalk_Content49");
        }
    }
    public static string UI_LoginTalk_Content50
    {
        get
        {
            // Content50 is the last member of this numbered run. The next property starts a
            // separate key name.
            return Lan("UI_LoginTalk_Content50");
        }
    }
    #endregion
    /// <summary>
    /// 退出界面，退出游戏
    /// </summary>
    public static string UI_Agreement_Quit
    {
        // The summary text above belongs to the XML doc only. The string shown at run time is
        // whatever Lan returns for "UI_Agreement_Quit", so rewording the summary changes nothing
        // on screen.
        get
        {
            return Lan("UI_Agreement_Quit");
        }
    }
    /// <summary>
    /// 黄巾交战
    /// </summary>
    public static string UI_YellowBattle_State
    {
        get
        {
            // UI_GuildYellowBattleTitle further down carries the same summary wording but a
            // different key. The two can therefore hold different texts, and changing one entry
            // does not affect the other.
            return Lan("UI_YellowBattle_State");
        }
    }

    /// <summary>
    /// 立即匹配
    /// </summary>
    public static string UI_Arena_Competition
    {
        get
        {
            // Key "UI_Arena_Competition". The getter does no formatting, so the text reaches the
            // caller as Lan returns it.
            return Lan("UI_Arena_Competition");
        }
    }

    /// <summary>
    // {0}王者
    /// </summary>
    public static string UI_Arena_King
    {
        get
        {
            // The summary shows one placeholder, {0}. If the result is passed to string.Format
            // with a single value, that value replaces {0}. Supplying no argument makes
            // string.Format throw a FormatException.
            return Lan("UI_Arena_King");
        }
    }

    /// <summary>
    // 第{0}赛季
    /// </summary>
    public static string UI_Arena_Season
    {
        get
        {
            // The summary shows one {0} slot. For example, string.Format on that text with the
            // value 3 puts "3" where {0} stands, giving the season label for season 3.
            return Lan("UI_Arena_Season");
        }
    }

    /// <summary>
    /// 1就职的名臣，无法出售，请先解职。
    /// </summary>
    public static string UI_StorConfirm
    {
        get
        {
            // The summary begins with a digit before the wording. Only the key matters to the
            // lookup; the summary has no influence on it.
            return Lan("UI_StorConfirm");
        }
    }

    /// <summary>
    /// The three UI_Budui_Detail_* keys (Tech, Retinue, Stone) have no summary. Their text is known
    /// only from the entries stored under those keys.
    /// </summary>
    public static string UI_Budui_Detail_Tech
    {
        get
        {
            return Lan("UI_Budui_Detail_Tech");
        }
    }

    public static string UI_Budui_Detail_Retinue
    {
        get
        {
            // Key "UI_Budui_Detail_Retinue", read through Lan on every access like its two
            // neighbours.
            return Lan("UI_Budui_Detail_Retinue");
        }
    }

    public static string UI_Budui_Detail_Stone
    {
        get
        {
            return Lan("UI_Budui_Detail_Stone");
        }
    }

    /// <summary>
    /// 1同意
    /// </summary>
    public static string UI_JapanAgreement_OK
    {
        get
        {
            // The OK and Cancel texts for this agreement use two separate keys. A dialog that
            // shows both reads two properties and makes two Lan calls.
            return Lan("UI_JapanAgreement_OK");
        }
    }

    /// <summary>
    /// 退出游戏
    /// </summary>
    public static string UI_JapanAgreement_Cancel
    {
        get
        {
            // The summary here reads like UI_Agreement_Quit's, but the key is
            // "UI_JapanAgreement_Cancel", so the two texts are stored and changed independently.
            return Lan("UI_JapanAgreement_Cancel");
        }
    }

    /// <summary>
    /// 1停止网络游戏
    /// detail
    /// 2使用时间表示指标
    /// </summary>
    public static string UI_JapanAgreement_Content
    {
        get
        {
            // The summary splits the content into parts around the word "detail". This getter
            // returns one string for the whole key, so any splitting into parts would happen in
            // the caller.
            return Lan("UI_JapanAgreement_Content");
        }
    }

    /// <summary>
    /// 科技升级界面标题
    /// </summary>
    public static string UI_Tech_Upgrade
    {
        get
        {
            // Key "UI_Tech_Upgrade". It is separate from the "UI_Tech_reset" and
            // "UI_Tech_Thailand_*" keys in the 军团科技 region below.
            return Lan("UI_Tech_Upgrade");
        }
    }

    /// <summary>
    /// 1法家
    /// </summary>
    public static string UI_ShopLaw
    {
        get
        {
            return Lan("UI_ShopLaw");
        }
    }

    /// <summary>
    /// 复制功能
    /// </summary>
    public static string UI_Inherit_Set_Copy
    {
        // The UI_Inherit_Set_* properties and the UI_Inherit_Input_* properties below form two
        // groups. Several pairs have the same summary text, for example the ID label and the
        // password prompt, yet each property uses its own key. A changed entry in one group does
        // not carry over to the other.
        get
        {
            return Lan("UI_Inherit_Set_Copy");
        }
    }

    /// <summary>
    /// 设置密码
    /// </summary>
    public static string UI_Inherit_Set_SetPassword
    {
        get
        {
            // Key "UI_Inherit_Set_SetPassword". The getter only returns text and performs no
            // password handling.
            return Lan("UI_Inherit_Set_SetPassword");
        }
    }

    /// <summary>
    /// ID：
    /// </summary>
    public static string UI_Inherit_Set_ID
    {
        get
        {
            // The ID label here and UI_Inherit_Input_ID carry identical summaries. Both are still
            // looked up separately.
            return Lan("UI_Inherit_Set_ID");
        }
    }

    /// <summary>
    /// 点击输入密码
    /// </summary>
    public static string UI_Inherit_Set_Input
    {
        get
        {
            return Lan("UI_Inherit_Set_Input");
        }
    }

    /// <summary>
    /// 再次输入密码
    /// </summary>
    public static string UI_Inherit_Set_InputConfirm
    {
        get
        {
            // The input prompt and this confirmation prompt are separate keys. A screen that shows
            // both fields makes two lookups.
            return Lan("UI_Inherit_Set_InputConfirm");
        }
    }

    /// <summary>
    /// 设置密码成功提示
    /// </summary>
    public static string UI_Inherit_Set_Text
    {
        get
        {
            // Key "UI_Inherit_Set_Text". The getter returns it unformatted.
            return Lan("UI_Inherit_Set_Text");
        }
    }

    /// <summary>
    /// 请你妥善保管好账号和密码！
    /// </summary>
    public static string UI_Inherit_Set_Tip
    {
        get
        {
            // The same tip wording appears under UI_Inherit_Input_Tip with a different key.
            // Editing one table entry leaves the other text as it was.
            return Lan("UI_Inherit_Set_Tip");
        }
    }

    /// <summary>
    /// 设置成功
    /// </summary>
    public static string UI_Inherit_Set_Title
    {
        get
        {
            // Key "UI_Inherit_Set_Title", the last of the Set group.
            return Lan("UI_Inherit_Set_Title");
        }
    }

    /// <summary>
    /// ID：
    /// </summary>
    public static string UI_Inherit_Input_ID
    {
        get
        {
            // This starts the Input group. Its keys mirror the Set group's ID, password and tip
            // entries, plus Text, Title and OK.
            return Lan("UI_Inherit_Input_ID");
        }
    }

    /// <summary>
    /// 点击输入密码
    /// </summary>
    public static string UI_Inherit_Input_Password
    {
        get
        {
            return Lan("UI_Inherit_Input_Password");
        }
    }

    /// <summary>
    /// 请你妥善保管好账号和密码！
    /// </summary>
    public static string UI_Inherit_Input_Tip
    {
        get
        {
            return Lan("UI_Inherit_Input_Tip");
        }
    }

    /// <summary>
    /// 继承成功！
    /// </summary>
    public static string UI_Inherit_Input_Text
    {
        get
        {
            // Key "UI_Inherit_Input_Text", fetched through Lan like the rest of the group.
            return Lan("UI_Inherit_Input_Text");
        }
    }

    /// <summary>
    /// 输入帐号继续游戏
    /// </summary>
    public static string UI_Inherit_Input_Title
    {
        get
        {
            return Lan("UI_Inherit_Input_Title");
        }
    }

    /// <summary>
    /// 确定
    /// </summary>
    public static string UI_Inherit_Input_OK
    {
        get
        {
            // Key "UI_Inherit_Input_OK". This getter exists apart from any general confirm text,
            // so this screen's button label can differ.
            return Lan("UI_Inherit_Input_OK");
        }
    }

    /// <summary>
    ///  {0}/{1}次
    /// </summary>
    public static string JoinCount
    {
        get
        {
            // The summary shows two slots, {0}/{1}. For example, string.Format with 3 and 5 gives
            // "3/5" followed by the suffix in the stored text. Swapping the arguments would show
            // 5/3, so argument order must follow the slot numbers.
            return Lan("JoinCount");
        }
    }

    /// <summary>
    /// 您的军团为{0}
    /// </summary>
    public static string OurGuildInfo
    {
        get
        {
            // The summary shows one {0} slot. The guild name or value that fills it comes from the
            // caller, never from this getter.
            return Lan("OurGuildInfo");
        }
    }

    /// <summary>
    /// 黄巾交战
    /// </summary>
    public static string UI_GuildYellowBattleTitle
    {
        get
        {
            // Key "UI_GuildYellowBattleTitle". It is distinct from "UI_YellowBattle_State" even
            // though the summaries read alike.
            return Lan("UI_GuildYellowBattleTitle");
        }
    }

    /// <summary>
    /// 1本阶段只允许派遣一名武将攻打地图并且占领地图！
    ///detail
    ///2（如果来不及领奖励，可以通过邮箱领取）
    /// </summary>
    public static string UI_GuildYellowBattleDesc
    {
        get
        {
            // The summary lists two parts around "detail". The getter returns a single string for
            // the key, so any separation into two parts is left to the text or the caller.
            return Lan("UI_GuildYellowBattleDesc");
        }
    }

    /// <summary>
    /// 未到派遣时间
    /// </summary>
    public static string UI_Dispatch_NotTime
    {
        get
        {
            // The UI_Dispatch_* keys from here down are each read on their own. No property builds
            // on another, so they can be changed in any order.
            return Lan("UI_Dispatch_NotTime");
        }
    }

    /// <summary>
    /// 未开放
    /// </summary>
    public static string UI_Dispatch_NotOpen
    {
        get
        {
            // Key "UI_Dispatch_NotOpen". UI_Dispatch_MapNotOpen below is a separate key with no
            // summary.
            return Lan("UI_Dispatch_NotOpen");
        }
    }

    /// <summary>
    /// 已选择
    /// </summary>
    public static string UI_Dispatch_Selected
    {
        get
        {
            return Lan("UI_Dispatch_Selected");
        }
    }

    /// <summary>
    /// 未选择
    /// </summary>
    public static string UI_Dispatch_NotSelect
    {
        get
        {
            // Selected and NotSelect are two keys. A toggle that shows one or the other reads the
            // matching property each time its state changes.
            return Lan("UI_Dispatch_NotSelect");
        }
    }

    /// <summary>
    /// 当前区域
    /// </summary>
    public static string UI_Dispatch_CurArea
    {
        get
        {
            return Lan("UI_Dispatch_CurArea");
        }
    }

    /// <summary>
    /// 目标区域
    /// </summary>
    public static string UI_Dispatch_TargetArea
    {
        get
        {
            // Key "UI_Dispatch_TargetArea", the counterpart of UI_Dispatch_CurArea just above.
            return Lan("UI_Dispatch_TargetArea");
        }
    }

    /// <summary>
    /// 5挂机
    /// </summary>
    public static string UI_Dispatch_Auto
    {
        get
        {
            // The summary starts with a digit before the wording. Only the literal key decides
            // which text comes back.
            return Lan("UI_Dispatch_Auto");
        }
    }

    /// <summary>
    /// 1派遣奖励
    /// </summary>
    public static string UI_DispatchRewardTitle
    {
        get
        {
            return Lan("UI_DispatchRewardTitle");
        }
    }

    /// <summary>
    /// 超出派遣武将等级
    /// </summary>
    public static string UI_DispatchMapLimit
    {
        get
        {
            // Key "UI_DispatchMapLimit". The name has no underscore after "Dispatch", unlike many
            // neighbours, and the stored entry must follow this exact spelling.
            return Lan("UI_DispatchMapLimit");
        }
    }

    /// <summary>
    ///  没有空闲武将
    /// </summary>
    public static string UI_DispatchNoWarriors
    {
        get
        {
            // Key "UI_DispatchNoWarriors", also written without the underscore after "Dispatch".
            return Lan("UI_DispatchNoWarriors");
        }
    }
    /// <summary>
    /// 征战功勋
    /// </summary>
    public static string UI_Resource_Renown
    {
        get
        {
            return Lan("UI_Resource_Renown");
        }
    }

    /// <summary>
    /// No summary is given for this key. It differs from "UI_Dispatch_NotOpen" by the word "Map".
    /// </summary>
    public static string UI_Dispatch_MapNotOpen
    {
        get
        {
            return Lan("UI_Dispatch_MapNotOpen");
        }
    }
    /// <summary>
    /// 快速模式
    /// </summary>
    public static string UI_Dispatch_QuickMode
    {
        get
        {
            // Quick mode and auto mode are two keys. UI_Dispatch_Auto above is a third, separate
            // key.
            return Lan("UI_Dispatch_QuickMode");
        }
    }
    /// <summary>
    /// 自动模式
    /// </summary>
    public static string UI_Dispatch_AutoMode
    {
        get
        {
            return Lan("UI_Dispatch_AutoMode");
        }
    }
    /// <summary>
    /// 出征
    /// </summary>
    public static string UI_Dispatch_Leave
    {
        get
        {
            return Lan("UI_Dispatch_Leave");
        }
    }
    /// <summary>
    /// 完成进度
    /// </summary>
    public static string UI_Dispatch_Progress
    {
        get
        {
            // Key "UI_Dispatch_Progress". Any percentage or count shown beside it is not produced
            // by this getter.
            return Lan("UI_Dispatch_Progress");
        }
    }

    /// <summary>
    /// 事件记录
    /// </summary>
    public static string UI_Dispatch_EventRecord
    {
        get
        {
            return Lan("UI_Dispatch_EventRecord");
        }
    }

    /// <summary>
    /// EventList, GoEvent and EventDesc have no summary. Each is a plain key lookup like
    /// EventRecord above.
    /// </summary>
    public static string UI_Dispatch_EventList
    {
        get
        {
            return Lan("UI_Dispatch_EventList");
        }
    }

    public static string UI_Dispatch_GoEvent
    {
        get
        {
            return Lan("UI_Dispatch_GoEvent");
        }
    }

    public static string UI_Dispatch_EventDesc
    {
        get
        {
            return Lan("UI_Dispatch_EventDesc");
        }
    }

    /// <summary>
    /// 可邀请
    /// </summary>
    public static string CanInvite
    {
        get
        {
            // CanInvite and CannotInvite are two separate keys. Code choosing between them reads
            // one property depending on its own state.
            return Lan("CanInvite");
        }
    }

    /// <summary>
    /// 不可邀请
    /// </summary>
    public static string CannotInvite
    {
        get
        {
            return Lan("CannotInvite");
        }
    }

    /// <summary>
    /// Key "LeftTime", with no summary. It carries no prefix, unlike most keys in this file.
    /// </summary>
    public static string LeftTime
    {
        get
        {
            return Lan("LeftTime");
        }
    }

    /// <summary>
    /// 邀请CD
    /// </summary>
    public static string InviteCDTime
    {
        get
        {
            // Key "InviteCDTime". The getter returns only the label text and computes no cooldown.
            return Lan("InviteCDTime");
        }
    }

    /// <summary>
    /// 武将
    /// </summary>
    public static string Human
    {
        get
        {
            // Key "Human". The summary gives a different word, so the key name and the displayed
            // text need not match.
            return Lan("Human");
        }
    }

    /// <summary>
    /// 1点击【确认】武将派遣之后可会参与到派遣中，获取派遣奖励，{0}分钟后返回，
    ///detail
    ///2是否出征！
    /// </summary>
    public static string UI_Dispatch_SelectedConfirm
    {
        get
        {
            // The summary shows one {0} slot inside the first part. For example, formatting with
            // 30 puts "30" where {0} stands.
            return Lan("UI_Dispatch_SelectedConfirm");
        }
    }

    /// <summary>
    /// 天下事件触发时间
    ///detail
    ///增加更多的剧情
    ///（注：时间到了就会触发，离开参与天下事件将不再记录）
    /// </summary>
    public static string UI_Dispatch_NotFinishEventTime
    {
        get
        {
            // The summary spans several lines. All of them sit under this one key, and any line
            // breaks would come from the stored text itself.
            return Lan("UI_Dispatch_NotFinishEventTime");
        }
    }

    /// <summary>
    /// 更换武将
    /// </summary>
    public static string CardBrowseBtn04
    {
        get
        {
            // Key "CardBrowseBtn04". The number is part of the key, and no other CardBrowseBtn
            // keys appear in this file.
            return Lan("CardBrowseBtn04");
        }
    }

    /// <summary>
    /// 军团名称{0}消耗{1}钻石创建军团
    /// </summary>
    public static string UI_Guild_NameDesc
    {
        get
        {
            // The summary shows {0} and {1}, with the name first and the cost second. For example,
            // string.Format with a name and 100 places the name in slot 0 and 100 in slot 1.
            return Lan("UI_Guild_NameDesc");
        }
    }

    /// <summary>
    /// 创建
    /// </summary>
    public static string UI_Guild_Create
    {
        get
        {
            // Key "UI_Guild_Create", read like the others.
            return Lan("UI_Guild_Create");
        }
    }


    /// <summary>
    /// UI_Config_Btn01 through Btn06 are six separate keys with no summary. Each button label is
    /// resolved alone.
    /// </summary>
    public static string UI_Config_Btn01
    {
        get
        {
            return Lan("UI_Config_Btn01");
        }
    }

    public static string UI_Config_Btn02
    {
        get
        {
            return Lan("UI_Config_Btn02");
        }
    }

    public static string UI_Config_Btn03
    {
        get
        {
            return Lan("UI_Config_Btn03");
        }
    }

    public static string UI_Config_Btn04
    {
        get
        {
            // Key "UI_Config_Btn04". Its number ties it to one fixed literal, not to a position in
            // a list.
            return Lan("UI_Config_Btn04");
        }
    }

    public static string UI_Config_Btn05
    {
        get
        {
            return Lan("UI_Config_Btn05");
        }
    }

    public static string UI_Config_Btn06
    {
        get
        {
            return Lan("UI_Config_Btn06");
        }
    }

    /// <summary>
    /// Key "UI_AdvStar_HasChallenge", with no summary. It is resolved only through its key.
    /// </summary>
    public static string UI_AdvStar_HasChallenge
    {
        get
        {
            return Lan("UI_AdvStar_HasChallenge");
        }
    }

    /// <summary>
    /// 成功暂停竞技场！
    /// </summary>
    public static string UI_Battle_PauseConfirm
    {
        get
        {
            // Pause and resume confirmations are two keys. The summaries name different subjects,
            // but the getters are identical apart from the key.
            return Lan("UI_Battle_PauseConfirm");
        }
    }

    /// <summary>
    /// 成功恢复竞技场奖励！
    /// </summary>
    public static string UI_Battle_ResumeConfirm
    {
        get
        {
            return Lan("UI_Battle_ResumeConfirm");
        }
    }

    /// <summary>
    /// 暂停
    /// </summary>
    public static string UI_Battle_PauseBtn
    {
        get
        {
            // The button labels for pause and resume are separate from the confirmation texts
            // above, so a button and its follow-up message can be worded differently.
            return Lan("UI_Battle_PauseBtn");
        }
    }

    /// <summary>
    /// 恢复
    /// </summary>
    public static string UI_Battle_ResumeBtn
    {
        get
        {
            return Lan("UI_Battle_ResumeBtn");
        }
    }


    #region 军团科技
    /// <summary>
    /// This key keeps a lowercase "r" in "reset", exactly as written. The stored entry must use the
    /// same letters and case.
    /// </summary>
    public static string UI_Tech_reset
    {
        get
        {
            return Lan("UI_Tech_reset");
        }
    }

    /// <summary>
    /// Desc1 to Desc3 are three fixed keys. Showing a fourth would need a new property and entry.
    /// </summary>
    public static string UI_Tech_Thailand_Desc1
    {
        get
        {
            return Lan("UI_Tech_Thailand_Desc1");
        }
    }

    public static string UI_Tech_Thailand_Desc2
    {
        get
        {
            return Lan("UI_Tech_Thailand_Desc2");
        }
    }

    public static string UI_Tech_Thailand_Desc3
    {
        get
        {
            return Lan("UI_Tech_Thailand_Desc3");
        }
    }
    #endregion

    #region Facebook
    /// <summary>
    /// Facebook按钮1
    /// </summary>
    public static string UI_Facebook_Button1
    {
        // Button1 to Button4 are four separate keys. Their summaries give only an index, so the
        // actual labels come from the stored entries.
        get
        {
            return Lan("UI_Facebook_Button1");
        }
    }

    /// <summary>
    /// Facebook按钮2
    /// </summary>
    public static string UI_Facebook_Button2
    {
        get
        {
            return Lan("UI_Facebook_Button2");
        }
    }

    /// <summary>
    /// Facebook按钮3
    /// </summary>
    public static string UI_Facebook_Button3
    {
        get
        {
            return Lan("UI_Facebook_Button3");
        }
    }

    /// <summary>
    /// Facebook按钮4
    /// </summary>
    public static string UI_Facebook_Button4
    {
        get
        {
            return Lan("UI_Facebook_Button4");
        }
    }

    /// <summary>
    /// Facebook描述
    /// </summary>
    public static string UI_Facebook_Desc
    {
        // Key "UI_Facebook_Desc", returned without formatting.
        get
        {
            return Lan("UI_Facebook_Desc");
        }
    }

    /// <summary>
    /// Facebook标题
    /// </summary>
    public static string UI_Facebook_Title
    {
        get
        {
            return Lan("UI_Facebook_Title");
        }
    }

    /// <summary>
    /// 统帅
    /// </summary>
    public static string UI_Additional_Force
    {
        get
        {
            // The label in the summary and the English word in the key differ. Only the key
            // "UI_Additional_Force" is used for the lookup.
            return Lan("UI_Additional_Force");
        }
    }

    /// <summary>
    /// 智力
    /// </summary>
    public static string UI_Additional_Intelligence
    {
        get
        {
            return Lan("UI_Additional_Intelligence");
        }
    }

    /// <summary>
    /// 武力
    /// </summary>
    public static string UI_Additional_Strength
    {
        get
        {
            // Key "UI_Additional_Strength". The four UI_Additional_* keys are independent of each
            // other.
            return Lan("UI_Additional_Strength");
        }
    }

    /// <summary>
    /// 士气
    /// </summary>
    public static string UI_Additional_Morale
    {
        get
        {
            // Key "UI_Additional_Morale", the last of this run.
            return Lan("UI_Additional_Morale");
        }
    }
    #endregion

    #region 三国群英会
    /// <summary>
    /// 总积分
    /// </summary>
    public static string UI_CupTeam_GamePoint
    {
        get
        {
            // The UI_CupTeam_* keys in this region are plain label lookups. Points and ranks shown
            // next to them come from the caller.
            return Lan("UI_CupTeam_GamePoint");
        }
    }

    /// <summary>
    /// 我的名次
    /// </summary>
    public static string UI_CupTeam_MyRank
    {
        get
        {
            return Lan("UI_CupTeam_MyRank");
        }
    }

    /// <summary>
    ///  昵称
    /// </summary>
    public static string UI_CupTeam_Name
    {
        get
        {
            return Lan("UI_CupTeam_Name");
        }
    }

    /// <summary>
    ///  排名
    /// </summary>
    public static string UI_CupTeam_Rank
    {
        get
        {
            // Key "UI_CupTeam_Rank". It is separate from UI_CupTeam_MyRank, so the column title
            // and the player's own label can differ.
            return Lan("UI_CupTeam_Rank");
        }
    }

    /// <summary>
    /// 角色
    /// </summary>
    public static string UI_CupTeam_Role
    {
        get
        {
            return Lan("UI_CupTeam_Role");
        }
    }

    /// <summary>
    ///  布阵
    /// </summary>
    public static string UI_CupTeam_BuZhen
    {
        get
        {
            return Lan("UI_CupTeam_BuZhen");
        }
    }

    /// <summary>
    ///  战力
    /// </summary>
    public static string UI_CupTeam_Fight
    {
        get
        {
            return Lan("UI_CupTeam_Fight");
        }
    }

    /// <summary>
    /// 游戏名次
    /// </summary>
    public static string UI_CupTeam_Base_Title1
    {
        get
        {
            return Lan("UI_CupTeam_Base_Title1");
        }
    }

    /// <summary>
    /// Title2 has no summary, unlike Title1, Title3 and Title4 around it. It is still resolved the
    /// same way, under key "UI_CupTeam_Base_Title2".
    /// </summary>
    public static string UI_CupTeam_Base_Title2
    {
        get
        {
            return Lan("UI_CupTeam_Base_Title2");
        }
    }

    /// <summary>
    /// 积分
    /// </summary>
    public static string UI_CupTeam_Base_Title3
    {
        get
        {
            return Lan("UI_CupTeam_Base_Title3");
        }
    }

    /// <summary>
    /// 头衔
    /// </summary>
    public static string UI_CupTeam_Base_Title4
    {
        get
        {
            return Lan("UI_CupTeam_Base_Title4");
        }
    }
    /// <summary>
    /// Key "UI_CupTeam_TeamMembers", with no summary.
    /// </summary>
    public static string UI_CupTeam_TeamMembers
    {
        get
        {
            return Lan("UI_CupTeam_TeamMembers");
        }
    }
    /// <summary>
    /// 留言
    /// </summary>
    public static string UI_CupTeam_LeaveMsg
    {
        get
        {
            return Lan("UI_CupTeam_LeaveMsg");
        }
    }
    /// <summary>
    /// 这家伙太懒 什么都没写
    /// </summary>
    public static string UI_CupTeam_LeaveMsg_Default
    {
        get
        {
            // This is the default message text under its own key. Code showing it when a player's
            // message is missing decides that for itself; this getter only returns the text.
            return Lan("UI_CupTeam_LeaveMsg_Default");
        }
    }
    /// <summary>
    /// 16强比赛为3局两胜制；决赛将为5局3胜制；
    /// </summary>
    public static string UI_CupTeam_Notice01
    {
        get
        {
            // The match counts in the summary live only in text. No code here enforces them, so a
            // rule change shown to players is a change to the stored entry, not to this class.
            return Lan("UI_CupTeam_Notice01");
        }
    }
    /// <summary>
    /// 仅限粉丝数量不超过1万的玩家加入(注:火爆时未满30天的玩家也可加入)
    /// </summary>
    public static string UI_CupTeam_Notice02
    {
        get
        {
            // The limits named in the summary are text only. This getter applies no check on
            // followers or days.
            return Lan("UI_CupTeam_Notice02");
        }
    }

    /// <summary>
    ///  进程
    /// </summary>
    public static string UI_CupTeam_Guess_Title1
    {
        get
        {
            // Guess_Title1 to Title6 are six keys, with Title7 further down. Their numbers are
            // part of the key names and imply no order of use.
            return Lan("UI_CupTeam_Guess_Title1");
        }
    }

    /// <summary>
    /// 投注队伍
    /// </summary>
    public static string UI_CupTeam_Guess_Title2
    {
        get
        {
            return Lan("UI_CupTeam_Guess_Title2");
        }
    }
    
    /// <summary>
    /// 赔率
    /// </summary>
    public static string UI_CupTeam_Guess_Title3
    {
        get
        {
            // Key "UI_CupTeam_Guess_Title3". Any odds value shown beside it comes from the caller.
            return Lan("UI_CupTeam_Guess_Title3");
        }
    }

    /// <summary>
    /// 选择投注队伍
    /// </summary>
    public static string UI_CupTeam_Guess_Title4
    {
        get
        {
            return Lan("UI_CupTeam_Guess_Title4");
        }
    }

    /// <summary>
    /// 选择投注金额
    /// </summary>
    public static string UI_CupTeam_Guess_Title5
    {
        get
        {
            return Lan("UI_CupTeam_Guess_Title5");
        }
    }

    /// <summary>
    /// 预计回报
    /// </summary>
    public static string UI_CupTeam_Guess_Title6
    {
        get
        {
            return Lan("UI_CupTeam_Guess_Title6");
        }
    }

    /// <summary>
    /// 请选择投注队伍！！
    /// </summary>
    public static string UI_CupTeam_Guess_ChooseTeam
    {
        get
        {
            // ChooseTeam and ChooseMoney are two separate prompts. Each is read where its own
            // check fails, outside this class.
            return Lan("UI_CupTeam_Guess_ChooseTeam");
        }
    }
    /// <summary>
    /// 请选择投注金额！！
    /// </summary>
    public static string UI_CupTeam_Guess_ChooseMoney
    {
        get
        {
            return Lan("UI_CupTeam_Guess_ChooseMoney");
        }
    }

    /// <summary>
    /// 重游
    /// </summary>
    public static string UI_CupTeam_Replay
    {
        get
        {
            // UI_CupTeam_Replay and UI_CupTeam_ReplayBtn are different keys with similar
            // summaries, so a label and a button can carry different text.
            return Lan("UI_CupTeam_Replay");
        }
    }

    /// <summary>
    /// 队伍信息 
    /// </summary>
    public static string UI_CupTeam_TeamInfo
    {
        get
        {
            return Lan("UI_CupTeam_TeamInfo");
        }
    }

    /// <summary>
    /// 选手信息
    /// </summary>
    public static string UI_CupTeam_PlayerInfo
    {
        get
        {
            return Lan("UI_CupTeam_PlayerInfo");
        }
    }

    /// <summary>
    /// 挑战
    /// </summary>
    public static string UI_CupTeam_Challenge
    {
        get
        {
            return Lan("UI_CupTeam_Challenge");
        }
    }

    /// <summary>
    /// 解析战报中...
    /// </summary>
    public static string UI_CupTeam_Record_Loading
    {
        get
        {
            // Key "UI_CupTeam_Record_Loading". The getter returns the text immediately and does no
            // loading of its own.
            return Lan("UI_CupTeam_Record_Loading");
        }
    }

    /// <summary>
    /// 重新游玩
    /// </summary>
    public static string UI_CupTeam_ReplayBtn
    {
        get
        {
            return Lan("UI_CupTeam_ReplayBtn");
        }
    }

    /// <summary>
    /// 历史投注
    /// </summary>
    public static string UI_CupTeam_Guess_Title7
    {
        get
        {
            // Title7 sits apart from Title1 to Title6 but follows the same key scheme,
            // "UI_CupTeam_Guess_Title" plus the number.
            return Lan("UI_CupTeam_Guess_Title7");
        }
    }
    #endregion
    /// <summary>
    /// 区服
    /// </summary>
    public static string UI_Login_AreaName
    {
        get
        {
            // Key "UI_Login_AreaName", outside any region.
            return Lan("UI_Login_AreaName");
        }
    }

    /// <summary>
    /// 战力排行->名称
    /// </summary>
    public static string UI_KAKAORANK_ZHANLI
    {
        get
        {
            // The UI_KAKAORANK_* properties from here on all use keys that equal their upper-case
            // names. The entries must be stored in upper case to match them exactly.
            return Lan("UI_KAKAORANK_ZHANLI");
        }
    }

    /// <summary>
    /// 游戏排行->名称
    /// </summary>
    public static string UI_KAKAORANK_GAMERANK
    {
        get
        {
            return Lan("UI_KAKAORANK_GAMERANK");
        }
    }

    /// <summary>
    /// 游戏排行->头衔
    /// </summary>
    public static string UI_KAKAORANK_GAMETITLERANK
    {
        get
        {
            return Lan("UI_KAKAORANK_GAMETITLERANK");
        }
    }

    /// <summary>
    /// 游戏排行->头像
    /// </summary>
    public static string UI_KAKAORANK_GAMETITLEHEAD
    {
        get
        {
            return Lan("UI_KAKAORANK_GAMETITLEHEAD");
        }
    }

    /// <summary>
    /// 游戏排行->角色名
    /// </summary>
    public static string UI_KAKAORANK_GAMETITLEROLENAME
    {
        get
        {
            return Lan("UI_KAKAORANK_GAMETITLEROLENAME");
        }
    }

    /// <summary>
    /// 游戏排行->战力值
    /// </summary>
    public static string UI_KAKAORANK_GAMEZHANLI
    {
        get
        {
            return Lan("UI_KAKAORANK_GAMEZHANLI");
        }
    }

    /// <summary>
    /// SDK排行->左下角文字
    /// </summary>
    public static string UI_KAKAORANK_FRIENDVALUE
    {
        get
        {
            // Several properties below share this same summary text, yet each has a distinct key.
            // The summary does not tell them apart, so the key is the only reliable guide.
            return Lan("UI_KAKAORANK_FRIENDVALUE");
        }
    }

    /// <summary>
    /// SDK排行->左下角文字
    /// </summary>
    public static string UI_KAKAORANK_LEFTSENDTIMES
    {
        get
        {
            return Lan("UI_KAKAORANK_LEFTSENDTIMES");
        }
    }

    /// <summary>
    /// SDK排行->左下角文字
    /// </summary>
    public static string UI_KAKAORANK_SDKTITLEHEAD
    {
        get
        {
            return Lan("UI_KAKAORANK_SDKTITLEHEAD");
        }
    }

    /// <summary>
    /// SDK排行->左下角文字
    /// </summary>
    public static string UI_KAKAORANK_SDKTITLENICKNAME
    {
        get
        {
            return Lan("UI_KAKAORANK_SDKTITLENICKNAME");
        }
    }

    /// <summary>
    /// SDK排行->左下角文字
    /// </summary>
    public static string UI_KAKAORANK_SDKTITLEFRIENDVALU
    {
        get
        {
            // The key ends in "VALU" exactly as the property name does. The stored entry must use
            // that same spelling to be found.
            return Lan("UI_KAKAORANK_SDKTITLEFRIENDVALU");
        }
    }

    /// <summary>
    /// SDK排行->左下角文字
    /// </summary>
    public static string UI_KAKAORANK_LEFTGETTIMES
    {
        get
        {
            return Lan("UI_KAKAORANK_LEFTGETTIMES");
        }
    }

    /// <summary>
    /// SDK排行->左下角文字
    /// </summary>
    public static string UI_KAKAORANK_SDKTITLERANK
    {
        get
        {
            return Lan("UI_KAKAORANK_SDKTITLERANK");
        }
    }

    /// <summary>
    /// SDK朋友 page1
    /// </summary>
    public static string UI_KAKAORANK_TABKAKAORANK
    {
        get
        {
            // The two tab labels are keys TABKAKAORANK and TABGAMERANK. Each tab reads its own
            // property.
            return Lan("UI_KAKAORANK_TABKAKAORANK");
        }
    }

    /// <summary>
    /// SDK朋友 page2
    /// </summary>
    public static string UI_KAKAORANK_TABGAMERANK
    {
        get
        {
            return Lan("UI_KAKAORANK_TABGAMERANK");
        }
    }

    /// <summary>
    /// SDK排行按钮->消息兑换按钮
    /// </summary>
    public static string UI_KAKAORANK_REDEEM
    {
        get
        {
            return Lan("UI_KAKAORANK_REDEEM");
        }
    }

    /// <summary>
    /// SDK排行按钮->邀请好友
    /// </summary>
    public static string UI_KAKAORANK_INVITE
    {
        get
        {
            // Key "UI_KAKAORANK_INVITE". It differs from "UI_KAKAOINVITE_INVITE" below, so the
            // rank screen's invite button and the invite list's button can carry different text.
            return Lan("UI_KAKAORANK_INVITE");
        }
    }

    /// <summary>
    /// SDK排行按钮->赠送消息
    /// </summary>
    public static string UI_KAKAORANK_GIVE
    {
        get
        {
            return Lan("UI_KAKAORANK_GIVE");
        }
    }

    /// <summary>
    /// SDK排行按钮->向好友索要按钮
    /// </summary>
    public static string UI_KAKAORANK_GET
    {
        get
        {
            return Lan("UI_KAKAORANK_GET");
        }
    }

    /// <summary>
    /// SDK排行按钮->接收消息
    /// </summary>
    public static string UI_KAKAORANK_RECEIVE
    {
        get
        {
            return Lan("UI_KAKAORANK_RECEIVE");
        }
    }

    /// <summary>
    /// SDK排行按钮->挑战对方
    /// </summary>
    public static string UI_KAKAORANK_FIGHT
    {
        get
        {
            return Lan("UI_KAKAORANK_FIGHT");
        }
    }

    /// <summary>
    /// 邀请 表头：头像
    /// </summary>
    public static string UI_KAKAOINVITE_HEAD
    {
        get
        {
            // The UI_KAKAOINVITE_* keys below are column headers and actions for one list. Each
            // header is fetched alone.
            return Lan("UI_KAKAOINVITE_HEAD");
        }
    }

    /// <summary>
    /// 邀请 表头：昵称
    /// </summary>
    public static string UI_KAKAOINVITE_NICKNAME
    {
        get
        {
            return Lan("UI_KAKAOINVITE_NICKNAME");
        }
    }

    /// <summary>
    /// 邀请 表头：奖励
    /// </summary>
    public static string UI_KAKAOINVITE_REWARDTITLE
    {
        get
        {
            return Lan("UI_KAKAOINVITE_REWARDTITLE");
        }
    }

    /// <summary>
    /// 邀请 操作：邀请
    /// </summary>
    public static string UI_KAKAOINVITE_INVITE
    {
        get
        {
            return Lan("UI_KAKAOINVITE_INVITE");
        }
    }

    /// <summary>
    /// 邀请 提示：今天已邀请x位好友
    /// </summary>
    public static string UI_KAKAOINVITE_ACCINVITENUM
    {
        get
        {
            // The summary shows an x for a count, not a {0} slot. Whether the stored text holds a
            // placeholder is decided by the entry, not by this getter.
            return Lan("UI_KAKAOINVITE_ACCINVITENUM");
        }
    }

    /// <summary>
    /// 邀请 操作：领取
    /// </summary>
    public static string UI_KAKAOINVITE_RECEIVE
    {
        get
        {
            return Lan("UI_KAKAOINVITE_RECEIVE");
        }
    }

    /// <summary>
    /// 邀请 操作：已邀请
    /// </summary>
    public static string UI_KAKAOINVITE_ACCINVITE
    {
        get
        {
            return Lan("UI_KAKAOINVITE_ACCINVITE");
        }
    }

    /// <summary>
    /// 邀请 操作：奖励
    /// </summary>
    public static string UI_KAKAOINVITE_REWARD
    {
        get
        {
            return Lan("UI_KAKAOINVITE_REWARD");
        }
    }

    /// <summary>
    /// 提示：申请消息发送失败（KAKAO）
    /// </summary>
    public static string UI_KAKAOPROMPT_REQFAIL
    {
        get
        {
            // The failure prompts here are paired with success prompts further down: REQ, INVITE,
            // REQGIFT and GETGIFT, each with FAIL and SUCC. A caller picks the FAIL or SUCC key by
            // outcome.
            return Lan("UI_KAKAOPROMPT_REQFAIL");
        }
    }

    /// <summary>
    /// 提示：邀请（KAKAO）
    /// </summary>
    public static string UI_KAKAOPROMPT_INVITEFAIL
    {
        get
        {
            return Lan("UI_KAKAOPROMPT_INVITEFAIL");
        }
    }

    /// <summary>
    /// 提示：申请赠送（KAKAO）
    /// </summary>
    public static string UI_KAKAOPROMPT_REQGIFTFAIL
    {
        get
        {
            return Lan("UI_KAKAOPROMPT_REQGIFTFAIL");
        }
    }

    /// <summary>
    /// 提示：赠送消息失败（KAKAO）
    /// </summary>
    public static string UI_KAKAOPROMPT_GETGIFTFAIL
    {
        get
        {
            return Lan("UI_KAKAOPROMPT_GETGIFTFAIL");
        }
    }

    /// <summary>
    /// 提示：申请成功
    /// </summary>
    public static string UI_KAKAOPROMPT_REQSUCC
    {
        get
        {
            // Key "UI_KAKAOPROMPT_REQSUCC", the success partner of REQFAIL above.
            return Lan("UI_KAKAOPROMPT_REQSUCC");
        }
    }

    /// <summary>
    /// 提示：邀请（KAKAO）
    /// </summary>
    public static string UI_KAKAOPROMPT_INVITESUCC
    {
        get
        {
            return Lan("UI_KAKAOPROMPT_INVITESUCC");
        }
    }

    /// <summary>
    /// 提示：申请赠送（KAKAO）
    /// </summary>
    public static string UI_KAKAOPROMPT_REQGIFTSUCC
    {
        get
        {
            return Lan("UI_KAKAOPROMPT_REQGIFTSUCC");
        }
    }

    /// <summary>
    /// 提示：赠送成功
    /// </summary>
    public static string UI_KAKAOPROMPT_GETGIFTSUCC
    {
        get
        {
            // Key "UI_KAKAOPROMPT_GETGIFTSUCC". The SENDGIFT pair near the end of the file is a
            // different pair of keys.
            return Lan("UI_KAKAOPROMPT_GETGIFTSUCC");
        }
    }

    /// <summary>
    /// 排行：赠送
    /// </summary>
    public static string UI_KAKAORANKING_SEND
    {
        get
        {
            // The UI_KAKAORANKING_* keys (SEND, REQUIRE, GET) are spelled "RANKING", not "RANK".
            // The two families do not share entries.
            return Lan("UI_KAKAORANKING_SEND");
        }
    }

    /// <summary>
    /// 排行：索要
    /// </summary>
    public static string UI_KAKAORANKING_REQUIRE
    {
        get
        {
            return Lan("UI_KAKAORANKING_REQUIRE");
        }
    }

    /// <summary>
    /// 排行：领取
    /// </summary>
    public static string UI_KAKAORANKING_GET
    {
        get
        {
            return Lan("UI_KAKAORANKING_GET");
        }
    }

    /// <summary>
    /// From here many keys have no summary. Their text is known only from the stored entries.
    /// </summary>
    public static string UI_KAKAOFLAUNT_BUTTON
    {
        get
        {
            return Lan("UI_KAKAOFLAUNT_BUTTON");
        }
    }

    public static string UI_KAKAOFIGHT_PROMPT
    {
        get
        {
            return Lan("UI_KAKAOFIGHT_PROMPT");
        }
    }

    /// <summary>
    /// Key "UI_KAKAO_DEFAULT". Despite the name, this getter does not act as a fallback for other
    /// keys; it is one more plain lookup.
    /// </summary>
    public static string UI_KAKAO_DEFAULT
    {
        get
        {
            return Lan("UI_KAKAO_DEFAULT");
        }
    }

    public static string UI_KAKAO_REFUSE
    {
        get
        {
            return Lan("UI_KAKAO_REFUSE");
        }
    }

    public static string UI_KAKAO_SETBLOCK
    {
        get
        {
            return Lan("UI_KAKAO_SETBLOCK");
        }
    }

    /// <summary>
    /// UI_KAKAO_UNREGISTER and UI_KAKAOCONFIG_UNREGISTER below are different keys, so two places
    /// can show different text.
    /// </summary>
    public static string UI_KAKAO_UNREGISTER
    {
        get
        {
            return Lan("UI_KAKAO_UNREGISTER");
        }
    }

    public static string UI_KAKAO_FLAUNT_FIGHT
    {
        get
        {
            return Lan("UI_KAKAO_FLAUNT_FIGHT");
        }
    }

    public static string UI_KAKAO_FLAUNT_CARD
    {
        get
        {
            return Lan("UI_KAKAO_FLAUNT_CARD");
        }
    }

    public static string UI_KAKAO_FLAUNT_ARENA
    {
        get
        {
            return Lan("UI_KAKAO_FLAUNT_ARENA");
        }
    }

    /// <summary>
    /// Key "UI_KAKAO_RECOVERY". Its outcome texts are the separate keys UI_KAKAORECOVERYSUCC and
    /// UI_KAKAORECOVERYFAIL.
    /// </summary>
    public static string UI_KAKAO_RECOVERY
    {
        get
        {
            return Lan("UI_KAKAO_RECOVERY");
        }
    }

    public static string UI_KAKAO_REQUIREGIFT
    {
        get
        {
            return Lan("UI_KAKAO_REQUIREGIFT");
        }
    }

    public static string UI_KAKAO_FLAUNT_QUERY
    {
        get
        {
            return Lan("UI_KAKAO_FLAUNT_QUERY");
        }
    }

    /// <summary>
    /// The UI_KAKAOCONFIG_* keys label settings entries, one key per label.
    /// </summary>
    public static string UI_KAKAOCONFIG_QUIT
    {
        get
        {
            return Lan("UI_KAKAOCONFIG_QUIT");
        }
    }

    public static string UI_KAKAOCONFIG_UNREGISTER
    {
        get
        {
            return Lan("UI_KAKAOCONFIG_UNREGISTER");
        }
    }

    public static string UI_KAKAOCONFIG_PERSONAL
    {
        get
        {
            return Lan("UI_KAKAOCONFIG_PERSONAL");
        }
    }

    public static string UI_KAKAOCONFIG_PROTOCOL
    {
		get
		{
			// Indentation with tabs here has no effect. The getter is the same key-to-Lan call as
			// the rest.
			return Lan("UI_KAKAOCONFIG_PROTOCOL");
		}
    }

	public static string UI_KAKAOCONFIG_SUPPORT
	{
		get
		{
			return Lan("UI_KAKAOCONFIG_SUPPORT");
		}
	}

	public static string UI_KAKAOCONFIG_DETAIL
	{
		get
		{
			return Lan("UI_KAKAOCONFIG_DETAIL");
		}
	}

	public static string UI_KAKAOCONFIG_GIFT
	{
		get
		{
			return Lan("UI_KAKAOCONFIG_GIFT");
		}
	}

	public static string UI_KAKAOCONFIG_NUMBER
	{
		get
		{
			return Lan("UI_KAKAOCONFIG_NUMBER");
		}
	}

	public static string UI_KAKAOCONFIG_BLOCK
	{
		get
		{
			return Lan("UI_KAKAOCONFIG_BLOCK");
		}
	}

	public static string UI_KAKAOFLAUNT_TITLE
	{
		get
		{
			return Lan("UI_KAKAOFLAUNT_TITLE");
		}
	}

	public static string UI_KAKAOFLAUNT_READING
	{
		get
		{
			// Key "UI_KAKAOFLAUNT_READING". Like the other FLAUNT keys, the getter returns text
			// only.
			return Lan("UI_KAKAOFLAUNT_READING");
		}
    }

    public static string UI_KAKAOFLAUNT_LIST
    {
        get
        {
            return Lan("UI_KAKAOFLAUNT_LIST");
        }
    }

    /// <summary>
    /// The UI_KAKAOERROR_* keys carry a code in their names. Nothing in this class maps a numeric
    /// code to a property, so any such mapping has to name each property explicitly.
    /// </summary>
    public static string UI_KAKAOERROR_1
    {
        get
        {
            return Lan("UI_KAKAOERROR_1");
        }
    }

    public static string UI_KAKAOERROR_2
    {
        get
        {
            return Lan("UI_KAKAOERROR_2");
        }
    }

    /// <summary>
    /// The "N" in "N4002" is part of the literal key and must appear in the stored entry as
    /// written.
    /// </summary>
    public static string UI_KAKAOERROR_N4002
    {
        get
        {
            return Lan("UI_KAKAOERROR_N4002");
        }
    }

    public static string UI_KAKAOERROR_N4003
    {
        get
        {
            return Lan("UI_KAKAOERROR_N4003");
        }
    }

    public static string UI_KAKAOERROR_N4005
    {
        get
        {
            return Lan("UI_KAKAOERROR_N4005");
        }
    }

    public static string UI_KAKAOERROR_18
    {
        get
        {
            return Lan("UI_KAKAOERROR_18");
        }
    }

    public static string UI_KAKAOERROR_4
    {
        get
        {
            return Lan("UI_KAKAOERROR_4");
        }
    }

    public static string UI_KAKAOERROR_23
    {
        get
        {
            return Lan("UI_KAKAOERROR_23");
        }
    }

    public static string UI_KAKAOERROR_16
    {
        get
        {
            return Lan("UI_KAKAOERROR_16");
        }
    }

    /// <summary>
    /// Key "UI_KAKAOERROR_NONE", a plain lookup like the numbered error keys.
    /// </summary>
    public static string UI_KAKAOERROR_NONE
    {
        get
        {
            return Lan("UI_KAKAOERROR_NONE");
        }
    }

    public static string UI_KAKAOERROR_3
    {
        get
        {
            return Lan("UI_KAKAOERROR_3");
        }
    }

    public static string UI_KAKAOERROR_7
    {
        get
        {
            return Lan("UI_KAKAOERROR_7");
        }
    }

    public static string UI_KAKAOERROR_8
    {
        get
        {
            return Lan("UI_KAKAOERROR_8");
        }
    }

    public static string UI_KAKAOERROR_N14
    {
        get
        {
            return Lan("UI_KAKAOERROR_N14");
        }
    }

    public static string UI_KAKAOERROR_N31
    {
        get
        {
            return Lan("UI_KAKAOERROR_N31");
        }
    }

    public static string UI_KAKAOERROR_N32
    {
        get
        {
            return Lan("UI_KAKAOERROR_N32");
        }
    }

    public static string UI_KAKAOERROR_N17
    {
        get
        {
            return Lan("UI_KAKAOERROR_N17");
        }
    }

    /// <summary>
    /// This key is resolved through Lan like any label. The getter does not check or change the
    /// returned string.
    /// </summary>
    public static string UI_KAKAOFLAUNT_URL
    {
        get
        {
            return Lan("UI_KAKAOFLAUNT_URL");
        }
    }

    /// <summary>
    /// Key "RT_FriendValueKK" uses a different prefix from the UI_* keys. It must still match the
    /// stored entry exactly.
    /// </summary>
    public static string RT_FriendValueKK
    {
        get
        {
            return Lan("RT_FriendValueKK");
        }
    }

    /// <summary>
    /// "Prompt_FriendValueKK" and "RT_FriendValueKK" are separate keys, so each can carry its own
    /// wording.
    /// </summary>
    public static string Prompt_FriendValueKK
    {
        get
        {
            return Lan("Prompt_FriendValueKK");
        }
    }

    public static string UI_KAKAOSELECT_KAKAO
    {
        get
        {
            return Lan("UI_KAKAOSELECT_KAKAO");
        }
    }

    /// <summary>
    /// SENDGIFTSUCC and SENDGIFTFAIL form their own success and failure pair, apart from the
    /// GETGIFT pair earlier.
    /// </summary>
    public static string UI_KAKAOPROMPT_SENDGIFTSUCC
    {
        get
        {
            return Lan("UI_KAKAOPROMPT_SENDGIFTSUCC");
        }
    }

    public static string UI_KAKAOPROMPT_SENDGIFTFAIL
    {
        get
        {
            return Lan("UI_KAKAOPROMPT_SENDGIFTFAIL");
        }
    }

    /// <summary>
    /// PREQUIT and QUIT are two keys, so the text shown before the quit action can differ from the
    /// quit label itself.
    /// </summary>
    public static string UI_KAKAOCONFIG_PREQUIT
    {
        get
        {
            return Lan("UI_KAKAOCONFIG_PREQUIT");
        }
    }

    /// <summary>
    /// The unregister outcome keys end in SUCC and FAIL. A caller chooses one by result.
    /// </summary>
    public static string UI_KAKAOCONFIG_UNREGISTERSUCC
    {
        get
        {
            return Lan("UI_KAKAOCONFIG_UNREGISTERSUCC");
        }
    }

    public static string UI_KAKAOCONFIG_UNREGISTERFAIL
    {
        get
        {
            return Lan("UI_KAKAOCONFIG_UNREGISTERFAIL");
        }
    }

    public static string UI_KAKAORECOVERYSUCC
    {
        get
        {
            return Lan("UI_KAKAORECOVERYSUCC");
        }
    }

    public static string UI_KAKAORECOVERYFAIL
    {
        get
        {
            return Lan("UI_KAKAORECOVERYFAIL");
        }
    }

    /// <summary>
    /// Key "UI_KAKAOINVITE_PROMPT", with no summary.
    /// </summary>
    public static string UI_KAKAOINVITE_PROMPT
    {
        get
        {
            return Lan("UI_KAKAOINVITE_PROMPT");
        }
    }
    #region 语言解释
    /// <summary>
    /// \语言解释
    /// 版本号
    /// </summary>
    public static string UI_Login_Version
    {
        get
        {
            // Key "UI_Login_Version". The getter returns only the label; any version number beside
            // it comes from the caller.
            return Lan("UI_Login_Version");
        }
    }
    #endregion
    #region 武将属性

    /// <summary>
    /// 达到宴会等级{0}才可镶嵌！
    /// </summary>
    public static string UI_CARD_STONELIMIT
    {
        get
        {
            // The summary shows one {0} slot for a level. For example, string.Format with 10 puts
            // "10" in that slot.
            return Lan("UI_CARD_STONELIMIT");
        }
    }

    #endregion

    #region 武器
    /// <summary>
    /// 战力：
    /// </summary>
    public static string UI_Weapon_Zhanli
    {
        // Key "UI_Weapon_Zhanli". The number shown after this label comes from the caller.
        get
        {
            return Lan("UI_Weapon_Zhanli");
        }
    }

    /// <summary>
    /// 类型：
    /// </summary>
    public static string UI_Weapon_Type
    {
        // Key "UI_Weapon_Type". The compact one-line getters after it behave the same way, each a
        // single Lan call with a literal key.
        get
        {
            return Lan("UI_Weapon_Type");
        }
    }

    /// <summary>
    /// 1直接添加武器
    /// </summary>
    public static string AssetAddTitle13 { get { return Lan("AssetAddTitle13"); } }

    /// <summary>
    /// 确定要直接将该武器加到武库么
    /// </summary>
    public static string AssetAddTitle14 { get { return Lan("AssetAddTitle14"); } }

    /// <summary>
    /// w武将满编队后不能购买
    /// </summary>
    public static string BUY_FIVE_CARDS { get { return Lan("BUY_FIVE_CARDS"); } }

    /// <summary>
    /// 没有足够的完成次数，无法执行快速完成操作
    /// </summary>
    public static string LOTTERYUNFINISH { get { return Lan("LOTTERYUNFINISH"); } }

    /// <summary>
    /// 将选中的武器分解为素材资源
    /// 注意：分解之后可返还部分资源和技能碎片，该操作不可恢复
    /// </summary>
    public static string UI_Weapon_DecomposeDesc
    { get { return Lan("UI_Weapon_DecomposeDesc"); } }

    /// <summary>
    /// 一次最多选择{0}个武器
    /// </summary>
    public static string UI_Weapon_MaxSelectOnce
    { get { return Lan("UI_Weapon_MaxSelectOnce"); } }

    /// <summary>
    /// 添加武器
    /// </summary>
    public static string UI_Weapon_Add
    { get { return Lan("UI_Weapon_Add"); } }

    /// <summary>
    /// 没有符合条件的武器
    /// </summary>
    public static string UI_Weapon_AutoSelectFail
    { get { return Lan("UI_Weapon_AutoSelectFail"); } }

    /// <summary>
    /// 当前攻击：{0}%
    /// </summary>
    public static string UI_Weapon_CurLevel
    { get { return Lan("UI_Weapon_CurLevel"); } }

    /// <summary>
    /// 下级攻击：{0}%
    /// </summary>
    public static string UI_Weapon_NextLevel
    { get { return Lan("UI_Weapon_NextLevel"); } }

    /// <summary>
    /// 尚未添加武器
    /// </summary>
    public static string UI_Weapon_NoWeapon
    { get { return Lan("UI_Weapon_NoWeapon"); } }

    /// <summary>
    /// 到达当前添加的最高等级
    /// </summary>
    public static string UI_Weapon_MaxLevel
    { get { return Lan("UI_Weapon_MaxLevel"); } }

    /// <summary>
    /// 武器进阶
    /// </summary>
    public static string UI_Weapon_Title_Upgrade
    { get { return Lan("UI_Weapon_Title_Upgrade"); } }

    /// <summary>
    /// 恭喜武将武器进阶成功
    /// </summary>
    public static string UI_Weapon_Notice_Success
    { get { return Lan("UI_Weapon_Notice_Success"); } }
    #endregion
}
