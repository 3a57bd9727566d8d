using UnityEngine;

/// <summary>
/// Script of the guild war battle scene: a battle the server reports is played from its record.
/// </summary>
public class GuildBattleLevel : MonoBehaviour
{
    public void DisplayBattle(string strBattleID)
    {
        Singleton<SYSYanwuBuzhen>.Instance().DisplayBattle(strBattleID);
    }
}
