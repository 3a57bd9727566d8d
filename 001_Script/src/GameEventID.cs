/// <summary>
/// Game event types of the client's own and some server events, numbered above the server's game
/// event types (GEI_LEVEL_DATA_CHANGED as MessageDispatcher.GameEventID has it).
/// </summary>
public class GameEventID
{
    public const int GEI_LEVEL_DATA_CHANGED = 10001;
    public const int TEAM_REWARD = 10101;
    public const int EVENT_PLAY_LEVEL_UP = 10102;
    public const int GEI_UI_ADD_MONEY = 10103;
    public const int GEI_REQ_EQUIPMENT_CHALLENGE = 10104;
    public const int GEI_REQ_LEVEL_SKIP = 10105;
    public const int GEI_GUILD_CMD = 10106;
    public const int GAME_EVENT_SERVER_TIME = 10107;
}
