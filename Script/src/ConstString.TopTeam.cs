public static partial class ConstString
{
    /// <summary>
    /// Each property passes its own identifier, produced by nameof at compile time, to Lan and
    /// returns what Lan gives back. UT_GeneralSoul35 hands Lan the exact text "UT_GeneralSoul35",
    /// with no reflection at run time.
    /// </summary>
    public static string UT_GeneralSoul34 => Lan(nameof(UT_GeneralSoul34));
    public static string UT_GeneralSoul35 => Lan(nameof(UT_GeneralSoul35));
    public static string UT_GeneralSoul36 => Lan(nameof(UT_GeneralSoul36));

    /// <summary>
    /// These properties are expression-bodied, and nothing in this class stores a result. Every
    /// read of UI_PLAYER_RETURN_TITLE calls Lan again, so reading it three times makes three Lan
    /// calls.
    /// </summary>
    public static string UI_PLAYER_RETURN_TITLE => Lan(nameof(UI_PLAYER_RETURN_TITLE));
    public static string UI_PLAYER_RETURN_DAILY => Lan(nameof(UI_PLAYER_RETURN_DAILY));
    public static string UI_PLAYER_RETURN_7DAY => Lan(nameof(UI_PLAYER_RETURN_7DAY));
    public static string UI_PLAYER_RETURN_CALLER => Lan(nameof(UI_PLAYER_RETURN_CALLER));

    /// <summary>
    /// The key is the identifier itself, so renaming a property also changes the string passed to
    /// Lan. Any change to a name here must be matched wherever that key text is expected.
    /// </summary>
    public static string UI_PLAYER_RETURN_PROGRESS => Lan(nameof(UI_PLAYER_RETURN_PROGRESS));
    public static string UI_PLAYER_RETURN_LEFT_DAYS => Lan(nameof(UI_PLAYER_RETURN_LEFT_DAYS));

    public static string UI_PLAYER_RETURN_DAILY_REFRESH_TIME => Lan(nameof(UI_PLAYER_RETURN_DAILY_REFRESH_TIME));

    public static string UI_PLAYER_RETURN_DAILY_REWARD => Lan(nameof(UI_PLAYER_RETURN_DAILY_REWARD));

    /// <summary>
    /// Case and underscores are passed through unchanged. UI_PLAYER_RETURN_COST_MONEY and a
    /// differently cased spelling would be two separate keys.
    /// </summary>
    public static string UI_PLAYER_RETURN_COST_MONEY => Lan(nameof(UI_PLAYER_RETURN_COST_MONEY));
    public static string UI_PLAYER_RETURN_COST_RETURN => Lan(nameof(UI_PLAYER_RETURN_COST_RETURN));
    public static string UI_PLAYER_RETURN_LOGIN_COUNT => Lan(nameof(UI_PLAYER_RETURN_LOGIN_COUNT));
    public static string UI_PLAYER_RETURN_LOGIN_DAYS => Lan(nameof(UI_PLAYER_RETURN_LOGIN_DAYS));

    public static string UI_PLAYER_RETURN_REWARD_DESC => Lan(nameof(UI_PLAYER_RETURN_REWARD_DESC));

    /// <summary>
    /// Each numbered entry is its own property with its own key, from "UT_ResProduce1" up to
    /// "UT_ResProduce20". Adding a twenty-first entry means declaring a new property such as
    /// UT_ResProduce21 in the same pattern.
    /// </summary>
    public static string UT_ResProduce1 => Lan(nameof(UT_ResProduce1));
    public static string UT_ResProduce2 => Lan(nameof(UT_ResProduce2));
    public static string UT_ResProduce3 => Lan(nameof(UT_ResProduce3));
    public static string UT_ResProduce4 => Lan(nameof(UT_ResProduce4));
    public static string UT_ResProduce5 => Lan(nameof(UT_ResProduce5));
    public static string UT_ResProduce6 => Lan(nameof(UT_ResProduce6));
    public static string UT_ResProduce7 => Lan(nameof(UT_ResProduce7));
    public static string UT_ResProduce8 => Lan(nameof(UT_ResProduce8));
    public static string UT_ResProduce9 => Lan(nameof(UT_ResProduce9));
    public static string UT_ResProduce10 => Lan(nameof(UT_ResProduce10));
    public static string UT_ResProduce11 => Lan(nameof(UT_ResProduce11));
    public static string UT_ResProduce12 => Lan(nameof(UT_ResProduce12));
    public static string UT_ResProduce13 => Lan(nameof(UT_ResProduce13));
    public static string UT_ResProduce14 => Lan(nameof(UT_ResProduce14));
    public static string UT_ResProduce15 => Lan(nameof(UT_ResProduce15));
    public static string UT_ResProduce16 => Lan(nameof(UT_ResProduce16));
    public static string UT_ResProduce17 => Lan(nameof(UT_ResProduce17));
    public static string UT_ResProduce18 => Lan(nameof(UT_ResProduce18));
    public static string UT_ResProduce19 => Lan(nameof(UT_ResProduce19));
    public static string UT_ResProduce20 => Lan(nameof(UT_ResProduce20));

    /// <summary>
    /// ConstString is a static partial class, so all its parts form one type. A property name used
    /// here cannot be declared in any other part of ConstString without a duplicate-member compile
    /// error.
    /// </summary>
    public static string UI_PLAYER_CALLER_ERROR => Lan(nameof(UI_PLAYER_CALLER_ERROR));

    public static string UI_PLAYER_RETURN_REWARD_SENT => Lan(nameof(UI_PLAYER_RETURN_REWARD_SENT));
    /// <summary>
    /// The key text is taken exactly as the identifier is spelled. Lan receives
    /// "UI_PLAYER_RETURN_REWARD_LOCKEC" here, character for character.
    /// </summary>
    public static string UI_PLAYER_RETURN_REWARD_LOCKEC => Lan(nameof(UI_PLAYER_RETURN_REWARD_LOCKEC));
    public static string UI_PLAYER_RETURN_DESC1 => Lan(nameof(UI_PLAYER_RETURN_DESC1));
    public static string UI_PLAYER_RETURN_DESC2 => Lan(nameof(UI_PLAYER_RETURN_DESC2));
    public static string UI_PLAYER_RETURN_DESC3 => Lan(nameof(UI_PLAYER_RETURN_DESC3));
    public static string UI_PLAYER_RETURN_ERROR_1 => Lan(nameof(UI_PLAYER_RETURN_ERROR_1));



    /// <summary>
    /// UI_PLAYER_RETURN_ERROR_2 and UI_PLAYER_RETURN_ERROR_1 keep the underscore before the digit
    /// in their keys. Their order in this file has no effect on the strings produced.
    /// </summary>
    public static string UI_PLAYER_RETURN_ERROR_2 => Lan(nameof(UI_PLAYER_RETURN_ERROR_2));
    public static string UI_PLAYER_RETURN_BIND_OK => Lan(nameof(UI_PLAYER_RETURN_BIND_OK));
    public static string UI_PLAYER_RETURN_BIND_QUERY => Lan(nameof(UI_PLAYER_RETURN_BIND_QUERY));

    /// <summary>
    /// The two-digit suffix is part of the identifier, so the leading zero reaches Lan. Here Lan
    /// gets "UI_Representative01", not "UI_Representative1".
    /// </summary>
    public static string UI_Representative01 => Lan(nameof(UI_Representative01));
    public static string UI_Representative02 => Lan(nameof(UI_Representative02));
    public static string UI_Representative03 => Lan(nameof(UI_Representative03));
    public static string UI_Representative04 => Lan(nameof(UI_Representative04));

    public static string UI_SystemNotOpen01 => Lan(nameof(UI_SystemNotOpen01));
    public static string UI_SystemNotOpen02 => Lan(nameof(UI_SystemNotOpen02));
    public static string UI_SystemNotOpen03 => Lan(nameof(UI_SystemNotOpen03));

    /// <summary>
    /// UI_PLAYER_RETURN_ERROR_3 and _4 are separate properties in the same static type as ERROR_1
    /// and ERROR_2. Callers choose among them by naming the property, since no numeric lookup
    /// exists in this part.
    /// </summary>
    public static string UI_PLAYER_RETURN_ERROR_3 => Lan(nameof(UI_PLAYER_RETURN_ERROR_3));
    public static string UI_PLAYER_RETURN_ERROR_4 => Lan(nameof(UI_PLAYER_RETURN_ERROR_4));
    public static string UI_PLAYER_RETURN_RECHARGE_REWARD => Lan(nameof(UI_PLAYER_RETURN_RECHARGE_REWARD));
    public static string UI_FRIEND_LAST_LOGIN => Lan(nameof(UI_FRIEND_LAST_LOGIN));

    /// <summary>
    /// The PLAYRE spelling is passed as written, so these two keys differ from the
    /// UI_PLAYER_RETURN_ family. UI_PLAYRE_RETURN_CALLER and UI_PLAYER_RETURN_CALLER are distinct
    /// properties with distinct keys.
    /// </summary>
    public static string UI_PLAYRE_RETURN_CAN_CALLBACK => Lan(nameof(UI_PLAYRE_RETURN_CAN_CALLBACK));
    public static string UI_PLAYRE_RETURN_CALLER => Lan(nameof(UI_PLAYRE_RETURN_CALLER));

    /// <summary>
    /// Identifiers are used as they stand. The text handed to Lan is exactly the uppercase name
    /// shown.
    /// </summary>
    public static string UI_BUHEN_JIANGHUNWUJIANG => Lan(nameof(UI_BUHEN_JIANGHUNWUJIANG));
    public static string UI_BUHEN_JIANGHUNJINENG => Lan(nameof(UI_BUHEN_JIANGHUNJINENG));

    /// <summary>
    /// The key is "UI_PlyaerReturn_Notice01", spelled exactly as the identifier.
    /// </summary>
    public static string UI_PlyaerReturn_Notice01 => Lan(nameof(UI_PlyaerReturn_Notice01));

    /// <summary>
    /// UI_Card_Sex1 and UI_Card_Sex2 differ only in the final digit, and that digit is all that
    /// separates their keys.
    /// </summary>
    public static string UI_Card_Sex1 => Lan(nameof(UI_Card_Sex1));
    public static string UI_Card_Sex2 => Lan(nameof(UI_Card_Sex2));

    public static string UI_Harassing_notice1 => Lan(nameof(UI_Harassing_notice1));
    public static string AssetAddTitle15 => Lan(nameof(AssetAddTitle15));
    public static string AssetAddTitle16 => Lan(nameof(AssetAddTitle16));

    public static string UI_Card_OperationNotice01 => Lan(nameof(UI_Card_OperationNotice01));

    public static string UI_Server_Char_Detail_Nochar => Lan(nameof(UI_Server_Char_Detail_Nochar));

    /// <summary>
    /// Reading a property like this one costs one Lan call per read. A caller that shows the same
    /// text repeatedly can keep the returned string itself.
    /// </summary>
    public static string UI_Initing_Data => Lan(nameof(UI_Initing_Data));

    /// <summary>
    /// These five keys share the UI_Loading_ prefix, but each resolves independently. Changing one
    /// does not affect the others.
    /// </summary>
    public static string UI_Loading_ServerInfo => Lan(nameof(UI_Loading_ServerInfo));
    public static string UI_Loading_AccountInfo => Lan(nameof(UI_Loading_AccountInfo));
    public static string UI_Loading_PlayerName => Lan(nameof(UI_Loading_PlayerName));
    public static string UI_Loading_ServerName => Lan(nameof(UI_Loading_ServerName));
    public static string UI_Loading_MaxZhanLi => Lan(nameof(UI_Loading_MaxZhanLi));

    public static string UI_PlayerResource_Tip01 => Lan(nameof(UI_PlayerResource_Tip01));
    public static string UI_PlayerResource_Common => Lan(nameof(UI_PlayerResource_Common));
    public static string UI_PlayerResource_Shop => Lan(nameof(UI_PlayerResource_Shop));
    public static string UI_PlayerResource_Activity => Lan(nameof(UI_PlayerResource_Activity));
    public static string UI_PlayerResource_CardMaterial => Lan(nameof(UI_PlayerResource_CardMaterial));
    public static string UI_PlayerResource_WeaponMaterial => Lan(nameof(UI_PlayerResource_WeaponMaterial));
    public static string UI_PlayerResource_AskChallenge => Lan(nameof(UI_PlayerResource_AskChallenge));
    /// <summary>
    /// The key passed is "UI_ResNoGainMetodTip", spelled exactly as the identifier.
    /// </summary>
    public static string UI_ResNoGainMetodTip => Lan(nameof(UI_ResNoGainMetodTip));

    public static string UI_Activity_Text01 => Lan(nameof(UI_Activity_Text01));
    public static string UI_Activity_Text02 => Lan(nameof(UI_Activity_Text02));
    public static string UI_Tip_GoCollect => Lan(nameof(UI_Tip_GoCollect));

    /// <summary>
    /// A numbered run with zero padding: the keys go from "UI_ActivityNotice01" to
    /// "UI_ActivityNotice06".
    /// </summary>
    public static string UI_ActivityNotice01 => Lan(nameof(UI_ActivityNotice01));
    public static string UI_ActivityNotice02 => Lan(nameof(UI_ActivityNotice02));
    public static string UI_ActivityNotice03 => Lan(nameof(UI_ActivityNotice03));
    public static string UI_ActivityNotice04 => Lan(nameof(UI_ActivityNotice04));
    public static string UI_ActivityNotice05 => Lan(nameof(UI_ActivityNotice05));
    public static string UI_ActivityNotice06 => Lan(nameof(UI_ActivityNotice06));
    public static string UI_StoneResetNotice01 => Lan(nameof(UI_StoneResetNotice01));

    /// <summary>
    /// Ten entries numbered 01 to 10. The 10 has no extra padding, so all ten keys keep a two-digit
    /// suffix.
    /// </summary>
    public static string UI_SmritiNotice01 => Lan(nameof(UI_SmritiNotice01));
    public static string UI_SmritiNotice02 => Lan(nameof(UI_SmritiNotice02));
    public static string UI_SmritiNotice03 => Lan(nameof(UI_SmritiNotice03));
    public static string UI_SmritiNotice04 => Lan(nameof(UI_SmritiNotice04));
    public static string UI_SmritiNotice05 => Lan(nameof(UI_SmritiNotice05));
    public static string UI_SmritiNotice06 => Lan(nameof(UI_SmritiNotice06));
    public static string UI_SmritiNotice07 => Lan(nameof(UI_SmritiNotice07));
    public static string UI_SmritiNotice08 => Lan(nameof(UI_SmritiNotice08));
    public static string UI_SmritiNotice09 => Lan(nameof(UI_SmritiNotice09));
    public static string UI_SmritiNotice10 => Lan(nameof(UI_SmritiNotice10));

    /// <summary>
    /// This series starts at 00, so the first key is "UI_CardShop_LotteryTitle00". The series has
    /// seven properties, 00 through 06.
    /// </summary>
    public static string UI_CardShop_LotteryTitle00 => Lan(nameof(UI_CardShop_LotteryTitle00));
    public static string UI_CardShop_LotteryTitle01 => Lan(nameof(UI_CardShop_LotteryTitle01));
    public static string UI_CardShop_LotteryTitle02 => Lan(nameof(UI_CardShop_LotteryTitle02));
    public static string UI_CardShop_LotteryTitle03 => Lan(nameof(UI_CardShop_LotteryTitle03));
    public static string UI_CardShop_LotteryTitle04 => Lan(nameof(UI_CardShop_LotteryTitle04));
    public static string UI_CardShop_LotteryTitle05 => Lan(nameof(UI_CardShop_LotteryTitle05));
    public static string UI_CardShop_LotteryTitle06 => Lan(nameof(UI_CardShop_LotteryTitle06));
    public static string UI_CardShop_CardNotMatch => Lan(nameof(UI_CardShop_CardNotMatch));
    public static string UI_CardShop_AutoFill => Lan(nameof(UI_CardShop_AutoFill));
    public static string UI_CardShop_SheetFreshConfirm => Lan(nameof(UI_CardShop_SheetFreshConfirm));

    public static string UI_CardShop_LotteryFree => Lan(nameof(UI_CardShop_LotteryFree));
    public static string UI_CardShop_LotteryDiamond => Lan(nameof(UI_CardShop_LotteryDiamond));
    public static string UI_CardShop_LotteryWei => Lan(nameof(UI_CardShop_LotteryWei));
    public static string UI_CardShop_LotteryShu => Lan(nameof(UI_CardShop_LotteryShu));
    public static string UI_CardShop_LotteryWu => Lan(nameof(UI_CardShop_LotteryWu));
    public static string UI_CardShop_LotteryQun => Lan(nameof(UI_CardShop_LotteryQun));
    public static string UI_CardShop_ActivityExtra => Lan(nameof(UI_CardShop_ActivityExtra));
    /// <summary>
    /// The key is "UI_CardShop_ActivityAccunmu", passed exactly as spelled.
    /// </summary>
    public static string UI_CardShop_ActivityAccunmu => Lan(nameof(UI_CardShop_ActivityAccunmu));
    public static string UI_CardShop_ActivityWeapon1 => Lan(nameof(UI_CardShop_ActivityWeapon1));
    public static string UI_CardShop_ActivityWeapon2 => Lan(nameof(UI_CardShop_ActivityWeapon2));

    public static string UI_CardShop_Free => Lan(nameof(UI_CardShop_Free));
    public static string UI_CardShop_FreeOver => Lan(nameof(UI_CardShop_FreeOver));
    public static string UI_CardShop_LotteryOnce => Lan(nameof(UI_CardShop_LotteryOnce));
    public static string UI_CardShop_LotteryFifth => Lan(nameof(UI_CardShop_LotteryFifth));
    public static string UI_CardShop_LotteryCount => Lan(nameof(UI_CardShop_LotteryCount));
    public static string UI_CardTip_Notice02 => Lan(nameof(UI_CardTip_Notice02));

    /// <summary>
    /// The notice series has 39 properties, 01 through 39, each a separate key. The blank line
    /// before UI_ResProduceNotice30 is layout only and changes no key.
    /// </summary>
    public static string UI_ResProduceNotice01 => Lan(nameof(UI_ResProduceNotice01));
    public static string UI_ResProduceNotice02 => Lan(nameof(UI_ResProduceNotice02));
    public static string UI_ResProduceNotice03 => Lan(nameof(UI_ResProduceNotice03));
    public static string UI_ResProduceNotice04 => Lan(nameof(UI_ResProduceNotice04));
    public static string UI_ResProduceNotice05 => Lan(nameof(UI_ResProduceNotice05));
    public static string UI_ResProduceNotice06 => Lan(nameof(UI_ResProduceNotice06));
    public static string UI_ResProduceNotice07 => Lan(nameof(UI_ResProduceNotice07));
    public static string UI_ResProduceNotice08 => Lan(nameof(UI_ResProduceNotice08));
    public static string UI_ResProduceNotice09 => Lan(nameof(UI_ResProduceNotice09));
    public static string UI_ResProduceNotice10 => Lan(nameof(UI_ResProduceNotice10));
    public static string UI_ResProduceNotice11 => Lan(nameof(UI_ResProduceNotice11));
    public static string UI_ResProduceNotice12 => Lan(nameof(UI_ResProduceNotice12));
    public static string UI_ResProduceNotice13 => Lan(nameof(UI_ResProduceNotice13));
    public static string UI_ResProduceNotice14 => Lan(nameof(UI_ResProduceNotice14));
    public static string UI_ResProduceNotice15 => Lan(nameof(UI_ResProduceNotice15));
    public static string UI_ResProduceNotice16 => Lan(nameof(UI_ResProduceNotice16));
    public static string UI_ResProduceNotice17 => Lan(nameof(UI_ResProduceNotice17));
    public static string UI_ResProduceNotice18 => Lan(nameof(UI_ResProduceNotice18));
    public static string UI_ResProduceNotice19 => Lan(nameof(UI_ResProduceNotice19));
    public static string UI_ResProduceNotice20 => Lan(nameof(UI_ResProduceNotice20));
    public static string UI_ResProduceNotice21 => Lan(nameof(UI_ResProduceNotice21));
    public static string UI_ResProduceNotice22 => Lan(nameof(UI_ResProduceNotice22));
    public static string UI_ResProduceNotice23 => Lan(nameof(UI_ResProduceNotice23));
    public static string UI_ResProduceNotice24 => Lan(nameof(UI_ResProduceNotice24));
    public static string UI_ResProduceNotice25 => Lan(nameof(UI_ResProduceNotice25));
    public static string UI_ResProduceNotice26 => Lan(nameof(UI_ResProduceNotice26));
    public static string UI_ResProduceNotice27 => Lan(nameof(UI_ResProduceNotice27));
    public static string UI_ResProduceNotice28 => Lan(nameof(UI_ResProduceNotice28));
    public static string UI_ResProduceNotice29 => Lan(nameof(UI_ResProduceNotice29));

    public static string UI_ResProduceNotice30 => Lan(nameof(UI_ResProduceNotice30));
    public static string UI_ResProduceNotice31 => Lan(nameof(UI_ResProduceNotice31));
    public static string UI_ResProduceNotice32 => Lan(nameof(UI_ResProduceNotice32));
    public static string UI_ResProduceNotice33 => Lan(nameof(UI_ResProduceNotice33));
    public static string UI_ResProduceNotice34 => Lan(nameof(UI_ResProduceNotice34));
    public static string UI_ResProduceNotice35 => Lan(nameof(UI_ResProduceNotice35));
    public static string UI_ResProduceNotice36 => Lan(nameof(UI_ResProduceNotice36));
    public static string UI_ResProduceNotice37 => Lan(nameof(UI_ResProduceNotice37));
    public static string UI_ResProduceNotice38 => Lan(nameof(UI_ResProduceNotice38));
    public static string UI_ResProduceNotice39 => Lan(nameof(UI_ResProduceNotice39));

    /// <summary>
    /// This property stands apart from the lottery-title series. Its key carries no number.
    /// </summary>
    public static string UI_CardShop_PoolTitle => Lan(nameof(UI_CardShop_PoolTitle));

    /// <summary>
    /// The TopTeam block follows the same pattern, with each property name passed to Lan as its own
    /// key.
    /// </summary>
    public static string UI_TopTeam_Order => Lan(nameof(UI_TopTeam_Order));
    public static string UI_TopTeam_Round => Lan(nameof(UI_TopTeam_Round));
    public static string UI_TopTeam_RoundNum => Lan(nameof(UI_TopTeam_RoundNum));
    public static string UI_TopTeam_Preparing => Lan(nameof(UI_TopTeam_Preparing));
    public static string UI_TopTeam_Waiting => Lan(nameof(UI_TopTeam_Waiting));
    public static string UI_TopTeam_Fighting => Lan(nameof(UI_TopTeam_Fighting));
    public static string UI_TopTeam_Tips => Lan(nameof(UI_TopTeam_Tips));
    /// <summary>
    /// The suffixes are part of the key. UI_TopTeam_State_TPH_TRIAL and UI_TopTeam_State_TPH_TRIAL1
    /// are two different strings handed to Lan, and the same holds for FINAL/FINAL1 and POST/POST1.
    /// </summary>
    public static string UI_TopTeam_State_TPH_TRIAL => Lan(nameof(UI_TopTeam_State_TPH_TRIAL));
    public static string UI_TopTeam_State_TPH_FINAL => Lan(nameof(UI_TopTeam_State_TPH_FINAL));
    public static string UI_TopTeam_State_TPH_POST => Lan(nameof(UI_TopTeam_State_TPH_POST));
    public static string UI_TopTeam_State_TPH_TRIAL1 => Lan(nameof(UI_TopTeam_State_TPH_TRIAL1));
    public static string UI_TopTeam_State_TPH_FINAL1 => Lan(nameof(UI_TopTeam_State_TPH_FINAL1));
    public static string UI_TopTeam_State_TPH_POST1 => Lan(nameof(UI_TopTeam_State_TPH_POST1));

    public static string UI_TopTeam_Phase_Desc => Lan(nameof(UI_TopTeam_Phase_Desc));

    /// <summary>
    /// This series uses no zero padding. Lan receives "UI_CardOperation_Notice1", unlike the
    /// two-digit ActivityNotice keys.
    /// </summary>
    public static string UI_CardOperation_Notice1 => Lan(nameof(UI_CardOperation_Notice1));
    public static string UI_CardOperation_Notice2 => Lan(nameof(UI_CardOperation_Notice2));
    public static string UI_CardOperation_Notice3 => Lan(nameof(UI_CardOperation_Notice3));
    public static string UI_CardOperation_Notice4 => Lan(nameof(UI_CardOperation_Notice4));
    public static string UI_CardOperation_Notice5 => Lan(nameof(UI_CardOperation_Notice5));
    public static string UI_CardOperation_Notice6 => Lan(nameof(UI_CardOperation_Notice6));
    public static string UI_CardOperation_Notice7 => Lan(nameof(UI_CardOperation_Notice7));

    public static string UI_WeaponUpgrade1 => Lan(nameof(UI_WeaponUpgrade1));
    public static string UI_WeaponUpgrade2 => Lan(nameof(UI_WeaponUpgrade2));

    public static string UI_WorldCup_Team1 => Lan(nameof(UI_WorldCup_Team1));

    /// <summary>
    /// UpOne and DownOne are separate static properties. Each read of either calls Lan once.
    /// </summary>
    public static string UI_TopTeam_UpOne => Lan(nameof(UI_TopTeam_UpOne));

    public static string UI_TopTeam_DownOne => Lan(nameof(UI_TopTeam_DownOne));

    public static string UI_TopTeam_FightSeq => Lan(nameof(UI_TopTeam_FightSeq));

    public static string UI_TopTeam_TroopSeq => Lan(nameof(UI_TopTeam_TroopSeq));

    public static string UI_TopTeam_SelectTroop => Lan(nameof(UI_TopTeam_SelectTroop));

    /// <summary>
    /// Seven troop tips run from 01 to 07 with two-digit suffixes.
    /// </summary>
    public static string UI_TopTeam_TroopTip01 => Lan(nameof(UI_TopTeam_TroopTip01));
    public static string UI_TopTeam_TroopTip02 => Lan(nameof(UI_TopTeam_TroopTip02));
    public static string UI_TopTeam_TroopTip03 => Lan(nameof(UI_TopTeam_TroopTip03));
    public static string UI_TopTeam_TroopTip04 => Lan(nameof(UI_TopTeam_TroopTip04));
    public static string UI_TopTeam_TroopTip05 => Lan(nameof(UI_TopTeam_TroopTip05));
    public static string UI_TopTeam_TroopTip06 => Lan(nameof(UI_TopTeam_TroopTip06));
    public static string UI_TopTeam_TroopTip07 => Lan(nameof(UI_TopTeam_TroopTip07));


    public static string UI_TopTeam_TextTip01 => Lan(nameof(UI_TopTeam_TextTip01));

    public static string UI_TopTeam_TextTip02 => Lan(nameof(UI_TopTeam_TextTip02));

    public static string UI_TopTeam_HotestComment => Lan(nameof(UI_TopTeam_HotestComment));

    public static string UI_TopTeam_NewestComment => Lan(nameof(UI_TopTeam_NewestComment));

    public static string UI_TopTeam_EditComment => Lan(nameof(UI_TopTeam_EditComment));

    public static string UI_TopTeam_EditDeclaration => Lan(nameof(UI_TopTeam_EditDeclaration));

    public static string UI_TopTeam_Members => Lan(nameof(UI_TopTeam_Members));

    /// <summary>
    /// The key passed is "UI_TopTeam_NoChanllengeTimes", spelled exactly as the identifier.
    /// </summary>
    public static string UI_TopTeam_NoChanllengeTimes => Lan(nameof(UI_TopTeam_NoChanllengeTimes));

    /// <summary>
    /// UI_TopTeam_Tips, earlier in this file, and UI_TopTeam_Tips1 here are distinct keys. The
    /// unsuffixed name does not alias the first numbered one.
    /// </summary>
    public static string UI_TopTeam_Tips1 => Lan(nameof(UI_TopTeam_Tips1));
    public static string UI_TopTeam_Tips2 => Lan(nameof(UI_TopTeam_Tips2));
    public static string UI_TopTeam_Tips3 => Lan(nameof(UI_TopTeam_Tips3));
    public static string UI_TopTeam_DeclarationTitle => Lan(nameof(UI_TopTeam_DeclarationTitle));
    public static string UI_TopTeam_DeclarationFormat => Lan(nameof(UI_TopTeam_DeclarationFormat));
    public static string UI_TopTeam_DefaultDeclaration => Lan(nameof(UI_TopTeam_DefaultDeclaration));

    /// <summary>
    /// This numbered run, 5 through 18, is not zero padded. "UI_TopTeam_Tips10" has no leading
    /// zero, while "UI_TopTeam_Tips5" is a single digit.
    /// </summary>
    public static string UI_TopTeam_Tips5 => Lan(nameof(UI_TopTeam_Tips5));
    public static string UI_TopTeam_Tips6 => Lan(nameof(UI_TopTeam_Tips6));
    public static string UI_TopTeam_Tips7 => Lan(nameof(UI_TopTeam_Tips7));
    public static string UI_TopTeam_Tips8 => Lan(nameof(UI_TopTeam_Tips8));
    public static string UI_TopTeam_Tips9 => Lan(nameof(UI_TopTeam_Tips9));
    public static string UI_TopTeam_Tips10 => Lan(nameof(UI_TopTeam_Tips10));
    public static string UI_TopTeam_Tips11 => Lan(nameof(UI_TopTeam_Tips11));
    public static string UI_TopTeam_Tips12 => Lan(nameof(UI_TopTeam_Tips12));
    public static string UI_TopTeam_Tips13 => Lan(nameof(UI_TopTeam_Tips13));
    public static string UI_TopTeam_Tips14 => Lan(nameof(UI_TopTeam_Tips14));
    public static string UI_TopTeam_Tips15 => Lan(nameof(UI_TopTeam_Tips15));
    public static string UI_TopTeam_Tips16 => Lan(nameof(UI_TopTeam_Tips16));
    public static string UI_TopTeam_Tips17 => Lan(nameof(UI_TopTeam_Tips17));
    public static string UI_TopTeam_Tips18 => Lan(nameof(UI_TopTeam_Tips18));

    public static string UI_WorldCup_Notice26 => Lan(nameof(UI_WorldCup_Notice26));

    public static string UI_TopTeam_PlatTeamDesc => Lan(nameof(UI_TopTeam_PlatTeamDesc));
    public static string UI_TopTeam_RemainTeamLikeCount => Lan(nameof(UI_TopTeam_RemainTeamLikeCount));
    /// <summary>
    /// The 16 in UI_TopTeam_Team16 is part of the identifier and so part of the key string.
    /// </summary>
    public static string UI_TopTeam_Team16 => Lan(nameof(UI_TopTeam_Team16));
    public static string UI_TopTeam_TeamAll => Lan(nameof(UI_TopTeam_TeamAll));
    public static string UI_TopTeam_TeamUsed => Lan(nameof(UI_TopTeam_TeamUsed));
    public static string UI_TopTeam_TeamUnused => Lan(nameof(UI_TopTeam_TeamUnused));
    public static string UI_TopTeam_TeamList => Lan(nameof(UI_TopTeam_TeamList));
    public static string UI_TopTeam_FightResult => Lan(nameof(UI_TopTeam_FightResult));
    public static string UI_TopTeam_FightLose => Lan(nameof(UI_TopTeam_FightLose));
    public static string UI_TopTeam_FightWin => Lan(nameof(UI_TopTeam_FightWin));
    public static string UI_TopTeam_FightDes => Lan(nameof(UI_TopTeam_FightDes));

    public static string UI_TopTeam_Matching => Lan(nameof(UI_TopTeam_Matching));
    public static string UI_TopTeam_MatchOut => Lan(nameof(UI_TopTeam_MatchOut));
    public static string UI_TopTeam_MatchRest => Lan(nameof(UI_TopTeam_MatchRest));
    public static string UI_TopTeam_MatchChampion => Lan(nameof(UI_TopTeam_MatchChampion));
    /// <summary>
    /// The key "UI_TopTeam_TeamNameFormat" is passed like any other. Whatever Lan returns for it
    /// reaches the caller unchanged, since this property does no formatting itself.
    /// </summary>
    public static string UI_TopTeam_TeamNameFormat => Lan(nameof(UI_TopTeam_TeamNameFormat));
    public static string UI_TopTeam_NoTeamName => Lan(nameof(UI_TopTeam_NoTeamName));


    /// <summary>
    /// The last run repeats the pattern. Each property returns Lan's result for its own name, from
    /// "UI_BattleAttr01" through "UI_BattleAttr03".
    /// </summary>
    public static string UI_BattleAttr01 => Lan(nameof(UI_BattleAttr01));
    public static string UI_BattleAttr02 => Lan(nameof(UI_BattleAttr02));
    public static string UI_BattleAttr03 => Lan(nameof(UI_BattleAttr03));
}
