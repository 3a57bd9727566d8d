/// <summary>
/// The battle record servers the record debugger can read from.
/// </summary>
public enum BattleRecordURLRegion
{
    LAN_URL,
    A8_URL,
    JP_URL,
}
