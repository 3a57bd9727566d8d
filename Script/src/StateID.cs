/// <summary>
/// One state id list covers the unit, camera, battle and cup-country state groups, which are told
/// apart only by prefix and numbered consecutively from zero.
/// </summary>
public enum StateID
{
    UNIT_SID_ATTACK_APPROACH,
    UNIT_SID_ATTACK,
    UNIT_SID_ATTACK_LONGDISTANCE,
    UNIT_SID_IDLE,
    UNIT_SID_MOVE,
    UNIT_SID_FOLLOW,
    UNIT_SID_DEATH,
    UNIT_SID_CHASE,
    UNIT_SID_ESCAPE,
    UNIT_SID_ATTACK_IDLE,
    UNIT_SID_WIN,
    UNIT_SID_SUFFER_TUJI,
    UNIT_SID_SUFFER_YINGJI,
    UNIT_SID_SUFFER_TRAP,
    /// <summary>
    /// Camera states start at 14, right after the unit states.
    /// </summary>
    CAM_SID_NORMAL,
    CAM_SID_SWITCH_CLOSETO_WARRIOR,
    CAM_SID_SHOWINFO,
    CAM_SID_SWITCH_GLOBALVIEW,
    CAM_SID_STAY_IN_GLOBALVIEW,
    CAM_SID_SWITCH_TONORMAL,
    /// <summary>
    /// Battle flow states occupy 20 through 28.
    /// </summary>
    BT_SID_SHOW_AROUND,
    BT_SID_FIGHTING,
    BT_SID_RESULT,
    BT_SID_LOTTERY,
    BT_SID_BATTLE_START_CONVERSATION,
    BT_SID_BATTLE_END_CONVERSATION,
    BT_SID_ENCOURAGE,
    BT_SID_ACTIVITY,
    BT_SID_EXIT,
    CC_BT_SID_SHOW_AROUND,
    CC_BT_SID_FIGHTING,
    CC_BT_SID_FINISH,
    CC_SID_IDLE,
    CC_SID_MOVE,
    CC_SID_ATTACK,
    CC_SID_FOLLOW,
    CC_SID_DIE,
    CC_SID_CLIMBUP,
    CC_SID_CLIMBDOWN,
    CC_SID_BORN,
    /// <summary>
    /// UNIT_SID_NULL is last, at 40; inserting a member above it shifts its value.
    /// </summary>
    UNIT_SID_NULL,
}
