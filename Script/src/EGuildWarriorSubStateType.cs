/// <summary>
/// City battle sub-steps: prepare 0, find 1, attack 2.
/// </summary>
public enum EGuildWarriorSubStateType {
	EGWSST_Battle_City_Prepare = 0,
	EGWSST_Battle_City_Find = 1,
	EGWSST_Battle_City_Attack = 2,
}
