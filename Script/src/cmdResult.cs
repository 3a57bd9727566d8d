/// <summary>
/// Battle result codes, compared with EBattleResult: a win is the player's red side winning (0).
/// </summary>
public enum cmdResult
{
    CMD_RESULT_WIN = 0,
}
