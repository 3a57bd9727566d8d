/// <summary>
/// Model groups of a troop type (CSVUtility.GetModelType); up to EMMT_ShortRange are the three
/// fighting troop types, above are towers, turrets and other creatures.
/// </summary>
public enum EMiliModelType
{
    EMMT_ShortRange = EMiliType.MT_QiBing,
}
