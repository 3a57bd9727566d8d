/// <summary>
/// Card quality numbers as CSVCard's nQuality stores them.
/// </summary>
public enum EQuality
{
    EQuality_Green = 1,
    EQuality_Blue,
    EQuality_Purple,
    EQuality_Orannge,
    EQuality_Dorado,
}
