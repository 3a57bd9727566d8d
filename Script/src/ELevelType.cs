/// <summary>
/// Level kinds (nType): normal, hell, holiday.
/// </summary>
public enum ELevelType
{
    ELT_Holiday = 2,
}
