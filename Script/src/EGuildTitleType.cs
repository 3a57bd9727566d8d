/// <summary>
/// Guild titles valued 0 common, 1 vice master, 2 master.
/// </summary>
internal enum EGuildTitleType {
	GUILD_TITLE_COMMON = 0,
	GUILD_TITLE_VICE_MASTER = 1,
	GUILD_TITLE_MASTER = 2,
}
