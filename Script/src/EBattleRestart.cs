/// <summary>
/// The player's answer to continuing an unfinished battle, sent back with the restart event.
/// </summary>
public enum EBattleRestart
{
    EBR_OK,
    EBR_CANCEL,
}
