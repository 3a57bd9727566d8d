/// <summary>
/// Two separate limits held as enum values: 9 for SD_MaxLevel and 4 for SD_MaxStar.
/// </summary>
public enum EStoneDesc
{
    SD_MaxLevel = 9,
	SD_MaxStar = 4,
}
