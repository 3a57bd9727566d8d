/// <summary>
/// Soldier tech kinds.
/// </summary>
public enum EMiliTechType
{
    MTT_Normal,
}
