/// <summary>
/// Event types of the top arena requests and replies.
/// </summary>
public enum ETopArenaEvent
{
    TopArenaEvent_GetInfo,
    TopArenaEvent_FindTarget,
    TopArenaEvent_DoBattle,
    TopArenaEvent_GetReward,
    TopArenaEvent_CancelBattle,
    TopArenaEvent_ReadRecord,
    TopArenaEvent_HaveOpenNewSeasonNotify,
    TopArenaEvent_BuyChance,
}
