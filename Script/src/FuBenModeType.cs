/// <summary>
/// Level modes: bits of a level's open flags, and IntBandit the fourth star list.
/// </summary>
public enum FuBenModeType
{
    Normal = 1,
    Hell = 2,
    IntBandit = 3,
    Holiday = 4,
}
