/// <summary>
/// Tip position codes 0 and 1, and tip content kinds 0 to 3.
/// </summary>
public enum ETipPosititon
{
    ETC_Nomarl = 0,
    ETC_Zero,
}

public enum ETipType
{
    ETT_None = 0,
    ETT_Text,
    ETT_Skill,
    ETT_Item,
}
