/// <summary>
/// Positions in ReservedDataAsset.Int32Data, at their EReservedData32Type index.
/// </summary>
public enum ReservedInt32Type
{
    RIT_ChellengeDisable = (int)EReservedData32Type.RDT32_Challenge_Toggle_Flag,
}
