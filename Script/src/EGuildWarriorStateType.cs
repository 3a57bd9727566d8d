/// <summary>
/// Guild warrior states numbered from idle, 0, through dead, 4.
/// </summary>
public enum EGuildWarriorStateType {
	EGWST_Idle = 0,
	EGWST_Move = 1,
	EGWST_Battle_Field = 2,
	EGWST_Battle_City = 3,
	EGWST_Dead = 4,
}
