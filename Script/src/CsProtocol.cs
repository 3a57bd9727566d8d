/*
 * Declares only enumerations, named integer codes for activities, battles, cards, chat, the
 * country war and date rooms, with no methods acting on them. A member without an explicit value
 * takes the previous member's value plus one, counting from zero for the first member. Inserting a
 * member therefore renumbers every later implicit member, which changes the meaning of any of
 * these numbers already stored or exchanged. Several enums give one number two names, leave gaps,
 * or mark ranges with base, end, count or max members. In those enums a number cannot always be
 * turned back into one name.
 */
using ProtoBuf;
using UnityEngine;

/// <summary>
/// Numbering starts at 4, so the values 1 to 3 and the default 0 have no name. The later members
/// drop the JIFEN_TYPE part of the prefix but continue the same run up to 42.
/// </summary>
public enum EACTIVITY_JIFEN_TYPE
{
  EACTIVITY_JIFEN_TYPE_PLAY_ARENA = 4,
  EACTIVITY_JIFEN_TYPE_PLAY_ACTIVITY_GOLD_CARD = 5,
  EACTIVITY_JIFEN_TYPE_PLAY_ACTIVITY_RICH_CARD = 6,
  EACTIVITY_JIFEN_TYPE_PLAY_LS = 7,
  EACTIVITY_JIFEN_TYPE_CONSUME_JUNLING = 8,
  EACTIVITY_JIFEN_TYPE_MONEY_LOTTERY = 9,
  EACTIVITY_JIFEN_TYPE_COUNTRY_WEI = 10,
  EACTIVITY_JIFEN_TYPE_COUNTRY_SHU = 11,
  EACTIVITY_JIFEN_TYPE_COUNTRY_WU = 12,
  EACTIVITY_JIFEN_TYPE_COUNTRY_QUN = 13,
  EACTIVITY_JIFEN_TYPE_MWEAPON_LOTTERY = 14,
  EACTIVITY_JIFEN_TYPE_RECHARGE = 15,
  EACTIVITY_JIFEN_TYPE_LOGIN = 16,
  EACTIVITY_JIFEN_TYPE_SHOP_BY_GOODS = 17,
  EACTIVITY_JIFEN_TYPE_GLOBAL_WAR = 18,
  EACTIVITY_JIFEN_TYPE_PLAY_CHALL = 19,
  EACTIVITY_BUY_BING_SHU = 20,
  EACTIVITY_JUBAOPEN_JUNLINE = 21,
  EACTIVITY_RES_PRODUCE_DISPATCH = 22,
  EACTIVITY_MAX_ZHANLI_ADD = 23,
  EACTIVITY_COST_MONEY = 24,
  EACTIVITY_COST_CARDSOUL = 25,
  EACTIVITY_ZHANQI_PASSIVESKILL_ENHANCE = 26,
  EACTIVITY_MWEAPON_DECOMPOSE_COUNT = 27,
  EACTIVITY_PASS_GUANQIA = 28,
  EACTIVITY_PERFECT_PASS_CHAPTHER = 29,
  EACTIVITY_ARENA_WIN_COUNT = 30,
  EACTIVITY_REACH_DUANWEI = 31,
  EACTIVITY_ADD_FRIEND_COUNT = 32,
  EACTIVITY_SEND_JUNLING_COUNT = 33,
  EACTIVITY_RES_PRODUCE_CAPTURE = 34,
  EACTIVITY_CARD_LOTTERY_COUNT = 35,
  EACTIVITY_CARD_ADVANCE = 36,
  EACTIVITY_CARD_UPDADE = 37,
  EACTIVITY_PERFECT_PASS_JINGYING_CHAPTHER = 38,
  EACTIVITY_MAX_ZHANLI = 39,
  EACTIVITY_JIFEN_TYPE_NORMAL_LOTTERY = 40,
  EACTIVITY_JIFEN_TYPE_GOD_LOTTERY = 41,
  EACTIVITY_JIFEN_TYPE_GODTICKET_LOTTERY = 42,
}

/// <summary>
/// EAST_Max comes out as 6, one past EAST_Disable at 5.
/// </summary>
public enum EActionStateType
{
  EAST_None,
  EAST_Move,
  EAST_Fight,
  EAST_Fight_City,
  EAST_Stay,
  EAST_Disable,
  EAST_Max,
}

public enum EActivityGoldCardBattleMode
{
  BM_Easy,
  BM_Medium,
  BM_Hard,
}

/// <summary>
/// GMT_Result is pinned to 5, so GMT_Fight is 3, the value 4 has no name, and GMT_ExInfo follows as
/// 6.
/// </summary>
public enum EActivityGoldCardMsgType
{
  GMT_DataReq,
  GMT_Select,
  GMT_Buzhen,
  GMT_Fight,
  GMT_Result = 5,
  GMT_ExInfo,
}

/// <summary>
/// RCMT_Count comes out as 7, the number of members listed before it.
/// </summary>
public enum EActivityRichCardMsgType
{
  RCMT_None,
  RCMT_Level,
  RCMT_Luck,
  RCMT_Reward,
  RCMT_Regrested,
  RCMT_Repeat,
  RCMT_DeductOrder,
  RCMT_Count,
}

public enum EActivityShowType
{
  EAST_None,
  EAST_ZhengTao,
  EAST_HuoDong,
}

public enum EActivitySubType
{
  EAST_Normal,
  EAST_NewServer,
}

/// <summary>
/// EAT_Advertisement = 4 leaves 3 unnamed, and the implicit run ends at EAT_LevelGroup = 34.
/// EAT_Count is 101, one past EAT_URL, not a count of members. A table indexed by these values
/// would need 101 slots, and a member added after EAT_LevelGroup collides with EAT_URL once it
/// reaches 100.
/// </summary>
public enum EActivityType
{
  EAT_None,
  EAT_RichCard,
  EAT_GoldCard,
  EAT_Advertisement = 4,
  EAT_YellowBattle,
  EAT_LotteryStone,
  EAT_FriendInvite,
  EAT_ExtraReward,
  EAT_Accumulation,
  EAT_VIP,
  EAT_FirstRechargeBack,
  EAT_NormalRechargeBack,
  EAT_FirstRecharge,
  EAT_LunaCard,
  EAT_LotteryCard,
  EAT_Challenge,
  EAT_Equipment,
  EAT_TeamBattle,
  EAT_ResProduce,
  EAT_FacebookInviteFriend,
  EAT_LotteryMixer,
  EAT_LotterySheet,
  EAT_Holiday,
  EAT_Kungfu,
  EAT_TreasureLottery,
  EAT_Smriti,
  EAT_Jigsaw,
  EAT_MagicWeaponLottery,
  EAT_Answer,
  EAT_Jiuyan,
  EAT_MainCityEvent,
  EAT_AdvancedLottery,
  EAT_LimitActivity,
  EAT_LevelGroup,
  EAT_URL = 100,
  EAT_Count,
}

public enum EActivityYellowBattleMsgType
{
  YBMT_None,
  YBMT_Level,
  YBMT_Fight,
  YBMT_Buy,
  YBMT_Drop,
  YBMT_Fatigue,
  YBMT_Baseinfo,
  YBMT_Playerinfo,
  YBMT_Notice,
  YBMT_ActivityOver,
  /// <summary>
  /// YBMT_Count comes out as 10, one past YBMT_ActivityOver.
  /// </summary>
  YBMT_Count,
}

public enum EActivityYellowBattleNPC
{
  /// <summary>
  /// YBNPC_NormalStart is 5 and YBNPC_MAX is 6.
  /// </summary>
  YBNPC_None,
  YBNPC_Zhangmancheng,
  YBNPC_Zhangliang,
  YBNPC_Zhangbao,
  YBNPC_Zhangjiao,
  YBNPC_NormalStart,
  YBNPC_MAX,
}

public enum EActivityrRewardState
{
  EABT_NONE,
  EABT_Disable,
  EABT_Enable,
  EABT_Finish,
}

internal enum EAddFriendEventType
{
  EAFET_Success,
  EAFET_IsFriend,
  EAFET_TargetFriendFull,
  EAFET_MyFriendFull,
}

public enum EAdvanceCardMsgType
{
  EACMT_None,
  EACMT_AdvSuccess,
}

/// <summary>
/// Starts at 1, so a zero-initialized field of this type holds a value with no name.
/// </summary>
public enum EAdventureRewardType
{
  ART_Card = 1,
  ART_CardSoul,
  ART_Junling,
  ART_Star,
}

public enum EAdventureSize
{
  AS_Big = 1,
  AS_Medium,
  AS_Small,
}

internal enum EAdventureType
{
  EAT_Dia = 1,
  EAT_Mail,
  EAT_Pic,
  EAT_Ans,
}

public enum EAgreementType
{
  EAT_Chinese,
  EAT_Korea,
  EAT_Japan,
}

public enum EAnchorType
{
  EAT_Left,
  EAT_Right,
}

public enum EAnnType
{
  EAT_Notice = 1,
  EAT_Activity,
  EAT_Normal,
}

/// <summary>
/// AD_Current_Ques_ID = 6 leaves 5 unnamed; the members before it run 0 to 4.
/// </summary>
public enum EAnswerData
{
  AD_ID,
  AD_Left_Count,
  AD_Buy_Count,
  AD_Answer_Count,
  AD_Correct_Answer_Count,
  AD_Current_Ques_ID = 6,
}

public enum EAnswerState
{
  AS_Begin,
  AS_Waiting,
  AS_Ing,
  AS_No_Left_Count,
}

/// <summary>
/// Two pairs share values: GUILD_APPLY and GUILD_NOT_APPLIED are both 0, and GUILD_APPLY_CANCEL and
/// GUILD_APPLIED are both 1. A switch cannot carry both labels of a pair, and converting 0 or 1
/// back to a name may give either one.
/// </summary>
internal enum EApplyMethodType
{
  GUILD_APPLY,
  GUILD_APPLY_CANCEL,
  GUILD_NOT_APPLIED = 0,
  GUILD_APPLIED = 1,
}

internal enum EAttackType
{
  EAT_Normal,
  EAT_Intensify,
}

public enum EAttrValueType
{
  AVT_Wuli = 1,
  AVT_Zhili,
  AVT_Bingli,
  AVT_Zhanli,
}

public enum EAvatarIconType
{
  EAIT_ROLE = 1,
  EAIT_CARD,
  EAIT_NORMAL,
  EAIT_Count,
}

public enum EAvatarInfoType
{
  EAST_AVATAR_ICON = 1,
  EAST_AVATAR_FRAME,
}

/// <summary>
/// EBAS_Count comes out as 3.
/// </summary>
public enum EBattleActivityState
{
  EBAS_None,
  EBAS_Start,
  EBAS_End,
  EBAS_Count,
}

public enum EBattleAttrType
{
  EBAT_Wu = 1,
  EBAT_Zhi,
}

public enum EBattleBuffType
{
  EBBT_Weather = 1,
  EBBT_Tired,
  EBBT_Inspire,
  EBBT_PassiveSkill,
}

public enum EBattleComment
{
  EBC_Open = 1,
  EBC_Close,
}

public enum EBattleError
{
  EBE_None,
  EBE_Time,
  EBE_Init,
  EBE_Result,
}

public enum EBattleGuideType
{
  BGT_CardSoul,
  BGT_TechPower,
  BGT_FreeCard,
  BGT_Retinue,
  BGT_Warrior,
  BGT_Strategy,
  BGT_AdvStar,
  BGT_Count,
}

public enum EBattleRecordContent
{
  EBRC_Abstract,
  EBRC_Data,
}

/// <summary>
/// The zero value is BR_RedSideWin rather than BR_None (2). A result left at its default therefore
/// reads as a red-side win.
/// </summary>
public enum EBattleResult
{
  BR_RedSideWin,
  BR_BlueSideWin,
  BR_None,
}

public enum EBattleSytem
{
  EVT_None,
  EVT_Guild,
  EVT_Global,
}

/// <summary>
/// The implicit run gives EBT_MERCENARY = 26 and EBT_Count = 27. Members are positional, so an
/// insert before EBT_Count shifts every battle type after it.
/// </summary>
public enum EBattleType
{
  EBT_None,
  EBT_RES_PRODUCE_PVP,
  EBT_PVE,
  EBT_Activity,
  EBT_Arena_PVP,
  EBT_Arena_PVE,
  EBT_Casual_Fight,
  EBT_Challenge,
  EBT_Competitor,
  EBT_CupTeam,
  EBT_Kakao,
  EBT_Guild,
  EBT_Global,
  EBT_PVP_CASUALFIGHT_AUTO,
  EBT_Cupcountry_PVP,
  EBT_GongFang,
  EBT_RichCard,
  EBT_TuiTu,
  EBT_TopTeam,
  EBT_TopTeam_Statue,
  EBT_Kungfu,
  EBT_PlunderPVEBattle,
  EBT_RuneLevel,
  EBT_Date,
  EBT_TopArena,
  EBT_Bandit,
  EBT_MERCENARY,
  EBT_Count,
}

public enum EBigCardDisplayType
{
  DT_Small,
  DT_Big,
  DT_Simple,
}

public enum EBookSelectSortType
{
  EBSS_Color,
  SST_None,
  BST_Type,
}

public enum EBroadcastSceneType
{
  Common,
  Kungfu,
}

/// <summary>
/// Every value is explicit, so adding a member shifts no other. Codes are grouped by leading
/// digits, for example 6001 to 6003 and 7001 to 7005, and a group need not be contiguous: 7203 has
/// no name between 7202 and 7204.
/// </summary>
public enum EBroadcastType
{
  EB_Tech = 1001,
  EB_GetGoldCard = 2001,
  EB_CardAdvanced = 2002,
  EB_Challenge = 3001,
  EB_Level = 4001,
  EB_ZhanLi = 5001,
  EB_ResProduct_Open = 6001,
  EB_ResProduct_LevelUp = 6002,
  EB_ResProduct_Plunder_Win = 6003,
  EB_Arena_Streak_Win = 7001,
  EB_Arena_Total_Win = 7002,
  EB_Arena_Level_Up = 7003,
  EB_Arena_Total_Level_Up = 7004,
  EB_Toplist_Champion = 7005,
  EB_ROBOT_HAMMER_BEAT = 7101,
  EB_Kungfu_ShengLi = 7201,
  EB_Kungfu_LianSheng = 7202,
  EB_Kungfu_JinJie = 7204,
  EB_CC_ShanZeiAppear = 7205,
  EB_RUNE_UPGRADE = 7300,
  EB_CC_PlayerEnter = 7400,
  EB_DATE_SEND_LINK = 7500,
  EB_BANQUET = 75001,
  EB_BANQUET_RED = 75002,
  EB_LUCKY_BAG = 7511,
}

public enum EBrowseState
{
  BS_Default,
  BS_Decompose,
}

/// <summary>
/// EBCC_Count comes out as 11, the number of buttons listed before it.
/// </summary>
public enum EBtnClickCount
{
  EBCC_ActivityBtnCount,
  EBCC_MailBtnCount,
  EBCC_ChatBtnCount,
  EBCC_ArenaBtnCount,
  EBCC_ResBtnCount,
  EBCC_ChallengeBtnCount,
  EBCC_HeroBtnCount,
  EBCC_UpgradeBtnCount,
  EBCC_FriendBtnCount,
  EBCC_GuildBtnCount,
  EBCC_NavBtnCount,
  EBCC_Count,
}

public enum EBuDuiType
{
  EBDT_SkillConfig,
  EBDT_Com,
  EBDT_Guild,
}

public enum EBuffType
{
  BT_None,
  BT_Positive,
  BT_Negative,
}

public enum EButtonBgType
{
  EBBT_NormalYellow = 1,
  EBBT_NormalGreen,
  EBBT_NormalRed,
  EBBT_RedAndGrey,
  EBBT_GiftGreen,
  EBBT_GiftYellow,
}

public enum EButtonState
{
  EBS_None,
  EBS_Disable,
  EBS_Nomral,
  EBS_Finish,
}

public enum EButtonType
{
  EBT_Detail,
  EBT_Upgrade,
  EBT_Advance,
  EBT_Stone,
  EBT_AdvStar,
  EBT_Warrior,
  EBT_JueXing,
  EBT_RebelFate,
  EST_Count,
}

public enum ECCInternalAffairsShowType
{
  EST_CountryInfo,
  EST_CCActivity,
  EST_Event,
  EST_Count,
}

public enum ECCMyFactionState
{
  E_CC_MFS_NORMAL,
  E_CC_MFS_DEAD,
  E_CC_MFS_JOINSZ,
  E_CC_MFS_BESZ,
  E_CC_MFS_FIRE,
}

/// <summary>
/// Human and ChengXiang are second names for 1 and 2. Comparing against either name of a pair gives
/// the same result.
/// </summary>
public enum ECCOfficer
{
  E_CC_OFFICER_NONE,
  E_CC_OFFICER_KING,
  E_CC_OFFICER_MINISTER,
  E_CC_OFFICER_COMMANDER,
  Human = E_CC_OFFICER_KING,
  ChengXiang = E_CC_OFFICER_MINISTER,
}

public enum ECCOfficerTagType
{
  ECCTT_NONE,
  ECCTT_ATTACK,
  ECCTT_WITHDRAWATTACK,
  ECCTT_DEFEND,
  ECCTT_WITHDRAWDEFEND,
}

public enum ECCQuestType
{
  E_CC_Q_PVP = 1,
  E_CC_Q_TALK,
  E_CC_Q_CHOICE,
}

internal enum ECCResourceSource
{
  ECC_RS_JoinSz = 1,
  ECC_RS_JoinSZBook,
  ECC_RS_SZWinCity,
}

public enum ECCRewardGroup
{
  E_CC_RG_TIE = 1000,
  E_CC_RG_MU,
  E_CC_RG_SHI,
  E_CC_RG_ATTACK_BINGLI,
  E_CC_RG_DEFENCE_BINGLI,
  E_CC_RG_BASE_BINGLI,
}

public enum ECCRobberActionType
{
  E_CC_RAT_NONE,
  E_CC_RAT_ATTACK,
  E_CC_RAT_ASSIST,
  E_CC_RAT_ALLY,
  E_CC_RAT_JOIN,
}

public enum ECSAnswerSubType
{
  CSAT_Start = 1,
  CSAT_Buy,
  CSAT_Select,
}

public enum ECSBanquetSubType
{
  ECSBT_OPEN_PANEL,
  ECSBT_BANQUET,
  ECSBT_RED,
}

/// <summary>
/// CA_QiZhi shares 3 with CA_Bingli, and CA_School is 7. CA_Invalid is -1, below every other
/// member, so it differs from the zero value CA_None.
/// </summary>
public enum ECardAbility
{
  CA_None,
  CA_Wuli,
  CA_Zhili,
  CA_Bingli,
  CA_Zhanli,
  CA_Morale,
  CA_JueXing,
  CA_School,
  CA_QiZhi = CA_Bingli,
  CA_Invalid = -1,
}

/// <summary>
/// The implicit run ends with CBT_RebelFate = 13 and CBT_ExAttr_End = 14, and CBT_Num is the same
/// 14. A loop from CBT_Level while below CBT_Num visits 13 values. The group members form a
/// separate block from 1000 to 1002.
/// </summary>
public enum ECardBonusType
{
  CBT_Level = 1,
  CBT_Advanced,
  CBT_Stone,
  CBT_Tech,
  CBT_Retinue,
  CBT_Coop,
  CBT_MagicWeapon,
  CBT_Training,
  CBT_Juexing,
  CBT_Rune,
  CBT_BattleArray,
  CBT_School,
  CBT_RebelFate,
  CBT_ExAttr_End,
  CBT_Group_Base = 1000,
  CBT_Group_Retinue,
  CBT_Group_End,
  CBT_Num = CBT_ExAttr_End,
  ACT_File = CBT_Stone,    // ACT_File..ACT_Troop: every per-card bonus past level and advance
  ACT_Troop = CBT_RebelFate,
}

public enum ECardFilterType
{
  ECFT_DiamondSubQuailty = 1,
  ECFT_Quailty,
  ECFT_MiliType,
  ECFT_Gender,
  ECFT_Country,
}

public enum ECardLotteryCountType
{
  CLCT_None,
  CLCT_Once,
  CLCT_Multiple,
}

/// <summary>
/// CLS_None is implicitly 0 and CLS_Free is explicitly 0, so the two names are equal. CLS_Battle =
/// -1 sits below both, and CLS_Count = 3 counts the values 0 to 2.
/// </summary>
public enum ECardLotterySource
{
  CLS_None,
  CLS_Battle = -1,
  CLS_Free = 0,
  CLS_God = 1,
  CLS_Diamond = 2,
  CLS_Count = 3,
}

/// <summary>
/// After the CLT_SuperCard alias (3), implicit numbering continues from it, giving CLT_Wei = 4
/// through CLT_Qun = 7. CLT_Normal_Battle1 to 4 are 8 to 11, and the challenge pairs alternate
/// battle and boss over 12 to 17. The lucky range has named endpoints 300 and 350, and CLT_Count
/// with ECLT_EndLimit is 1602, one past CLT_SheetSpecial.
/// </summary>
public enum ECardLotteryType
{
  CLT_None,
  CLT_Normal,
  CLT_RMB,
  CLT_GOD,
  CLT_SuperCard = CLT_GOD,
  CLT_Wei,
  CLT_Shu,
  CLT_Wu,
  CLT_Qun,
  CLT_Normal_Battle_Base = 8,
  CLT_Normal_Battle1 = 8,
  CLT_Normal_Battle2,
  CLT_Normal_Battle3,
  CLT_Normal_Battle4,
  CLT_Chalge_Battle_Base = 12,
  CLT_Chalge_Battle1 = 12,
  CLT_Chalge_Boss1 = 13,
  CLT_Chalge_Battle2 = 14,
  CLT_Chalge_Boss2 = 15,
  CLT_Chalge_Battle3 = 16,
  CLT_Chalge_Boss3 = 17,
  CLT_No_FushangCard = 18,
  CLT_GodTicket = 200,
  CLT_Border = 201,
  CLT_Lucky_Begin = 300,
  CLT_Lucky_End = 350,
  CLT_LuckyBag_1 = CLT_Lucky_Begin,
  CLT_LuckyBag_50 = CLT_Lucky_End,
  CLT_Weapon = 1000,
  CLT_Mixer = 1500,
  CLT_Sheet = 1600,
  CLT_SheetSpecial = 1601,
  CLT_Count = 1602,
  ECLT_EndLimit = CLT_Count,
}

public enum ECardOperation
{
  CO_Add,
  CO_Delete,
  CO_Upgrade,
  CO_Advanced,
  CO_Collect,
  CO_StoneLevel,
  CO_StoneStar,
  CO_StoneCount,
  CO_AdvStar,
  CO_Compound,
}

/// <summary>
/// CardShop is a second name for 2, the same value as CPT_LotteryCard.
/// </summary>
public enum ECardPhotoType
{
  CPT_None,
  CPT_AllCard,
  CPT_LotteryCard,
  CardShop = CPT_LotteryCard,
}

/// <summary>
/// CQ_Orange is a second name for 5, so it compares equal to CQ_Diamond.
/// </summary>
public enum ECardQuality
{
  CQ_NoDefined,
  CQ_White,
  CQ_Black,
  CQ_Silver,
  CQ_Gold,
  CQ_Diamond,
  CQ_Orange = CQ_Diamond,
}

public enum ECardShopType
{
  EST_NormalCard,
  EST_ValuableCard,
  EST_Weapon,
  EST_GodValue,
  EST_GodTicket,
  EST_Mixer,
  EST_Sheet,
  EST_Treasure,
  EST_LotteryStone,
  EST_Border,
  EST_LuckyBag,
  EST_Count,
}

/// <summary>
/// CST_SUPER shares 2 with CST_STONE_RETURN, so a stored 2 compares equal to both.
/// CST_JUEXING_CHANGE is 3.
/// </summary>
public enum ECardSmritiType
{
  CST_NORMAL = 1,
  CST_STONE_RETURN,
  CST_JUEXING_CHANGE,
  CST_SUPER = 2,           // smriti level, not a type: 1 normal, 2 super (UICardSmriti's EST_Advance)
}

public enum ECardStoneType
{
  CST_Dragon,
  CST_Tiger,
  CST_Rosefinch,
  CST_Redtortoise,
  CST_Max,
}

public enum ECardStyle
{
  ECS_YongJiang = 1,
  ECS_JiangJun,
  ECS_ZhiJiang,
  ECS_CeShi,
  ECS_SP_YongJiang,
  ECS_SP_JiangJun,
  ECS_SP_ZhiJiang,
  ECS_SP_CeShi,
}

/// <summary>
/// The gender members overlap the card types: ECardType_Male equals CT_Normal (1) and
/// ECardType_Female equals CT_FuShang (2).
/// </summary>
internal enum ECardType
{
  CT_Normal = 1,
  CT_FuShang,
  CT_Res,
  CT_Stage,
  CT_Auto,
  ECardType_Male = 1,      // CSVCard.nGender values
  ECardType_Female = 2,
}

/// <summary>
/// CUS_ShowCard = 7 leaves 6 unnamed. Plan n equals CUS_PlanBase + n, for example CUS_Plan3 = 23.
/// CUS_Free follows CUS_Plan10 as 31, and CUS_FujiangBudui1 is a second name for 21.
/// </summary>
public enum ECardUsingState
{
  CUS_Commander = 1,
  CUS_Xianfeng,
  CUS_Junshi,
  CUS_Fujiang,
  CUS_Shinv,
  CUS_ShowCard = 7,
  CUS_School = 8,
  CUS_PlanBase = 20,
  CUS_Plan1,
  CUS_Plan2,
  CUS_Plan3,
  CUS_Plan4,
  CUS_Plan5,
  CUS_Plan6,
  CUS_Plan7,
  CUS_Plan8,
  CUS_Plan9,
  CUS_Plan10,
  CUS_Free,
  CUS_FujiangBudui1 = CUS_Plan1,
}

public enum ECashGiftBagType
{
  ECGBT_Daily = 1,
  ECGBT_Festival,
  ECGBT_ZhanLi,
  ECGBT_TiaoZhan,
  ECGBT_Return,
  ECGBT_GroupBuying,
  ECGBT_Advance,
}

public enum EChallengeMsgType
{
  ECMT_None,
  ECMT_Result,
  ECMT_Normal,
  ECMT_Boss,
}

public enum EChangeNameType
{
  ECNT_PlayerName = 1,
  ECNT_GuildName,
}

internal enum EChangeState
{
  ECS_Normal,
  ECS_Small,
  ECS_Big,
}

public enum EChannelFIlter
{
  ECF_System = 1,
  ECF_World,
  ECF_Guild,
  ECF_Team,
  ECF_CupCountry,
  ECF_Friend,
}

/// <summary>
/// CHAR_Count comes out as 6, covering CHAR_0 to CHAR_5.
/// </summary>
public enum ECharacter
{
  CHAR_0,
  CHAR_1,
  CHAR_2,
  CHAR_3,
  CHAR_4,
  CHAR_5,
  CHAR_Count,
}

public enum EChatItemType
{
  ECIT_None,
  ECIT_Card,
  ECIT_Weapon,
  ECIT_Rune,
}

public enum EChatMsgSubType
{
  CMST_System = 1,
  CMST_Normal,
}

/// <summary>
/// CMT_Count and CMT_Max are both 11, one past CMT_TeamFight. The values from 99 to 102 lie outside
/// any range sized by CMT_Count. CMT_None is -1, so the zero value is CMT_System.
/// </summary>
public enum EChatMsgType
{
  CMT_System,
  CMT_World,
  CMT_Group,
  CMT_Team,
  CMT_Country,
  CMT_Kungfu_System,
  CMT_Kungfu,
  CMT_AllCountry,
  CMT_Date,
  CMT_Global_World,
  CMT_TeamFight,
  CMT_Count,
  CMT_Friend = 99,
  CMT_Fight_Fail,
  CMT_Fight_Success,
  CMT_ReportWeb,
  CMT_Max = CMT_Count,
  CMT_None = -1,
}

public enum EChatNoticeType
{
  ECNT_GM = 10000,
}

internal enum ECityType
{
  ECT_None,
  ECT_First,
  ECT_Noraml,
  ECT_Reward,
  ECT_Last,
}

public enum ECleanTechType
{
  CTT_Money = 1,
  CTT_CardSoul,
}

/// <summary>
/// ECLT_Count comes out as 9.
/// </summary>
public enum EClientLogType
{
  ECLT_NetwordState,
  ECLT_DownLoadActivity,
  ECLT_HasDownActivitySuccessed,
  ECLT_BrokenReason,
  ECLT_ClickBtnCount,
  ECLT_ErrorLog,
  ECLT_LoadingTime,
  ECLT_DownLoad,
  ECLT_BattleVerify,
  ECLT_Count,
}

public enum EComSystemType
{
  ECST_Accumulition,
  ECST_JiFen,
}

public enum EComUIType
{
  ECT_ReturnPlayer = 1,
  ECT_NewPlayer,
  ECT_NewServer,
}

public enum ECommonRewardItemType
{
  ECRIT_Small_1 = 1,
  ECRIT_Small_2,
  ECRIT_Small_3,
  ECRIT_Big,
  ECRIT_Empty,
  ECRIT_Advertising,
}

public enum ECommonSpriteBgType
{
  ECSBT_HorizontalBanner = 1,
  ECSBT_VerticalBanner,
}

public enum ECommonWindowSize
{
  EWS_Big_One,
  EWS_Big_Two,
  EWS_Big_Three,
  EWS_Small_One,
  EWS_Small_Two,
  EWS_Small_Three,
}

public enum ECompetitorStage
{
  ECOMP_STAGE_WAIT_OPEN = 1,
  ECOMP_STAGE_OPENED,
  ECOMP_STAGE_WAIT_BUILD_TEAM,
  ECOMP_STAGE_BUILD_TEAM,
  ECOMP_STAGE_WAIT_CUPTEAM,
  ECOMP_STAGE_CUPTEAM,
}

internal enum EConfigUIType
{
  ECUT_Setting,
  ECUT_SDK,
  ECUT_Count,
}

public enum EConfirmType
{
  ECT_None,
  ECT_OK,
  ECT_Cancel,
  ECT_Count,
}

public enum EContentType
{
  ECT_Normal = 1,
  ECT_SP,
}

public enum EControlMode
{
  CM_CONTRL,
  CM_AUTO,
  CM_RECORD,
}

public enum ECreateCharResult
{
  CCR_OK,
  CCR_NameAlreadyExisted,
}

public enum ECupCountryCityBuff
{
  ECCCB_None,
  ECCCB_Attack,
  ECCCB_Define,
}

public enum ECupCountryContentType
{
  ECCCT_Notice,
  ECCCT_Desc,
  ECCCT_Msg,
  ECCCT_Name,
}

public enum ECupCountryShowNotice
{
  ECCSN_Close,
  ECCSN_On,
}

/// <summary>
/// All values are explicit and run from 1000 to 1005.
/// </summary>
public enum ECupCountryTopType
{
  TOP_T_CUPCOUNTRY = 1000,
  TOP_T_CC_ATTACK = 1001,
  TOP_T_CC_DEFENCE = 1002,
  TOP_T_CC_ZENGYI = 1003,
  TOP_T_CC_ELECT = 1004,
  TOP_T_CC_OFFICE_CANDIDATE = 1005,
}

public enum ECureType
{
  CT_None,
  CT_Cure,
  CT_HOT,
  CT_Count,
}

/// <summary>
/// Values are grouped into physical (1 to 52), magic (101 to 156), other (201 to 204) and 300 and
/// up, with named start and end markers. DT_Count is 302, not a member count. The lowercase members
/// are second names for markers: DT_baofa is 50, DT_zhuixing 52, DT_dandao 150 and DT_qiyan 156.
/// </summary>
public enum EDamageType
{
  DT_None,
  DT_Physics,
  DT_Physics_Normal_Start,
  DT_Hand2Hand,
  DT_Tuji,
  DT_Yingji,
  DT_Qiangjian,
  DT_Sheji,
  DT_Guanchuansheji,
  DT_Zhanpo,
  DT_Jianluan,
  DT_Chongfeng,
  DT_Physics_Skill_Start = 50,
  DT_ForceSkill,
  DT_Physics_End,
  DT_Magic = 101,
  DT_Magic_Normal_Start,
  DT_Magic_Skill_Start = 150,
  DT_Skill,
  DT_Fire,
  DT_Lighting,
  DT_Ice,
  DT_Poison,
  DT_Maigc_End,
  DT_Other = 201,
  DT_PK,
  DT_Real,
  DT_LifeShare,
  DT_Reflect = 300,
  DT_LossOfHp,
  DT_Count,
  DT_baofa = DT_Physics_Skill_Start,
  DT_zhuixing = DT_Physics_End,
  DT_dandao = DT_Magic_Skill_Start,
  DT_qiyan = DT_Maigc_End,
}

public enum EDataType
{
  EDT_None,
  EDT_Res,
  EDT_Card,
  EDT_Weapon,
}

public enum EDateEnter
{
  EDE_CHECK,
  EDE_VIEW,
  EDE_FIGHT,
}

/// <summary>
/// The ED_SS_ members repeat the first seven in the same order offset by 100. For example,
/// ED_SS_READY = 103 is ED_READY (3) + 100. ED_ERROR sits apart at 200.
/// </summary>
public enum EDateOP
{
  ED_INFO,
  ED_ENTER_ROOM,
  ED_SEND_LINK,
  ED_READY,
  ED_QUIT_ROOM,
  ED_CHAT,
  ED_BATTLE_OVER,
  ED_SS_INFO = 100,
  ED_SS_ENTER_ROOM,
  ED_SS_SEND_LINK,
  ED_SS_READY,
  ED_SS_QUIT_ROOM,
  ED_SS_CHAT,
  ED_SS_BATTLE_OVER,
  ED_ERROR = 200,
}

/// <summary>
/// ED_STATE_NONE is -1, so a zero-initialized state reads as ED_STATE_WAIT.
/// </summary>
public enum EDatePlayerState
{
  ED_STATE_WAIT,
  ED_STATE_READY,
  ED_STATE_FIGHT,
  ED_STATE_NONE = -1,
}

/// <summary>
/// The zero value is ES_Blue, while ES_None is 3.
/// </summary>
public enum EDateRoomSide
{
  ES_Blue,
  ES_Red,
  ES_View,
  ES_None,
}

public enum EDiamondSubQuality
{
  DSQ_None,
  DSQ_JueXing,
  DSQ_DuoTian,
  DSQ_Disanxi,
}

/// <summary>
/// Each value is a distinct power of two, but None is 1 rather than 0, and the enum carries no
/// Flags attribute. A combination such as Forward | Up gives 10, which has no name and converts to
/// the string "10". The zero value also has no name.
/// </summary>
public enum EDirection
{
  None = 1,
  Forward = 2,
  Backward = 4,
  Up = 8,
  Down = 0x10,
  Left = 0x20,
  Right = 0x40,
}

/// <summary>
/// Three tiers of nine repeat the same item order, so each tier is the previous one plus 9. For
/// example, RDT_Good_Jing = 12 = RDT_Normal_Jing (3) + 9. The two members after the Perfect tier
/// are 28 and 29.
/// </summary>
public enum EDisanxiRewardType
{
  RDT_Normal_Yue = 1,
  RDT_Normal_Gui,
  RDT_Normal_Jing,
  RDT_Normal_Yan,
  RDT_Normal_Zhua,
  RDT_Normal_Feng,
  RDT_Normal_Qi,
  RDT_Normal_Xue,
  RDT_Normal_LifeStone,
  RDT_Good_Yue,
  RDT_Good_Gui,
  RDT_Good_Jing,
  RDT_Good_Yan,
  RDT_Good_Zhua,
  RDT_Good_Feng,
  RDT_Good_Qi,
  RDT_Good_Xue,
  RDT_Good_LifeStone,
  RDT_Perfect_Yue,
  RDT_Perfect_Gui,
  RDT_Perfect_Jing,
  RDT_Perfect_Yan,
  RDT_Perfect_Zhua,
  RDT_Perfect_Feng,
  RDT_Perfect_Qi,
  RDT_Perfect_Xue,
  RDT_Perfect_LifeStone,
  RDT_ZiXia_Yu,
  RDT_WanJie_Stone,
}

/// <summary>
/// EDCT_Start is 0, and the five other members follow as 1 to 5.
/// </summary>
internal enum EDispatchCardType
{
  EDCT_Start,
  EDCT_MJ,
  EDCT_JJ,
  EDCT_ZJ,
  EDCT_CS,
  EDCT_NJ,
}
