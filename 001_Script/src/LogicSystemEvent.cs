/// <summary>
/// Game event types the client sends for player settings.
/// </summary>
public enum LogicSystemEvent
{
    SEVT_Add_Player_Name,
    SEVT_Set_ChellengeDisable,
}
