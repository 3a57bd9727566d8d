/// <summary>
/// System ids (see ELimitIndex).
/// </summary>
public enum EOpenModule
{
    EOM_Avatar = 1030,
}
