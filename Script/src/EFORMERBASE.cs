/// <summary>
/// Added to a buff kind to name its percentage version.
/// </summary>
public enum EFORMERBASE
{
    PERCENTAGEBASE = 10000,
}
