/// <summary>
/// Help topics.
/// </summary>
public enum FunctionID
{
    FID_GUILD_WAR,
}
