/// <summary>
/// Stone star colours; a full stone level has EStoneColor_Num stars, the last red.
/// </summary>
public enum EStoneColor
{
    ECS_Red = 5,
    EStoneColor_Num = 5,
}
