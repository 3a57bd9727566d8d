/// <summary>
/// What a stone lottery draw costs.
/// </summary>
public enum ELotStoneConsumeType
{
    ECT_Ticket,
    ECT_LuckPoint,
}
