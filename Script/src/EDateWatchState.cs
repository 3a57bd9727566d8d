/// <summary>
/// How a player joins a date room.
/// </summary>
public enum EDateWatchState
{
    EWS_PALYER_JOIN,
    EWS_WATCH_JOIN,
}
