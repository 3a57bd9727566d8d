/// <summary>
/// Rune passive types that change the formation area; values are the passive types of
/// EPassiveSkill they stand for.
/// </summary>
public enum ESLRuneBuffEffect
{
    RBT_BuzhenAddArea = EPassiveSkill.ES_BackBuzhen,
    RBT_ForwardAddLimit = EPassiveSkill.ES_FrontBuzhen,
}
