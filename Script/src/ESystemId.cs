/// <summary>
/// The card screens' system ids, as ELimitIndex numbers them.
/// </summary>
public enum ESystemId
{
    S_CardUpgrade = 6,
    CardAdvance = 13,
    CardStone = 17,
    CardXing = 20,
    CardTraining = 28,
    CardJue = 29,
    CardRebel = 31,
}
