/// <summary>
/// Guild positions.
/// </summary>
public enum GuildPosition
{
    LEADER,
    VICE_LEADER,
    MEMBER,
}
