/// <summary>
/// Positions in ReservedDataAsset.Int32Data.
/// </summary>
public enum ReservedInt32Type
{
    RIT_ChellengeDisable,
}
