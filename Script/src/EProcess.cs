/// <summary>
/// New-server activity kinds (nActivityType).
/// </summary>
public enum EProcess
{
    EPROCESS_Limit,
}
