/// <summary>
/// Notice sources.
/// </summary>
public enum ENoticeType
{
    ENT_NewCard,
}
