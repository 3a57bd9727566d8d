/// <summary>
/// Weapon attribute, type and quality numbers as the weapon tables store them.
/// </summary>
public class SYSData
{
    // The enhance tables are indexed by attribute - 1, and attributes run from PowerType to 4.
    public enum EDataType
    {
        PowerType = 1,
        IntelType = 2,
        StrengType = 3,
    }

    public enum EWeaponType
    {
        Common,
        Knife,
        Sword,
        Pike,
        Bow,
        Fan,
    }

    public enum EWeaponQuality
    {
        EWQ_white = 1,
        EWQ_green,
        EWQ_blue,
        EWQ_purple,
        EWQ_gold,
    }

    public enum EQualityType
    {
        EQT_White = 1,
        EQT_Green,
        EQT_Blue,
        EQT_Purple,
        EQT_Gold,
    }
}
