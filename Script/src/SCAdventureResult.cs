/// <summary>
/// Numbering starts at 1, so the default value 0 matches no member.
/// </summary>
public enum SCAdventureResult
{
    AR_NOT_NOM = 1,
    AR_NOM_NOT_REWARD,
    AR_REWARD,
}
