/// <summary>
/// Top arena lineup modes, battle as 0 and defence as 1, plus operation codes 0 to 7.
/// </summary>
public enum ETopArenaBuzhenMode
{
    EM_Battle = 0,
    EM_Defence = 1,
}

public enum ETopArenaOp
{
    ETA_INFO = 0,
    ETA_FIND_TARGET = 1,
    ETA_DO_BATTLE = 2,
    ETA_GET_REWARD = 3,
    ETA_CANCEL_BATTLE = 4,
    ETA_READ_RECORD = 5,
    ETA_BUY_CHANCE = 6,
    ETA_OPEN_UI = 7,
}
