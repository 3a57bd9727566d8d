/// <summary>
/// Kinds of guild news (GuildNewsInfo.op_type), in the order SYSGuild formats them: the war kinds
/// after SET_GUILD_LABELS are the ones it lists first.
/// </summary>
public class GuildNews
{
    public enum E_GUILD_NEWS
    {
        DONATE,
        SET_LEVEL,
        SET_TECH,
        CREATE_GUILD,
        SET_GUILD_LABELS,
        WIN_FIGHT,
        WIN_ADD_RES,
        WIN_ADD_FIGHT,
        WIN_ADD_POINT,
        GUILD_INIT_YOUTU,
    }
}
