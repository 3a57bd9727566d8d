/// <summary>
/// Guild titles shown in cup-country notices.
/// </summary>
public enum GUILD_TITLE
{
    GUILD_MEMBER,
    GUILD_ELDER,
    GUILD_DEPUTY_LEADER,
}
