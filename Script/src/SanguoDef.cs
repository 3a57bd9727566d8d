/// <summary>
/// Shared constants of the game rules.
/// </summary>
public class SanguoDef
{
    public const int INVALID_CARD_GUID = 0;
    public const int INVALID_CHARID = 0;

    // Soldiers a warrior leads, by kind.
    public const int MAX_SOLDIRE_QIBING = 6;
    public const int MAX_SOLDIRE_GONGBING = 9;
    public const int MAX_SOLDIRE_QIANGBING = 9;

    public static bool HasBit(int nValue, ESkillTypeBit eBit)
    {
        return (nValue & (int)eBit) != 0;
    }

    /// <summary>
    /// False while a touch starts on a UI widget, so the camera leaves that touch to the UI.
    /// </summary>
    public static bool canTouch()
    {
        return UICamera.hoveredObject == null;
    }
}
