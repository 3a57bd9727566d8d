/// <summary>
/// The player's nation.
/// </summary>
public enum EPlayerNation
{
    PN_Wei = 1,
    PN_Shu,
    PN_Wu,
    PN_Qun,
}
