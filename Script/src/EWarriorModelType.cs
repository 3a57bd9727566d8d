/// <summary>
/// Model groups of a warrior's troop type (CSVUtility.GetModelType); up to EBO_ZHEN are the three
/// fighting troop types, above are towers, turrets and other creatures.
/// </summary>
public enum EWarriorModelType
{
    EBO_ZHEN = EMiliType.MT_QiBing,
}
