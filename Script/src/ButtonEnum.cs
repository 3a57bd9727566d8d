/// <summary>
/// Buttons of the market screen: the two refresh currencies (by money index), then the goods list.
/// </summary>
public enum ButtonEnum
{
    BUTTON_REF_YUANBAO,
    BUTTON_REF_GOLD,
    BUTTON_LIST,
}
