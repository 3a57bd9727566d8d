/// <summary>
/// Cup-country reward message kinds.
/// </summary>
public enum ECCComMsgCode
{
    ECS_Shanzei,
    ECS_Assist,
}
