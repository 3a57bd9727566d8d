/// <summary>
/// Message numbers registered by their ProtocolType numbers.
/// </summary>
public class MessageCode
{
    public const int SC_PLAYER_RETURN_INFO = (int)ProtocolType.SC_PLAYER_RETURN_INFO;
    // Reply to CS_PLAYER_RETURN_SET_CALLER.
    public const int SC_SET_CALLER_RESP = (int)ProtocolType.SC_PLAYER_RETURN_SET_CALLER;
    public const int SC_SET_CALLER_CONFIRM_RESP = (int)ProtocolType.SC_PLAYER_SET_CALLER_QUERY;
    public const int SC_AVATAR_INFO = (int)ProtocolType.SC_AVATAR_INFO;
    public const int SC_SELF_AVATAR = (int)ProtocolType.SC_SELF_AVATAR;
    public const int SC_AVATAR_HINT = (int)ProtocolType.SC_AVATAR_HINT;
}
