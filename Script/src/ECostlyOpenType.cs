/// <summary>
/// System ids of paid features.
/// </summary>
public enum ECostlyOpenType
{
    COT_Disanxi,
}
