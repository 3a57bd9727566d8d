/// <summary>
/// Three vice master title changes, numbered 0 to 2.
/// </summary>
internal enum EGuildChangeViceMasterTitleType {
	CHANGE_UP_TO_VICE_MASTER = 0,
	CHANGE_DOWN_FROM_VICE_MASTER = 1,
	CHANGE_UP_FROM_VICE_MASTER = 2,
}
