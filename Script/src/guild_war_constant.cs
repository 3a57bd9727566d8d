/// <summary>
/// Guild war constants: building and player states are internal, while feed types, stages and
/// player actions are public, and each enum numbers its members from zero.
/// </summary>
internal enum building_state
{
    BUILDING_IDLE,
    BUILDING_BATTLING,
    BUILDING_CONQUERING,
}

public enum global_war_feed_type
{
    GLOBAL_FEED_CONTINUOUS_WIN,
    GLOBAL_FEED_KILL_CONTINUOUS_WIN,
    GLOBAL_FEED_START_ATTACK,
    GLOBAL_FEED_START_CONQUERE,
    GLOBAL_FEED_BACK_TO_PEACE,
    GLOBAL_FEED_OWNER_CHANGE,
    GLOBAL_FEED_BASE_WIN,
}

public enum guild_war_stage
{
    STAGE_BID,
    STAGE_ROUND_DEPLOY,
    STAGE_ROUND_BATTLE,
    /// <summary>
    /// STAGE_IDLE comes last at 3, after the round stages.
    /// </summary>
    STAGE_IDLE,
}

public enum player_act_type
{
    ACT_BUILDING_VIEW,
    ACT_BUILDING_DEPLOY,
    ACT_BUILDING_MOVE_TO,
    ACT_KICKOFF,
    ACT_CONTINUE_MOVE,
    ACT_GO_BACK,
}

internal enum player_state
{
    STATE_IDLE,
    STATE_FIGHTING,
    STATE_RESTING,
    STATE_CONQUERING,
    STATE_DEAD,
    STATE_KICK_TO_HOME,
}
