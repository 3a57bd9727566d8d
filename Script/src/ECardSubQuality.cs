/// <summary>
/// CSVCard's nSubQuality.
/// </summary>
public enum ECardSubQuality
{
    CSQ_JueXing = 1,
    CSQ_DuoTian,
    CSQ_Disanxi,
}
