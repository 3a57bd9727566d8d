/// <summary>
/// System ids that SYSInfoSystem.IsOpened checks (see ELimitIndex).
/// </summary>
public enum SYSinfoIndex
{
    SYS_GuildWar = 22,
}
