/// <summary>
/// Scene locations: login 0, city 1, battle 2.
/// </summary>
public enum ELocationType {
	LT_LoginScene = 0,
	LT_CityScene = 1,
	LT_BattleScene = 2,
}
