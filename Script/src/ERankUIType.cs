/// <summary>
/// Rank UI variants; ERUT_None is 0, then kinds 1 to 4.
/// </summary>
public enum ERankUIType {
	ERUT_None = 0,
	ERUT_Normal = 1,
	ERUT_Kungfu = 2,
	ERUT_Rune = 3,
	ERUT_BattleArray = 4,
}
