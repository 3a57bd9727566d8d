/// <summary>
/// Game event types of server notices.
/// </summary>
public enum EventProtocolType
{
    Notice_SevInfo,
    InvalidName,
}
