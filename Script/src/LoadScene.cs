/// <summary>
/// Scene bounds that UabManager compares with Game.GetCurScene(): a bundle download waits while
/// the current scene lies from LoadingServerListScene up to, but not including, EGuildScene, that
/// is during the battle scenes.
/// </summary>
public static class LoadScene
{
	public const ELevel LoadingServerListScene = ELevel.LVL_BattleField_0;
	public const ELevel EGuildScene = ELevel.LVL_Guild_Day;
}
