public static partial class ConstString
{
    /// <summary>
    /// Every property in this class has the same shape. A getter with no backing field passes a
    /// string literal to Lan and returns Lan's result unchanged. Nothing is cached here, so each
    /// read makes a fresh call. Two reads of UI_ACTIVITY_OVER_DAY call Lan("UI_ACTIVITY_OVER_DAY")
    /// twice and return whatever Lan gives each time.
    /// </summary>
    public static string UI_ACTIVITY_OVER_DAY
    {
        get
        {
            // The literal is spelled exactly like the property name. Renaming the property in an
            // editor leaves this quoted text as it is, so the key Lan receives changes only when
            // the literal itself is edited.
            return Lan("UI_ACTIVITY_OVER_DAY");
        }
    }

    /// <summary>
    /// The key "UI_ACTIVITY_KAIQI" matches the property name character for character, so a text
    /// search for either one finds both.
    /// </summary>
    public static string UI_ACTIVITY_KAIQI
    {
        get
        {
            return Lan("UI_ACTIVITY_KAIQI");
        }
    }

    /// <summary>
    /// UI_ACTIVITY_OVER_DAY, UI_ACTIVITY_OVER_HOUR and UI_ACTIVITY_OVER_MIN are three separate
    /// keys, each fetched on its own. This class does not combine or format them.
    /// </summary>
    public static string UI_ACTIVITY_OVER_HOUR
    {
        get
        {
            return Lan("UI_ACTIVITY_OVER_HOUR");
        }
    }

    public static string UI_ACTIVITY_OVER_MIN
    {
        get
        {
            return Lan("UI_ACTIVITY_OVER_MIN");
        }
    }

    /// <summary>
    /// The getters take no arguments. Whatever text Lan returns is handed back exactly as received,
    /// and nothing is filled in or appended here.
    /// </summary>
    public static string UI_ACTIVITY_JOIN
    {
        get
        {
            return Lan("UI_ACTIVITY_JOIN");
        }
    }

    public static string UI_TeamBattle_Captain
    {
        get
        {
            return Lan("UI_TeamBattle_Captain");
        }
    }

    /// <summary>
    /// UI_Card_Detail_Title01 and UI_Card_Detail_Title02 are distinct keys. The numeric suffix is
    /// part of the literal, so these two properties ask Lan for different entries.
    /// </summary>
    public static string UI_Card_Detail_Title01
    {
        get
        {
            return Lan("UI_Card_Detail_Title01");
        }
    }

    public static string UI_Card_Detail_Title02
    {
        get
        {
            return Lan("UI_Card_Detail_Title02");
        }
    }

    /// <summary>
    /// Each Guild entry from here on (kill number, terminate, the reward variants) uses its own
    /// literal. Adding a new entry means adding another property of this form with a matching
    /// literal.
    /// </summary>
    public static string UI_GuildKillNum
    {
        get
        {
            return Lan("UI_GuildKillNum");
        }
    }

    public static string UI_GuildTerminate
    {
        get
        {
            return Lan("UI_GuildTerminate");
        }
    }

    public static string UI_GuildReward
    {
        get
        {
            return Lan("UI_GuildReward");
        }
    }

    /// <summary>
    /// UI_GuildReward, UI_GuildRewardExtra, UI_GuildRewardGongxian and UI_GuildRewardRongyu share a
    /// stem. Each getter still passes its full literal, so no key is derived from another.
    /// </summary>
    public static string UI_GuildRewardExtra
    {
        get
        {
            return Lan("UI_GuildRewardExtra");
        }
    }

    public static string UI_GuildRewardGongxian
    {
        get
        {
            return Lan("UI_GuildRewardGongxian");
        }
    }

    public static string UI_GuildRewardRongyu
    {
        get
        {
            return Lan("UI_GuildRewardRongyu");
        }
    }

    /// <summary>
    /// UI_Global_Gongxian and UI_Global_Rongyu sit beside UI_GuildRewardGongxian and
    /// UI_GuildRewardRongyu but are different strings. Changing one pair's keys does not affect the
    /// other pair.
    /// </summary>
    public static string UI_Global_Gongxian
    {
        get
        {
            return Lan("UI_Global_Gongxian");
        }
    }

    public static string UI_Global_Rongyu
    {
        get
        {
            return Lan("UI_Global_Rongyu");
        }
    }

    public static string UI_Activity_JoinZhanli
    {
        get
        {
            return Lan("UI_Activity_JoinZhanli");
        }
    }

    /// <summary>
    /// RecordNotice01 and RecordNotice02 keep a two-digit suffix in both the property name and the
    /// key.
    /// </summary>
    public static string UI_Arena_RecordNotice01
    {
        get
        {
            return Lan("UI_Arena_RecordNotice01");
        }
    }

    public static string UI_Arena_RecordNotice02
    {
        get
        {
            return Lan("UI_Arena_RecordNotice02");
        }
    }

    public static string UI_CharInfoFight
    {
        get
        {
            return Lan("UI_CharInfoFight");
        }
    }

    public static string UI_GlobalWar_Rank
    {
        get
        {
            return Lan("UI_GlobalWar_Rank");
        }
    }

    public static string UI_CardOpreation_AdvStart
    {
        get
        {
            return Lan("UI_CardOpreation_AdvStart");
        }
    }

    /// <summary>
    /// Properties with the RT_ prefix use the same getter shape as the UI_ ones. The prefix is only
    /// part of the literal and does not change how the value is produced.
    /// </summary>
    public static string RT_GlobalContribution
    {
        get
        {
            return Lan("RT_GlobalContribution");
        }
    }

    /// <summary>
    /// UI_Robot_PrmoptCost passes exactly the characters of its own name. A lookup written with any
    /// other spelling would be a different key.
    /// </summary>
    public static string UI_Robot_PrmoptCost
    {
        get
        {
            return Lan("UI_Robot_PrmoptCost");
        }
    }

    public static string RT_Fanxian
    {
        get
        {
            return Lan("RT_Fanxian");
        }
    }

    public static string RT_Mail
    {
        get
        {
            return Lan("RT_Mail");
        }
    }

    /// <summary>
    /// FRIENDLIST through NICKNAME have keys with no prefix at all, so Lan receives the bare words.
    /// For example, reading INVITEFRIEND calls Lan("INVITEFRIEND").
    /// </summary>
    public static string FRIENDLIST
    {
        get
        {
            return Lan("FRIENDLIST");
        }
    }

    public static string INVITEFRIEND
    {
        get
        {
            return Lan("INVITEFRIEND");
        }
    }

    public static string RECEIVEGIFT
    {
        get
        {
            return Lan("RECEIVEGIFT");
        }
    }

    public static string SENDGIFT
    {
        get
        {
            return Lan("SENDGIFT");
        }
    }

    /// <summary>
    /// The three UI_LINEFRIEND_COL keys differ only in their last digit, 1 to 3. They have no zero
    /// padding, unlike the two-digit suffixes used elsewhere in this class.
    /// </summary>
    public static string UI_LINEFRIEND_COL1
    {
        get
        {
            return Lan("UI_LINEFRIEND_COL1");
        }
    }

    public static string UI_LINEFRIEND_COL2
    {
        get
        {
            return Lan("UI_LINEFRIEND_COL2");
        }
    }

    public static string UI_LINEFRIEND_COL3
    {
        get
        {
            return Lan("UI_LINEFRIEND_COL3");
        }
    }

    public static string HEADTEXTURE
    {
        get
        {
            return Lan("HEADTEXTURE");
        }
    }

    public static string NICKNAME
    {
        get
        {
            return Lan("NICKNAME");
        }
    }

    /// <summary>
    /// FriendCountWithoutParam and InviteFriendCountWithoutParam are mixed-case keys, and each
    /// literal keeps that mixed case exactly as the property name does.
    /// </summary>
    public static string FriendCountWithoutParam
    {
        get
        {
            return Lan("FriendCountWithoutParam");
        }
    }

    public static string DayReceiveCount
    {
        get
        {
            return Lan("DayReceiveCount");
        }
    }

    public static string InviteFriendCountWithoutParam
    {
        get
        {
            return Lan("InviteFriendCountWithoutParam");
        }
    }

    /// <summary>
    /// Each activity status key (cannot join, finished, the reward confirmations and so on) is
    /// requested independently. Nothing here checks activity state; the getter only returns the
    /// entry for its fixed key.
    /// </summary>
    public static string UI_ACTIVITY_CAN_NOT_JOIN
    {
        get
        {
            return Lan("UI_ACTIVITY_CAN_NOT_JOIN");
        }
    }

    public static string UI_ACTIVITY_FINISHED
    {
        get
        {
            return Lan("UI_ACTIVITY_FINISHED");
        }
    }

    public static string UI_ACTIVITY_MONEYREWARD_CONFIRMATION
    {
        get
        {
            return Lan("UI_ACTIVITY_MONEYREWARD_CONFIRMATION");
        }
    }

    public static string UI_ACTIVITY_GIFTREWARD_CONFIRMATION
    {
        get
        {
            return Lan("UI_ACTIVITY_GIFTREWARD_CONFIRMATION");
        }
    }

    public static string UI_ACTIVITY_MONEYREWARD_UNAVAILABLE
    {
        get
        {
            return Lan("UI_ACTIVITY_MONEYREWARD_UNAVAILABLE");
        }
    }

    public static string UI_ACTIVITY_ACCUMULATION_REWARDED
    {
        get
        {
            return Lan("UI_ACTIVITY_ACCUMULATION_REWARDED");
        }
    }

    /// <summary>
    /// The CupCountry block begins here. These keys share the "UI_CupCountry_" prefix with a
    /// capital C in Country, and each getter still just forwards its literal to Lan.
    /// </summary>
    public static string UI_CupCountry_ChengFang
    {
        get
        {
            return Lan("UI_CupCountry_ChengFang");
        }
    }

    public static string UI_CupCountry_BuyBingLi
    {
        get
        {
            return Lan("UI_CupCountry_BuyBingLi");
        }
    }

    public static string UI_CupCountry_ZhuCheng
    {
        get
        {
            return Lan("UI_CupCountry_ZhuCheng");
        }
    }

    public static string UI_CupCountry_CreateQiXie
    {
        get
        {
            return Lan("UI_CupCountry_CreateQiXie");
        }
    }

    public static string UI_CupCountry_CreateQiXieAccomplish
    {
        get
        {
            return Lan("UI_CupCountry_CreateQiXieAccomplish");
        }
    }

    public static string UI_CupCountry_JunJie
    {
        get
        {
            return Lan("UI_CupCountry_JunJie");
        }
    }

    public static string UI_CupCountry_JunJieLevel
    {
        get
        {
            return Lan("UI_CupCountry_JunJieLevel");
        }
    }

    public static string UI_CupCountry_ZhuShouJun
    {
        get
        {
            return Lan("UI_CupCountry_ZhuShouJun");
        }
    }

    public static string UI_CupCountry_JiangLingShu
    {
        get
        {
            return Lan("UI_CupCountry_JiangLingShu");
        }
    }

    public static string UI_CupCountry_Zhanli
    {
        get
        {
            return Lan("UI_CupCountry_Zhanli");
        }
    }

    public static string UI_CupCountry_CityUpdateTime
    {
        get
        {
            return Lan("UI_CupCountry_CityUpdateTime");
        }
    }

    /// <summary>
    /// The NotEnough keys for LC, Tie and Mu are separate from UI_CupCountry_LC, UI_CupCountry_Tie
    /// and UI_CupCountry_Mu further down. Each pair shares a stem, but Lan is given two different
    /// strings.
    /// </summary>
    public static string UI_CupCountry_LCNotEnough
    {
        get
        {
            return Lan("UI_CupCountry_LCNotEnough");
        }
    }

    public static string UI_CupCountry_TieNotEnough
    {
        get
        {
            return Lan("UI_CupCountry_TieNotEnough");
        }
    }

    public static string UI_CupCountry_MuNotEnough
    {
        get
        {
            return Lan("UI_CupCountry_MuNotEnough");
        }
    }

    public static string UI_CupCountry_QiXieResourceNotEnough
    {
        get
        {
            return Lan("UI_CupCountry_QiXieResourceNotEnough");
        }
    }

    public static string UI_CupCountry_QiXieAllGot
    {
        get
        {
            return Lan("UI_CupCountry_QiXieAllGot");
        }
    }

    public static string UI_CupCountry_QiXieExist
    {
        get
        {
            return Lan("UI_CupCountry_QiXieExist");
        }
    }

    public static string UI_CupCountry_CreateQiXieAlert
    {
        get
        {
            return Lan("UI_CupCountry_CreateQiXieAlert");
        }
    }

    public static string UI_CupCountry_BuyBingliAlert
    {
        get
        {
            return Lan("UI_CupCountry_BuyBingliAlert");
        }
    }

    public static string UI_CupCountry_BuyResGift
    {
        get
        {
            return Lan("UI_CupCountry_BuyResGift");
        }
    }

    public static string UI_CupCountry_BuyBingliFullMessage
    {
        get
        {
            return Lan("UI_CupCountry_BuyBingliFullMessage");
        }
    }

    /// <summary>
    /// The caller chooses among the four InMarching keys (BuyBingli, ZhuCheng, Move, Fight). The
    /// properties hold no marching state and return the same kind of result whatever is going on.
    /// </summary>
    public static string UI_CupCountry_BuyBingliInMarching
    {
        get
        {
            return Lan("UI_CupCountry_BuyBingliInMarching");
        }
    }

    public static string UI_CupCountry_ZhuChengInMarching
    {
        get
        {
            return Lan("UI_CupCountry_ZhuChengInMarching");
        }
    }

    public static string UI_CupCountry_MoveInMarching
    {
        get
        {
            return Lan("UI_CupCountry_MoveInMarching");
        }
    }

    public static string UI_CupCountry_FightInMarching
    {
        get
        {
            return Lan("UI_CupCountry_FightInMarching");
        }
    }

    public static string UI_CupCountry_BuyBingAccomplish
    {
        get
        {
            return Lan("UI_CupCountry_BuyBingAccomplish");
        }
    }

    /// <summary>
    /// Reading UI_CupCountry_LC calls Lan("UI_CupCountry_LC"). Because each literal is passed
    /// whole, this short key has no link in this class to UI_CupCountry_LCNotEnough.
    /// </summary>
    public static string UI_CupCountry_LC
    {
        get
        {
            return Lan("UI_CupCountry_LC");
        }
    }

    public static string UI_CupCountry_Mu
    {
        get
        {
            return Lan("UI_CupCountry_Mu");
        }
    }

    public static string UI_CupCountry_Tie
    {
        get
        {
            return Lan("UI_CupCountry_Tie");
        }
    }

    public static string UI_CupCountry_ZhuChengCostMessage
    {
        get
        {
            return Lan("UI_CupCountry_ZhuChengCostMessage");
        }
    }

    public static string UI_CupCountry_ZhuChengFull
    {
        get
        {
            return Lan("UI_CupCountry_ZhuChengFull");
        }
    }

    public static string UI_CupCountry_ZhuChengResourceNotEnough
    {
        get
        {
            return Lan("UI_CupCountry_ZhuChengResourceNotEnough");
        }
    }

    public static string UI_CupCountry_ZhuChengAccomplish
    {
        get
        {
            return Lan("UI_CupCountry_ZhuChengAccomplish");
        }
    }

    public static string UI_CupCountry_FightBingliNotEnough
    {
        get
        {
            return Lan("UI_CupCountry_FightBingliNotEnough");
        }
    }

    public static string UI_CupCountry_FightHasNotQixie
    {
        get
        {
            return Lan("UI_CupCountry_FightHasNotQixie");
        }
    }

    /// <summary>
    /// FightWin and FightFailure are a matching pair of keys. Neither getter takes the fight result
    /// as input, so the caller picks which property to read.
    /// </summary>
    public static string UI_CupCountry_FightWin
    {
        get
        {
            return Lan("UI_CupCountry_FightWin");
        }
    }

    public static string UI_CupCountry_FightFailure
    {
        get
        {
            return Lan("UI_CupCountry_FightFailure");
        }
    }

    public static string UI_CupCountry_FightPrepareCityName
    {
        get
        {
            return Lan("UI_CupCountry_FightPrepareCityName");
        }
    }

    public static string UI_CupCountry_CannotGo
    {
        get
        {
            return Lan("UI_CupCountry_CannotGo");
        }
    }

    public static string UI_CupCountry_RemainingTime
    {
        get
        {
            return Lan("UI_CupCountry_RemainingTime");
        }
    }

    public static string UI_CupCountry_ReadyRemainingTime
    {
        get
        {
            return Lan("UI_CupCountry_ReadyRemainingTime");
        }
    }

    public static string UI_CupCountry_FactionName
    {
        get
        {
            return Lan("UI_CupCountry_FactionName");
        }
    }

    public static string UI_CupCountry_RobberRewards
    {
        get
        {
            return Lan("UI_CupCountry_RobberRewards");
        }
    }

    public static string UI_CupCountry_RobberRewardsLose
    {
        get
        {
            return Lan("UI_CupCountry_RobberRewardsLose");
        }
    }

    public static string UI_CupCountry_RobberFightSlow
    {
        get
        {
            return Lan("UI_CupCountry_RobberFightSlow");
        }
    }

    /// <summary>
    /// UI_Cupcuntry is spelled differently from the UI_CupCountry_ keys around it, and the literal
    /// repeats that spelling exactly. Lan is asked for "UI_Cupcuntry", not for any CupCountry key.
    /// </summary>
    public static string UI_Cupcuntry
    {
        get
        {
            return Lan("UI_Cupcuntry");
        }
    }

    public static string RT_Zhangong
    {
        get
        {
            return Lan("RT_Zhangong");
        }
    }

    public static string UI_CupCountry_Report
    {
        get
        {
            return Lan("UI_CupCountry_Report");
        }
    }

    /// <summary>
    /// Keys starting with "UI_Cupcountry_" use a lower-case c, while most keys here use
    /// "UI_CupCountry_". Each literal keeps the case of its own property name; whether the two
    /// forms lead to the same entry is decided inside Lan, not here.
    /// </summary>
    public static string UI_Cupcountry_Top
    {
        get
        {
            return Lan("UI_Cupcountry_Top");
        }
    }

    public static string UI_Cupcountry_zhangong
    {
        get
        {
            return Lan("UI_Cupcountry_zhangong");
        }
    }

    public static string UI_Cupcountry_Zhanbao_NoNews
    {
        get
        {
            return Lan("UI_Cupcountry_Zhanbao_NoNews");
        }
    }

    public static string UI_Cupcountry_Zhanbao_Watching
    {
        get
        {
            return Lan("UI_Cupcountry_Zhanbao_Watching");
        }
    }

    public static string UI_CupCountry_isGoing
    {
        get
        {
            return Lan("UI_CupCountry_isGoing");
        }
    }

    public static string UI_CupCountry_pleaseGoToRobberCity
    {
        get
        {
            return Lan("UI_CupCountry_pleaseGoToRobberCity");
        }
    }

    public static string UI_CupCountry_ZhuCheng_ResNotSelect
    {
        get
        {
            return Lan("UI_CupCountry_ZhuCheng_ResNotSelect");
        }
    }

    /// <summary>
    /// SeasonError and NotOpen, like every getter in this class, add no check of their own.
    /// Whatever Lan returns for the key, including an empty result, is passed straight through.
    /// </summary>
    public static string UI_CupCountry_SeasonError
    {
        get
        {
            return Lan("UI_CupCountry_SeasonError");
        }
    }

    public static string UI_CupCountry_NotOpen
    {
        get
        {
            return Lan("UI_CupCountry_NotOpen");
        }
    }

    public static string UI_CupCountry_AskNeedMoveToTarCity
    {
        get
        {
            return Lan("UI_CupCountry_AskNeedMoveToTarCity");
        }
    }

    public static string UI_CupCountry_AttackAdjoiningCitys
    {
        get
        {
            return Lan("UI_CupCountry_AttackAdjoiningCitys");
        }
    }

    public static string UI_CupCountry_DeadNation
    {
        get
        {
            return Lan("UI_CupCountry_DeadNation");
        }
    }

    public static string UI_CupCountry_FocusEventNotOpen
    {
        get
        {
            return Lan("UI_CupCountry_FocusEventNotOpen");
        }
    }

    public static string UI_CupCountry_FocusEventClosed
    {
        get
        {
            return Lan("UI_CupCountry_FocusEventClosed");
        }
    }

    /// <summary>
    /// UI_CupCountry_YourNationDead and UI_CupCountry_YourNationDead2 are two keys. The first has
    /// no numeric suffix, so the pair is not numbered 1 and 2.
    /// </summary>
    public static string UI_CupCountry_YourNationDead
    {
        get
        {
            return Lan("UI_CupCountry_YourNationDead");
        }
    }

    public static string UI_CupCountry_YourNationDead2
    {
        get
        {
            return Lan("UI_CupCountry_YourNationDead2");
        }
    }

    public static string UI_CupCountry_MoveTeamGo
    {
        get
        {
            return Lan("UI_CupCountry_MoveTeamGo");
        }
    }

    public static string UI_CupCountry_NewRobber
    {
        get
        {
            return Lan("UI_CupCountry_NewRobber");
        }
    }

    public static string UI_CupCountry_Adviser
    {
        get
        {
            return Lan("UI_CupCountry_Adviser");
        }
    }

    public static string UI_CupCountry_Postman
    {
        get
        {
            return Lan("UI_CupCountry_Postman");
        }
    }

    /// <summary>
    /// ClickTooFast has no prefix, like FRIENDLIST, but uses mixed case. The literal matches the
    /// property name exactly.
    /// </summary>
    public static string ClickTooFast
    {
        get
        {
            return Lan("ClickTooFast");
        }
    }

    /// <summary>
    /// UI_CupCountry_Notice01 to UI_CupCountry_Notice25 are twenty-five separate properties, one
    /// per key, each with a two-digit zero-padded suffix. There is no indexed accessor, so choosing
    /// a notice by number means naming the property; for example, UI_CupCountry_Notice07 reads
    /// Lan("UI_CupCountry_Notice07").
    /// </summary>
    public static string UI_CupCountry_Notice01
    {
        get
        {
            return Lan("UI_CupCountry_Notice01");
        }
    }

    public static string UI_CupCountry_Notice02
    {
        get
        {
            return Lan("UI_CupCountry_Notice02");
        }
    }

    public static string UI_CupCountry_Notice03
    {
        get
        {
            return Lan("UI_CupCountry_Notice03");
        }
    }

    public static string UI_CupCountry_Notice04
    {
        get
        {
            return Lan("UI_CupCountry_Notice04");
        }
    }

    public static string UI_CupCountry_Notice05
    {
        get
        {
            return Lan("UI_CupCountry_Notice05");
        }
    }

    public static string UI_CupCountry_Notice06
    {
        get
        {
            return Lan("UI_CupCountry_Notice06");
        }
    }

    public static string UI_CupCountry_Notice07
    {
        get
        {
            return Lan("UI_CupCountry_Notice07");
        }
    }

    public static string UI_CupCountry_Notice08
    {
        get
        {
            return Lan("UI_CupCountry_Notice08");
        }
    }

    public static string UI_CupCountry_Notice09
    {
        get
        {
            return Lan("UI_CupCountry_Notice09");
        }
    }

    public static string UI_CupCountry_Notice10
    {
        get
        {
            return Lan("UI_CupCountry_Notice10");
        }
    }

    public static string UI_CupCountry_Notice11
    {
        get
        {
            return Lan("UI_CupCountry_Notice11");
        }
    }

    public static string UI_CupCountry_Notice12
    {
        get
        {
            return Lan("UI_CupCountry_Notice12");
        }
    }

    public static string UI_CupCountry_Notice13
    {
        get
        {
            return Lan("UI_CupCountry_Notice13");
        }
    }

    public static string UI_CupCountry_Notice14
    {
        get
        {
            return Lan("UI_CupCountry_Notice14");
        }
    }

    public static string UI_CupCountry_Notice15
    {
        get
        {
            return Lan("UI_CupCountry_Notice15");
        }
    }

    public static string UI_CupCountry_Notice16
    {
        get
        {
            return Lan("UI_CupCountry_Notice16");
        }
    }

    public static string UI_CupCountry_Notice17
    {
        get
        {
            return Lan("UI_CupCountry_Notice17");
        }
    }

    public static string UI_CupCountry_Notice18
    {
        get
        {
            return Lan("UI_CupCountry_Notice18");
        }
    }

    public static string UI_CupCountry_Notice19
    {
        get
        {
            return Lan("UI_CupCountry_Notice19");
        }
    }

    public static string UI_CupCountry_Notice20
    {
        get
        {
            return Lan("UI_CupCountry_Notice20");
        }
    }

    public static string UI_CupCountry_Notice21
    {
        get
        {
            return Lan("UI_CupCountry_Notice21");
        }
    }

    public static string UI_CupCountry_Notice22
    {
        get
        {
            return Lan("UI_CupCountry_Notice22");
        }
    }

    public static string UI_CupCountry_Notice23
    {
        get
        {
            return Lan("UI_CupCountry_Notice23");
        }
    }

    public static string UI_CupCountry_Notice24
    {
        get
        {
            return Lan("UI_CupCountry_Notice24");
        }
    }

    /// <summary>
    /// Notice25 is the last of the underscored notice run. The similarly numbered
    /// UI_CupCountryNotice keys below have no underscore between CupCountry and Notice, so they are
    /// different strings.
    /// </summary>
    public static string UI_CupCountry_Notice25
    {
        get
        {
            return Lan("UI_CupCountry_Notice25");
        }
    }

    /// <summary>
    /// Object01 to Object07 follow the same zero-padded numbering, seven keys in all.
    /// </summary>
    public static string UI_CupCountry_Object01
    {
        get
        {
            return Lan("UI_CupCountry_Object01");
        }
    }

    public static string UI_CupCountry_Object02
    {
        get
        {
            return Lan("UI_CupCountry_Object02");
        }
    }

    public static string UI_CupCountry_Object03
    {
        get
        {
            return Lan("UI_CupCountry_Object03");
        }
    }

    public static string UI_CupCountry_Object04
    {
        get
        {
            return Lan("UI_CupCountry_Object04");
        }
    }

    public static string UI_CupCountry_Object05
    {
        get
        {
            return Lan("UI_CupCountry_Object05");
        }
    }

    public static string UI_CupCountry_Object06
    {
        get
        {
            return Lan("UI_CupCountry_Object06");
        }
    }

    public static string UI_CupCountry_Object07
    {
        get
        {
            return Lan("UI_CupCountry_Object07");
        }
    }

    /// <summary>
    /// The SkillDesc keys join "UI_CupCountry" and "SkillDesc" with no underscore and run from 01
    /// to 04.
    /// </summary>
    public static string UI_CupCountrySkillDesc01
    {
        get
        {
            return Lan("UI_CupCountrySkillDesc01");
        }
    }

    public static string UI_CupCountrySkillDesc02
    {
        get
        {
            return Lan("UI_CupCountrySkillDesc02");
        }
    }

    public static string UI_CupCountrySkillDesc03
    {
        get
        {
            return Lan("UI_CupCountrySkillDesc03");
        }
    }

    public static string UI_CupCountrySkillDesc04
    {
        get
        {
            return Lan("UI_CupCountrySkillDesc04");
        }
    }

    /// <summary>
    /// InstructionsQixie1 to InstructionsQixie3 use a single digit with no leading zero. The third
    /// key is therefore "UI_CupCountry_InstructionsQixie3", not
    /// "UI_CupCountry_InstructionsQixie03".
    /// </summary>
    public static string UI_CupCountry_InstructionsQixie1
    {
        get
        {
            return Lan("UI_CupCountry_InstructionsQixie1");
        }
    }

    public static string UI_CupCountry_InstructionsQixie2
    {
        get
        {
            return Lan("UI_CupCountry_InstructionsQixie2");
        }
    }

    public static string UI_CupCountry_InstructionsQixie3
    {
        get
        {
            return Lan("UI_CupCountry_InstructionsQixie3");
        }
    }

    /// <summary>
    /// UI_Mail_Count, UI_Mail_Full and UI_Mail_WillFull are three separate keys. UI_Mail_WillFull
    /// is declared further down, after UI_CupCountryEnter_Msg_01; the order of properties in this
    /// file has no effect on the values returned.
    /// </summary>
    public static string UI_Mail_Count
    {
        get
        {
            return Lan("UI_Mail_Count");
        }
    }

    public static string UI_Mail_Full
    {
        get
        {
            return Lan("UI_Mail_Full");
        }
    }

    /// <summary>
    /// UI_SystemError_01 and UI_SystemError_02 put an underscore before the number, unlike the
    /// Notice keys, and the literals keep that form.
    /// </summary>
    public static string UI_SystemError_01
    {
        get
        {
            return Lan("UI_SystemError_01");
        }
    }

    public static string UI_SystemError_02
    {
        get
        {
            return Lan("UI_SystemError_02");
        }
    }

    /// <summary>
    /// UI_CupCountryEnter_Msg_01 joins CupCountry and Enter with no underscore and places an
    /// underscore before its number. The literal repeats both details.
    /// </summary>
    public static string UI_CupCountryEnter_Msg_01
    {
        get
        {
            return Lan("UI_CupCountryEnter_Msg_01");
        }
    }

    public static string UI_Mail_WillFull
    {
        get
        {
            return Lan("UI_Mail_WillFull");
        }
    }

    public static string UI_CupCountry_LogoutDialog
    {
        get
        {
            return Lan("UI_CupCountry_LogoutDialog");
        }
    }

    public static string UI_CupCountry_InMoveTeamLimit
    {
        get
        {
            return Lan("UI_CupCountry_InMoveTeamLimit");
        }
    }

    public static string UI_CupCountry_OtherFactionRobber
    {
        get
        {
            return Lan("UI_CupCountry_OtherFactionRobber");
        }
    }

    public static string UI_CupCountry_BeAttacked
    {
        get
        {
            return Lan("UI_CupCountry_BeAttacked");
        }
    }

    public static string UI_CupCountry_BoAttack
    {
        get
        {
            return Lan("UI_CupCountry_BoAttack");
        }
    }

    public static string UI_CupCountry_StartMove
    {
        get
        {
            return Lan("UI_CupCountry_StartMove");
        }
    }

    /// <summary>
    /// UI_CupCountry_CreateQixieFinish writes Qixie with a lower-case x, unlike
    /// UI_CupCountry_CreateQiXie and UI_CupCountry_CreateQiXieAccomplish, and its literal keeps
    /// that form.
    /// </summary>
    public static string UI_CupCountry_CreateQixieFinish
    {
        get
        {
            return Lan("UI_CupCountry_CreateQixieFinish");
        }
    }

    /// <summary>
    /// FightRobberBingLiZero is a different key from UI_CupCountry_FightBingliNotEnough. The two
    /// stems are also cased differently ("BingLi" here, "Bingli" there), and each literal keeps its
    /// own casing.
    /// </summary>
    public static string UI_CupCountry_FightRobberBingLiZero
    {
        get
        {
            return Lan("UI_CupCountry_FightRobberBingLiZero");
        }
    }

    public static string UI_CupCountry_OutOfRank
    {
        get
        {
            return Lan("UI_CupCountry_OutOfRank");
        }
    }

    /// <summary>
    /// RT_CupCountry_Reward and UI_CupCountry_Reward differ only by prefix, which is enough for Lan
    /// to receive two different strings.
    /// </summary>
    public static string RT_CupCountry_Reward
    {
        get
        {
            return Lan("RT_CupCountry_Reward");
        }
    }

    public static string UI_CupCountry_Reward
    {
        get
        {
            return Lan("UI_CupCountry_Reward");
        }
    }

    /// <summary>
    /// The six Property keys (ChengFang, JiangLing, ZhuShouJun, Tie, Mu, Shi) are separate from the
    /// keys with the same stems but no "Property", such as UI_CupCountry_ChengFang near the top.
    /// </summary>
    public static string UI_CupCountry_PropertyChengFang
    {
        get
        {
            return Lan("UI_CupCountry_PropertyChengFang");
        }
    }

    public static string UI_CupCountry_PropertyJiangLing
    {
        get
        {
            return Lan("UI_CupCountry_PropertyJiangLing");
        }
    }

    public static string UI_CupCountry_PropertyZhuShouJun
    {
        get
        {
            return Lan("UI_CupCountry_PropertyZhuShouJun");
        }
    }

    public static string UI_CupCountry_PropertyTie
    {
        get
        {
            return Lan("UI_CupCountry_PropertyTie");
        }
    }

    public static string UI_CupCountry_PropertyMu
    {
        get
        {
            return Lan("UI_CupCountry_PropertyMu");
        }
    }

    public static string UI_CupCountry_PropertyShi
    {
        get
        {
            return Lan("UI_CupCountry_PropertyShi");
        }
    }

    public static string UI_Cupcountry_Faction
    {
        get
        {
            return Lan("UI_Cupcountry_Faction");
        }
    }

    /// <summary>
    /// UI_Date_Fmt1 is fetched exactly like the label keys. This getter applies no date formatting;
    /// it only returns what Lan gives for the key.
    /// </summary>
    public static string UI_Date_Fmt1
    {
        get
        {
            return Lan("UI_Date_Fmt1");
        }
    }

    /// <summary>
    /// The UI_Guild_Notice keys in this class run from 02 to 04, three in all.
    /// </summary>
    public static string UI_Guild_Notice02
    {
        get
        {
            return Lan("UI_Guild_Notice02");
        }
    }

    public static string UI_Guild_Notice03
    {
        get
        {
            return Lan("UI_Guild_Notice03");
        }
    }

    public static string UI_Guild_Notice04
    {
        get
        {
            return Lan("UI_Guild_Notice04");
        }
    }

    /// <summary>
    /// UI_Guild_MemberMsg01 to UI_Guild_MemberMsg09 are nine keys with two-digit suffixes.
    /// </summary>
    public static string UI_Guild_MemberMsg01
    {
        get
        {
            return Lan("UI_Guild_MemberMsg01");
        }
    }

    public static string UI_Guild_MemberMsg02
    {
        get
        {
            return Lan("UI_Guild_MemberMsg02");
        }
    }

    public static string UI_Guild_MemberMsg03
    {
        get
        {
            return Lan("UI_Guild_MemberMsg03");
        }
    }

    public static string UI_Guild_MemberMsg04
    {
        get
        {
            return Lan("UI_Guild_MemberMsg04");
        }
    }

    public static string UI_Guild_MemberMsg05
    {
        get
        {
            return Lan("UI_Guild_MemberMsg05");
        }
    }

    public static string UI_Guild_MemberMsg06
    {
        get
        {
            return Lan("UI_Guild_MemberMsg06");
        }
    }

    public static string UI_Guild_MemberMsg07
    {
        get
        {
            return Lan("UI_Guild_MemberMsg07");
        }
    }

    public static string UI_Guild_MemberMsg08
    {
        get
        {
            return Lan("UI_Guild_MemberMsg08");
        }
    }

    public static string UI_Guild_MemberMsg09
    {
        get
        {
            return Lan("UI_Guild_MemberMsg09");
        }
    }

    public static string UI_CupCountryChatTitle01
    {
        get
        {
            return Lan("UI_CupCountryChatTitle01");
        }
    }

    public static string UI_CupCountryRobber
    {
        get
        {
            return Lan("UI_CupCountryRobber");
        }
    }

    /// <summary>
    /// UI_CupCountryNotice01 to UI_CupCountryNotice50 are fifty properties, one per key, all
    /// zero-padded to two digits. For example, Notice09 passes "UI_CupCountryNotice09" and Notice10
    /// passes "UI_CupCountryNotice10".
    /// </summary>
    public static string UI_CupCountryNotice01
    {
        get
        {
            return Lan("UI_CupCountryNotice01");
        }
    }

    public static string UI_CupCountryNotice02
    {
        get
        {
            return Lan("UI_CupCountryNotice02");
        }
    }

    public static string UI_CupCountryNotice03
    {
        get
        {
            return Lan("UI_CupCountryNotice03");
        }
    }

    public static string UI_CupCountryNotice04
    {
        get
        {
            return Lan("UI_CupCountryNotice04");
        }
    }

    public static string UI_CupCountryNotice05
    {
        get
        {
            return Lan("UI_CupCountryNotice05");
        }
    }

    public static string UI_CupCountryNotice06
    {
        get
        {
            return Lan("UI_CupCountryNotice06");
        }
    }

    public static string UI_CupCountryNotice07
    {
        get
        {
            return Lan("UI_CupCountryNotice07");
        }
    }

    public static string UI_CupCountryNotice08
    {
        get
        {
            return Lan("UI_CupCountryNotice08");
        }
    }

    public static string UI_CupCountryNotice09
    {
        get
        {
            return Lan("UI_CupCountryNotice09");
        }
    }

    public static string UI_CupCountryNotice10
    {
        get
        {
            return Lan("UI_CupCountryNotice10");
        }
    }

    public static string UI_CupCountryNotice11
    {
        get
        {
            return Lan("UI_CupCountryNotice11");
        }
    }

    public static string UI_CupCountryNotice12
    {
        get
        {
            return Lan("UI_CupCountryNotice12");
        }
    }

    public static string UI_CupCountryNotice13
    {
        get
        {
            return Lan("UI_CupCountryNotice13");
        }
    }

    public static string UI_CupCountryNotice14
    {
        get
        {
            return Lan("UI_CupCountryNotice14");
        }
    }

    public static string UI_CupCountryNotice15
    {
        get
        {
            return Lan("UI_CupCountryNotice15");
        }
    }

    public static string UI_CupCountryNotice16
    {
        get
        {
            return Lan("UI_CupCountryNotice16");
        }
    }

    public static string UI_CupCountryNotice17
    {
        get
        {
            return Lan("UI_CupCountryNotice17");
        }
    }

    public static string UI_CupCountryNotice18
    {
        get
        {
            return Lan("UI_CupCountryNotice18");
        }
    }

    public static string UI_CupCountryNotice19
    {
        get
        {
            return Lan("UI_CupCountryNotice19");
        }
    }

    public static string UI_CupCountryNotice20
    {
        get
        {
            return Lan("UI_CupCountryNotice20");
        }
    }

    public static string UI_CupCountryNotice21
    {
        get
        {
            return Lan("UI_CupCountryNotice21");
        }
    }

    public static string UI_CupCountryNotice22
    {
        get
        {
            return Lan("UI_CupCountryNotice22");
        }
    }

    public static string UI_CupCountryNotice23
    {
        get
        {
            return Lan("UI_CupCountryNotice23");
        }
    }

    public static string UI_CupCountryNotice24
    {
        get
        {
            return Lan("UI_CupCountryNotice24");
        }
    }

    public static string UI_CupCountryNotice25
    {
        get
        {
            return Lan("UI_CupCountryNotice25");
        }
    }

    public static string UI_CupCountryNotice26
    {
        get
        {
            return Lan("UI_CupCountryNotice26");
        }
    }

    public static string UI_CupCountryNotice27
    {
        get
        {
            return Lan("UI_CupCountryNotice27");
        }
    }

    public static string UI_CupCountryNotice28
    {
        get
        {
            return Lan("UI_CupCountryNotice28");
        }
    }

    public static string UI_CupCountryNotice29
    {
        get
        {
            return Lan("UI_CupCountryNotice29");
        }
    }

    public static string UI_CupCountryNotice30
    {
        get
        {
            return Lan("UI_CupCountryNotice30");
        }
    }

    public static string UI_CupCountryNotice31
    {
        get
        {
            return Lan("UI_CupCountryNotice31");
        }
    }

    public static string UI_CupCountryNotice32
    {
        get
        {
            return Lan("UI_CupCountryNotice32");
        }
    }

    public static string UI_CupCountryNotice33
    {
        get
        {
            return Lan("UI_CupCountryNotice33");
        }
    }

    public static string UI_CupCountryNotice34
    {
        get
        {
            return Lan("UI_CupCountryNotice34");
        }
    }

    public static string UI_CupCountryNotice35
    {
        get
        {
            return Lan("UI_CupCountryNotice35");
        }
    }

    public static string UI_CupCountryNotice36
    {
        get
        {
            return Lan("UI_CupCountryNotice36");
        }
    }

    public static string UI_CupCountryNotice37
    {
        get
        {
            return Lan("UI_CupCountryNotice37");
        }
    }

    public static string UI_CupCountryNotice38
    {
        get
        {
            return Lan("UI_CupCountryNotice38");
        }
    }

    public static string UI_CupCountryNotice39
    {
        get
        {
            return Lan("UI_CupCountryNotice39");
        }
    }

    public static string UI_CupCountryNotice40
    {
        get
        {
            return Lan("UI_CupCountryNotice40");
        }
    }

    public static string UI_CupCountryNotice41
    {
        get
        {
            return Lan("UI_CupCountryNotice41");
        }
    }

    public static string UI_CupCountryNotice42
    {
        get
        {
            return Lan("UI_CupCountryNotice42");
        }
    }

    public static string UI_CupCountryNotice43
    {
        get
        {
            return Lan("UI_CupCountryNotice43");
        }
    }

    public static string UI_CupCountryNotice44
    {
        get
        {
            return Lan("UI_CupCountryNotice44");
        }
    }

    public static string UI_CupCountryNotice45
    {
        get
        {
            return Lan("UI_CupCountryNotice45");
        }
    }

    public static string UI_CupCountryNotice46
    {
        get
        {
            return Lan("UI_CupCountryNotice46");
        }
    }

    public static string UI_CupCountryNotice47
    {
        get
        {
            return Lan("UI_CupCountryNotice47");
        }
    }

    public static string UI_CupCountryNotice48
    {
        get
        {
            return Lan("UI_CupCountryNotice48");
        }
    }

    public static string UI_CupCountryNotice49
    {
        get
        {
            return Lan("UI_CupCountryNotice49");
        }
    }

    /// <summary>
    /// Notice50 closes that numbered run. A Notice51 would need another property of the same form,
    /// since no code in this class builds keys from numbers.
    /// </summary>
    public static string UI_CupCountryNotice50
    {
        get
        {
            return Lan("UI_CupCountryNotice50");
        }
    }

    /// <summary>
    /// UI_Smirit_Static_01 and UI_Smirit_Static_02 keep the name exactly as written in both the
    /// property and the literal.
    /// </summary>
    public static string UI_Smirit_Static_01
    {
        get
        {
            return Lan("UI_Smirit_Static_01");
        }
    }

    public static string UI_Smirit_Static_02
    {
        get
        {
            return Lan("UI_Smirit_Static_02");
        }
    }

    public static string UI_CardType_Res
    {
        get
        {
            return Lan("UI_CardType_Res");
        }
    }

    /// <summary>
    /// The EquipmentAtt keys in this class are 28, 29 and 30 only, and each is fetched on its own.
    /// </summary>
    public static string UI_EquipmentAtt28
    {
        get
        {
            return Lan("UI_EquipmentAtt28");
        }
    }

    public static string UI_EquipmentAtt29
    {
        get
        {
            return Lan("UI_EquipmentAtt29");
        }
    }

    public static string UI_EquipmentAtt30
    {
        get
        {
            return Lan("UI_EquipmentAtt30");
        }
    }

    public static string UI_Chat_Title01
    {
        get
        {
            return Lan("UI_Chat_Title01");
        }
    }

    /// <summary>
    /// UI_Chat_AudioNotOpen takes no input and does not check any audio state. It returns Lan's
    /// entry for this fixed key.
    /// </summary>
    public static string UI_Chat_AudioNotOpen
    {
        get
        {
            return Lan("UI_Chat_AudioNotOpen");
        }
    }

    /// <summary>
    /// ZhuChengAccomplishDoubled is a different key from UI_CupCountry_ZhuChengAccomplish, and the
    /// caller decides which one to read.
    /// </summary>
    public static string UI_CupCountry_ZhuChengAccomplishDoubled
    {
        get
        {
            return Lan("UI_CupCountry_ZhuChengAccomplishDoubled");
        }
    }

    /// <summary>
    /// SiegeSuccessRewards and SiegeFailureRewards are the last pair in this class and follow the
    /// same rule as every other property: one fixed literal, passed to Lan on each read.
    /// </summary>
    public static string UI_CupCountry_SiegeSuccessRewards
    {
        get
        {
            return Lan("UI_CupCountry_SiegeSuccessRewards");
        }
    }

    public static string UI_CupCountry_SiegeFailureRewards
    {
        get
        {
            return Lan("UI_CupCountry_SiegeFailureRewards");
        }
    }
}
