/// <summary>
/// Requests of the answer game.
/// </summary>
public enum EAnswerSubType
{
    EAST_Question,
    EAST_BuyAnswerCount,
    EAST_Result,
}
