/// <summary>
/// The rune system's dirty-flag slots.
/// </summary>
public enum ItemDataTypeIndex
{
    IDTI_RuneAsset,
    IDTI_RuneUpgrade,
    IDTI_RuneSmritiSuccess,
    IDTI_RuneSmritiFail,
    IDTI_RuneRefine,
    IDTI_RuneEnchant,
}
