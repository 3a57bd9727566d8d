/// <summary>
/// Sizes of the soldier tech tree.
/// </summary>
public class SoldierTechDef
{
    public const int SOLDIER_COUNT = 3;
    public const int TECH_COUNT = 4;
    public const int MAX_TECH_LEVEL = 5;
    public const int MAX_SOLDIER_LEVEL = 10;
}
