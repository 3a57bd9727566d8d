/// <summary>
/// Game event types the client sends for player settings, valued as the request they go out as.
/// </summary>
public enum LogicSystemEvent
{
    SEVT_Add_Player_Name = ProtocolType.CS_CHANGENAME_REQUEST,
    SEVT_Set_ChellengeDisable = ProtocolType.CS_CHALLENGE_TOGGLE,
}
