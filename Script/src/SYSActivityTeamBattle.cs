/// <summary>
/// Team battle activity: opened and closed by the activity list like any other; the team battle
/// itself runs in SYSGuildTeamBattleSystem.
/// </summary>
public class SYSActivityTeamBattle : SYSAcivityBase
{
}
