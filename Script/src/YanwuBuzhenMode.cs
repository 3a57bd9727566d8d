/// <summary>
/// Two modes, with AwayFighting at 0 and so the default value.
/// </summary>
public enum YanwuBuzhenMode
{
    AwayFighting,
    PendingFighting,
}
