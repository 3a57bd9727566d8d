/// <summary>
/// Game event types of the cup-team guesses and challenges.
/// </summary>
public enum GAME_EVENT_ST
{
    GAME_EVENT_CUP_TEAM_GUESS_RET,
    GAME_EVENT_CUP_TEAM_GUESS_TRY,
    GAME_EVENT_CUP_TEAM_CHALL,
}
