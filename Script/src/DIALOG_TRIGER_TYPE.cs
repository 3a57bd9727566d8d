/// <summary>
/// When a task's dialog shows (its nTrigerType).
/// </summary>
public enum DIALOG_TRIGER_TYPE
{
    DTT_CLICK_BATTLE,
    DTT_TOUCH_NPC,
    DTT_BATTLE_START,
    DTT_BATTLE_END,
    DTT_BATTLE_WIN,
    DTT_BATTLE_LOSE,
    DTT_CLICK_TUITU,
}
