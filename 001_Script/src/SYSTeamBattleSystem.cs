using UnityEngine;

public class SYSTeamBattleSystem : Singleton<SYSTeamBattleSystem>
{
}
