/// <summary>
/// Three codes numbered 0 to 2, with ERT_Count equal to 3, their number.
/// </summary>
public enum EReturnUIType
{
    ERT_DAILY = 0,
    ERT_7DAYS,
    ERT_CALLER,
    ERT_Count,
}
