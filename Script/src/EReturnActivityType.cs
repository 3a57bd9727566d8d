/// <summary>
/// Return activity kinds.
/// </summary>
public enum EReturnActivityType
{
    ERAT_Process,
}
