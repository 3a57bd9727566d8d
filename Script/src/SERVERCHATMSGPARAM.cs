/// <summary>
/// Positions in a server chat message's iParams.
/// </summary>
public enum SERVERCHATMSGPARAM
{
    PARAM_NOTICETYPE,
}
