/// <summary>
/// Chat message kinds.
/// </summary>
public enum MessageType
{
    FRIEND,
}
