/// <summary>
/// Kinds of card stones; EST_NUM is their count (dragon, tiger, rosefinch, red tortoise).
/// </summary>
public enum EStoneType
{
    EST_NUM = ECardStoneType.CST_Max,
}
