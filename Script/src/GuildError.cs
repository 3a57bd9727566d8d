/// <summary>
/// Numeric guild result codes 1 to 36, each set explicitly so its value stays fixed whatever order
/// the members appear in. The set mixes failures with success notices such as 15, 18, 19, 21, 26,
/// 29 and 33, so a code on its own does not mean an error. No member has the value 0. The enum has
/// no access modifier, so it is internal to its assembly.
/// </summary>
enum GuildError
{
    APPLIED_GUILD_NOT_EXIST         = 1,    // 申请的公会不存在
    APPLIED_GUILD_FULL              = 2,    // 申请的公会已满员
    /// <summary>
    /// This code is for one guild already applied to; code 34 covers reaching the cap on how many
    /// guilds may be applied to.
    /// </summary>
    APPLIED_GUILD_ALREADY           = 3,    // 已经申请该公会
    APPLICANT_ALREADY_PASSED        = 4,    // 已被其他公会成员通过
    APPLICANT_ALREADY_PASSED_OTHER  = 5,    // 已通过其他人申请
    APPLICANT_ALREADY_NOT_APPLIED   = 6,    // 已经取消申请
    VISITING_PLAYER_NOT_SELF_GUILD  = 7,    // 不是自己公会成员
    VISITING_PLAYER_MAX             = 8,    // 访问玩家数已达上限
    VISITED_PLAYER_MAX              = 9,    // 被访问玩家数已达上限
    PLAYER_NOT_SELF_GUILD           = 10,   // 被访问玩家不是自己公会成员
    KICK_PLAYER_NOT_ALLOWED         = 11,   // 不允许剔除该玩家
    OP_VICE_MASTER_NOT_ALLOWED      = 12,   // 不允许操作副会长
    DONATE_NOT_PASS_MIN_JOIN_TIME   = 13,   // 捐赠不够最小加入时间
    DONATE_ALREADY_TODAY            = 14,   // 今日已经捐赠过了
    APPLICANT_PASSED_SUCCESS        = 15,   // 申请加入公会已经通过
    VISITED_PLAYER_NOT_ACTIVE       = 16,   // 捐赠玩家已经不在线了
    VISITED_PLAYER_NOTIFIED         = 17,   // 捐赠玩家已经被通知了
    KICK_PLAYER_SUCCESS             = 18,   // 踢出玩家已经成功
    INVEST_JUBAOPEN_SUCCESS         = 19,   // 投资积宝盆成功
    INVEST_JUBAOPEN_ALREADY         = 20,   // 已经投资过
    JUBAOPEN_REWARD_SUCCESS         = 21,   // 积宝盆奖励成功
    JUBAOPEN_REWARD_ALREADY         = 22,   // 积宝盆奖励已领取
    APPLIED_GUILD_NOT_ACTIVE        = 23,   // 申请的公会不活跃
    APPLY_NOT_PASS_MIN_JOIN_TIME    = 24,   // 申请不够最小加入时间
    GUILD_ALREADY_MAX_VICE_COUNT    = 25,   // 公会已经设置最多副会长人数
    PLAYER_KICKED_SUCCESS           = 26,   // 玩家被踢出公会
    CAN_NOT_UP_AS_NOT_COMM          = 27,   // 玩家不是组员，不能升为副会长
    CAN_NOT_DOWN_AS_NOT_VICE        = 28,   // 玩家不是副会长，不能降为组员
    REFUSE_ALL_APPLICANTS_SUCCESS   = 29,   // 公会拒绝所有申请成功
    DOWN_TODAY_VICE_MASTER          = 30,   // 不能降职当日刚升的副会长
    TRANS_TODAY_MASTER              = 31,   // 不能转让当日刚升的会长
    CREATE_GUILD_EXIST_NAME         = 32,   // 已经存在该名称的公会
    APPLIED_PASSED_SUCCESS          = 33,    // 申请成功
    APPLYED_MAX_GUILDS              = 34,    // 已达到申请公会数上限
    ALREADY_HAS_GUILD               = 35,    // 已经拥有公会
    /// <summary>
    /// Separate from code 2, APPLIED_GUILD_FULL; both describe a full guild, but they are distinct
    /// values.
    /// </summary>
    GUILD_MEMBER_FULL               = 36,    // 公会已满员
}
