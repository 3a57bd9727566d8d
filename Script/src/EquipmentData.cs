/// <summary>
/// Weapon quality tiers 1 to 5 with 0 as undefined, plus a display flag enum.
/// </summary>
internal enum EWeaponQuality
{
    EW_NoDefined = 0,
    EW_White = 1,
    EW_Black = 2,
    EW_Silver = 3,
    EW_Gold = 4,
    EW_Diamond = 5
}

public enum EquipmentShowType
{
    EQST_None = 0,
    EQST_HideInBuzhen = 1,  // 布阵中隐藏
}
