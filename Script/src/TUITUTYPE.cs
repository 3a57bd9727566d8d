/// <summary>
/// Three kinds, NORMAL, ELITE and HOLIDAY, whose values run 0, 1 and 2 in that order.
/// </summary>
public enum TUITUTYPE
{
    NORMAL,
    ELITE,
    HOLIDAY,
}
