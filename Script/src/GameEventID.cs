/// <summary>
/// Game event types under the names the systems use. The server's events take EGameEvent's
/// numbers; the three the client sends appear in no declaration in the project and take the
/// client's own numbers.
/// </summary>
public class GameEventID
{
    public const int GEI_LEVEL_DATA_CHANGED = (int)EGameEvent.GE_Level;
    public const int TEAM_REWARD = (int)EGameEvent.GE_Cupteam_GetReward_OK;
    public const int EVENT_PLAY_LEVEL_UP = (int)EGameEvent.GE_ArenLevelUp;
    public const int GEI_UI_ADD_MONEY = 10103;
    public const int GEI_REQ_EQUIPMENT_CHALLENGE = 10104;
    public const int GEI_REQ_LEVEL_SKIP = 10105;
    public const int GEI_GUILD_CMD = (int)EGameEvent.GE_GUILD_WAR_CMD;
    public const int GAME_EVENT_SERVER_TIME = (int)EGameEvent.GE_Server_Time;
}
