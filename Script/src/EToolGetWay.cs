/// <summary>
/// Items within RG_NORMAL by their number.
/// </summary>
public enum EToolGetWay
{
    Eight = 8,
}
