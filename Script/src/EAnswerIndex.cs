/// <summary>
/// The answer a player picks in the answer game.
/// </summary>
public enum EAnswerIndex
{
    EAI_None,
    EAI_A,
    EAI_B,
    EAI_C,
    EAI_D,
}
