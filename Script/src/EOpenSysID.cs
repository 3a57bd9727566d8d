/// <summary>
/// System ids (see ELimitIndex).
/// </summary>
public enum EOpenSysID
{
    Guild = 22,
}
