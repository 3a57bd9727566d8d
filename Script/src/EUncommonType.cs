/// <summary>
/// Codes with gaps: 1 and 5 are unassigned, so the values are not contiguous.
/// </summary>
public enum EUncommonType
{
    EUT_Normal = 0,
    EUT_JueXing = 2,
    EUT_DuoTian = 3,
    EUT_Fushang = 4,
    EUT_Holiday = 6,
    EUT_NoDecompose = 7,
}
