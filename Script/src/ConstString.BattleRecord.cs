/*
 * Turns fixed text keys into localized strings, one read-only static property per piece of UI
 * text. No property stores anything. Each getter calls Lan, a static member of ConstString, with a
 * string literal equal to its own property name and hands back the result unchanged, so the lookup
 * runs again on each read. Callers read a property when they fill a label or build a message.
 * Where the notes mark slots such as {0}, %@ or {Day}, the caller fills them after the read.
 */
using UnityEngine;

public static partial class ConstString
{

    // 非可小跨服战输错提示，结算中，请稍后
    //Deprecated
    public static string UI_TopTeam_BattleResultGetting //
    {
        // The key reaches Lan only as a hard-coded literal, and the compiler does not compare it
        // with the property name. Renaming the property through a refactoring tool leaves the key
        // unchanged. Editing only the literal silently points the property at a different table
        // entry.
        get {return Lan("UI_TopTeam_BattleResultGetting");} //
    }//
    //奖励结算中,请稍后
    public static string UI_TopTeam_BattleResultGettingTip //
    {
        // No backing field holds the text, so Lan runs on each read and a language change shows up
        // at the next read. A label that stored an earlier result keeps the old text until
        // something sets it again.
        get {return Lan("UI_TopTeam_BattleResultGettingTip");} //
    }//
    //非可小跨服战输错提示，未获取到小跨服结果，请稍后
    //Deprecated
    public static string UI_TopTeam_BattleResultGetFailed //
    {
        // There is only a getter, so the property cannot be assigned. Changing what players see
        // means changing the table entry that this literal selects, not this code.
        get {return Lan("UI_TopTeam_BattleResultGetFailed");} //
    }//
    //奖励结果获取失败,请稍后再试
    public static string UI_TopTeam_BattleResultGetFailedTip //
    {
        // Whatever Lan returns for this key is passed straight through. The getter adds no
        // fallback of its own, so what a missing entry looks like depends on Lan alone.
        get {return Lan("UI_TopTeam_BattleResultGetFailedTip");} //
    }//
    //非可小跨服战返回按钮提示，冠军再输一场可冲击“跨服冠军宝座”，回到可小跨服战
    //Deprecated
    public static string UI_TopTeam_ChampionGoTips //
    {
        // As a static property rather than a const, this value is produced at run time. It cannot
        // appear where C# needs a compile-time constant, such as attribute arguments, case labels
        // or default parameter values.
        get {return Lan("UI_TopTeam_ChampionGoTips");} //
    }//
    //可合服小跨服·冠军预览UI服务器ID。另外。也作为非跨服界面的，冠军宣言
    public static string UI_TopTeam_ChampionServer //
    {
        get {return Lan("UI_TopTeam_ChampionServer");} //
    }//
    //服务器排行榜界面，已更名为：冠军真容战力
    public static string UI_TopTeam_ChampionPower //
    {
        // Each read costs one Lan call. Reading this inside a Unity Update method repeats the
        // lookup every frame. Reading once and storing the string avoids that, but the stored copy
        // then misses any later language change.
        get {return Lan("UI_TopTeam_ChampionPower");} //
    }//
    //可合服小跨服·冠军预览，冠军预览中使用
    //Deprecated
    public static string UI_TopTeam_ChampionDeclaration //
    {
        get {return Lan("UI_TopTeam_ChampionDeclaration");} //
    }//
    //可合服小跨服·冠军预览
    public static string UI_TopTeam_ChampionGo //
    {
        get {return Lan("UI_TopTeam_ChampionGo");} //
    }//
    //邮件内容文本（按钮：不看了）
    public static string UI_MailNotice01 //
    {
        // System.String is immutable. Trimming or concatenating the returned text makes a new
        // string and leaves the value Lan will return next time untouched.
        get {return Lan("UI_MailNotice01");} //
    }//
    public static string UI_DailySign_Title //
    {
        // The property is static on a static class, so it is reached as
        // ConstString.UI_DailySign_Title with no instance to create.
        get {return Lan("UI_DailySign_Title");} //
    }//
    public static string UI_DailySign_Reward //
    {
        get {return Lan("UI_DailySign_Reward");} //
    }//
    public static string UI_DailySign_ExReward //
    {
        get {return Lan("UI_DailySign_ExReward");} //
    }//
    public static string UI_DailySign_Day //
    {
        get {return Lan("UI_DailySign_Day");} //
    }//
    public static string UI_DailySign_Name //
    {
        get {return Lan("UI_DailySign_Name");} //
    }//
    public static string UI_DailySign_ShuXiang //
    {
        // The part after the underscore is copied exactly into the literal. Lan receives
        // UI_DailySign_ShuXiang character for character, so a different spelling in the table
        // would not match this property.
        get {return Lan("UI_DailySign_ShuXiang");} //
    }//
    public static string UI_DailySign_Day_Reward //
    {
        get {return Lan("UI_DailySign_Day_Reward");} //
    }//
    public static string UI_TopTeam_TotalPowerFormat //
    {
        // If the returned text carries a numeric format item such as {0:N0}, string.Format applies
        // it to the argument under the current culture. A power of 1234567 would then read
        // 1,234,567 under an English culture.
        get {return Lan("UI_TopTeam_TotalPowerFormat");} //
    }//
    public static string UI_TopTeam_TargetNameFormat //
    {
        // The template arrives only at run time, so C# interpolated strings, which are fixed at
        // compile time, cannot use it. Any slots in it have to be filled through string.Format or
        // text replacement.
        get {return Lan("UI_TopTeam_TargetNameFormat");} //
    }//
    public static string UI_TopTeam_TargetPowerFormat //
    {
        // This getter forwards whatever Lan returns, null included if Lan can produce null.
        // string.Format throws ArgumentNullException when its format string is null.
        get {return Lan("UI_TopTeam_TargetPowerFormat");} //
    }//
    public static string UI_TopTeam_PointFormat //
    {
        // Numbers put into a slot are formatted with the current culture. A value of 1234.5 can
        // appear as 1234,5 under a culture whose decimal separator is a comma.
        get {return Lan("UI_TopTeam_PointFormat");} //
    }//
    public static string UI_TopTeam_TrialMatchResults //
    {
        get {return Lan("UI_TopTeam_TrialMatchResults");} //
    }//
    public static string UI_TopTeam_FinalMatchResults //
    {
        get {return Lan("UI_TopTeam_FinalMatchResults");} //
    }//
    public static string UI_TopTeam_MatchStates //
    {
        get {return Lan("UI_TopTeam_MatchStates");} //
    }//
    public static string UI_TopTeam_Combats //
    {
        get {return Lan("UI_TopTeam_Combats");} //
    }//
    /// <summary>
    /// If the returned text has composite slots, extra arguments to string.Format are ignored. Too
    /// few raise FormatException. For example, text holding {0} and {1} needs at least two
    /// arguments.
    /// </summary>
    public static string UI_TopTeam_SessionFormat //
    {
        get {return Lan("UI_TopTeam_SessionFormat");} //
    }//
    public static string UI_TopTeam_CurrentState //
    {
        get {return Lan("UI_TopTeam_CurrentState");} //
    }//
    public static string UI_TopTeam_SaveTroopTip //
    {
        get {return Lan("UI_TopTeam_SaveTroopTip");} //
    }//
    public static string UI_TopTeam_RemainChips //
    {
        get {return Lan("UI_TopTeam_RemainChips");} //
    }//
    //我押注的奖励预览
    public static string UI_TopTeam_BetRewards //
    {
        // The note describes the text only; the property does no work beyond the lookup. Any bet
        // amounts shown beside it come from whoever builds the screen.
        get {return Lan("UI_TopTeam_BetRewards");} //
    }//
    //押注宝箱总奖池
    public static string UI_TopTeam_RewardPool //
    {
        get {return Lan("UI_TopTeam_RewardPool");} //
    }//
    //服务器排行榜兑换
    public static string UI_TopTeam_Exchange //
    {
        get {return Lan("UI_TopTeam_Exchange");} //
    }//
    public static string UI_Activity_Monday //
    {
        // The seven day keys run Monday to Sunday, but System.DayOfWeek numbers Sunday 0 and
        // Monday 1. A list in this order is therefore indexed by ((int)day + 6) % 7. For Saturday
        // that is (6 + 6) % 7 = 5, the sixth entry.
        get {return Lan("UI_Activity_Monday");} //
    }//
    public static string UI_Activity_Tuesday //
    {
        get {return Lan("UI_Activity_Tuesday");} //
    }//
    public static string UI_Activity_Wednesday //
    {
        get {return Lan("UI_Activity_Wednesday");} //
    }//
    public static string UI_Activity_Thursday //
    {
        get {return Lan("UI_Activity_Thursday");} //
    }//
    public static string UI_Activity_Friday //
    {
        get {return Lan("UI_Activity_Friday");} //
    }//
    public static string UI_Activity_Saturday //
    {
        get {return Lan("UI_Activity_Saturday");} //
    }//
    public static string UI_Activity_Sunday //
    {
        // Sunday sits last here but is DayOfWeek value 0. A Monday-first list indexed directly by
        // (int)DayOfWeek would show Monday's text on a Sunday and Tuesday's text on a Monday.
        get {return Lan("UI_Activity_Sunday");} //
    }//
    public static string UI_Activity_Allday //
    {
        // Allday is a separate key outside the seven-day run. A seven-entry mapping from day
        // numbers never reaches it.
        get {return Lan("UI_Activity_Allday");} //
    }//
    public static string UI_Activity_ThisMajor //
    {
        // ThisMajor is looked up on its own. Nothing in these getters chooses between it and the
        // day keys; that choice belongs to the code reading them.
        get {return Lan("UI_Activity_ThisMajor");} //
    }//
    public static string UI_Activity_WeekDate //
    {
        get {return Lan("UI_Activity_WeekDate");} //
    }//
    //服务器排行榜兑换确认 {0}=num
    public static string UI_TopTeam_ExchangeConfirmTip //
    {
        // With the single slot noted above,
        // string.Format(ConstString.UI_TopTeam_ExchangeConfirmTip, 5) puts 5 into {0}, provided
        // the table text keeps that slot.
        get {return Lan("UI_TopTeam_ExchangeConfirmTip");} //
    }//
    public static string UI_TopTeam_ExchangeTip //
    {
        get {return Lan("UI_TopTeam_ExchangeTip");} //
    }//
    //{0}/{1}
    public static string UI_TopTeam_BetTip //
    {
        // For the {0}/{1} shape, string.Format(text, 3, 10) gives 3/10. The slots are positional,
        // so swapping the arguments swaps the numbers.
        get {return Lan("UI_TopTeam_BetTip");} //
    }//
    //结算中，请稍等
    //非可小跨服战预览，押注未结算锁
    //Deprecated
    public static string UI_TopTeam_BetTip2 //
    {
        // A note above this property does not change its behaviour. The getter still performs a
        // live Lan lookup like its neighbours, and it stays callable.
        get {return Lan("UI_TopTeam_BetTip2");} //
    }//
    //押注结束后获得代币奖励
    public static string UI_TopTeam_BetTip3 //
    {
        get {return Lan("UI_TopTeam_BetTip3");} //
    }//
    //{0},{1},{2}
    public static string UI_TopTeam_BetDesc //
    {
        // Three positional slots are noted, so three arguments are needed. string.Format with only
        // two arguments throws FormatException because slot 2 has nothing to fill it.
        get {return Lan("UI_TopTeam_BetDesc");} //
    }//
    //{0}开始
    public static string UI_TopTeam_BetTimeDesc //
    {
        // A DateTime placed in {0} is turned into text with the current culture's default date and
        // time pattern. The exception is when the table text itself adds a specifier such as
        // {0:HH:mm}.
        get {return Lan("UI_TopTeam_BetTimeDesc");} //
    }//
    //已领取奖励{0}/{1}
    public static string UI_TopTeam_TotalRewardsDesc //
    {
        // Nothing here checks the two numbers. string.Format(text, 0, 3) prints 0/3, and a first
        // value above the second prints just as written.
        get {return Lan("UI_TopTeam_TotalRewardsDesc");} //
    }//
    public static string UI_TopTeam_MembersFormat //
    {
        get {return Lan("UI_TopTeam_MembersFormat");} //
    }//
    public static string UI_TopTeam_TeamBetTip1 //
    {
        get {return Lan("UI_TopTeam_TeamBetTip1");} //
    }//
    public static string UI_TopTeam_TeamBetTip2 //
    {
        get {return Lan("UI_TopTeam_TeamBetTip2");} //
    }//
    public static string UI_TopTeam_TeamBetTip3 //
    {
        get {return Lan("UI_TopTeam_TeamBetTip3");} //
    }//
    //点赞剩余次数{0}
    public static string UI_TopTeam_TeamLikeTip1 //
    {
        // The remaining count goes in as given. A negative number would print with its minus sign,
        // since neither the getter nor string.Format checks the range.
        get {return Lan("UI_TopTeam_TeamLikeTip1");} //
    }//
    //今日已点赞
    public static string UI_TopTeam_TeamLikeTip2 //
    {
        // This text has no noted slot. It can be shown directly without passing through
        // string.Format.
        get {return Lan("UI_TopTeam_TeamLikeTip2");} //
    }//
    //登录过程中，玩家状态异常
    public static string UI_LOGIN_PLAYER_BANNED //
    {
        // The upper-case key is passed as written. Its spelling, not the property name, is the
        // only link to the table entry.
        get {return Lan("UI_LOGIN_PLAYER_BANNED");} //
    }//
    public static string UI_Activity_Open //
    {
        get {return Lan("UI_Activity_Open");} //
    }//
    public static string UI_Activity_Produce //
    {
        get {return Lan("UI_Activity_Produce");} //
    }//
    public static string UI_Activity_Rule //
    {
        get {return Lan("UI_Activity_Rule");} //
    }//
    public static string UI_Activity_OpenTime //
    {
        get {return Lan("UI_Activity_OpenTime");} //
    }//
    public static string UI_TopTeam_TeamInfo //
    {
        // TeamInfo has no note. It is read the same way: one Lan call with its own name as key.
        get {return Lan("UI_TopTeam_TeamInfo");} //
    }//
// 宣言本本
    public static string UI_TopTeam_DeclarationText //
    {
        get {return Lan("UI_TopTeam_DeclarationText");} //
    }//
// 状态本本 本节点狀態：備戰中
    public static string UI_TopTeam_MatchStateText //
    {
        // The note above shows sample wording only. The text actually returned comes from the
        // table entry at the time of reading.
        get {return Lan("UI_TopTeam_MatchStateText");} //
    }//
// 宣言本本 冠军预览中，小跨服战结束后可领取。PS.非冠军参加者发送的恭贺邮件
    public static string UI_TopTeam_MatchResultText //
    {
        get {return Lan("UI_TopTeam_MatchResultText");} //
    }//
    public static string UI_Activity_DueDate //
    {
        // DueDate carries no noted slot. Whether its text expects a date to be appended or
        // formatted in is set by its table entry, not by this getter.
        get {return Lan("UI_Activity_DueDate");} //
    }//
    public static string UI_TopTeam_NoRecordTip //
    {
        // NoRecordTip returns the same kind of looked-up string. Deciding when a list counts as
        // empty and shows it is left to the caller.
        get {return Lan("UI_TopTeam_NoRecordTip");} //
    }//
    public static string UI_ResProduceNotice40 //
    {
        // The numeric suffix is part of the literal key. Notice40 to Notice44 are five independent
        // lookups, and a Notice45 would need both a new property and a new table entry.
        get {return Lan("UI_ResProduceNotice40");} //
    }//
    public static string UI_ResProduceNotice41 //
    {
        get {return Lan("UI_ResProduceNotice41");} //
    }//
    public static string UI_ResProduceNotice42 //
    {
        get {return Lan("UI_ResProduceNotice42");} //
    }//
    public static string UI_ResProduceNotice43 //
    {
        get {return Lan("UI_ResProduceNotice43");} //
    }//
    public static string UI_ResProduceNotice44 //
    {
        get {return Lan("UI_ResProduceNotice44");} //
    }//
    public static string UI_TagItemZhenRong //
    {
        // Each UI_TagItem key is fetched on its own. The getters impose no grouping, so how the
        // filter titles are arranged is decided where they are read.
        get {return Lan("UI_TagItemZhenRong");} //
    }//
    public static string UI_ReplayFilterTitle //
    {
        get {return Lan("UI_ReplayFilterTitle");} //
    }//
    public static string UI_TagFilter //
    {
        get {return Lan("UI_TagFilter");} //
    }//
    public static string UI_TagItemLeiXing //
    {
        get {return Lan("UI_TagItemLeiXing");} //
    }//
    public static string UI_TagItemLiangDian //
    {
        get {return Lan("UI_TagItemLiangDian");} //
    }//
    public static string UI_PowerFilter //
    {
        get {return Lan("UI_PowerFilter");} //
    }//
    public static string UI_PowerItemZhuHou //
    {
        // The five UI_PowerItem keys are independent. The order a filter list shows them in is set
        // by its reader, not by their order in this class.
        get {return Lan("UI_PowerItemZhuHou");} //
    }//
    public static string UI_PowerItemWangHou //
    {
        get {return Lan("UI_PowerItemWangHou");} //
    }//
    public static string UI_PowerItemBaZhu //
    {
        get {return Lan("UI_PowerItemBaZhu");} //
    }//
    public static string UI_PowerItemJunWang //
    {
        get {return Lan("UI_PowerItemJunWang");} //
    }//
    public static string UI_PowerItemDiWang //
    {
        get {return Lan("UI_PowerItemDiWang");} //
    }//
    public static string UI_SourceFilter //
    {
        get {return Lan("UI_SourceFilter");} //
    }//
    public static string UI_SourceItemJingJiChang //
    {
        // The UI_SourceItem keys are plain lookups. Their order in this class has no effect on
        // which entry each one reads.
        get {return Lan("UI_SourceItemJingJiChang");} //
    }//
    public static string UI_SourceItemKuaFuZhan //
    {
        get {return Lan("UI_SourceItemKuaFuZhan");} //
    }//
    public static string UI_SourceItemDianFengKuaFu //
    {
        get {return Lan("UI_SourceItemDianFengKuaFu");} //
    }//
    public static string UI_SourceItemGongHuiZhan //
    {
        get {return Lan("UI_SourceItemGongHuiZhan");} //
    }//
    public static string UI_SourceItemOthers //
    {
        // Others is a key of its own, not a default. A source with no matching property does not
        // fall back to it unless the reading code chooses it.
        get {return Lan("UI_SourceItemOthers");} //
    }//
    public static string UI_BattleInfo01 //
    {
        // The eight keys run 01 to 08, with two-digit padding inside the literal. A key built as
        // "UI_BattleInfo" + 1 gives UI_BattleInfo1, which none of these properties reads.
        get {return Lan("UI_BattleInfo01");} //
    }//
    public static string UI_BattleInfo02 //
    {
        get {return Lan("UI_BattleInfo02");} //
    }//
    public static string UI_BattleInfo03 //
    {
        get {return Lan("UI_BattleInfo03");} //
    }//
    public static string UI_BattleInfo04 //
    {
        get {return Lan("UI_BattleInfo04");} //
    }//
    public static string UI_BattleInfo05 //
    {
        get {return Lan("UI_BattleInfo05");} //
    }//
    public static string UI_BattleInfo06 //
    {
        get {return Lan("UI_BattleInfo06");} //
    }//
    public static string UI_BattleInfo07 //
    {
        get {return Lan("UI_BattleInfo07");} //
    }//
    public static string UI_BattleInfo08 //
    {
        get {return Lan("UI_BattleInfo08");} //
    }//
    public static string UI_QuickChat01 //
    {
        // QuickChat01 is the only numbered quick-chat key in this class, and like the others it is
        // resolved freshly on each read.
        get {return Lan("UI_QuickChat01");} //
    }//
    public static string UI_Publish //
    {
        get {return Lan("UI_Publish");} //
    }//
    public static string UI_SelectTag //
    {
        get {return Lan("UI_SelectTag");} //
    }//
    //编辑战报标题
    public static string UI_EditBattleRecordTitle //
    {
        get {return Lan("UI_EditBattleRecordTitle");} //
    }//
    //禁用词，战报标题格式非法
    public static string UI_BattleRecordTitleIllegal //
    {
        // This returns only the message text. The check that decides a title is unacceptable
        // happens elsewhere, and this getter plays no part in it.
        get {return Lan("UI_BattleRecordTitleIllegal");} //
    }//
    //标题不顺眼，战报标签栏要配上
    public static string UI_BattleRecordTagAbsence //
    {
        get {return Lan("UI_BattleRecordTagAbsence");} //
    }//
    //第一人点赞达成者
    public static string UI_BattleRecordRewardsHint //
    {
        get {return Lan("UI_BattleRecordRewardsHint");} //
    }//
    //成就奖励
    public static string UI_BattleRecordRewardsTitle //
    {
        get {return Lan("UI_BattleRecordRewardsTitle");} //
    }//
    //发表战报
    public static string UI_PublishBattleRecordTitle //
    {
        get {return Lan("UI_PublishBattleRecordTitle");} //
    }//
    //未达成
    public static string UI_BattleRecordNotReach //
    {
        // NotReach, CanReceive and HasReceive are three separate keys. Picking one for a reward's
        // state is the caller's job, since the getters take no arguments.
        get {return Lan("UI_BattleRecordNotReach");} //
    }//
    //可领取
    public static string UI_BattleRecordCanReceive //
    {
        get {return Lan("UI_BattleRecordCanReceive");} //
    }//
    //已领取
    public static string UI_BattleRecordHasReceive //
    {
        get {return Lan("UI_BattleRecordHasReceive");} //
    }//
    //领取
    public static string UI_BattleRecordReceive //
    {
        get {return Lan("UI_BattleRecordReceive");} //
    }//
    //领取奖励失败,请联系客服
    public static string UI_BattleRecordReceiveFailTip //
    {
        // This getter performs no error handling. It only supplies the wording a caller shows
        // after a failed claim.
        get {return Lan("UI_BattleRecordReceiveFailTip");} //
    }//
    //战报标签
    public static string UI_BattleRecordTag //
    {
        get {return Lan("UI_BattleRecordTag");} //
    }//
    //热门评论
    public static string UI_BattleRecordHotComment //
    {
        get {return Lan("UI_BattleRecordHotComment");} //
    }//
    //真容战力
    public static string UI_BattleRecordPowerValue //
    {
        get {return Lan("UI_BattleRecordPowerValue");} //
    }//

    //带来类型
    public static string Tag_LeiXing_1 //
    {
        // The tag keys have no zero padding. "Tag_LeiXing_" + 10 gives Tag_LeiXing_10, the last of
        // this run, while 0 or 11 give keys that no property here reads.
        get {return Lan("Tag_LeiXing_1");} //
    }//
    public static string Tag_LeiXing_2 //
    {
        get {return Lan("Tag_LeiXing_2");} //
    }//
    public static string Tag_LeiXing_3 //
    {
        get {return Lan("Tag_LeiXing_3");} //
    }//
    public static string Tag_LeiXing_4 //
    {
        get {return Lan("Tag_LeiXing_4");} //
    }//
    public static string Tag_LeiXing_5 //
    {
        get {return Lan("Tag_LeiXing_5");} //
    }//
    public static string Tag_LeiXing_6 //
    {
        get {return Lan("Tag_LeiXing_6");} //
    }//
    public static string Tag_LeiXing_7 //
    {
        get {return Lan("Tag_LeiXing_7");} //
    }//
    public static string Tag_LeiXing_8 //
    {
        get {return Lan("Tag_LeiXing_8");} //
    }//
    public static string Tag_LeiXing_9 //
    {
        get {return Lan("Tag_LeiXing_9");} //
    }//
    public static string Tag_LeiXing_10 //
    {
        get {return Lan("Tag_LeiXing_10");} //
    }//
    //带来真容战力
    public static string Tag_ZhenRong_1 //
    {
        // The numbering is the same 1 to 10 as the type tags, but this is a separate key series.
        // Type tag 3 and power tag 3 therefore read different entries.
        get {return Lan("Tag_ZhenRong_1");} //
    }//
    public static string Tag_ZhenRong_2 //
    {
        get {return Lan("Tag_ZhenRong_2");} //
    }//
    public static string Tag_ZhenRong_3 //
    {
        get {return Lan("Tag_ZhenRong_3");} //
    }//
    public static string Tag_ZhenRong_4 //
    {
        get {return Lan("Tag_ZhenRong_4");} //
    }//
    public static string Tag_ZhenRong_5 //
    {
        get {return Lan("Tag_ZhenRong_5");} //
    }//
    public static string Tag_ZhenRong_6 //
    {
        get {return Lan("Tag_ZhenRong_6");} //
    }//
    public static string Tag_ZhenRong_7 //
    {
        get {return Lan("Tag_ZhenRong_7");} //
    }//
    public static string Tag_ZhenRong_8 //
    {
        get {return Lan("Tag_ZhenRong_8");} //
    }//
    public static string Tag_ZhenRong_9 //
    {
        get {return Lan("Tag_ZhenRong_9");} //
    }//
    public static string Tag_ZhenRong_10 //
    {
        get {return Lan("Tag_ZhenRong_10");} //
    }//
    //亮点
    public static string Tag_LiangDian_1 //
    {
        // These highlight tags form a third independent 1 to 10 series. A change to any one entry
        // leaves the other two series untouched.
        get {return Lan("Tag_LiangDian_1");} //
    }//
    public static string Tag_LiangDian_2 //
    {
        get {return Lan("Tag_LiangDian_2");} //
    }//
    public static string Tag_LiangDian_3 //
    {
        get {return Lan("Tag_LiangDian_3");} //
    }//
    public static string Tag_LiangDian_4 //
    {
        get {return Lan("Tag_LiangDian_4");} //
    }//
    public static string Tag_LiangDian_5 //
    {
        get {return Lan("Tag_LiangDian_5");} //
    }//
    public static string Tag_LiangDian_6 //
    {
        get {return Lan("Tag_LiangDian_6");} //
    }//
    public static string Tag_LiangDian_7 //
    {
        get {return Lan("Tag_LiangDian_7");} //
    }//
    public static string Tag_LiangDian_8 //
    {
        get {return Lan("Tag_LiangDian_8");} //
    }//
    public static string Tag_LiangDian_9 //
    {
        get {return Lan("Tag_LiangDian_9");} //
    }//
    public static string Tag_LiangDian_10 //
    {
        get {return Lan("Tag_LiangDian_10");} //
    }//
    //带来真容战力：留空
    public static string Tag_Title_ZhenRong_1 //
    {
        // The four title variants are separate entries. Per their notes they differ in what
        // follows the label, and which one to use is chosen by the caller.
        get {return Lan("Tag_Title_ZhenRong_1");} //
    }//
    //带来真容战力：-
    public static string Tag_Title_ZhenRong_2 //
    {
        get {return Lan("Tag_Title_ZhenRong_2");} //
    }//
    //带来真容战力：+
    public static string Tag_Title_ZhenRong_3 //
    {
        get {return Lan("Tag_Title_ZhenRong_3");} //
    }//
    //带来真容战力：
    public static string Tag_Title_ZhenRong_4 //
    {
        // Variant 4's note ends at the colon. Any number placed after it is added by the reading
        // code, not by this property.
        get {return Lan("Tag_Title_ZhenRong_4");} //
    }//


    //战报中心-我的战报
    public static string UI_BattleRecord_Center_MyReplay //
    {
        // The battle-record center keys are looked up one by one. Tab order and which tab is
        // active are not encoded in these getters.
        get {return Lan("UI_BattleRecord_Center_MyReplay");} //
    }//
    //战报中心-为你推荐
    public static string UI_BattleRecord_Center_Recom //
    {
        get {return Lan("UI_BattleRecord_Center_Recom");} //
    }//
    //战报中心-点赞100
    public static string UI_BattleRecord_Center_Top100 //
    {
        // The digits in Top100 belong to the key literal only. The getter does not limit or count
        // anything.
        get {return Lan("UI_BattleRecord_Center_Top100");} //
    }//
    //战报中心-最新上传
    public static string UI_BattleRecord_Center_Newest //
    {
        get {return Lan("UI_BattleRecord_Center_Newest");} //
    }//
    //战报中心－查询
    public static string UI_BattleRecord_Center_Search //
    {
        get {return Lan("UI_BattleRecord_Center_Search");} //
    }//
    //战报中心－关注
    public static string UI_BattleRecord_Center_Focus //
    {
        get {return Lan("UI_BattleRecord_Center_Focus");} //
    }//
    //战报中心－最近
    public static string UI_BattleRecord_Center_MyRecent //
    {
        get {return Lan("UI_BattleRecord_Center_MyRecent");} //
    }//
    //战报中心－领取
    public static string UI_BattleRecord_Center_GetMyReward //
    {
        // GetMyReward and the Reward_ keys below share a prefix but share no entry. Each reads its
        // own row in the table.
        get {return Lan("UI_BattleRecord_Center_GetMyReward");} //
    }//
    //战报中心－领取－排名
    public static string UI_BattleRecord_Center_Reward_Rank //
    {
        get {return Lan("UI_BattleRecord_Center_Reward_Rank");} //
    }//
    //战报中心－领取－人物信息
    public static string UI_BattleRecord_Center_Reward_PlayerInfo //
    {
        get {return Lan("UI_BattleRecord_Center_Reward_PlayerInfo");} //
    }//
    //战报中心－领取－服
    public static string UI_BattleRecord_Center_Reward_PlayerServer //
    {
        get {return Lan("UI_BattleRecord_Center_Reward_PlayerServer");} //
    }//
    //战报中心－领取－点赞数
    public static string UI_BattleRecord_Center_Reward_Count //
    {
        get {return Lan("UI_BattleRecord_Center_Reward_Count");} //
    }//
    //战报中心－领取－领取数
    public static string UI_BattleRecord_Center_Rewarded_Count //
    {
        get {return Lan("UI_BattleRecord_Center_Rewarded_Count");} //
    }//
    //战报中心－查询－筛选
    public static string UI_BattleRecord_Center_SearchFilter //
    {
        get {return Lan("UI_BattleRecord_Center_SearchFilter");} //
    }//
    //战报中心－查询－输入框
    public static string UI_BattleRecord_Center_SearchInput //
    {
        get {return Lan("UI_BattleRecord_Center_SearchInput");} //
    }//
    //战报中心－查询－搜索
    public static string UI_BattleRecord_Center_SearchConfirm //
    {
        // SearchConfirm only supplies a button caption. Running the search is not part of this
        // getter.
        get {return Lan("UI_BattleRecord_Center_SearchConfirm");} //
    }//
    //战报中心－关注－输入框
    public static string UI_BattleRecord_Center_FocusInput //
    {
        get {return Lan("UI_BattleRecord_Center_FocusInput");} //
    }//
    //战报中心－关注－关注
    public static string UI_BattleRecord_Center_FocusConfirm //
    {
        get {return Lan("UI_BattleRecord_Center_FocusConfirm");} //
    }//
    //战报中心－关注－已关注
    public static string UI_BattleRecord_Center_HasFocused //
    {
        get {return Lan("UI_BattleRecord_Center_HasFocused");} //
    }//
    //战报中心-发表我的战报
    public static string UI_BattleRecord_Center_ReplayPublish //
    {
        get {return Lan("UI_BattleRecord_Center_ReplayPublish");} //
    }//
    //战报中心-冠军之王分享
    public static string UI_BattleRecord_Center_GRTitle //
    {
        get {return Lan("UI_BattleRecord_Center_GRTitle");} //
    }//
    //战报中心-点赞按钮
    public static string UI_BattleRecord_Center_Reward_LikeTilte //
    {
        // The key keeps the spelling Tilte. Because it is matched literally, correcting the
        // spelling in code alone would make it read a different or absent entry.
        get {return Lan("UI_BattleRecord_Center_Reward_LikeTilte");} //
    }//
    //战报中心-领取按钮
    public static string UI_BattleRecord_Center_Reward_GetTilte //
    {
        get {return Lan("UI_BattleRecord_Center_Reward_GetTilte");} //
    }//
    //战报中心－领取－点赞领取－打赏
    public static string UI_BattleRecord_Center_LikeConfirm //
    {
        get {return Lan("UI_BattleRecord_Center_LikeConfirm");} //
    }//
    //战报中心－领取－取消关注-确认
    public static string UI_BattleRecord_Center_CancelFocusConfirm //
    {
        get {return Lan("UI_BattleRecord_Center_CancelFocusConfirm");} //
    }//
    //战报中心－领取－打赏钻石不足
    public static string UI_BattleRecord_Center_DiamondNotEnough //
    {
        // The shortfall message is returned without any check of a balance. The getter does not
        // look at the player's diamonds.
        get {return Lan("UI_BattleRecord_Center_DiamondNotEnough");} //
    }//
    //战报中心－领取－打赏成功后的提示
    public static string UI_BattleRecord_Center_TipReplaySuccess //
    {
        get {return Lan("UI_BattleRecord_Center_TipReplaySuccess");} //
    }//
    //战报中心－请求超过5秒上报成功提示语
    public static string UI_BattleRecord_Center_CommentReplaySuccess //
    {
        // The timing in the note is not enforced here. The getter only returns the text, and any
        // timeout lives in the code that decides to show it.
        get {return Lan("UI_BattleRecord_Center_CommentReplaySuccess");} //
    }//
    //战报中心－战报标题
    public static string UI_BattleRecord_Center_Title //
    {
        get {return Lan("UI_BattleRecord_Center_Title");} //
    }//
    //战报中心－分享成功战报
    public static string UI_BattleRecord_Center_ShareSuccess //
    {
        get {return Lan("UI_BattleRecord_Center_ShareSuccess");} //
    }//
    //新秀擂台
    public static string UI_BattleRecord_Center_Recom_FastRise //
    {
        // The three Recom_ subkeys are separate entries. Adding a fourth recommendation list needs
        // a new property with its own literal.
        get {return Lan("UI_BattleRecord_Center_Recom_FastRise");} //
    }//
    //实力派切磋
    public static string UI_BattleRecord_Center_Recom_SimilarPower //
    {
        get {return Lan("UI_BattleRecord_Center_Recom_SimilarPower");} //
    }//
    //同国强队
    public static string UI_BattleRecord_Center_Recom_CountryTeam //
    {
        get {return Lan("UI_BattleRecord_Center_Recom_CountryTeam");} //
    }//
    //粉丝数
    public static string UI_BattleRecord_Center_FansCount //
    {
        get {return Lan("UI_BattleRecord_Center_FansCount");} //
    }//
    //已被打赏数
    public static string UI_BattleRecord_Center_Tipped_Count //
    {
        get {return Lan("UI_BattleRecord_Center_Tipped_Count");} //
    }//
    //战报类型:地锦
    public static string UI_BattleRecord_Center_ReplayType_0 //
    {
        // The numeric suffixes here run 0, 4, 9, 11 and 18 with gaps. A key built from a replay
        // type number reaches only these five among the properties here, and any other number
        // gives a key none of them reads.
        get {return Lan("UI_BattleRecord_Center_ReplayType_0");} //
    }//
    //战报类型:破阵
    public static string UI_BattleRecord_Center_ReplayType_4 //
    {
        get {return Lan("UI_BattleRecord_Center_ReplayType_4");} //
    }//
    //战报类型:竞技点
    public static string UI_BattleRecord_Center_ReplayType_9 //
    {
        get {return Lan("UI_BattleRecord_Center_ReplayType_9");} //
    }//
    //战报类型:公会战
    public static string UI_BattleRecord_Center_ReplayType_11 //
    {
        get {return Lan("UI_BattleRecord_Center_ReplayType_11");} //
    }//
    //竞技场
    public static string UI_BattleRecord_Center_ReplayType_18 //
    {
        get {return Lan("UI_BattleRecord_Center_ReplayType_18");} //
    }//
    //战报类型:空
    public static string UI_BattleRecord_Center_EmptyReplay //
    {
        // EmptyReplay is an ordinary key, not a fallback. A replay type with no property does not
        // land here unless the reading code picks it.
        get {return Lan("UI_BattleRecord_Center_EmptyReplay");} //
    }//
    //前时间格式
    public static string UI_BattleRecord_Center_WordAgo //
    {
        // WordAgo's note carries no slot marker. How elapsed time is joined to this word is up to
        // the reading code.
        get {return Lan("UI_BattleRecord_Center_WordAgo");} //
    }//
    //发表战报频率限制
    public static string UI_BattleRecord_Center_ReplayPublishLimit //
    {
        get {return Lan("UI_BattleRecord_Center_ReplayPublishLimit");} //
    }//
    //不能打赏自己的战报
    public static string UI_BattleRecord_Center_CannotTipYourself //
    {
        get {return Lan("UI_BattleRecord_Center_CannotTipYourself");} //
    }//
    //输入非中文或字母过短
    public static string UI_BattleRecord_Center_Search_Error //
    {
        get {return Lan("UI_BattleRecord_Center_Search_Error");} //
    }//
    //关注不能超过10个tips
    public static string UI_BattleRecord_Center_FocusNotice01 //
    {
        // Notice01 and Notice02 carry the same note but are distinct keys. Each has its own entry,
        // and their texts can differ.
        get {return Lan("UI_BattleRecord_Center_FocusNotice01");} //
    }//
    //关注不能超过10个tips
    public static string UI_BattleRecord_Center_FocusNotice02 //
    {
        get {return Lan("UI_BattleRecord_Center_FocusNotice02");} //
    }//
    //设置为常使用队列后提示
    public static string UI_ChangeTroop01 //
    {
        get {return Lan("UI_ChangeTroop01");} //
    }//
    //保存部队修改成功的提示
    public static string UI_Budui_Success //
    {
        // Budui_Success follows the same pattern: a fixed literal sent to Lan on each read.
        get {return Lan("UI_Budui_Success");} //
    }//
    //登录其他设备
    public static string UI_InOffLine_Normal_Title //
    {
        get {return Lan("UI_InOffLine_Normal_Title");} //
    }//
    //更换君主
    public static string UI_InOffLine_Master_Title //
    {
        get {return Lan("UI_InOffLine_Master_Title");} //
    }//
    //新君主诞生
    public static string UI_BeNewMaster_Title //
    {
        get {return Lan("UI_BeNewMaster_Title");} //
    }//
    //您的账号已在%@登录，当前设备被迫下线
    public static string UI_InOffLine_Normal_Desc //
    {
        // The %@ marker in the note is not a .NET composite-format item, so string.Format leaves
        // it as written. It needs a text replacement such as String.Replace before the message is
        // shown.
        get {return Lan("UI_InOffLine_Normal_Desc");} //
    }//
    //您的账号已在%@登录，新设备较前设备拥有更高的领地权
    //  				限，故而$@更换了新的君主，欢呼新君主身上所蕴含居于$@的能量
    public static string UI_InOffLine_Master_Desc //
    {
        // The note shows both %@ and $@ markers, $@ more than once. String.Replace substitutes
        // every occurrence of a marker with one value, so two $@ slots cannot get different values
        // from a single Replace call.
        get {return Lan("UI_InOffLine_Master_Desc");} //
    }//
    //Deprecated
    public static string UI_ChangeMaster_Desc //
    {
        get {return Lan("UI_ChangeMaster_Desc");} //
    }//
    //  				恭喜你$@的冠军已晋升为新君主，并庇护你治下的领地
    public static string UI_BeNewMaster_Desc //
    {
        // The $@ marker here is likewise left alone by string.Format. Only a replacement step
        // fills it.
        get {return Lan("UI_BeNewMaster_Desc");} //
    }//
    //海外全球征服战
    public static string UI_GlobalWar_BackToGame //
    {
        get {return Lan("UI_GlobalWar_BackToGame");} //
    }//
    //海外全球战征服战
    public static string UI_GlobalWar_JustBack //
    {
        get {return Lan("UI_GlobalWar_JustBack");} //
    }//

    //     邮件类：1， 158-159 181-207
    public static string UI_SystemNotice01 //166-168
    {
        // The fourteen UI_SystemNotice keys, 01 to 14, are each read separately. Matching a mail
        // class to one of them, as the notes pair them, happens outside these getters.
        get {return Lan("UI_SystemNotice01");} //
    }//
    //     邮件类：2， 138-139 208-224
    public static string UI_SystemNotice02 //
    {
        get {return Lan("UI_SystemNotice02");} //
    }//
    //     邮件类：3， 141-143
    public static string UI_SystemNotice03 //
    {
        get {return Lan("UI_SystemNotice03");} //
    }//
    //     邮件类：4， 142-144
    public static string UI_SystemNotice04 //
    {
        get {return Lan("UI_SystemNotice04");} //
    }//
    //     邮件类：5， 146-147 225-226
    public static string UI_SystemNotice05 //
    {
        get {return Lan("UI_SystemNotice05");} //
    }//
    //     邮件类：6， 150-151 231-234
    public static string UI_SystemNotice06 //
    {
        get {return Lan("UI_SystemNotice06");} //
    }//
    //     邮件类：7， 153-154
    public static string UI_SystemNotice07 //
    {
        get {return Lan("UI_SystemNotice07");} //
    }//
    //     邮件类：8， 155-156
    public static string UI_SystemNotice08 //
    {
        get {return Lan("UI_SystemNotice08");} //
    }//
    //     邮件类：9， 156-157 235-241
    public static string UI_SystemNotice09 //
    {
        get {return Lan("UI_SystemNotice09");} //
    }//
    //     邮件类：10， 169-176 242-248
    public static string UI_SystemNotice10 //
    {
        get {return Lan("UI_SystemNotice10");} //
    }//
    //     邮件类：11，切磋奖励
    public static string UI_SystemNotice11 //
    {
        get {return Lan("UI_SystemNotice11");} //
    }//
    //     邮件类：12，补偿
    public static string UI_SystemNotice12 //
    {
        get {return Lan("UI_SystemNotice12");} //
    }//
    //     邮件类：13，战报点赞奖励
    public static string UI_SystemNotice13 //
    {
        // Notice13 and Notice14 have neighbouring numbers but are independent entries. Editing one
        // does not change the other.
        get {return Lan("UI_SystemNotice13");} //
    }//
    //     邮件类：14，战报推荐点赞奖励
    public static string UI_SystemNotice14 //
    {
        get {return Lan("UI_SystemNotice14");} //
    }//
    public static string UI_Tip_NormalActivity //
    {
        get {return Lan("UI_Tip_NormalActivity");} //
    }//
    public static string UI_Tip_MajorActivity //
    {
        get {return Lan("UI_Tip_MajorActivity");} //
    }//
    //活动日历
    public static string UI_ActivityCalender //
    {
        get {return Lan("UI_ActivityCalender");} //
    }//
    //{Day}星期&月
    public static string UI_Activity_WeekDesc //
    {
        // The {Day} marker in the note is a named slot, which string.Format rejects. Passing such
        // text to string.Format throws FormatException, so the marker needs a text replacement
        // instead.
        get {return Lan("UI_Activity_WeekDesc");} //
    }//
    //跨服集结点赞确认框文本
    public static string UI_TopTeam_LikeConfirmTip //
    {
        get {return Lan("UI_TopTeam_LikeConfirmTip");} //
    }//
    public static string Shop_Shield_Buy_Money_TIP //
    {
        // This key uses a different naming style from its neighbours. The lookup works the same
        // way, and only this exact literal finds its entry.
        get {return Lan("Shop_Shield_Buy_Money_TIP");} //
    }//
    //跨服集结·未取得点赞机会的提示
    public static string UI_TopTeam_LikeErrorTip //
    {
        get {return Lan("UI_TopTeam_LikeErrorTip");} //
    }//
    //跨服集结·玩家信息界面的标题文本
    public static string UI_TopTeam_PlayerInfo //
    {
        get {return Lan("UI_TopTeam_PlayerInfo");} //
    }//
    //取消玩家挑战的确认提示窗口
    public static string UI_CancleChallenge_Title //
    {
        get {return Lan("UI_CancleChallenge_Title");} //
    }//

    //商城文字面板
    public static string UI_Title_Store01 //
    {
        // Six store titles share one note. Their 01 to 06 order exists only in the keys, and the
        // getters do not tie any of them to a particular tab.
        get {return Lan("UI_Title_Store01");} //
    }//
    //商城文字面板
    public static string UI_Title_Store02 //
    {
        get {return Lan("UI_Title_Store02");} //
    }//
    //商城文字面板
    public static string UI_Title_Store03 //
    {
        get {return Lan("UI_Title_Store03");} //
    }//
    //商城文字面板
    public static string UI_Title_Store04 //
    {
        get {return Lan("UI_Title_Store04");} //
    }//
    //商城文字面板
    public static string UI_Title_Store05 //
    {
        get {return Lan("UI_Title_Store05");} //
    }//
    //商城文字面板
    public static string UI_Title_Store06 //
    {
        get {return Lan("UI_Title_Store06");} //
    }//

    //回忆界面
    public static string UI_Title_Smriti01 //
    {
        // The three Smriti keys are separate lookups with the same note. Each can carry its own
        // text.
        get {return Lan("UI_Title_Smriti01");} //
    }//
    //回忆界面
    public static string UI_Title_Smriti02 //
    {
        get {return Lan("UI_Title_Smriti02");} //
    }//
    //回忆界面
    public static string UI_Title_Smriti03 //
    {
        get {return Lan("UI_Title_Smriti03");} //
    }//

    //友情提示，不是好友
    public static string UI_Title_Friend01 //
    {
        // The six Friend keys share one note, but each reads its own table entry. They are not
        // aliases of a single text.
        get {return Lan("UI_Title_Friend01");} //
    }//
    //友情提示，不是好友
    public static string UI_Title_Friend02 //
    {
        get {return Lan("UI_Title_Friend02");} //
    }//
    //友情提示，不是好友
    public static string UI_Title_Friend03 //
    {
        get {return Lan("UI_Title_Friend03");} //
    }//
    //友情提示，不是好友
    public static string UI_Title_Friend04 //
    {
        get {return Lan("UI_Title_Friend04");} //
    }//
    //友情提示，不是好友
    public static string UI_Title_Friend05 //
    {
        get {return Lan("UI_Title_Friend05");} //
    }//
    //友情提示，不是好友
    public static string UI_Title_Friend06 //
    {
        get {return Lan("UI_Title_Friend06");} //
    }//

    //试炼之地 取消匪徒
    public static string UI_Title_Challenge01 //
    {
        get {return Lan("UI_Title_Challenge01");} //
    }//
    //试炼之地 刷新匪徒
    public static string UI_Title_Challenge02 //
    {
        // Challenge01 and Challenge02 sit together but are resolved independently, one Lan call
        // per read.
        get {return Lan("UI_Title_Challenge02");} //
    }//

    //重置CD文本
    public static string ArenaRefreshConfirm1 //
    {
        // These two keys have no UI_ prefix, unlike most here. Lan gets the literal as written, so
        // adding the prefix in code would look up a different entry.
        get {return Lan("ArenaRefreshConfirm1");} //
    }//
    //重置CD带消耗
    public static string ArenaRefreshConfirm2 //
    {
        get {return Lan("ArenaRefreshConfirm2");} //
    }//

    //竞技场 换一批
    public static string UI_Arena_RefreshBtn //
    {
        get {return Lan("UI_Arena_RefreshBtn");} //
    }//
    //竞技场 换一批 tips
    public static string UI_Arena_RefreshTip1 //
    {
        // RefreshTip1 and RefreshTip2 share one note but are distinct keys, fetched separately
        // each time they are read.
        get {return Lan("UI_Arena_RefreshTip1");} //
    }//
    //竞技场 换一批 tips
    public static string UI_Arena_RefreshTip2 //
    {
        get {return Lan("UI_Arena_RefreshTip2");} //
    }//

    //竞技场 buff
    public static string UI_Arena_STRONG_BUFF //
    {
        // The two buff keys use upper-case suffixes. As elsewhere, the literal goes to Lan
        // unchanged and the result is returned without further processing.
        get {return Lan("UI_Arena_STRONG_BUFF");} //
    }//
    //竞技场 buff
    public static string UI_Arena_REVENGE_BUFF //
    {
        get {return Lan("UI_Arena_REVENGE_BUFF");} //
    }//
}
